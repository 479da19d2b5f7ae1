/*
 * Builds a logged-in SOAP client for a remote API. CreateRoleServiceToken packs a role, user name
 * and password into a token. GetService attaches that token to every outgoing message through an
 * output filter, applies the timeout and HTTP version from an optional webservice.ini beside the
 * entry executable, adds an optional proxy, and by default logs in before returning the client.
 */
using System;
using System.Text;
using System.IO;
using SoldaNex.Data;

namespace SoldaNex.WebService
{
    using Microsoft.Web.Services2;
    using SoldaNex.NetLib;
    using SoldaNex.WebService.beldevan;

    public class WSFactory
    {
        public const string DownloaderRoleName = "ASR_DOWNLOADER";

        /// <summary>
        /// Example: role "ASR_DOWNLOADER", user "u1", debug false gives the token name
        /// "role:ASR_DOWNLOADER:u1". The password is passed both lowercased and as given, and a
        /// null password throws on ToLower.
        /// </summary>
        public static ServiceToken CreateRoleServiceToken(string rolename, string username, string password, bool debug)
        {
            // In debug mode the suffix is appended after the username inside the token name,
            // giving "role:<role>:<user>:TOKEN_BELDEVAN_ASSIS3_DEBUG".
            return new ServiceToken(
                "role:"
                + rolename
                + ":"
                + username
                + (debug ? ":TOKEN_BELDEVAN_ASSIS3_DEBUG" : ""),
                password.ToLower(),
                username,
                password,
                0);
        }

        public static SoldaNex.WebService.beldevan.shopexapiwsdlWse GetService(string apiUrl, ServiceToken token, WebProxyConfig proxyConfig)
        {
            // Passing true means callers of this overload always get a client that has already
            // logged in, or an exception.
            return GetService(apiUrl, token, proxyConfig, true);
        }

        public static SoldaNex.WebService.beldevan.shopexapiwsdlWse GetService(string apiUrl, ServiceToken token, WebProxyConfig proxyConfig, bool checkLogin)
        {
            //默认600秒
            int timeout = 600;
            //默认http1.1
            string httpVersion = "http11";
            //从webservice.ini中读取配置
            try
            {
                // Any failure in this block is swallowed by the empty catch, such as a null entry
                // assembly or a non-numeric timeout. Values parsed before the failure are kept;
                // the rest stay at their defaults.
                System.Reflection.Assembly CurrentAssembly = System.Reflection.Assembly.GetEntryAssembly();
                string configFilePath = Path.Combine(Path.GetDirectoryName(CurrentAssembly.Location), "webservice.ini");
                if (File.Exists(configFilePath))
                {
                    using (StreamReader sr = new StreamReader(configFilePath))
                    {
                        string ln = null;
                        while ((ln = sr.ReadLine()) != null)
                        {
                            // Only lines with exactly one '=' count, so "a=b=c" is skipped. Keys
                            // are lowercased but not trimmed, so "timeout =30" matches nothing.
                            string[] dtl = ln.Split('=');
                            if (dtl != null && dtl.Length == 2)
                            {
                                switch (dtl[0].ToLower())
                                {
                                    case "timeout":
                                        timeout = int.Parse(dtl[1].Trim());
                                        break;
                                    case "version":
                                        httpVersion = dtl[1].Trim().ToLower();
                                        break;
                                }
                            }
                        }
                    }
                }
            }
            catch { }


            SoldaNex.WebService.beldevan.shopexapiwsdlWse service = new SoldaNex.WebService.beldevan.shopexapiwsdlWse();
            service.Url = apiUrl;
            service.RequestEncoding = System.Text.UTF8Encoding.UTF8;
            service.Pipeline.OutputFilters.Add(new SecurityOutputFilter(token));
            // The file gives seconds and the client expects milliseconds: the default 600 becomes
            // 600000.
            service.RequestTimeout = timeout * 1000;
            service.HttpVersion = httpVersion;
            if (proxyConfig != null && proxyConfig.UseProxy)
            {
                System.Net.WebProxy proxy = new System.Net.WebProxy(proxyConfig.ProxyAddr, proxyConfig.ProxyPort);
                if (proxyConfig.ProxyNeedLogin)
                {
                    proxy.Credentials = new System.Net.NetworkCredential(proxyConfig.ProxyLoginName, proxyConfig.ProxyLoginPassword);
                }
                service.Proxy = proxy;
            }

            // With checkLogin false, Login is never called and the client is returned without a
            // session check.
            if (checkLogin && (!service.Login(token.Username, token.Password, token.LoginAs)))
            {
                throw new Exception("登录失败，请输入正确的用户名和密码。");
            }

            return service;

        }
    }
    

    
}
