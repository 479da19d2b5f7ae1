/*
 * Edits one specification row and its values inside a ShopDataSet that the caller passes in and
 * keeps. The constructor takes the first specification row, fills the fields, loads that row's
 * values from the data provider into the same data set, and builds one line of controls per value.
 * Adding or deleting a value changes the value rows, copies typed text back into them, and
 * rebuilds the value controls. Saving writes the fields and the values into the rows, then sends
 * the specification update before the values update and closes with OK. The value controls are
 * found through two hashtables keyed by value guid, which LayoutValues fills and SaveValues reads.
 */
using System;
using System.Data;
using SoldaNex.DB;
using SoldaNex.TypeLib;
using System.Collections;
using System.Windows.Forms;

namespace SoldaNex.MainApp
{
    /// <summary>
    /// EditSpecForm 的摘要说明。
    /// </summary>
    public class EditSpecForm : DevComponents.DotNetBar.Office2007Form
    {
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.LabelX labelX4;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.LabelX labelX6;
        private DevComponents.DotNetBar.ButtonX btnAddValue;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.Controls.TextBoxX txtSpecName;
        private DevComponents.DotNetBar.RibbonBar ribbonBar1;
        private DevComponents.DotNetBar.ButtonItem btnSave;
        private DevComponents.DotNetBar.ButtonItem btnCancel;
        private System.Windows.Forms.ContextMenu ctmImg;
        private System.Windows.Forms.MenuItem cmiDelImg;
        private System.Windows.Forms.OpenFileDialog ofgImg;
        private DevComponents.DotNetBar.SuperTooltip superTooltip1;
        /// <summary>
        /// Set from the shop id in the constructor; its DataProvider does every load and every
        /// update in this form.
        /// </summary>
        private ShopDataManager SDM;
        private int _shopId;
        /// <summary>
        /// Besides choosing the title, only Modify changes sync_state on save: Synced or Modified
        /// becomes Modified.
        /// </summary>
        private EditMode _editMode = EditMode.Add;
        private DevComponents.DotNetBar.Controls.TextBoxX txtSpecMemo;
        private DevComponents.DotNetBar.Controls.CheckBoxX rdSpecType_Img;
        private DevComponents.DotNetBar.Controls.CheckBoxX rdSpecType_Txt;
        private DevComponents.DotNetBar.Controls.CheckBoxX rdShowType_Select;
        private DevComponents.DotNetBar.Controls.CheckBoxX rdShowType_Flat;
        private DevComponents.DotNetBar.PanelEx pnlBody;
        /// <summary>
        /// The caller's data set, edited in place. Values added or deleted here change its rows at
        /// once, so those changes stay in it even when the dialog is cancelled.
        /// </summary>
        private ShopDataSet _dsSpec;
        /// <summary>
        /// The first specification row of _dsSpec; null when the set has none.
        /// </summary>
        private ShopDataSet.specificationRow _row;

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.Container components = null;        
        /// <summary>
        /// Every control LayoutValues added, kept so the next layout can take them off pnlBody.
        /// </summary>
        private ArrayList _valueControls = new ArrayList();
        /// <summary>
        /// These two tables map a value guid to its name box and its order box, for the values
        /// shown in the last layout only.
        /// </summary>
        private Hashtable _v_value_ctls = new Hashtable();
        private Hashtable _v_order_ctls = new Hashtable();

        public EditSpecForm(int shopId,ShopDataSet dsSpec,EditMode editMode)
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();

            _editMode = editMode;
            _shopId = shopId;
            _dsSpec = dsSpec;
            SDM = DataManager.SDM(shopId);
            // With no option row in the data set, _row stays null and the fields stay blank;
            // saving or adding a value then needs a row, so callers must pass one even in Add
            // mode.
            if (_dsSpec != null && _dsSpec.specification.Count > 0)
            {
                _row = _dsSpec.specification[0];
                InitData();
            }
            
            // This replaces the combined title that InitializeComponent sets.
            this.Text = editMode == EditMode.Add ? "规格新增" : "规格编辑";
            // 设置滚动条
            this.AutoScroll = true;
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #region others
        /// <summary>
        /// Only runs with _row set. It must run after InitializeComponent because it writes into
        /// the controls.
        /// </summary>
        private void InitData()
        {
            // Null name and memo fields show as empty text.
            txtSpecName.Text = _row.Isspec_nameNull() ? "" : _row.spec_name;
            txtSpecMemo.Text = _row.Isspec_memoNull() ? "" : _row.spec_memo;
            // Any spec_type other than "text", including null, shows as the picture type; a later
            // save writes that back as "image".
            rdSpecType_Txt.Checked = !_row.Isspec_typeNull() && _row.spec_type == "text";
            rdSpecType_Img.Checked = !rdSpecType_Txt.Checked;
            // Likewise any spec_show_type other than "flat" shows as dropdown and is saved as
            // "select".
            rdShowType_Flat.Checked = !_row.Isspec_show_typeNull() && _row.spec_show_type == "flat";
            rdShowType_Select.Checked = !rdShowType_Flat.Checked;

            // Loads this option's values, excluding those flagged Deleted, and merges them into
            // the passed data set so edits and saves work on a single copy. Quotes in the guid are
            // doubled to keep the filter expression valid.
            ShopDataSet ds = SDM.DataProvider.GetTable("spec_values", "spec_guid='" + (_row.spec_guid ?? "").Replace("'", "''") + "'"
                    , SyncStates.Added, SyncStates.Modified, SyncStates.Synced);
            _dsSpec.Merge(ds);
            // Layout runs after the merge so the loaded values are among the rows it draws.
            LayoutValues();
        }
        /// <summary>
        /// Needs _row to be non-null. Field values are copied into the rows before either update is
        /// sent.
        /// </summary>
        private void SaveData()
        {
            // 规格
            if (_row.Issync_stateNull()) _row.sync_state = (int)SyncStates.Added;
            // A row that is still Added keeps that state on edit, so a row never synced is
            // inserted rather than updated.
            if (_editMode == EditMode.Modify && _row.sync_state != (int)SyncStates.Added) 
                _row.sync_state = (int)SyncStates.Modified;
            // The name and memo are trimmed here; value names in SaveValues are not.
            _row.spec_name = txtSpecName.Text.Trim();
            _row.spec_memo = txtSpecMemo.Text.Trim();
            _row.spec_type = rdSpecType_Txt.Checked ? "text" : "image";
            _row.spec_show_type = rdShowType_Flat.Checked ? "flat" : "select";
            // An order that is already set is kept; only a null order becomes 0.
            if (_row.Isp_orderNull()) _row.p_order = 0;
            // 规格值
            SaveValues();
            // The option row is written before its values.
            SDM.DataProvider.UpdateSpec(_dsSpec);
            SDM.DataProvider.UpdateSpecValues(_dsSpec);
        }
        /// <summary>
        /// Copies the current text of every shown value box into its row, matched by guid. It has
        /// to run before each LayoutValues, because that method throws these boxes away.
        /// </summary>
        private void SaveValues()
        {
            foreach (ShopDataSet.spec_valuesRow specValueRow in _dsSpec.spec_values)
            {
                // Reading fields of a row removed with Delete() throws, so such rows are passed
                // over.
                if (specValueRow.RowState == DataRowState.Deleted)
                    continue;
                // Only rows that currently have controls are updated; a row flagged Deleted has
                // none and keeps its last values.
                if (_v_value_ctls.ContainsKey(specValueRow.spec_value_guid))
                {
                    // The value name is stored exactly as typed, empty text included.
                    specValueRow.spec_value = ((DevComponents.DotNetBar.Controls.TextBoxX)_v_value_ctls[specValueRow.spec_value_guid]).Text;
                }
                if (_v_order_ctls.ContainsKey(specValueRow.spec_value_guid))
                {
                    // Text that does not parse as an integer is saved as order 0.
                    specValueRow.p_order = ConvertHelper.ParseInt(((DevComponents.DotNetBar.Controls.TextBoxX)_v_order_ctls[specValueRow.spec_value_guid]).Text, 0);
                }
            }
        }
        #endregion
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// The fixed controls. The value lines that LayoutValues adds go into pnlBody under the
        /// column labels at y 160. Their x positions of 160 and 282 sit near the labels at 183 and
        /// 295.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(EditSpecForm));
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.txtSpecName = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.ctmImg = new System.Windows.Forms.ContextMenu();
            this.cmiDelImg = new System.Windows.Forms.MenuItem();
            this.ribbonBar1 = new DevComponents.DotNetBar.RibbonBar();
            this.btnSave = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.ofgImg = new System.Windows.Forms.OpenFileDialog();
            this.superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
            this.txtSpecMemo = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rdSpecType_Img = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rdSpecType_Txt = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.panel2 = new System.Windows.Forms.Panel();
            this.rdShowType_Select = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rdShowType_Flat = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.btnAddValue = new DevComponents.DotNetBar.ButtonX();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.pnlBody = new DevComponents.DotNetBar.PanelEx();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.pnlBody.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelX1
            // 
            this.labelX1.Location = new System.Drawing.Point(55, 24);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(75, 23);
            this.labelX1.TabIndex = 0;
            this.labelX1.Text = "规格名称：";
            // 
            // txtSpecName
            // 
            this.txtSpecName.AutoSize = false;
            this.txtSpecName.Border.Class = "TextBoxBorder";
            this.txtSpecName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtSpecName.Location = new System.Drawing.Point(127, 24);
            this.txtSpecName.Name = "txtSpecName";
            this.txtSpecName.Size = new System.Drawing.Size(237, 21);
            this.txtSpecName.TabIndex = 1;
            // 
            // ctmImg
            // 
            this.ctmImg.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.cmiDelImg});
            // 
            // cmiDelImg
            // 
            this.cmiDelImg.Index = 0;
            this.cmiDelImg.Text = "删除LOGO";
            // 
            // ribbonBar1
            // 
            this.ribbonBar1.AutoOverflowEnabled = true;
            this.ribbonBar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.ribbonBar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnSave,
            this.btnCancel});
            this.ribbonBar1.Location = new System.Drawing.Point(0, 0);
            this.ribbonBar1.Name = "ribbonBar1";
            this.ribbonBar1.Size = new System.Drawing.Size(450, 32);
            this.ribbonBar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            this.ribbonBar1.TabIndex = 11;
            this.ribbonBar1.TitleVisible = false;
            this.ribbonBar1.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // btnSave
            // 
            this.btnSave.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
            this.btnSave.ImagePaddingHorizontal = 8;
            this.btnSave.Name = "btnSave";
            this.btnSave.SubItemsExpandWidth = 14;
            this.btnSave.Text = "保存";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
            this.btnCancel.ImagePaddingHorizontal = 8;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.SubItemsExpandWidth = 14;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // ofgImg
            // 
            this.ofgImg.Filter = "图片文件(*.gif,*.jpg,*.jpeg,*.png,*.bmp)|*.gif;*.jpg;*.jpeg;*.png;*.bmp";
            // 
            // txtSpecMemo
            // 
            this.txtSpecMemo.AutoSize = false;
            this.txtSpecMemo.Border.Class = "TextBoxBorder";
            this.txtSpecMemo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtSpecMemo.Location = new System.Drawing.Point(127, 56);
            this.txtSpecMemo.Name = "txtSpecMemo";
            this.txtSpecMemo.Size = new System.Drawing.Size(237, 21);
            this.txtSpecMemo.TabIndex = 13;
            // 
            // labelX2
            // 
            this.labelX2.Location = new System.Drawing.Point(55, 56);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(75, 23);
            this.labelX2.TabIndex = 12;
            this.labelX2.Text = "规格备注：";
            // 
            // labelX3
            // 
            this.labelX3.Location = new System.Drawing.Point(55, 88);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(75, 23);
            this.labelX3.TabIndex = 14;
            this.labelX3.Text = "显示类型：";
            // 
            // labelX4
            // 
            this.labelX4.Location = new System.Drawing.Point(55, 120);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(75, 23);
            this.labelX4.TabIndex = 15;
            this.labelX4.Text = "显示方式：";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rdSpecType_Img);
            this.panel1.Controls.Add(this.rdSpecType_Txt);
            this.panel1.Location = new System.Drawing.Point(119, 78);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(208, 40);
            this.panel1.TabIndex = 18;
            // 
            // rdSpecType_Img
            // 
            this.rdSpecType_Img.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rdSpecType_Img.Location = new System.Drawing.Point(104, 10);
            this.rdSpecType_Img.Name = "rdSpecType_Img";
            this.rdSpecType_Img.Size = new System.Drawing.Size(75, 23);
            this.rdSpecType_Img.TabIndex = 19;
            this.rdSpecType_Img.Text = "图片";
            // 
            // rdSpecType_Txt
            // 
            this.rdSpecType_Txt.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rdSpecType_Txt.Location = new System.Drawing.Point(8, 10);
            this.rdSpecType_Txt.Name = "rdSpecType_Txt";
            this.rdSpecType_Txt.Size = new System.Drawing.Size(75, 23);
            this.rdSpecType_Txt.TabIndex = 18;
            this.rdSpecType_Txt.Text = "文字";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.rdShowType_Select);
            this.panel2.Controls.Add(this.rdShowType_Flat);
            this.panel2.Location = new System.Drawing.Point(119, 110);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(208, 40);
            this.panel2.TabIndex = 19;
            // 
            // rdShowType_Select
            // 
            this.rdShowType_Select.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rdShowType_Select.Location = new System.Drawing.Point(104, 10);
            this.rdShowType_Select.Name = "rdShowType_Select";
            this.rdShowType_Select.Size = new System.Drawing.Size(75, 23);
            this.rdShowType_Select.TabIndex = 19;
            this.rdShowType_Select.Text = "下拉显示";
            // 
            // rdShowType_Flat
            // 
            this.rdShowType_Flat.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rdShowType_Flat.Location = new System.Drawing.Point(8, 10);
            this.rdShowType_Flat.Name = "rdShowType_Flat";
            this.rdShowType_Flat.Size = new System.Drawing.Size(75, 23);
            this.rdShowType_Flat.TabIndex = 18;
            this.rdShowType_Flat.Text = "平铺显示";
            // 
            // btnAddValue
            // 
            this.btnAddValue.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnAddValue.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnAddValue.Location = new System.Drawing.Point(55, 160);
            this.btnAddValue.Name = "btnAddValue";
            this.btnAddValue.Size = new System.Drawing.Size(89, 23);
            this.btnAddValue.TabIndex = 47;
            this.btnAddValue.Text = "添加规格值";
            this.btnAddValue.Click += new System.EventHandler(this.btnAddValue_Click);
            // 
            // labelX5
            // 
            this.labelX5.Location = new System.Drawing.Point(183, 160);
            this.labelX5.Name = "labelX5";
            this.labelX5.Size = new System.Drawing.Size(75, 23);
            this.labelX5.TabIndex = 49;
            this.labelX5.Text = "规格值名称";
            // 
            // labelX6
            // 
            this.labelX6.Location = new System.Drawing.Point(295, 160);
            this.labelX6.Name = "labelX6";
            this.labelX6.Size = new System.Drawing.Size(40, 23);
            this.labelX6.TabIndex = 50;
            this.labelX6.Text = "序号";
            // 
            // pnlBody
            // 
            this.pnlBody.AutoScroll = true;
            this.pnlBody.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlBody.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            this.pnlBody.Controls.Add(this.txtSpecName);
            this.pnlBody.Controls.Add(this.txtSpecMemo);
            this.pnlBody.Controls.Add(this.panel2);
            this.pnlBody.Controls.Add(this.btnAddValue);
            this.pnlBody.Controls.Add(this.labelX5);
            this.pnlBody.Controls.Add(this.labelX6);
            this.pnlBody.Controls.Add(this.labelX1);
            this.pnlBody.Controls.Add(this.labelX2);
            this.pnlBody.Controls.Add(this.labelX3);
            this.pnlBody.Controls.Add(this.labelX4);
            this.pnlBody.Controls.Add(this.panel1);
            this.pnlBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBody.Location = new System.Drawing.Point(0, 32);
            this.pnlBody.Name = "pnlBody";
            this.pnlBody.Size = new System.Drawing.Size(450, 305);
            this.pnlBody.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlBody.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlBody.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlBody.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlBody.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlBody.Style.GradientAngle = 90;
            this.pnlBody.TabIndex = 51;
            // 
            // EditSpecForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(450, 337);
            this.Controls.Add(this.pnlBody);
            this.Controls.Add(this.ribbonBar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditSpecForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "规格新增/编辑";
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.pnlBody.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private void btnSave_Click(object sender, System.EventArgs e)
        {
            // A name that is blank after trimming is rejected before anything is written.
            if (txtSpecName.Text.Trim() == "")
            {
                DevComponents.DotNetBar.MessageBoxEx.Show("请输入规格名称！");
                txtSpecName.Focus();
                return;
            }

            // The dialog only closes with OK once both updates have returned.
            SaveData();

            // Setting DialogResult on a form shown as a dialog closes it.
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // No row is restored here; the caller decides what to do with the data set.
            this.DialogResult = DialogResult.Cancel;
        }

        private void lblDelValue_Click(object sender, System.EventArgs e)
        {
            // Tag holds the value guid that LayoutValues put there.
            DevComponents.DotNetBar.LabelX lbl = (DevComponents.DotNetBar.LabelX)sender;
            // Select only searches current rows, so rows already removed with Delete() are not
            // found. The typed table returns an array of its own row type, which the cast relies
            // on.
            ShopDataSet.spec_valuesRow[] rows = (ShopDataSet.spec_valuesRow[])_dsSpec.spec_values.Select("spec_value_guid='" + lbl.Tag.ToString() + "'");

            // An unknown guid leaves the data and the layout as they were.
            if (rows != null && rows.Length > 0)
            {
                // A value added in this dialog and never synced is removed outright; one that
                // already exists in the store is only flagged Deleted so the update can carry the
                // deletion.
                if(rows[0].sync_state == (int)SyncStates.Added) 
                    rows[0].Delete();
                else
                    rows[0].sync_state = (int)SyncStates.Deleted;
                // Flush edits from the current text boxes into the rows before they are torn down
                // and rebuilt, for the same reason as when adding a value.
                SaveValues();
                LayoutValues();
            }
        }

        private void btnAddValue_Click(object sender, System.EventArgs e)
        {
            ShopDataSet.spec_valuesRow specValueRow = _dsSpec.spec_values.Newspec_valuesRow();
            // The new guid keys this row in the hashtables and in its delete label's Tag.
            specValueRow.spec_value_guid = Guid.NewGuid().ToString();
            // Needs _row. The value is tied to its specification through spec_guid.
            specValueRow.spec_guid = _row.spec_guid;
            specValueRow.sync_state = (int)SyncStates.Added;
            specValueRow.p_order = _dsSpec.spec_values.Count;
            // p_order defaults to the count of spec_values rows before the add, which includes
            // rows already marked Deleted or removed-but-pending; with three live rows and one
            // deleted pending row the new value gets order 4.
            _dsSpec.spec_values.Addspec_valuesRow(specValueRow);
            // SaveValues runs before LayoutValues because LayoutValues rebuilds every text box
            // from the row data; without it, text typed into existing values since the last layout
            // would be lost.
            SaveValues();
            LayoutValues();
        }
        #region others
        /// <summary>
        /// Rebuilds the value rows from the data: drops the previous dynamic controls and the guid
        /// lookups, then adds a name box, an order box and a delete label per live row, each 23
        /// pixels below the last, starting at y 190.
        /// </summary>
        private void LayoutValues()
        {
            foreach (System.Windows.Forms.Control control in _valueControls)
            {
                // Controls are taken off the panel before new ones are added, so repeated layouts
                // do not stack lines on top of each other.
                this.pnlBody.Controls.Remove(control);
            }
            _valueControls.Clear();
            _v_value_ctls.Clear();
            _v_order_ctls.Clear();

            // Layout values: the first line is at y 190, just under the header labels, with
            // columns at x 160, 282 and 360. Each line is 23 pixels lower, so the third shown
            // value is at y 190 + 2 × 23 = 236.
            int R_y = 190;
            int R_SpecValue = 160;
            int R_POrder = 282;
            int R_Delete = 360;
            int R_dy = 23;
            int i = 0;
            // Lines follow the row order of the table, not p_order. The order box only shows and
            // edits the number.
            foreach (ShopDataSet.spec_valuesRow specValueRow in _dsSpec.spec_values)
            {
                // Both kinds of removal are skipped: rows removed with Delete() and rows kept but
                // flagged Deleted for sync.
                if (specValueRow.RowState == DataRowState.Deleted || specValueRow.sync_state == (int)SyncStates.Deleted)
                    continue;
                // 规格值名称
                DevComponents.DotNetBar.Controls.TextBoxX txtTextValue = new DevComponents.DotNetBar.Controls.TextBoxX();
                txtTextValue.AutoSize = false;
                txtTextValue.Border.Class = "TextBoxBorder";
                txtTextValue.ImeMode = System.Windows.Forms.ImeMode.NoControl;
                txtTextValue.Location = new System.Drawing.Point(R_SpecValue, R_y);
                txtTextValue.Name = "txtTextValue";
                txtTextValue.Size = new System.Drawing.Size(88, 21);
                // A null value name shows as empty text.
                txtTextValue.Text = specValueRow.Isspec_valueNull() ? "" : specValueRow.spec_value;
                // 序号
                DevComponents.DotNetBar.Controls.TextBoxX txtPOrder = new DevComponents.DotNetBar.Controls.TextBoxX();
                txtPOrder.AutoSize = false;
                txtPOrder.Border.Class = "TextBoxBorder";
                txtPOrder.ImeMode = System.Windows.Forms.ImeMode.NoControl;
                txtPOrder.Location = new System.Drawing.Point(R_POrder, R_y);
                txtPOrder.Name = "txtPOrder";
                txtPOrder.Size = new System.Drawing.Size(48, 21);
                // A null order shows as "0"; SaveValues then writes that back as 0.
                txtPOrder.Text = specValueRow.Isp_orderNull() ? "0" : specValueRow.p_order.ToString();
                // 删除按钮
                DevComponents.DotNetBar.LabelX labelDel = new DevComponents.DotNetBar.LabelX();
                labelDel.BackColor = System.Drawing.Color.Transparent;
                labelDel.Cursor = System.Windows.Forms.Cursors.Hand;
                labelDel.ForeColor = System.Drawing.Color.Blue;
                labelDel.Location = new System.Drawing.Point(R_Delete, R_y);
                labelDel.Name = "lblDelValue";
                labelDel.Size = new System.Drawing.Size(32, 24);
                labelDel.Text = "删除";
                // The guid in Tag lets the delete handler find its row.
                labelDel.Tag = specValueRow.spec_value_guid;
                // Each new label gets its own handler hookup. The old labels are removed from the
                // panel with their handlers still attached.
                labelDel.Click += new System.EventHandler(this.lblDelValue_Click);

                this.pnlBody.Controls.Add(txtTextValue);
                this.pnlBody.Controls.Add(txtPOrder);
                this.pnlBody.Controls.Add(labelDel);
                _valueControls.Add(txtTextValue);
                _valueControls.Add(txtPOrder);
                _valueControls.Add(labelDel);

                // Keys are value guids, so two rows sharing a guid would make Add throw.
                _v_value_ctls.Add(specValueRow.spec_value_guid, txtTextValue);
                _v_order_ctls.Add(specValueRow.spec_value_guid, txtPOrder);

                // Only live rows move the position down, so deleted values leave no gaps.
                R_y += R_dy;
                i++;
            }
        }
        #endregion
    }
}
