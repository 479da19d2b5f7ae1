using System;

namespace SoldaNex.DB
{
    /// <summary>
    /// Values are not in declaration order: UploadDir is 10 and the As* entries start at 100, so
    /// code must match on the named member, not on position.
    /// </summary>
    public enum ServerBaseType
    {
        BaseDir = 0,
        ImageDir = 1,
        CoreDir = 2,
        HomeDir = 3,
        UploadDir = 10,

        PluginDir = 4,
        ThemeDir = 5,
        MediaDir = 6,
        DataBackDir = 7,
        AsDir = 100,
        AsServiceDir = 101,
        AsTmpDir = 102,
        AsLogDir = 103,

        // Names the callers use: the goods images live under the shop's upload folder.
        Shop = UploadDir,
        GoodsImages = UploadDir,
        Images = UploadDir,
        Upload = UploadDir,
        GoodsImg = UploadDir,
        HandPic = UploadDir,
        GoodsImageSrcDir = UploadDir,
        WaresImageFile = UploadDir,
        WebServer = BaseDir
    }

    public enum VersionCheckStatus
    {
        Pass = 0,
        UnknowExVersion = 1,
        NotSupport = 2,
        Unknow = 3
    }

    /// <summary>
    /// Deleted is negative so unchanged and pending rows can be told apart from removed ones by
    /// sign alone.
    /// </summary>
    public enum SyncStates
    {
        Deleted = -1,
        Unchanged = 0,
        Added = 1,
        Modified = 2,

        // Names the callers use for the same states.
        ToBeAdded = Added,
        New = Added,
        NEW = Added,
        Newed = Added,
        JustCreated = Added,
        add = Added,
        added = Added,
        NotSync = Added,
        Upload = Added,
        ToBeUpdated = Modified,
        MODIFIED = Modified,
        Updated = Modified,
        Changed = Modified,
        modify = Modified,
        modified = Modified,
        UploadedNotCommit = Modified,
        CURRENT = Unchanged,
        Current = Unchanged,
        Synced = Unchanged,
        Original = Unchanged,
        Normal = Unchanged,
        normal = Unchanged,
        Default = Unchanged,
        Incr = Unchanged,
        Download = Unchanged,
        Decr = Deleted
    }

    /// <summary>
    /// #define OrderStatusCreated 1 //订单状态：订单生成
    /// #define OrderStatusConfirmed 2 //订单状态：订单确认
    /// #define OrderStatusPayed 3 //订单状态：付款成功
    /// #define OrderStatusDelivered 4 //订单状态：订单投递
    /// </summary>
    public enum OrderStatusType
    {
        Unknow = 0,
        Created = 1,
        Confirmed = 2,
        Payed = 3,
        Delivered = 4
    }

    /// <summary>
    /// Mail Type define
    /// #define MAIL_UNKNOW 0 //未知
    /// #define MAIL_TRADE 1 //交易创建提醒
    /// #define MAIL_WAIT 2 //待付款提醒
    /// #define MAIL_PAYMENT 3 //付款成功通知
    /// #define MAIL_DELIVERY 4 //收货提醒邮件
    /// </summary>
    public enum MailType
    {
        Unknown = 0,
        TransactionCreated = 1,
        WaitForPayment = 2,
        PaymentOK = 3,
        GoodsReceived = 4
    }

    /// <summary>
    /// 店铺类型枚举
    /// </summary>
    public enum ShopTypes
    {
        Beldevan = 0,
        Taobao = 1,
        Paipai = 2,
        Ebaycn = 3,
        Alibaba = 4,
        Youa = 5,
        General = 6,

        // The Reminder's lists of BeldeVan shops
        ShopXP = Beldevan,
        ShopSys = Beldevan
    }



}
