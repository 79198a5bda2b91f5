namespace DTCT
{
    /// <summary>
    /// One live data-stream entry. Offset and factor are doubles here but ints in StructDID. Move
    /// is a string here, so any numeric use must parse it first.
    /// </summary>
    public struct StructDataFlow
    {
        /// <summary>
        /// 数据流代码
        /// </summary>
        public string strDataFlowCode;
        /// <summary>
        /// 数据流名称
        /// </summary>
        public string strDataFlowName;
        /// <summary>
        /// 数据流描述
        /// </summary>
        public string strDataFlowDescription;
        /// <summary>
        /// 数据流长度
        /// </summary>
        public int iDataLen;
        /// <summary>
        /// 数据流偏移量
        /// </summary>
        public double iOffset;
        /// <summary>
        /// 数据流因子
        /// </summary>
        public double iFactor;
        /// <summary>
        /// 数据流移动
        /// </summary>
        public string iMove;
        /// <summary>
        /// 数据流单位
        /// </summary>
        public string strUnit;
    }
}
