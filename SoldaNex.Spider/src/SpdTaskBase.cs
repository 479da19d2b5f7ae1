/*
 * Runs one task from a SpdData set as a sequence of steps. The constructor reads Config rows into
 * settings; Run then picks the task row by RunTaskId, starts at StartStepId, and for each step
 * asks StepFactory for an ISpdStep, calls Exec, and jumps by the row's go, success or failure ids.
 * Steps reach back through ISpdTask for configuration, a lazily loaded dictionary and the shared
 * Args and Cache stores. In single-session mode those steps share one HttpSimulation, whose
 * cookies HttpCookieContainer exposes afterwards. RunInPool wraps Run for pool execution.
 */
namespace SoldaNex.Spider
{
    using SoldaNex.Data;
    using SoldaNex.NetLib;
    using SoldaNex.Task;
    using SoldaNex.TypeLib;
    using System;
    using System.Collections;
    using System.Data;
    using System.IO;
    using System.Net;

    public class SpdTaskBase : ISpdTask, IPoolObject
    {
        private SpdCache _args;
        private SpdCache _cache;
        private string _configDir;
        protected System.Net.CookieContainer _cookieContainer;
        protected SpdData _data;
        /// <summary>
        /// Null until the first GetDictText call, which creates and fills it; this is what keeps
        /// LoadDict to a single run.
        /// </summary>
        private Hashtable _dict;
        private string _dictFile;
        private string _dictKeyValueSort;
        /// <summary>
        /// Defaults to 3 in the constructor; a "MaxErrorRetryTimes" config row overrides it.
        /// </summary>
        protected int _MaxErrorRetryTimes;
        /// <summary>
        /// Only created in Run when single-session mode applies, and then reused by every later
        /// step that uses it.
        /// </summary>
        protected HttpSimulation _http;
        protected WebProxyConfig _proxyConfig;
        protected string _runTaskId;
        protected SoldaNex.Spider.Steps.StepFactory _stepFactory;
        /// <summary>
        /// Empty unless configured; FindStep returns -1 for it, so Run starts at the first step.
        /// </summary>
        protected string _StartStepId;
        private PoolTaskPriority _taskPriority;
        private bool _useSingleHttpSim;

        public SpdTaskBase(SpdData data, WebProxyConfig proxyConfig, string configDir) : this(data, proxyConfig, configDir, null)
        {
        }

        /// <summary>
        /// Defaults are set before InitConfig so that config rows override them; a key absent from
        /// Config keeps its default here.
        /// </summary>
        public SpdTaskBase(SpdData data, WebProxyConfig proxyConfig, string configDir, CookieContainer cookieContainer)
        {
            this._stepFactory = null;
            this._taskPriority = PoolTaskPriority.Normal;
            this._MaxErrorRetryTimes = 3;
            this._StartStepId = "";
            this._cookieContainer = null;
            this._dict = null;
            this._dictFile = "";
            this._dictKeyValueSort = "asc";
            this._useSingleHttpSim = false;
            this._data = data;
            this._proxyConfig = proxyConfig;
            this._configDir = configDir;
            this._cookieContainer = cookieContainer;
            this.InitConfig();
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a DataTable filter string literal: a'b
        /// becomes key='a''b' rather than ending the literal early.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            if (value == null)
            {
                return value;
            }
            return value.Replace("'", "''");
        }

        /// <summary>
        /// Looks up the Config row whose key matches exactly; with several matching rows the first
        /// returned by Select wins, and a missing key gives "" rather than null.
        /// </summary>
        public string GetConfig(string configKey)
        {
            SpdData.ConfigRow[] rowArray = (SpdData.ConfigRow[])this._data.Config.Select("key='" + EscapeFilterValue(configKey) + "'");
            if ((rowArray != null) && (rowArray.Length > 0))
            {
                return rowArray[0].value;
            }
            return "";
        }

        /// <summary>
        /// The dictionary is loaded on first use, so DictFile and DictKeyValueSort must already be
        /// set, which InitConfig does in the constructor. A key not in the file returns
        /// defaultValue.
        /// </summary>
        public string GetDictText(string key, string defaultValue)
        {
            if (this._dict == null)
            {
                this._dict = new Hashtable();
                this.LoadDict();
            }
            if (this._dict.ContainsKey(key))
            {
                return this._dict[key].ToString();
            }
            return defaultValue;
        }

        /// <summary>
        /// Later rows with the same key overwrite earlier ones. A MaxErrorRetryTimes that fails to
        /// parse keeps the current value, and a UseSingleHttpSim that fails to parse becomes false.
        /// Unknown keys are ignored.
        /// </summary>
        private void InitConfig()
        {
            foreach (SpdData.ConfigRow row in this._data.Config)
            {
                string key = row.key;
                if (key == null)
                {
                    continue;
                }
                switch (key)
                {
                    case "MaxErrorRetryTimes":
                        this._MaxErrorRetryTimes = ConvertHelper.ParseInt(row.value, this._MaxErrorRetryTimes);
                        break;
                    case "StartStepId":
                        this._StartStepId = row.value;
                        break;
                    case "DictFile":
                        this._dictFile = row.value;
                        break;
                    case "DictKeyValueSort":
                        this._dictKeyValueSort = row.value;
                        break;
                    case "UseSingleHttpSim":
                        this._useSingleHttpSim = ConvertHelper.ParseBool(row.value, false);
                        break;
                }
            }
        }

        /// <summary>
        /// A null or empty taskId selects the first Task row; otherwise the first row with that id.
        /// When nothing matches, null is returned and Run does nothing.
        /// </summary>
        protected SpdData.TaskRow LoadTask(string taskId)
        {
            SpdData.TaskRow row = null;
            if ((taskId == null) || (taskId == ""))
            {
                if (this._data.Task.Count > 0)
                {
                    row = this._data.Task[0];
                }
            }
            else
            {
                SpdData.TaskRow[] rowArray = (SpdData.TaskRow[])this._data.Task.Select("id='" + EscapeFilterValue(taskId) + "'");
                if (rowArray.Length > 0)
                {
                    row = rowArray[0];
                }
            }
            return row;
        }

        /// <summary>
        /// Each line is split on '='; only lines with exactly one '=' count, so "a=b=c" and blank
        /// lines are skipped. Keys and values are trimmed, and the first line for a key wins.
        /// </summary>
        private void LoadDict()
        {
            if (this._dictFile != "")
            {
                // Relative DictFile values resolve against the config directory; a missing file
                // leaves the dictionary empty.
                this._dictFile = Path.Combine(this._configDir, this._dictFile);
                if (File.Exists(this._dictFile))
                {
                    using (StreamReader reader = new StreamReader(this._dictFile))
                    {
                        string str;
                        while ((str = reader.ReadLine()) != null)
                        {
                            string[] strArray = str.Split(new char[] { '=' });
                            string key = "";
                            string str3 = "";
                            if (strArray.Length == 2)
                            {
                                // With "desc", in any letter case, the sides swap: "a=b" maps b to
                                // a instead of a to b.
                                if (this._dictKeyValueSort.ToLower() == "desc")
                                {
                                    key = strArray[1].Trim();
                                    str3 = strArray[0].Trim();
                                }
                                else
                                {
                                    key = strArray[0].Trim();
                                    str3 = strArray[1].Trim();
                                }
                                if (!this._dict.ContainsKey(key))
                                {
                                    this._dict.Add(key, str3);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns an index into stepRows or -1. "STEP_BEGIN" gives 0 and "STEP_END" gives
        /// stepRows.Length, which makes Run's loop end. An empty id, or one matching no row with a
        /// non-null id, gives -1.
        /// </summary>
        protected int FindStep(string stepId, SpdData.StepRow[] stepRows)
        {
            if (stepId == "STEP_BEGIN")
            {
                return 0;
            }
            if (stepId == "STEP_END")
            {
                return stepRows.Length;
            }
            int index = 0;
            bool flag = false;
            if (stepId != "")
            {
                for (index = 0; index < stepRows.Length; index++)
                {
                    SpdData.StepRow row = stepRows[index];
                    if (!row.IsidNull() && (row.id == stepId))
                    {
                        flag = true;
                        break;
                    }
                }
            }
            if (!flag)
            {
                return -1;
            }
            return index;
        }

        /// <summary>
        /// Returns the text of the step's first parameter row with that name and non-null text, or
        /// "" if there is none.
        /// </summary>
        protected string GetParamValue(SpdData.StepRow sr, string paramName)
        {
            foreach (SpdData.ParamRow row in sr.GetParamRows())
            {
                if ((row.name == paramName) && !row.IsParam_TextNull())
                {
                    return row.Param_Text;
                }
            }
            return "";
        }

        public void Run()
        {
            // The factory is created on the first Run and kept, so later runs reuse it.
            if (this._stepFactory == null)
            {
                this._stepFactory = new SoldaNex.Spider.Steps.StepFactory(this);
            }
            SpdData.TaskRow row = this.LoadTask(this._runTaskId);
            if (null != row)
            {
                SpdData.StepRow[] rowArray = row.GetStepRows();
                if ((null != rowArray) && (rowArray.Length > 0))
                {
                    int index = this.FindStep(this._StartStepId, rowArray);
                    // An unknown or empty StartStepId falls back to the first step.
                    if (index == -1)
                    {
                        index = 0;
                    }
                    while (index < rowArray.Length)
                    {
                        SpdData.StepRow sr = rowArray[index];
                        bool success = false;
                        // A skipped step, or one without an action, is not executed, but its
                        // success stays false, so its go or failure routing below still applies.
                        bool skip = !sr.IsskipNull() && ConvertHelper.ParseBool(sr.skip, false);
                        if (!skip && !sr.IsactionNull())
                        {
                            ISpdStep step = null;
                            // Either the task-wide setting or the step's own UseSingleHttpSim
                            // parameter makes the step share _http, created once with the proxy
                            // settings and cookie container given to the constructor.
                            if (this._useSingleHttpSim || ConvertHelper.ParseBool(this.GetParamValue(sr, "UseSingleHttpSim"), false))
                            {
                                if (null == this._http)
                                {
                                    this._http = new HttpSimulation(this._proxyConfig, this._cookieContainer);
                                }
                                step = this._stepFactory.CreateSpdStep(sr.action, this._http);
                            }
                            else
                            {
                                step = this._stepFactory.CreateSpdStep(sr.action);
                            }
                            // A null step from the factory counts as a failure.
                            if (null != step)
                            {
                                success = step.Exec(sr);
                            }
                        }
                        // go takes precedence over success and failure and applies whatever the
                        // result. A target id that FindStep cannot resolve just moves to the next
                        // row. With three rows, if the first fails and its failure is "STEP_END",
                        // the index becomes 3 and the loop stops.
                        if (!sr.IsgoNull())
                        {
                            int num2 = this.FindStep(sr.go, rowArray);
                            if (num2 != -1)
                            {
                                index = num2;
                            }
                            else
                            {
                                index++;
                            }
                        }
                        else if (!sr.IssuccessNull() && success)
                        {
                            // Reached only when there is no go and Exec returned true.
                            int num3 = this.FindStep(sr.success, rowArray);
                            if (num3 != -1)
                            {
                                index = num3;
                            }
                            else
                            {
                                index++;
                            }
                        }
                        else if (!sr.IsfailureNull() && !success)
                        {
                            // Reached only when there is no go and the step failed, was skipped or
                            // had no action.
                            int num4 = this.FindStep(sr.failure, rowArray);
                            if (num4 != -1)
                            {
                                index = num4;
                            }
                            else
                            {
                                index++;
                            }
                        }
                        else
                        {
                            // With no applicable routing column, execution continues with the next
                            // row.
                            index++;
                        }
                    }
                }
            }
        }

        public void RunInPool()
        {
            // On a pool thread an exception that escapes a step would end the program; the task
            // just ends with what it has.
            try
            {
                this.Run();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Created on first access and then kept, so all steps reading it share one store.
        /// </summary>
        public SpdCache Args
        {
            get
            {
                if (this._args == null)
                {
                    this._args = new SpdCache();
                }
                return this._args;
            }
        }

        /// <summary>
        /// Same lazy creation as Args, but a separate store.
        /// </summary>
        public SpdCache Cache
        {
            get
            {
                if (this._cache == null)
                {
                    this._cache = new SpdCache();
                }
                return this._cache;
            }
        }

        /// <summary>
        /// Null until Run has created the shared HttpSimulation, which only happens when
        /// single-session mode applies to some step.
        /// </summary>
        public CookieContainer HttpCookieContainer
        {
            get
            {
                if (this._http == null)
                {
                    return null;
                }
                return this._http.CookieContainer;
            }
        }

        public int MaxErrorRetryTimes
        {
            get
            {
                return this._MaxErrorRetryTimes;
            }
        }

        public WebProxyConfig ProxyConfig
        {
            get
            {
                return this._proxyConfig;
            }
        }

        /// <summary>
        /// Set this before Run to pick a task; left null, Run takes the first Task row.
        /// </summary>
        public string RunTaskId
        {
            get
            {
                return this._runTaskId;
            }
            set
            {
                this._runTaskId = value;
            }
        }

        public SoldaNex.Data.SpdData TaskData
        {
            get
            {
                return this._data;
            }
        }

        public PoolTaskPriority TaskPriority
        {
            get
            {
                return this._taskPriority;
            }
            set
            {
                this._taskPriority = value;
            }
        }
    }
}
