namespace SoldaNex.Data
{
    /// <summary>
    /// 此处保持基本不动的enum类型。如果是设计常量，可以对enum加Attribute，但值一定要定了不再改变
    /// </summary>
    public enum ClientPerms
    {
        #region 导航栏
        /// <summary>
        /// 导航-MyShopex功能
        /// </summary>
        MyBeldevan = 1,
        /// <summary>
        /// 导航-MyTaobao功能
        /// </summary>
        MyTaobao = 2,
        /// <summary>
        /// 导航-MyPaipai功能
        /// </summary>
        MyPaipai = 3,
        /// <summary>
        /// 导航-MyEbaycn功能
        /// </summary>
        MyEbaycn = 4,
        /// <summary>
        /// 导航-MyAlibaba功能
        /// </summary>
        MyAlibaba = 5,
        #endregion

        #region MyShopex模块
        /// <summary>
        /// 新建店铺
        /// </summary>
        EX_NewShop = 101,
        /// <summary>
        /// 链接设置
        /// </summary>
        EX_ShopConfig = 102,
        /// <summary>
        /// 宝贝管理
        /// </summary>
        EX_GoodsManage = 103,
        /// <summary>
        /// 下载宝贝
        /// </summary>
        EX_DownGoods = 104,
        /// <summary>
        /// 上传宝贝
        /// </summary>
        EX_UploadGoods = 105,
        /// <summary>
        /// 导入宝贝
        /// </summary>
        EX_ImportGoods = 106,
        /// <summary>
        /// 复制店铺
        /// </summary>
        EX_CopyShop = 107,
        #endregion

        #region MyTaobao模块
        /// <summary>
        /// 下载宝贝
        /// </summary>
        TB_DownGoods = 201,
        /// <summary>
        /// 上传宝贝
        /// </summary>
        TB_UploadGoods = 202,
        #endregion

        #region MyPaipai模块
        /// <summary>
        /// 下载宝贝
        /// </summary>
        PP_DownGoods = 301,
        /// <summary>
        /// 上传宝贝
        /// </summary>
        PP_UploadGoods = 302,
        #endregion

        #region MyEbaycn模块
        /// <summary>
        /// 下载宝贝
        /// </summary>
        EB_DownGoods = 401,
        /// <summary>
        /// 上传宝贝
        /// </summary>
        EB_UploadGoods = 402,
        #endregion

        #region MyAlibaba模块
        /// <summary>
        /// 下载询盘
        /// </summary>
        AL_DownGoods = 501,
        /// <summary>
        /// 上传低东西
        /// </summary>
        AL_UploadGoods = 502
        #endregion
    }
}
