namespace SoldaNex.DB
{
    /// <summary>
    /// 预定义商品类型
    /// </summary>
    public sealed class PreDefinedGoodsTypes
    {
        /// <summary>
        /// 定制类型
        /// </summary>
        public const string AssisCustomGoods = "99999999-0000-0000-0000-000000000001";
        /// <summary>
        /// 淘宝商品类型
        /// </summary>
        public const string TaobaoGuid = "99999999-9999-0000-0000-000000000001";
        /// <summary>
        /// 拍拍商品类型
        /// </summary>
        public const string PaipaiGuid = "99999999-9999-0000-0000-000000000002";
        /// <summary>
        /// Ebaycn商品类型
        /// </summary>
        public const string EbaycnGuid = "99999999-9999-0000-0000-000000000003";
        /// <summary>
        /// 阿里巴巴商品类型
        /// </summary>
        public const string AlibabaGuid = "99999999-9999-0000-0000-000000000004";
        /// <summary>
        /// 有啊商品类型
        /// </summary>
        public const string YouaGuid = "99999999-9999-0000-0000-000000000005";

    }
}
