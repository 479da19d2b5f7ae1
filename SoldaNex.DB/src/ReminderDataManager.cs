/*
 * Creates one Reminder provider per manager, set to the given Access file, and hands out that same
 * instance to every caller through DataProvider.
 */
namespace SoldaNex.DB {
    /// <summary>
    /// 旺万通数据访问类。
    /// </summary>
    public class ReminderDataManager {
        private IReminderDataProvider _dp;

        public ReminderDataManager(string reminderDataFile) {
            _dp=new ReminderAccessDataProvider();
            _dp.ConnectionString=AccessDataProvider.GetConnectionString(reminderDataFile);
        }

        /// <summary>
        /// 获取数据提供者
        /// </summary>
        public IReminderDataProvider DataProvider {
            get {
                return _dp;
            }
        }
    }
}
