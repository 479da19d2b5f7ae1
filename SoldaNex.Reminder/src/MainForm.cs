/*
 * Runs a tray-only reminder for shops. At construction it loads the shops of one type and their
 * reminder configuration, adds a default config row for any shop that lacks one, and registers
 * each enabled shop with a Monitor together with a web-service client built from that shop's
 * credentials. When the Monitor raises MonitorCheck, each inspector whose matching Rec flag is on
 * checks the shop and is handed the shared _msgQueue. tmrNotify then drains that queue, either as
 * a single popup or by blinking the tray icon, and _notifyHandled keeps at most one notification
 * outstanding. Opening a message opens its link with a redirect token and stores the message's
 * time as the shop's new read point.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.IO;

using SoldaNex.Biz;
using SoldaNex.Data;
using SoldaNex.DB;
using SoldaNex.Log;
using SoldaNex.NativeLib;
using SoldaNex.NetLib;
using SoldaNex.Reminder.Controls;
using SoldaNex.TextLib;
using SoldaNex.TypeLib;
using SoldaNex.WebService;
using SoldaNex.WebService.beldevan;

namespace SoldaNex.Reminder
{
    /// <summary>
    /// Passes itself as the IDataStore to Monitor, and to each inspector's Check, so they can call
    /// back into this form.
    /// </summary>
    public class MainForm : System.Windows.Forms.Form, IDataStore
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.Windows.Forms.Timer tmrNotify;
        private System.Windows.Forms.MenuItem cmiNotifyType;
        private System.Windows.Forms.MenuItem cmiNotifyMSN;
        private System.Windows.Forms.MenuItem cmiNotifyIcon;
        private System.Windows.Forms.Timer tmrWink;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.ContextMenu ctmNotify;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.MenuItem cmiExit;
        private System.Windows.Forms.MenuItem cmiSetup;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Windows sends this message when the user session is ending; WndProc answers it directly.
        /// </summary>
        private const int WM_QUERYENDSESSION = 0x0011;
        private SetupForm _setupForm;

        private PopWinNotifier _popWin;

        private Monitor _monitor;

        private AssisDB _shopDB;
        private ReminderDataSet _configDB;

        /// <summary>
        /// Filled once, in a fixed order, at the end of InitMonitor. That order is the order in
        /// which every shop is checked, and each element is used as an IMessageCheck.
        /// </summary>
        private ArrayList _inspectors = new ArrayList();

        /// <summary>
        /// Shared between the inspectors, which receive it in Check, and the notify code, which
        /// takes messages out through the "Single" and "Batch" policies.
        /// </summary>
        private MessageQueue _msgQueue = new MessageQueue();
        /// <summary>
        /// True means no notification is waiting for the user. It starts true so the first tick can
        /// notify. It is set false when a popup or blinking starts, and true again when the popup
        /// is clicked or closed, or when ShowNotifyMessage runs.
        /// </summary>
        private bool _notifyHandled = true;

        /// <summary>
        /// _iconApp and _iconBlank are swapped by tmrWink to make the tray icon blink.
        /// </summary>
        private Icon _iconApp;
        private Icon _iconBlank;

        public MainForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Starts minimized and kept out of the taskbar, so only the tray icon is visible.
            WindowState = FormWindowState.Minimized;
            ShowInTaskbar = false;

            Text = notifyIcon1.Text = SysConfig.AppName;

            // InitReminderConfig must run before InitMonitor, because InitMonitor walks _configDB
            // and _shopDB. The monitor is only started later, in MainForm_Load.
            InitNotify();
            InitPopWin();

            InitReminderConfig();
            InitMonitor();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The monitor is stopped only on an explicit dispose, including the one made from
            // WndProc at session end.
            if (disposing)
            {
                if (_monitor != null)
                {
                    _monitor.StopAll();
                }

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Gives every shop a config row before monitoring begins. For example, with shops 1, 2 and
        /// 3 and config rows for 1 and 3, one default row for shop 2 is added and saved.
        /// AcceptChanges then runs so the saved rows no longer count as added.
        /// </summary>
        private void InitReminderConfig()
        {
            _shopDB = DataManager.ADM.DataProvider.GetShopsByType(ShopTypes.ShopXP);
            _configDB = DataManager.RDM.DataProvider.GetConfig();

            //标记出新添加的店铺
            bool changed = false;
            ReminderDataSet.ConfigRow row;
            foreach (AssisDB.ShopRow shop in _shopDB.Shop)
            {
                // No row with a matching ShopId means this shop is new to the reminder.
                if (_configDB.Config.Select("ShopId=" + shop.ShopID).Length == 0)
                {
                    row = _configDB.Config.NewConfigRow();
                    ReminderConfigHelper.InitConfigRow(row, shop.ShopID);
                    _configDB.Config.AddConfigRow(row);

                    changed = true;
                }
            }

            // Writes to storage only when at least one row was added.
            if (changed)
            {
                DataManager.RDM.DataProvider.UpdateConfig(_configDB);
                _configDB.AcceptChanges();
            }

        }

        #region notify & popwin

        private void InitNotify()
        {
            // Converts seconds to milliseconds and overrides the designer's 3000 ms; for example,
            // a setting of 5 gives 5000.
            tmrNotify.Interval = SysConfig.NotifyMessageCheckIntervalSeconds * 1000;

            Assembly mya = Assembly.GetExecutingAssembly();

            this._iconApp = new System.Drawing.Icon(mya.GetManifestResourceStream("SoldaNex.Reminder.Res.app.ico"));
            this._iconBlank = new System.Drawing.Icon(mya.GetManifestResourceStream("SoldaNex.Reminder.Res.blank.ico"));

            notifyIcon1.Icon = _iconApp;
            // Compared in upper case, so "msn" also matches. Any other style leaves both items
            // unchecked, and this overrides the designer's default check on the popup item.
            this.cmiNotifyMSN.Checked = (SysConfig.NotifyStyle.ToUpper() == "MSN");
            this.cmiNotifyIcon.Checked = (SysConfig.NotifyStyle.ToUpper() == "ICON");
        }

        /// <summary>
        /// One PopWinNotifier is created and then reused for every popup; its Closing handler only
        /// hides it.
        /// </summary>
        private void InitPopWin()
        {
            this._popWin = new PopWinNotifier();
            this._popWin.ContentClick += new EventHandler(popWin_ContentClick);
            this._popWin.Closing += new System.ComponentModel.CancelEventHandler(this._popWin_Closing);
            this._popWin.CloseClick += new EventHandler(_popWin_CloseClick);

            PopWinHelper.InitializePopWin(this._popWin);
        }
        #endregion

        #region  monitor

        /// <summary>
        /// Skips disabled config rows and rows with no matching shop, and uses only the first
        /// matching shop row. A failure while submitting the start statistic is logged and does not
        /// stop the remaining shops from being registered.
        /// </summary>
        private void InitMonitor()
        {
            _monitor = new Monitor(this);
            _monitor.MonitorCheck += new MonitorCheckEventHandler(_monitor_MonitorCheck);
            AssisDB.ShopRow[] _shopRows;
            AssisDB.ShopRow _shopRow;

            ServiceToken token;
            shopexapiwsdlWse ws;
            foreach (ReminderDataSet.ConfigRow cfg in _configDB.Config)
            {
                if (!cfg.Disabled)
                {
                    _shopRows  = (AssisDB.ShopRow[])_shopDB.Shop.Select("ShopID=" + cfg.ShopId);
                    if (_shopRows != null && _shopRows.Length > 0)
                    {
                        _shopRow = _shopRows[0] ;
                        token = new ServiceToken(_shopRow.CertClientId, _shopRow.CertSalt,_shopRow.UserName, _shopRow.Password, _shopRow.LoginAs);
                        ws = WSFactory.GetService(_shopRow.ApiURL, token, ProxyHelper.GetProxyConfigFromDb(_shopRow),false);
                        _monitor.AddShop(_shopRow.ShopID, cfg, ws);

                        try
                        {
                            App.SubmitStat(_shopRow.CertClientId, DataManager.ADM.GetShopDomainByApiUrl(_shopRow.ApiURL), StatActionType.StartReminder, 0);
                        }
                        catch (Exception ex)
                        {
                            App.LogException(ex);
                        }
                    }
                }
            }

            // Each inspector added here needs a matching branch in _monitor_MonitorCheck;
            // otherwise its doCheck stays false and it never runs.
            _inspectors.Add(new NewOrderInspector());
            _inspectors.Add(new OrderPaymentInspector());
            _inspectors.Add(new ShopBBSInspector());
            _inspectors.Add(new BuyAskInspector());
            _inspectors.Add(new GoodsCommentInspector());
            _inspectors.Add(new SiteMsgInspector());
        }
        #endregion

        /// <summary>
        /// Disposes the previous setup form before creating a new one, so only the newest stays
        /// referenced. The form is given the same Monitor this form uses.
        /// </summary>
        private void ShowSetupForm()
        {
            if (_setupForm != null)
            {
                _setupForm.Dispose();
                App.DoSystemPerformance();
            }

            _setupForm = new SetupForm(_monitor);
            _setupForm.Text = this.Text;
            _setupForm.Closed += new EventHandler(_setupForm_Closed);
            _setupForm.Show();
        }

        /// <summary>
        /// Acts only while the icon is blinking. It stops the blinking and restores the app icon,
        /// then takes the pending messages with the "Batch" policy and shows them together in one
        /// NotifyMessageForm. The notification is marked handled even when no messages came back.
        /// </summary>
        private void ShowNotifyMessage()
        {
            if (tmrWink.Enabled)
            {
                tmrWink.Enabled = false;
                this.notifyIcon1.Icon = this._iconApp;

                MessageItem[] msgs = NotifyPolicyFactory.GetNotifyPolicy("Batch").GetNotifyMessages(_msgQueue);
                if (msgs.Length > 0)
                {
                    NotifyMessageForm frm = new NotifyMessageForm(msgs, this);
                    frm.Show();
                }

                _notifyHandled = true;
            }
        }

        /// <summary>
        /// Opens the link only when the shop has a registered service and a shop row. For example,
        /// a link "p?id=1" with token T becomes "p?id=1&amp;token=T", so the link must already
        /// carry a query string. The read point is saved either way.
        /// </summary>
        public void OnlineProcessMessage(MessageItem msg)
        {
            shopexapiwsdlWse service = _monitor.GetService(msg.Config.ShopId);
            AssisDB.ShopRow[] _shopRows = (AssisDB.ShopRow[])_shopDB.Shop.Select("ShopID=" + msg.Config.ShopId);
            if (service != null && _shopRows.Length > 0)
            {
                string token = service.GetRedirectToken(_shopRows[0].UserName, _shopRows[0].Password, _shopRows[0].LoginAs);
                string link = msg.Link + "&token=" + token;

                WebHelper.GoUrlDefault(link);
            }

            //更新消息读取点
            ReminderDataSet cfg = DataManager.RDM.DataProvider.GetConfigByShop(msg.Config.ShopId);
            // Nothing is saved if the shop has no config row. Each message subclass updates its
            // own Last… column; any other MessageItem is still saved, but nothing in it is
            // changed.
            if (cfg.Config.Count > 0)
            {
                if (msg is NewOrderMessageItem)
                {
                    cfg.Config[0].LastNewOrderTime = ((NewOrderMessageItem)msg).OrderCreateTime;
                }
                else if (msg is OrderPaymentMessageItem)
                {
                    cfg.Config[0].LastOrderActTime = ((OrderPaymentMessageItem)msg).OrderActTime;
                }
                else if (msg is ShopBBSMessageItem)
                {
                    cfg.Config[0].LastShopBBSTime = ((ShopBBSMessageItem)msg).DateLine;
                }
                else if (msg is BuyAskMessageItem)
                {
                    cfg.Config[0].LastBuyAskTime = ((BuyAskMessageItem)msg).CreateTime;
                }
                else if (msg is GoodsCommentMessageItem)
                {
                    cfg.Config[0].LastGoodsDiscussTime = ((GoodsCommentMessageItem)msg).CreateTime;
                }
                else if (msg is SiteMsgMessageItem)
                {
                    cfg.Config[0].LastSiteMsgTime = ((SiteMsgMessageItem)msg).DateLine;
                }

                DataManager.RDM.DataProvider.UpdateConfig(cfg);
            }
        }

        #region _monitor_MonitorCheck
        /// <summary>
        /// Runs once per shop each time the Monitor raises MonitorCheck. Each inspector has its own
        /// try, so one failure does not skip the others. After every check that runs, the calling
        /// thread sleeps for InspectorCheckIntervalMilliseconds.
        /// </summary>
        private void _monitor_MonitorCheck(Monitor m, MonitorCheckEventArgs e)
        {
            shopexapiwsdlWse ws = m.GetService(e.ShopId);
            ReminderDataSet.ConfigRow cfg = m.GetConfig(e.ShopId);
            AssisDB.ShopRow[] _shopRows = (AssisDB.ShopRow[])_shopDB.Shop.Select("ShopID=" + cfg.ShopId);

            foreach (IMessageCheck insp in _inspectors)
            {
                try
                {

                    // Maps each inspector type to its receive flag in the config row. An inspector
                    // of any other type is left unchecked.
                    bool doCheck = false;
                    if (insp is NewOrderInspector)
                    {
                        doCheck = cfg.RecNewOrder;
                    }
                    else if (insp is OrderPaymentInspector)
                    {
                        doCheck = cfg.RecOrderAct;
                    }
                    else if (insp is ShopBBSInspector)
                    {
                        doCheck = cfg.RecShopBBS;
                    }
                    else if (insp is GoodsCommentInspector)
                    {
                        doCheck = cfg.RecGoodsDiscuss;
                    }
                    else if (insp is BuyAskInspector)
                    {
                        doCheck = cfg.RecBuyAsk;
                    }
                    else if (insp is SiteMsgInspector)
                    {
                        doCheck = cfg.RecSiteMsg;
                    }

                    if (doCheck)
                    {
                        insp.Check(cfg, _shopRows[0], ws, _msgQueue, this);
                        System.Threading.Thread.Sleep(SysConfig.InspectorCheckIntervalMilliseconds);
                    }
                }
                catch (Exception ex)
                {
                    // Errors raised while logging are swallowed. For example, if no shop row was
                    // found, indexing _shopRows throws here, and neither the log entry nor the
                    // last error is recorded.
                    try
                    {
                        //记录日志
                        App.LogException("[" + _shopRows[0].ShopName + "] ", ex);
                        m.SetLastError(e.ShopId, DateTime.Now.ToString() + " [" + _shopRows[0].ShopName + "] " + ex.Message);
                    }
                    catch
                    { }
                }
            }
        }
        #endregion

        #region IDataStore 成员
        /// <summary>
        /// Stores nothing and always returns 0.
        /// </summary>
        public int SaveMessage(MessageItem msg)
        {
            return 0;
        }
        #endregion

        #region event: popWin

        private void popWin_ContentClick(object sender, EventArgs e)
        {
            // Tag holds the message that tmrNotify_Tick showed in the popup.
            this.OnlineProcessMessage((MessageItem)_popWin.Tag);
            this._popWin.Close();
            this._notifyHandled = true;
        }

        private void _popWin_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cancels the close and hides the window instead, so the same PopWinNotifier can show
            // later messages.
            e.Cancel = true;
            this._popWin.Hide();

            App.DoSystemPerformance();

            this._notifyHandled = true;
        }

        private void _popWin_CloseClick(object sender, EventArgs e)
        {
            App.DoSystemPerformance();

            this._notifyHandled = true;
        }
 
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MainForm));
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.ctmNotify = new System.Windows.Forms.ContextMenu();
            this.cmiNotifyType = new System.Windows.Forms.MenuItem();
            this.cmiNotifyMSN = new System.Windows.Forms.MenuItem();
            this.cmiNotifyIcon = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.cmiSetup = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.cmiExit = new System.Windows.Forms.MenuItem();
            this.tmrNotify = new System.Windows.Forms.Timer(this.components);
            this.tmrWink = new System.Windows.Forms.Timer(this.components);
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.ContextMenu = this.ctmNotify;
            this.notifyIcon1.Text = "";
            this.notifyIcon1.Visible = true;
            this.notifyIcon1.DoubleClick += new System.EventHandler(this.notifyIcon1_DoubleClick);
            this.notifyIcon1.Click += new System.EventHandler(this.notifyIcon1_Click);
            // 
            // ctmNotify
            // 
            this.ctmNotify.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                this.cmiNotifyType,
                this.menuItem1,
                this.cmiSetup,
                this.menuItem2,
                this.cmiExit});
            // 
            // cmiNotifyType
            // 
            this.cmiNotifyType.Index = 0;
            this.cmiNotifyType.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                this.cmiNotifyMSN,
                this.cmiNotifyIcon});
            this.cmiNotifyType.Text = "通知方式";
            // 
            // cmiNotifyMSN
            // 
            this.cmiNotifyMSN.Checked = true;
            this.cmiNotifyMSN.Index = 0;
            this.cmiNotifyMSN.Text = "右下角弹出通知窗口";
            this.cmiNotifyMSN.Click += new System.EventHandler(this.cmiNotifyMSN_Click);
            // 
            // cmiNotifyIcon
            // 
            this.cmiNotifyIcon.Index = 1;
            this.cmiNotifyIcon.Text = "任务栏图标闪烁";
            this.cmiNotifyIcon.Click += new System.EventHandler(this.cmiNotifyIcon_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 1;
            this.menuItem1.Text = "-";
            // 
            // cmiSetup
            // 
            this.cmiSetup.Index = 2;
            this.cmiSetup.Text = "打开ShopEx信使";
            this.cmiSetup.Click += new System.EventHandler(this.cmiSetup_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 3;
            this.menuItem2.Text = "-";
            // 
            // cmiExit
            // 
            this.cmiExit.Index = 4;
            this.cmiExit.Text = "退出(&X)";
            this.cmiExit.Click += new System.EventHandler(this.cmiExit_Click);
            // 
            // tmrNotify
            // 
            this.tmrNotify.Enabled = true;
            this.tmrNotify.Interval = 3000;
            this.tmrNotify.Tick += new System.EventHandler(this.tmrNotify_Tick);
            // 
            // tmrWink
            // 
            this.tmrWink.Interval = 500;
            this.tmrWink.Tick += new System.EventHandler(this.tmrWink_Tick);
            // 
            // MainForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainForm";          
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "MainForm";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.MainForm_Closing);
            this.Load += new System.EventHandler(this.MainForm_Load);

        }
        #endregion
        /// <summary>
        /// On session end it disposes the form, which stops the monitor, and returns 1 to allow the
        /// session to end without passing the message on to the base handler.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            //系统将要关闭
            if (m.Msg == WM_QUERYENDSESSION)
            {
                //确认关闭后要执行的语句
                Dispose(true);

                m.Result = new IntPtr(0x0001);
                return;
            }

            base.WndProc(ref m);
        }

        private void MainForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // Appends the text form of the closing event arguments to a.txt in the startup
                // folder; access and IO errors are ignored.
                using (StreamWriter sw = new StreamWriter(Path.Combine(Application.StartupPath, "a.txt"), true))
                {
                    sw.WriteLine(e + "");
                }
            }
            catch (UnauthorizedAccessException)
            { }
            catch (IOException)
            { }
        }        

        #region event hanlders: notify

        private void MainForm_Load(object sender, EventArgs e)
        {
            // Starts every shop registered by InitMonitor, once the form has loaded.
            _monitor.StartAll();
        }

        private void cmiExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void cmiSetup_Click(object sender, EventArgs e)
        {
            ShowSetupForm();
        }

        private void _setupForm_Closed(object sender, EventArgs e)
        {
            App.DoSystemPerformance();
        }

        private void tmrNotify_Tick(object sender, EventArgs e)
        {
            // Does nothing while a notification is still outstanding or the queue is empty.
            if (_notifyHandled && _msgQueue.Count > 0)
            {
                lock (this)
                {
                    switch (SysConfig.NotifyStyle.ToUpper())
                    {
                        case "MSN":
                            {
                                // The "Single" policy supplies the messages, and only the first is
                                // shown in the popup.
                                MessageItem[] msgs = NotifyPolicyFactory.GetNotifyPolicy("Single").GetNotifyMessages(_msgQueue);
                                if (msgs.Length > 0)
                                {
                                    // Set false only when a message is shown; an empty result
                                    // leaves it true, so the next tick tries again.
                                    _notifyHandled = false;

                                    MessageItem msg = msgs[0];

                                    try
                                    {
                                        // The value "default" selects the configured default
                                        // sound. A path that does not exist plays no sound, and
                                        // any error is logged without stopping the popup.
                                        string sndfile = (msg.Config.NotifySound == "default") ? SysConfig.DefaultNotifySound : msg.Config.NotifySound;
                                        if (File.Exists(sndfile))
                                        {
                                            SoundHelper.Play(sndfile);
                                        }


                                    }
                                    catch (Exception ex)
                                    {
                                        App.LogException(ex);
                                    }

                                    _popWin.Tag = msg;
                                    _popWin.Show("", msg.Content, true);
                                }

                                break;
                            }

                        case "ICON":
                            {
                                // Peek leaves the message in the queue; it is taken out later by
                                // the "Batch" policy in ShowNotifyMessage.
                                MessageItem msg = _msgQueue.Peek();

                                try
                                {
                                    string sndfile = (msg.Config.NotifySound == "default") ? SysConfig.DefaultNotifySound : msg.Config.NotifySound;
                                    if (File.Exists(sndfile))
                                    {
                                        SoundHelper.Play(sndfile);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    App.LogException(ex);
                                }

                                _notifyHandled = false;
                                // Blinking goes on until the tray icon is clicked.
                                tmrWink.Enabled = true;

                                break;
                            }
                    }
                }
            }
        }

        private void cmiNotifyMSN_Click(object sender, EventArgs e)
        {
            cmiNotifyMSN.Checked = true;
            cmiNotifyIcon.Checked = false;
            // Takes effect on the next tmrNotify tick, because the tick reads
            // SysConfig.NotifyStyle each time.
            SysConfig.NotifyStyle = "MSN";
        }

        private void cmiNotifyIcon_Click(object sender, EventArgs e)
        {
            cmiNotifyMSN.Checked = false;
            cmiNotifyIcon.Checked = true;
            SysConfig.NotifyStyle = "ICON";
        }

        private void tmrWink_Tick(object sender, EventArgs e)
        {
            // Swaps the two icons on each tick, every 500 ms by the designer setting.
            if (notifyIcon1.Icon == _iconApp)
            {
                notifyIcon1.Icon = _iconBlank;
            }
            else
            {
                notifyIcon1.Icon = _iconApp;
            }
        }

        private void notifyIcon1_Click(object sender, EventArgs e)
        {
            // A single click only matters while the icon is blinking.
            if (tmrWink.Enabled)
            {
                ShowNotifyMessage();
            }
        }

        private void notifyIcon1_DoubleClick(object sender, EventArgs e)
        {
            // A double click shows the pending messages while blinking; otherwise it opens the
            // setup form.
            if (tmrWink.Enabled)
            {
                ShowNotifyMessage();
            }
            else
            {
                ShowSetupForm();
            }
        }
        #endregion
    }
}
