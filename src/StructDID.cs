namespace DTCT
{
    /// <summary>
    /// DID
    /// </summary>
    public struct StructDID
    {
        /// <summary>
        /// DID代码
        /// </summary>
        public string strDIDCode;
        /// <summary>
        /// DID名称
        /// </summary>
        public string strDIDName;
        /// <summary>
        /// DID描述
        /// </summary>
        public string strDIDDescription;
        /// <summary>
        /// DID长度
        /// </summary>
        public int iDataLen;
        /// <summary>
        /// DID偏移量
        /// </summary>
        public int iOffset;
        /// <summary>
        /// DID因子
        /// </summary>
        public int iFactor;
        /// <summary>
        /// DID移动
        /// </summary>
        public int iMove;
        /// <summary>
        /// DID的单位
        /// </summary>
        public string strUnit;
    }
}
