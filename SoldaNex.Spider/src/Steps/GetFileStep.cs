using System;
using System.Collections;

using SoldaNex.Task;
using SoldaNex.TypeLib;
using SoldaNex.TextLib;
using static SoldaNex.Data.SpdData;
using SoldaNex.NetLib;

namespace SoldaNex.Spider.Steps
{
    /// <summary>
    /// Downloads one or more files, keeping the paths of the downloads that worked.
    /// </summary>
    public class GetFileStep : StepBase, ISpdStep
    {
        private HttpSimulation _http;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="task"></param>
        public GetFileStep(ISpdTask task)
            : base(task)
        {
            _http = new HttpSimulation(task.ProxyConfig, null);
        }
        /// <summary>
        /// 设置Http连接共享对象
        /// </summary>
        /// <param name="http"></param>
        public override void SetHttpSim(HttpSimulation http)
        {
            // Shares the cookie container only, so earlier login or session cookies go along with
            // the downloads.
            _http.CookieContainer = http.CookieContainer;
        }

        #region ISpdStep成员

        public new bool Exec(StepRow sr)
        {
            ArrayList urls = new ArrayList();
            Object url = GetStepInData(sr, "url");
            if (url is ArrayList)
            {
                // Each list item must be a string[]; only its first column is used as the URL.
                foreach (string[] us in (ArrayList)url)
                {
                    urls.Add(us[0]);
                }
            }
            else if (url is string)
            {
                urls.Add(url.ToString());
            }
            string filePath = (string)GetStepInData(sr, "file");
            string saveDir = (string)GetStepInData(sr, "savedir");
            bool bRetOk = false;
            ArrayList filePaths = new ArrayList();
            foreach (string surl in urls)
            {
                bRetOk = false;
                if (saveDir != null && saveDir != "")
                {
                    // When savedir is set, each file is named by the MD5 of its URL plus the
                    // extension of the URL's path, and "file" is ignored.
                    filePath = System.IO.Path.Combine(saveDir, TextHelper.MD5(surl).ToLower() + System.IO.Path.GetExtension(surl.Split('?')[0]));
                }
                bool is_content_type = true;
                string fltContentType = (string)GetStepInData(sr, "filter_contenttype");
                if (fltContentType == "false")
                {
                    is_content_type = false;
                }
                if (surl != null && surl != "" && UrlHelper.IsFormalUrl(surl) && filePath != null && filePath != "")
                {
                    // Each URL gets its own attempts; the result reports whether any download
                    // worked.
                    for (int retryTime = 0; retryTime < _task.MaxErrorRetryTimes && !bRetOk; retryTime++)
                    {
                        try
                        {
                            bRetOk = _http.DownloadFile(surl, filePath, "image/", null, is_content_type);
                            if (bRetOk)
                            {
                                filePaths.Add(filePath);
                            }
                        }
                        catch { }
                    }
                }
            }
            bRetOk = filePaths.Count > 0;
            GetFileActionRetObject actRetObj = new GetFileActionRetObject(bRetOk, filePaths);
            foreach (OutRow outRow in sr.GetOutRows())
            {
                SaveStepOutData(outRow, actRetObj);
            }
            return bRetOk;
        }

        public new string Action
        {
            get { return "getfile"; }
        }

        #endregion


    }
}
