/*
 * Loads a diagnostic XML file into a list of DTC records, and answers lookups over that list and
 * over two public lists of data-flow and DID entries. The constructor takes each _strtDTC element,
 * copies up to five child texts into a StructDTC and appends it to the private list. Each Get
 * method scans its list from the start and returns one field of the first entry whose key equals
 * the argument, or string.Empty or -1 when none does. The constructor fills only the DTC list;
 * lstruDataFlow and lstruDID are public and are read, not filled, here, so callers must fill them
 * before those lookups can find anything.
 */
using System;
using System.Xml;
using System.Collections.Generic;

namespace DTCT
{
    /// <summary>
    /// DTC处理类
    /// </summary>
    public class DTC
    {
        /// <summary>
        ///  DTC容器
        /// </summary>
        private List<StructDTC> lstruDTC = new List<StructDTC>();
        /// <summary>
        /// DID容器
        /// </summary>
        public List<StructDID> lstruDID = new List<StructDID>();
        /// <summary>
        /// 数据流容器
        /// </summary>
        public List<StructDataFlow> lstruDataFlow = new List<StructDataFlow>();

        /// <summary>
        /// 构造函数，DTC文件解析
        /// </summary>
        /// <param name="strFile">DTC文件</param>
        public DTC(string strFile) 
        {
            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver set, Load does not fetch external DTDs or entities that the file
            // refers to.
            xmlDoc.XmlResolver = null;
            // Load throws if the file is missing or is not well-formed XML, so the constructor
            // fails and no object is returned.
            xmlDoc.Load(strFile);

            // The root element is where the search for DTC entries starts.
            XmlElement struDiagInfo = xmlDoc.DocumentElement;
          
          // 解析DTC
          XmlNodeList xnlDTC = struDiagInfo.GetElementsByTagName("_strtDTC");

            // GetElementsByTagName matches _strtDTC elements at any depth below the root, in
            // document order, so the list keeps the file's order and the first of several equal
            // keys wins in later lookups.
            foreach (XmlElement oneDTC in xnlDTC)
            {
                // Each new struct starts with all strings null and all bytes zero; the two DID
                // lists inside it stay null because nothing here sets them.
                StructDTC struOneDTC = new StructDTC();

                // The search covers all descendants of this one DTC element, not only its direct
                // children.
                XmlNodeList xnlDTCNum = oneDTC.GetElementsByTagName("序号");
                // Only an exact count of one is taken: with zero or two matching tags, strDTCNum
                // stays null, and the same rule holds for the four fields below.
                if (xnlDTCNum.Count == 1)
                {
                   // InnerText joins all text inside the element, including the text of any nested
                   // tags.
                   string strDTCNum = xnlDTCNum[0].InnerText;

                    // Each value read is echoed to the console, one line per field, as it is
                    // parsed.
                    Console.WriteLine(strDTCNum);

                    struOneDTC.strDTCNum = strDTCNum;
                }

                XmlNodeList xnlDTCSN = oneDTC.GetElementsByTagName("DTCShortName");
                if (xnlDTCSN.Count == 1)
                {
                    string strDTCSN = xnlDTCSN[0].InnerText;

                    Console.WriteLine(strDTCSN);

                    // DTCShortName goes into strDTCMeaning, which GetDTCSNXMLFromDTCM returns.
                    struOneDTC.strDTCMeaning = strDTCSN;
                }

                XmlNodeList xnlDTCDesc = oneDTC.GetElementsByTagName("Description");
                if (xnlDTCDesc.Count == 1)
                {
                    string strDTCDesc = xnlDTCDesc[0].InnerText;

                    Console.WriteLine(strDTCDesc);

                    // Description goes into strDTCMeaningChinese, which GetDTCDetailsXMLFromDTCM
                    // returns.
                    struOneDTC.strDTCMeaningChinese = strDTCDesc;
                }

                XmlNodeList xnlDTCCode = oneDTC.GetElementsByTagName("DTCCode");
                if (xnlDTCCode.Count == 1)
                {
                    string strDTCCode = xnlDTCCode[0].InnerText;

                    Console.WriteLine(strDTCCode);

                    // strDTCCode is what GetDTCPCodeXMLFromDTCM returns and what
                    // GetDTCDetailsXMLFromDTCM searches by.
                    struOneDTC.strDTCCode = strDTCCode;
                }

                XmlNodeList xnlDTCM= oneDTC.GetElementsByTagName("DTCM");
                if (xnlDTCM.Count == 1)
                {
                    string strDTCM = xnlDTCM[0].InnerText;

                    Console.WriteLine(strDTCM);

                    // strDTCM is the key for GetDTCPCodeXMLFromDTCM, GetDTCNumXMLFromDTCM and
                    // GetDTCSNXMLFromDTCM.
                    struOneDTC.strDTCM = strDTCM;
                }      

                // The entry is added even when no field was found, so an element with none of the
                // five tags gives an entry whose strings are all null.
                lstruDTC.Add(struOneDTC);
            }
        }

        //数据流

        /// <summary>
        /// 根据数据流代码获取数据流名称
        /// </summary>
        /// <param name="DataFlowCode">数据流代码</param>
        /// <returns></returns>
        public string GetDataFlowNameX(string DataFlowCode)
        {
            // A linear scan; string == compares ordinally and case-sensitively, so "abc" does not
            // match "ABC".
            foreach (StructDataFlow one in lstruDataFlow)
            {
                if (DataFlowCode == one.strDataFlowCode)
                {
                    return one.strDataFlowName;
                }
            }
            // An empty result means no match, but it is also what a matching entry with an empty
            // name gives.
            return string.Empty;
        }

        /// <summary>
        /// 根据数据流代码获取数据流字符说明
        /// </summary>
        /// <param name="DataFlowCode">数据流代码</param>
        /// <returns></returns>
        public string GetDataFlowDescriptionX(string DataFlowCode)
        {
            foreach (StructDataFlow one in lstruDataFlow)
            {
                if (DataFlowCode == one.strDataFlowCode)
                {
                    return one.strDataFlowDescription;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// 根据数据流代码获取数据流单位
        /// </summary>
        /// <param name="DataFlowCode">数据流代码</param>
        /// <returns></returns>
        public string GetDataFlowUnitX(string DataFlowCode)
        {
            foreach (StructDataFlow one in lstruDataFlow)
            {
                if (DataFlowCode == one.strDataFlowCode)
                {
                    return one.strUnit;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// 根据数据流代码获取数据流长度
        /// </summary>
        /// <param name="DataFlowCode">数据流代码</param>
        /// <returns></returns>
        public int GetDataFlowLenX(string DataFlowCode)
        {
            foreach (StructDataFlow one in lstruDataFlow)
            {
                if (DataFlowCode == one.strDataFlowCode)
                {
                    return one.iDataLen;
                }
            }
            // -1 marks no match; a stored length of -1 reads the same.
            return -1;
        }

        /// <summary>
        /// 根据数据流代码获取数据流系数
        /// </summary>
        /// <param name="DataFlowCode">数据流代码</param>
        /// <returns></returns>
        public double GetDataFlowFactorX(string DataFlowCode)
        {
            foreach (StructDataFlow one in lstruDataFlow)
            {
                if (DataFlowCode == one.strDataFlowCode)
                {
                    return one.iFactor;
                }
            }
            // The int -1 is returned as -1.0 through the double return type.
            return -1;
        }

        /// <summary>
        /// 根据数据流代码获取数据流偏移量
        /// </summary>
        /// <param name="DataFlowCode">数据流代码</param>
        /// <returns></returns>
        public double GetDataFlowOffsetX(string DataFlowCode)
        {
            foreach (StructDataFlow one in lstruDataFlow)
            {
                if (DataFlowCode == one.strDataFlowCode)
                {
                    return one.iOffset;
                }
            }
            return -1;
        }

        /// <summary>
        /// 根据数据流代码获取数据流Move
        /// </summary>
        /// <param name="DataFlowCode">数据流代码</param>
        /// <returns></returns>
        public string GetDataFlowMoveX(string DataFlowCode)
        {
            foreach (StructDataFlow one in lstruDataFlow)
            {
                if (DataFlowCode == one.strDataFlowCode)
                {
                    // iMove is a string in StructDataFlow, so the fallback here is an empty string
                    // rather than -1.
                    return one.iMove;
                }
            }
            return string.Empty;
        }

        // DID

        /// <summary>
        /// 根据DID代码获取DID名称
        /// </summary>
        /// <param name="DIDCode">DID代码</param>
        /// <returns></returns>
        public string GetDIDNameX(string DIDCode)
        {
            // The DID lookups follow the same first-match scan as the data-flow ones, but read
            // lstruDID, and all numeric results are int.
            foreach (StructDID one in lstruDID)
            {
                if (DIDCode == one.strDIDCode)
                {
                    return one.strDIDName;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// 根据DID代码获取DID描述
        /// </summary>
        /// <param name="DIDCode">DID代码</param>
        /// <returns></returns>
        public string GetDIDDescriptionX(string DIDCode)
        {
            foreach (StructDID one in lstruDID)
            {
                if (DIDCode == one.strDIDCode)
                {
                    return one.strDIDDescription;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// 根据DID代码获取DID单位
        /// </summary>
        /// <param name="DIDCode">DID代码</param>
        /// <returns></returns>
        public string GetDIDUnitX(string DIDCode)
        {
            foreach (StructDID one in lstruDID)
            {
                if (DIDCode == one.strDIDCode)
                {
                    return one.strUnit;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// 根据DID代码获取DID长度
        /// </summary>
        /// <param name="DIDCode">DID代码</param>
        /// <returns></returns>
        public int GetDIDLenX(string DIDCode)
        {
            foreach (StructDID one in lstruDID)
            {
                if (DIDCode == one.strDIDCode)
                {
                    return one.iDataLen;
                }
            }
            return -1;
        }

        /// <summary>
        /// 根据DID代码获取DID系数
        /// </summary>
        /// <param name="DIDCode">DID代码</param>
        /// <returns></returns>
        public int GetDIDFactorX(string DIDCode)
        {
            foreach (StructDID one in lstruDID)
            {
                if (DIDCode == one.strDIDCode)
                {
                    // Unlike the data-flow factor, the DID factor is an int, so no fraction can be
                    // returned.
                    return one.iFactor;
                }
            }
            return -1;
        }

        /// <summary>
        /// 根据DID代码获取DID偏移量
        /// </summary>
        /// <param name="DIDCode">DID代码</param>
        /// <returns></returns>
        public int GetDIDOffsetX(string DIDCode)
        {
            foreach (StructDID one in lstruDID)
            {
                if (DIDCode == one.strDIDCode)
                {
                    return one.iOffset;
                }
            }
            return -1;
        }

        /// <summary>
        /// 根据DID代码获取DID移动标志
        /// </summary>
        /// <param name="DIDCode">DID代码</param>
        /// <returns></returns>
        public int GetDIDMoveX(string DIDCode)
        {
            foreach (StructDID one in lstruDID)
            {
                if (DIDCode == one.strDIDCode)
                {
                    return one.iMove;
                }
            }
            // A stored move value of -1 cannot be told apart from no match.
            return -1;
        }

        // DTC

        /// <summary>
        /// 根据DTCCode(Data表格中的DTC)获取DTC的DTCCode(DTC表格中DTC)
        /// </summary>
        /// <param name="DTCM">DTC(Data表中)</param>
        /// <returns></returns>
        public string GetDTCPCodeXMLFromDTCM(string DTCM)
        {
            // Because struct strings default to null, passing null matches the first DTC that had
            // no single DTCM tag.
            foreach (StructDTC one in lstruDTC)
            {
                if (DTCM == one.strDTCM)
                {
                    return one.strDTCCode;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// 根据DTC编码，在DTC总表里面查询相应的DTC的详细表述
        /// </summary>
        /// <param name="DTCP">DTC编码(DTC表中)</param>
        /// <returns></returns>
        public string GetDTCDetailsXMLFromDTCM(string DTCP)
        {
            foreach (StructDTC one in lstruDTC)
            {
                // The search key is strDTCCode, not strDTCM, so a DTCM first goes through
                // GetDTCPCodeXMLFromDTCM: DTCM "X" gives DTCCode "Y", and calling this method with
                // "Y" returns the Description text of the first entry whose code is "Y".
                if (DTCP == one.strDTCCode)
                {
                    return one.strDTCMeaningChinese;
                }

            }

            // No matching code, or a matching entry without a single Description tag's text, gives
            // empty or null respectively.
            return string.Empty;
        }

        /// <summary>
        /// 根据DTC获取DTC中的序号
        /// </summary>
        /// <param name="DTCM">DTC(Data表中)</param>
        /// <returns></returns>
        public string GetDTCNumXMLFromDTCM(string DTCM)
        {
            foreach (StructDTC one in lstruDTC)
            {
                // When several entries share a DTCM, the number of the first one in file order is
                // returned.
                if (DTCM == one.strDTCM)
                {
                    return one.strDTCNum;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// 根据DTC获取DTC中的短码
        /// </summary>
        /// <param name="DTCM">DTC(Data表中)</param>
        /// <returns></returns>
        public string GetDTCSNXMLFromDTCM(string DTCM)
        {
            foreach (StructDTC one in lstruDTC)
            {
                // Same DTCM key and first-match rule as GetDTCNumXMLFromDTCM, returning the
                // DTCShortName text instead.
                if (DTCM == one.strDTCM)
                {
                    return one.strDTCMeaning;
                }
            }
            // Empty when no entry has this DTCM.
            return string.Empty;
        }
    }
}
