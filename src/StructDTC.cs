using System.Collections.Generic;

namespace DTCT
{
    /// <summary>
    /// DTC 结构体
    /// </summary>
    public struct StructDTC
    {
        /// <summary>
        /// 序号
        ///  </summary>
        public string strDTCNum;
        /// <summary>
        /// DTC编码 3byte
        /// </summary>
        public string strDTCCode;
        /// <summary>
        ///  DTC短码
        /// </summary>
        public string strDTCMeaning;
        /// <summary>
        /// DTC描述
        /// </summary>
        public string strDTCMeaningChinese;

        /// <summary>
        /// DTC
        /// </summary>
        public string strDTCM;

        /// <summary>
        /// DTC当前状态
        /// </summary>
        public byte bStatusofDTC;
        /// <summary>
        /// DTC功能单元
        /// </summary>
        public byte bDTCFunctionalUnit;
        /// <summary>
        /// DTC严重程度
        /// </summary>
        public byte bDTCSeverity;

        /// <summary>
        /// DTC快照ID总数
        /// </summary>
        public byte bSnapshotNum;
        /// <summary>
        /// DID容器
        /// </summary>
        public List<StructDID> lstruDID0;
        /// <summary>
        /// DID容器
        /// </summary>
        public List<StructDID> lstruDID1;
        /// <summary>
        /// DID类型 直读 隔离 安全供电
        /// </summary>
        public byte bSnapshotType;
        /// <summary>
        /// DTC状态掩码
        /// </summary>
        public byte bStatusMask;
        /// <summary>
        /// DTC失效类型
        /// </summary>
        public byte bDTCFormatIdentifier;
    }
}
