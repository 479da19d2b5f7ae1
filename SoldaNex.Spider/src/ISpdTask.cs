/*
 * Exposes a running task's configuration, dictionary lookup, shared argument and cache stores,
 * proxy settings and step data to its steps; Run executes the task.
 */
namespace SoldaNex.Spider
{
    using SoldaNex.Data;
    using SoldaNex.NetLib;

    public interface ISpdTask
    {
        string GetConfig(string configKey);
        string GetDictText(string key, string defaultValue);
        void Run();

        SpdCache Args { get; }

        SpdCache Cache { get; }

        int MaxErrorRetryTimes { get; }

        SoldaNex.NetLib.WebProxyConfig ProxyConfig { get; }

        string RunTaskId { get; set; }

        SoldaNex.Data.SpdData TaskData { get; }
    }
}
