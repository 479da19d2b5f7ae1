/*
 * Lets the user batch-edit the per-spec fields, step through a list of goods records, switch the
 * product type and handle a few other form events. Each batch handler reads the `SpecSetting`
 * objects stored in `_pdtdescSettings` and overwrites one control on every one of them. Navigation
 * first moves `_dataNav`, then `ReloadData` copies the current row into `_goodsDB`, and
 * `ShowNavInfo` refreshes the position label and the title. Save-and-next runs validate, save and
 * merge before it advances, so edits reach the navigator before the record changes.
 */
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar;

using SoldaNex.DB;
using SoldaNex.TypeLib;
using SoldaNex.UI;

namespace SoldaNex.MainApp
{
	public partial class GoodsForm : DevComponents.DotNetBar.Office2007Form
	{
		#region ..Designer..

		/// <summary>
		/// Holds one spec entry: its editing controls plus plain value fields of the same kind.
		/// `ControlCreated` tests only the Bn, Store and Price text boxes, so the other control
		/// fields may still be null when it returns true.
		/// </summary>
		private class SpecSetting
		{
			public TextBoxX BnTextBox;
			public TextBoxX StoreTextBox;
			public TextBoxX PriceTextBox;
			public TextBoxX CostTextBox;
			public TextBoxX WeightTextBox;
			public TextBoxX MktpriceTextBox;
			public CheckBoxX MarketableCheckBox;
			/// <summary>
			/// Each instance gets its own empty list.
			/// </summary>
			public KeyArrayList MemberPrice = new KeyArrayList();
			public bool ControlCreated()
			{

				return BnTextBox != null && StoreTextBox != null && PriceTextBox != null;
			}
			public string Bn;
			public int Store;
			public decimal Price;
			public decimal Cost;
			public decimal Weight;
			public decimal Mktprice;
			public bool Marketable;
		}

		#endregion

		#region ..Import..

        /// <summary>
        /// Applies one sales price to every spec. If the dialog is cancelled nothing changes.
        /// Otherwise the text goes through `ConvertHelper.ParseDecimal` with 0 as its second
        /// argument, and the result is written back via `ToString`, overwriting each spec's price
        /// box.
        /// </summary>
        private void lblPrice_Click(object sender, EventArgs e)
        {
            ImportTextForm frm = new ImportTextForm("请输入销售价：");
            if (frm.ShowDialog() == DialogResult.OK)
            {
                decimal newV = ConvertHelper.ParseDecimal(frm.InputText, 0);
                foreach (object guid in _pdtdescSettings.GetKeys())
                {
                    SpecSetting s = (SpecSetting)_pdtdescSettings[guid];
                    s.PriceTextBox.Text = newV.ToString();
                }
            }
        }
        /// <summary>
        /// Same flow as the price handler, but it targets each spec's cost box.
        /// </summary>
        private void lblCost_Click(object sender, EventArgs e)
        {
            ImportTextForm frm = new ImportTextForm("请输入成本价：");
            if (frm.ShowDialog() == DialogResult.OK)
            {
                decimal newV = ConvertHelper.ParseDecimal(frm.InputText, 0);
                foreach (object guid in _pdtdescSettings.GetKeys())
                {
                    SpecSetting s = (SpecSetting)_pdtdescSettings[guid];
                    s.CostTextBox.Text = newV.ToString();
                }
            }
        }
        /// <summary>
        /// Same flow, writing the parsed weight into every spec's weight box.
        /// </summary>
        private void lblWeight_Click(object sender, EventArgs e)
        {
            ImportTextForm frm = new ImportTextForm("请输入重量：");
            if (frm.ShowDialog() == DialogResult.OK)
            {
                decimal newV = ConvertHelper.ParseDecimal(frm.InputText, 0);
                foreach (object guid in _pdtdescSettings.GetKeys())
                {
                    SpecSetting s = (SpecSetting)_pdtdescSettings[guid];
                    s.WeightTextBox.Text = newV.ToString();
                }
            }
        }
        /// <summary>
        /// Same flow, writing the parsed market price into every spec's market-price box.
        /// </summary>
        private void lblMktprice_Click(object sender, EventArgs e)
        {
            ImportTextForm frm = new ImportTextForm("请输入市场价：");
            if (frm.ShowDialog() == DialogResult.OK)
            {
                decimal newV = ConvertHelper.ParseDecimal(frm.InputText, 0);
                foreach (object guid in _pdtdescSettings.GetKeys())
                {
                    SpecSetting s = (SpecSetting)_pdtdescSettings[guid];
                    s.MktpriceTextBox.Text = newV.ToString();
                }
            }
        }
        private void lblMarketable_Click(object sender, EventArgs e)
        {
            // There is no cancel choice: Yes checks the marketable box on every spec and No
            // unchecks all of them.
            bool together = DialogResult.Yes == MessageBoxEx.Show("点[是/否]批量设置上架/下架", "批量编辑", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            foreach (object guid in _pdtdescSettings.GetKeys())
            {
                SpecSetting s = (SpecSetting)_pdtdescSettings[guid];
                s.MarketableCheckBox.Checked = together;
            }
        }
        private void lblBn_Click(object sender, EventArgs e)
        {
            if (DialogResult.OK == MessageBoxEx.Show("批量生成货号？", "批量编辑", MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
            {
                // Numbers run from 1 in the order `GetKeys` returns, so three specs receive
                // `GenerateProductBn(1)`, `(2)` and `(3)`.
                int no = 1;
                foreach (object guid in _pdtdescSettings.GetKeys())
                {
                    SpecSetting s = (SpecSetting)_pdtdescSettings[guid];
                    s.BnTextBox.Text = GenerateProductBn(no);
                    no++;
                }
            }
        }
        #endregion
        #region ..Nav..

        /// <summary>
        /// With a navigator, puts "index/count" into `lblNav` and rewrites the window title.
        /// Without one, it hides the label and both arrow buttons.
        /// </summary>
        private void ShowNavInfo()
        {
            if (_dataNav != null)
            {
                string strNav = _dataNav.DataNav_Index().ToString() + "/" + _dataNav.DataNav_Count().ToString();
                // Matches label text that is a single non-whitespace token with optional
                // surrounding whitespace, so only the token is swapped out. For example, "  3/10 "
                // becomes "  4/10 ". Empty text or text with inner spaces fails the match and is
                // replaced whole.
                Regex reg = new Regex(@"^(\s*)[^\s]+?(\s*)$", RegexOptions.Singleline | RegexOptions.IgnoreCase);
                Match mat = reg.Match(lblNav.Text);
                if (mat.Success)
                {
                    lblNav.Text = mat.Groups[1].Value + strNav + mat.Groups[2].Value;
                }
                else
                {
                    lblNav.Text = strNav;
                }
                // Keeps the first four characters of the current title. `Substring(0, 4)` throws
                // if the title is shorter than four characters.
                this.Text = this.Text.Substring(0, 4) + " - " + txtName.Text;
            }
            else
            {
                lblNav.Visible = false;
                btnPrev.Visible = false;
                btnNext.Visible = false;
            }
        }
        /// <summary>
        /// Requires a non-null `_dataNav`; every caller checks this first. After `Clear`, the
        /// imported current row is the only goods row, which is why `_gr` can be taken from index
        /// 0. `InitData` runs before the editor and preview are reloaded.
        /// </summary>
        private void ReloadData()
        {
            _goodsDB.Clear();
            _goodsDB.goods.ImportRow(_dataNav.DataNav_CurrentRow());
            _gr = (ShopDataSet.goodsRow)(_goodsDB.goods.Rows[0]);
            InitData();
            editorControl1.DocumentComplete = false;
            LoadEditor();
            LoadPreview();
            return;
        }
        /// <summary>
        /// The BOF check keeps the navigator from moving before the first record.
        /// </summary>
        private void btnPrev_Click(object sender, EventArgs e)
        {
            if (_dataNav != null && !_dataNav.DataNav_BOF())
            {
                _dataNav.DataNav_Prev();
                ReloadData();
                ShowNavInfo();
            }
        }
        private void btnNext_Click(object sender, EventArgs e)
        {
            if (_dataNav != null && !_dataNav.DataNav_EOF())
            {
                _dataNav.DataNav_Next();
                ReloadData();
                ShowNavInfo();
            }
        }
        /// <summary>
        /// Validation failure stops everything. After saving, `_goodsDB` is merged into the
        /// navigator before the move so the edited row is kept. On the last record the save and
        /// merge still happen, but the form stays put and shows a message.
        /// </summary>
        private void btnSaveAndNext_Click(object sender, EventArgs e)
        {
            if (!ValidateData())
            {
                return;
            }
            SaveData();
            if (_dataNav != null)
            {
                _dataNav.DataNav_Merge(_goodsDB);
            }
            if (_dataNav != null && !_dataNav.DataNav_EOF())
            {
                _dataNav.DataNav_Next();
                ReloadData();
                ShowNavInfo();
            }
            else
            {
                MessageBoxEx.Show("已经是最后一个！");
            }
        }
        #endregion

        #region ..Props..

        /// <summary>
        /// The GUID is always copied from the selected item. `type_id` is overwritten only when the
        /// item's ID is positive, so an item with ID 0 keeps the old ID.
        /// </summary>
        private void SwitchGoodsType()
        {
            IdNameListItem item = FormHelper.GetSelectedItem(cmbGoodsType);
            if (item != null)
            {
                _gr.type_guid = item.GUID;
                if (item.ID > 0)
                {
                    _gr.type_id = item.ID;
                }
                // The property and parameter editors depend on the product type, so they are
                // rebuilt after every type switch.
                InitProps();
                InitParams();
            }
        }

        private void cmbGoodsType_SelectedIndexChanged(object sender, EventArgs e)
        {
            SwitchGoodsType();
        }

        #endregion

        #region ..other..
        private void GoodsForm_Closed(object sender, EventArgs e)
        {
            ReleasePictureBoxImages();
        }
        private void cmbCat_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// On the Windows key-down message (0x100), Escape runs the cancel handler. Base processing
        /// still runs afterwards, and its result is returned.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (msg.Msg == 0x100)
            {
                switch (keyData)
                {
                    case Keys.Escape:
                        this.btnCancel_Click(this, EventArgs.Empty);
                        break;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// The `_frmImageLocalize` field stops a second dialog from opening while one is showing,
        /// and it is cleared once the dialog closes. On OK, the editor receives the returned HTML
        /// and is reloaded.
        /// </summary>
        private void editorControl1_ImageLocalizeClick(object sender, EventArgs e)
        {
            if (_frmImageLocalize == null)
            {
                _frmImageLocalize = new ImageLocalizeForm(_shopId, _gr, editorControl1.HTML);
                if (_frmImageLocalize.ShowDialog(this) == DialogResult.OK)
                {
                    editorControl1.HTML = _frmImageLocalize.Html;
                    editorControl1.DocumentComplete = false;
                    LoadEditor();
                }
                _frmImageLocalize = null;
            }
        }
        private void cmiImageLocalize_Click(object sender, EventArgs e)
        {
            editorControl1_ImageLocalizeClick(this, EventArgs.Empty);
        }
        /// <summary>
        /// Checking a box appends its text with one space separator, but only if `IndexOf` finds no
        /// occurrence of that text anywhere. For example, "red shoes" plus "sale" gives "red shoes
        /// sale".
        /// </summary>
        private void chkTag_CheckedChanged(object sender, EventArgs e)
        {
            CheckBoxX chk = (CheckBoxX)sender;
            if (chk.Checked)
            {
                if (txtTags.Text.IndexOf(chk.Text) == -1)
                {
                    txtTags.Text = txtTags.Text.Trim();
                    txtTags.Text += (txtTags.Text == "") ? chk.Text : " " + chk.Text;
                }
            }
            else
            {
                // Only whole space-separated tags equal to the text are removed. Only
                // one pass of double-space collapsing is done.
                txtTags.Text = Regex.Replace(txtTags.Text, @"(?<!\S)" + Regex.Escape(chk.Text) + @"(?!\S)", "").Trim().Replace("  ", " ");
            }
        }

        #endregion

        #region ..Material..

        /// <summary>
        /// A right click opens the intro context menu at the click coordinates relative to
        /// `tabControl1`, but only while the description tab is selected.
        /// </summary>
        private void tbiDesc_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && tabControl1.SelectedTab == tbiDesc)
            {
                ctmIntro.Show(tabControl1, new Point(e.X, e.Y));
            }
        }

        #endregion
    }
}
