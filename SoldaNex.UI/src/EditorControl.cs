/*
 * Hosts an HTML editing page in an ActiveX web browser, with a multiline text box as a second
 * view, and keeps the edited HTML in a cached string. LoadEditor navigates to editor\editor.html
 * under the startup folder. When that page completes, the cached HTML is written into the page's
 * edtContent input once per assignment, and DocumentCompleted is raised. Reading HTML returns the
 * cache until the page is loaded, then reads live content from the visible text box or, through
 * the page's getContent() script, from the page. F7 or a failed page setup switches to the text
 * box.
 */
using DevComponents.DotNetBar;
using mshtml;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
namespace SoldaNex.UI
{
    public partial class EditorControl : UserControl
    {
        public event EventHandler DocumentCompleted;
        public event EventHandler ImageLocalizeClick;

        Container components = null;
        /// <summary>
        /// Set only when the editor page itself finishes loading, and cleared by LoadEditor;
        /// decides whether HTML reads the cache or the live editor.
        /// </summary>
        bool _documentComplete = false;
        /// <summary>
        /// False means _html has not yet been written into the loaded page; the next completion of
        /// the editor page calls SetContent and then sets it.
        /// </summary>
        bool _htmlInited = false;
        /// <summary>
        /// Cached content: what HTML returns before the page is ready, what SetContent writes into
        /// the page, and what LoadTextEditor copies into the text box.
        /// </summary>
        string _html;
        bool _inBindImageLocalizeEvent = false;
        private TextBox _txt;
        private string editor_path;
        public EditorControl()
        {
            this.InitializeComponent();
            // Resolves to <startup folder>\editor\editor.html; wb_DocumentComplete compares
            // completed pages against this file name.
            this.editor_path = Path.Combine(Path.Combine(Application.StartupPath, "editor"), "editor.html");
            this.wb.DocumentComplete += new AxSHDocVw.DWebBrowserEvents2_DocumentCompleteEventHandler(this.wb_DocumentComplete);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        public string HTML
        {
            get
            {
                // Before the editor page finishes loading there is no page to read, so the cached
                // value is returned.
                if (DocumentComplete == false)
                {
                    return _html;
                }
                return GetContent();
            }
            set
            {
                _html = value;
                // Clearing this makes the next editor page completion write the new value into the
                // page; a page that is already loaded is not updated until LoadEditor reloads it.
                _htmlInited = false;
                if (_txt != null && _txt.Visible)
                {
                    _txt.Text = value;
                }
            }
        }

        /// <summary>
        /// 是否已经装载完毕
        /// </summary>
        public bool DocumentComplete
        {
            get
            {
                return this._documentComplete;
            }
            set
            {
                this._documentComplete = value;
            }
        }
        /// <summary>
        /// 开始加载编辑器
        /// </summary>
        public void LoadEditor()
        {
            // Cleared first so that HTML reads fall back to the cache while the page reloads.
            _documentComplete = false;
            wb.Stop();
            object url = editor_path;
            // Missing.Value fills the optional flags, target frame, post data and headers
            // arguments of Navigate2.
            object nil = Missing.Value;
            this.wb.Navigate2(ref url, ref nil, ref nil, ref nil, ref nil);
        }

        public void LoadTextEditor()
        {
            // Created once, hidden, and docked to fill the same area as the browser; SwitchEditor
            // decides which of the two is visible.
            if (_txt == null)
            {
                _txt = new TextBox();
                _txt.Multiline = true;
                _txt.ScrollBars = ScrollBars.Both;
                Controls.Add(_txt);
                _txt.Dock = DockStyle.Fill;
                _txt.Visible = false;
            }
            // Filled from the cached _html, not from what the browser currently holds.
            _txt.Text = _html;
        }
        /// <summary>
        /// 切换当前使用的编辑器
        /// </summary>
        public void SwitchEditor()
        {
            // Toggles by browser visibility; if the text box has not been created, hiding the
            // browser leaves neither view shown, so callers run LoadTextEditor first.
            if (this.wb.Visible)
            {
                this.wb.Visible = false;
                if (_txt != null)
                {
                    _txt.Visible = true;
                }
            }
            else
            {
                this.wb.Visible = true;
                if (_txt != null)
                {
                    _txt.Visible = false;
                }
            }
        }
        /// <summary>
        /// 获取当前的编辑内容
        /// </summary>
        /// <returns></returns>
        public string GetContent()
        {
            try
            {
                // A visible text box takes priority over the browser page.
                if (_txt != null && _txt.Visible)
                {
                    return _txt.Text;
                }
                HTMLDocumentClass ch = wb.Document as HTMLDocumentClass;
                // The page script getContent() is expected to copy the editor content into the
                // edtContent input, which is then read back.
                ch.parentWindow.execScript("getContent()", "javascript");
                IHTMLInputElement edtContent = ch.getElementById("edtContent") as IHTMLInputElement;
                if (edtContent != null)
                {
                    return edtContent.value;
                }
            }
            catch (Exception err)
            {
                // Any failure is shown to the user and an empty string is returned, as it also is
                // when edtContent is absent.
                MessageBoxEx.Show(err.Message);
            }
            return string.Empty;
        }
        /// <summary>
        /// 设置编辑器中的内容
        /// </summary>
        public void SetContent()
        {
            try
            {
                HTMLDocumentClass ch = wb.Document as HTMLDocumentClass;
                IHTMLInputElement edtContent = ch.getElementById("edtContent") as IHTMLInputElement;
                if (edtContent != null)
                {
                    edtContent.value = _html;
                }
                else
                {
                    // Thrown so that the catch below handles a missing input the same way as any
                    // other failure.
                    throw new Exception("未能设置可视化编辑器!");
                }
                BindImageLocalizeEvent();
            }
            catch (Exception err)
            {
                // Falls back to the text box; because SwitchEditor toggles, this shows the text
                // box only while the browser is the visible view.
                MessageBoxEx.Show(err.Message);
                LoadTextEditor();
                this.SwitchEditor();
            }
        }
        #region 响应浏览器的事件
        bool btnImageLocalize_onclick()
        {
            // Raises ImageLocalizeClick only when it has subscribers and binding is not in
            // progress, then binds again; the method always returns false.
            if (_inBindImageLocalizeEvent == false && ImageLocalizeClick != null)
            {
                ImageLocalizeClick(this, EventArgs.Empty);
                BindImageLocalizeEvent();
            }
            return false;
        }
        #endregion
        #region Component Designer generated code
        private AxSHDocVw.AxWebBrowser wb;
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(EditorControl));
            this.wb = new AxSHDocVw.AxWebBrowser();
            ((System.ComponentModel.ISupportInitialize)(this.wb)).BeginInit();
            this.SuspendLayout();
            // 
            // wb
            // 
            this.wb.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wb.Enabled = true;
            this.wb.Location = new System.Drawing.Point(0, 0);
            this.wb.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("wb.OcxState")));
            this.wb.Size = new System.Drawing.Size(560, 400);
            this.wb.TabIndex = 2;
            this.Controls.Add(this.wb);
            this.Name = "EditorControl";
            this.Size = new System.Drawing.Size(560, 400);
            this.Load += new System.EventHandler(this.EditorControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.wb)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        private void wb_DocumentComplete(object sender, AxSHDocVw.DWebBrowserEvents2_DocumentCompleteEvent e)
        {
            string path = e.uRL.ToString();
            if (Path.GetFileName(path) == Path.GetFileName(editor_path))
            {
                _documentComplete = true;
                // Content is written once per HTML assignment; later reloads without a new HTML
                // value skip SetContent.
                if (_htmlInited == false)
                {
                    SetContent();
                    _htmlInited = true;
                }
                if (DocumentCompleted != null)
                {
                    // Raised on every completion of the editor page, after any content has been
                    // set.
                    DocumentCompleted(this, EventArgs.Empty);
                }
            }
        }
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Only messages with the value 0x0100 are inspected, and F7 is the only key handled.
            if (msg.Msg == 0x0100)
            {
                Keys k = keyData;
                switch (k)
                {
                    case Keys.F7:
                        // Refreshes the text box from _html before toggling; text typed into the
                        // box is not written back into the browser page.
                        LoadTextEditor();
                        SwitchEditor();
                        break;
                }
            }
            // The base call still runs, so F7 is not consumed here.
            return base.ProcessCmdKey(ref msg, keyData);
        }
        private void EditorControl_Load(object sender, EventArgs e)
        {

        }
    }
}
