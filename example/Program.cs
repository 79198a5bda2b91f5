/*
 * Command-line example that loads the DTC file named by the first argument, then prints the code,
 * number, short name and description found for each later DTCM argument.
 */
using System;

namespace DTCT.Example
{
    /// <summary>
    /// 示例：读入DTC文件，按DTCM查询
    /// </summary>
    class Program
    {
        /// <param name="args">DTC文件，然后是DTCM代码</param>
        static void Main(string[] args)
        {
            DTC dtc = new DTC(args[0]);

            for (int i = 1; i < args.Length; i++)
            {
                string strDTCM = args[i];
                string strCode = dtc.GetDTCPCodeXMLFromDTCM(strDTCM);

                Console.WriteLine("DTCM " + strDTCM + ":");
                Console.WriteLine("  DTCCode     " + strCode);
                Console.WriteLine("  序号        " + dtc.GetDTCNumXMLFromDTCM(strDTCM));
                Console.WriteLine("  ShortName   " + dtc.GetDTCSNXMLFromDTCM(strDTCM));
                // The description is keyed by the DTCCode found above, not by the DTCM itself.
                Console.WriteLine("  Description " + dtc.GetDTCDetailsXMLFromDTCM(strCode));
            }
        }
    }
}
