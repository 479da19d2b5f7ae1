/*
 * Replaces one known web-service error text with a user-facing message and passes every other
 * message through unchanged.
 */
namespace SoldaNex.Reminder
{
    /// <summary>
    /// 错误帮助类
    /// </summary>
    public class ErrorHelper
    {
        /// <summary>
        /// 转换错误信息
        /// </summary>
        /// <param name="errorMsg">错误信息</param>
        /// <returns>转换后的错误信息</returns>
        public static string TransMessage(string errorMsg)
        {
            // Only an exact, case-sensitive match is replaced; null or any other text is returned
            // as given.
            if (errorMsg == "Operation 'GetRedirectToken' is not defined in the WSDL for this service")
            {
                return "需要网店版本在4.8.1以上才能连接到网店。";
            }
            return errorMsg;
        }
    }
}
