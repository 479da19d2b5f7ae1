/*
 * Keeps five access values fixed at construction and exposes each through a get-only property;
 * nothing in the class changes them afterwards.
 */
namespace SoldaNex.Data
{
    /// <summary>
    /// 网店API的访问凭证：证书（ClientID、Salt）和登录帐号
    /// </summary>
    public class ServiceToken
    {
        private string _clientId;
        private string _salt;
        private string _username;
        private string _password;
        private int _loginAs;

        /// <summary>
        /// Stores each argument as given, without null or empty checks, so such values reach the
        /// matching property unchanged.
        /// </summary>
        public ServiceToken(string clientId, string salt, string username, string password, int loginAs)
        {
            _clientId = clientId;
            _salt = salt;
            _username = username;
            _password = password;
            _loginAs = loginAs;
        }

        public string ClientID
        {
            get { return _clientId; }
        }

        public string Salt
        {
            get { return _salt; }
        }

        public string Username
        {
            get { return _username; }
        }

        public string Password
        {
            get { return _password; }
        }

        /// <summary>
        /// Returns the loginAs argument exactly as passed.
        /// </summary>
        public int LoginAs
        {
            get { return _loginAs; }
        }
    }
}
