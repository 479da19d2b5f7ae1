/*
 * Holds two process-wide data managers, each created from SysConfig paths on the first read of its
 * property and returned unchanged on later reads.
 */
namespace SoldaNex.Reminder
{
    /// <summary>
    /// 数据管理
    /// </summary>
    public class DataManager
    {
        static SoldaNex.DB.AssisDataManager _adm = null;
        /// <summary>
        /// 助手数据管理器
        /// </summary>
        public static SoldaNex.DB.AssisDataManager ADM
        {
            get
            {
                // The first read constructs the manager from the assistant data file and the shop
                // template and data directories; later reads reuse it.
                if (_adm == null)
                {
                    _adm = new SoldaNex.DB.AssisDataManager(
                        SysConfig.AssisDataFile,
                        SysConfig.ShopDataTemplateDir,
                        SysConfig.ShopDataDir
                        );
                }
                return _adm;
            }
        }

        static SoldaNex.DB.ReminderDataManager _rdm = null;
        /// <summary>
        /// 旺万通数据管理器
        /// </summary>
        public static SoldaNex.DB.ReminderDataManager RDM
        {
            get
            {
                if (_rdm == null)
                {
                    // Built once from the reminder data file and then shared by all callers.
                    _rdm = new SoldaNex.DB.ReminderDataManager(
                        SysConfig.ReminderDataFile);
                }
                return _rdm;
            }
        }
    }
}
