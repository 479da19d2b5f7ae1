using SoldaNex.Data;

namespace SoldaNex.Biz
{
    public interface ICertificate
    {

        /// <summary>
        /// 取得本地存储的服务令牌
        /// </summary>
        /// <param name="certFile"></param>
        /// <returns></returns>
        ServiceToken GetServiceTokenFromFile(string certFile);
    }
}
