/*
 * xUnit tests for DTC. Each DTC-entry test writes XML to a temporary file, loads it through the
 * constructor and checks lookups by DTCM. The data-flow and DID tests load an empty root and add
 * entries straight to the public lists, so those lookups are tested apart from file parsing. A
 * lookup that matches nothing gives "" for strings and -1 for most numbers.
 */
using System.IO;
using System.Xml;
using Xunit;

namespace DTCT.Tests
{
    public class DTCTests
    {
        /// <summary>
        /// Each call makes a new temporary file and returns its path for the DTC constructor to
        /// read.
        /// </summary>
        private static string WriteFile(string strXml)
        {
            string strFile = Path.GetTempFileName();
            File.WriteAllText(strFile, strXml);
            return strFile;
        }

        /// <summary>
        /// The body is pasted in as raw XML, so callers must pass well-formed child elements.
        /// </summary>
        private static string OneDTC(string strDTCM, string strBody)
        {
            return "<_strtDTC><DTCM>" + strDTCM + "</DTCM>" + strBody + "</_strtDTC>";
        }

        [Fact]
        public void LoadKeepsEachEntryAndLeavesMissingOrRepeatedTagsNull()
        {
            // M1 sits inside Group while M2 and M3 sit directly under the root, so entries are
            // found at either depth.
            DTC dtc = new DTC(WriteFile("<DiagInfo><Group>"
                + OneDTC("M1", "<DTCCode>P1</DTCCode>")
                + "</Group>"
                + OneDTC("M2", "<序号>2</序号>")
                + OneDTC("M3", "<序号>3</序号><序号>4</序号><DTCCode>P3</DTCCode>")
                + "</DiagInfo>"));

            Assert.Equal("P1", dtc.GetDTCPCodeXMLFromDTCM("M1"));
            Assert.Equal("2", dtc.GetDTCNumXMLFromDTCM("M2"));
            // M2 exists but has no DTCCode, which gives null, unlike the "" returned for an
            // unknown DTCM.
            Assert.Null(dtc.GetDTCPCodeXMLFromDTCM("M2"));
            Assert.Equal("P3", dtc.GetDTCPCodeXMLFromDTCM("M3"));
            // M3 has two 序号 elements and gives null, yet its single DTCCode is still read.
            Assert.Null(dtc.GetDTCNumXMLFromDTCM("M3"));
        }

        [Fact]
        public void LoadThrowsOnMissingOrMalformedFile()
        {
            Assert.Throws<FileNotFoundException>(() => new DTC(Path.Combine(Path.GetTempPath(), "no-such-dtc.xml")));
            // The _strtDTC element is never closed, so parsing fails while the constructor runs.
            Assert.Throws<XmlException>(() => new DTC(WriteFile("<DiagInfo><_strtDTC></DiagInfo>")));
        }

        [Fact]
        public void DTCLookups()
        {
            DTC dtc = new DTC(WriteFile("<DiagInfo>"
                + OneDTC("011016", "<序号>1</序号><DTCShortName>P0110</DTCShortName><Description>进气温度</Description><DTCCode>P011016</DTCCode>")
                + "</DiagInfo>"));

            // As in the example program, the code returned here is the key for the description
            // lookup.
            string strCode = dtc.GetDTCPCodeXMLFromDTCM("011016");
            Assert.Equal("P011016", strCode);
            Assert.Equal("1", dtc.GetDTCNumXMLFromDTCM("011016"));
            Assert.Equal("P0110", dtc.GetDTCSNXMLFromDTCM("011016"));
            Assert.Equal("进气温度", dtc.GetDTCDetailsXMLFromDTCM(strCode));

            Assert.Equal("", dtc.GetDTCPCodeXMLFromDTCM("999999"));
            Assert.Equal("", dtc.GetDTCNumXMLFromDTCM("999999"));
            Assert.Equal("", dtc.GetDTCSNXMLFromDTCM("999999"));
            Assert.Equal("", dtc.GetDTCDetailsXMLFromDTCM("P999999"));
        }

        [Fact]
        public void DataFlowLookups()
        {
            // An empty root yields no DTC entries.
            DTC dtc = new DTC(WriteFile("<DiagInfo/>"));
            // For data flow, iFactor takes a fraction and iOffset a negative value, and iMove is a
            // string.
            dtc.lstruDataFlow.Add(new StructDataFlow { strDataFlowCode = "F190", strDataFlowName = "VIN",
                strDataFlowDescription = "车架号", strUnit = "km", iDataLen = 17, iFactor = 0.5, iOffset = -40, iMove = "2" });

            Assert.Equal("VIN", dtc.GetDataFlowNameX("F190"));
            Assert.Equal("车架号", dtc.GetDataFlowDescriptionX("F190"));
            Assert.Equal("km", dtc.GetDataFlowUnitX("F190"));
            Assert.Equal(17, dtc.GetDataFlowLenX("F190"));
            Assert.Equal(0.5, dtc.GetDataFlowFactorX("F190"));
            Assert.Equal(-40, dtc.GetDataFlowOffsetX("F190"));
            Assert.Equal("2", dtc.GetDataFlowMoveX("F190"));

            Assert.Equal("", dtc.GetDataFlowNameX("F191"));
            Assert.Equal("", dtc.GetDataFlowDescriptionX("F191"));
            Assert.Equal("", dtc.GetDataFlowUnitX("F191"));
            // The numeric getters give -1 when no code matches.
            Assert.Equal(-1, dtc.GetDataFlowLenX("F191"));
            Assert.Equal(-1, dtc.GetDataFlowFactorX("F191"));
            Assert.Equal(-1, dtc.GetDataFlowOffsetX("F191"));
            Assert.Equal("", dtc.GetDataFlowMoveX("F191"));
        }

        [Fact]
        public void DIDLookups()
        {
            DTC dtc = new DTC(WriteFile("<DiagInfo/>"));
            // For DID, iMove is an int rather than a string.
            dtc.lstruDID.Add(new StructDID { strDIDCode = "F18C", strDIDName = "ECU序列号",
                strDIDDescription = "序列号", strUnit = "V", iDataLen = 4, iFactor = 10, iOffset = 3, iMove = 1 });

            Assert.Equal("ECU序列号", dtc.GetDIDNameX("F18C"));
            Assert.Equal("序列号", dtc.GetDIDDescriptionX("F18C"));
            Assert.Equal("V", dtc.GetDIDUnitX("F18C"));
            Assert.Equal(4, dtc.GetDIDLenX("F18C"));
            Assert.Equal(10, dtc.GetDIDFactorX("F18C"));
            Assert.Equal(3, dtc.GetDIDOffsetX("F18C"));
            Assert.Equal(1, dtc.GetDIDMoveX("F18C"));

            Assert.Equal("", dtc.GetDIDNameX("F18D"));
            Assert.Equal("", dtc.GetDIDDescriptionX("F18D"));
            Assert.Equal("", dtc.GetDIDUnitX("F18D"));
            Assert.Equal(-1, dtc.GetDIDLenX("F18D"));
            Assert.Equal(-1, dtc.GetDIDFactorX("F18D"));
            Assert.Equal(-1, dtc.GetDIDOffsetX("F18D"));
            // A missing DID gives -1 for Move, while a missing data flow gives "".
            Assert.Equal(-1, dtc.GetDIDMoveX("F18D"));
        }
    }
}
