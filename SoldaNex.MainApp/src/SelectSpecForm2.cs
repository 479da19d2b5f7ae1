/*
 * A dialog for picking, per specification of one goods type, which spec values apply. The
 * constructor finds the type's specifications and builds one tab for each that has a specification
 * row, with one checkbox per spec value; values already listed in spec_desc start checked. Checked
 * values are kept in _specs, first by spec_id and then by the key from MakeSpecPrivateKey.
 * Checkbox changes, the [X] labels in the lower panel and tab switches all update _specs and
 * rebuild that panel through LayoutSelectedSpec. The caller reads SelectedSpecs after the dialog
 * closes.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar;

using SoldaNex.Data;
using SoldaNex.DB;
using SoldaNex.TypeLib;
using SoldaNex.Biz;

namespace SoldaNex.MainApp
{	
	//选择商品规格窗口
	public class SelectSpecForm2 : DevComponents.DotNetBar.Office2007Form
	{
		/// <summary>
		/// Besides the designer placeholder tab, each tab here stands for one specification and
		/// holds its spec_id as an int Tag.
		/// </summary>
		private DevComponents.DotNetBar.TabControl tbSpec;
		private DevComponents.DotNetBar.ButtonX btnOk;
		private DevComponents.DotNetBar.ButtonX btnCancel;
		private DevComponents.DotNetBar.PanelEx pnlBottom;
		private DevComponents.DotNetBar.PanelEx pnlBody;
		private DevComponents.DotNetBar.TabItem tabItem1;
		private DevComponents.DotNetBar.TabControlPanel tabControlPanel1;
		private int _shopId;
		private ShopDataManager SDM;
		private DevComponents.DotNetBar.LabelX lblSysSpec;
		private DevComponents.DotNetBar.LabelX lblCusSpec;
		private DevComponents.DotNetBar.ExpandableSplitter expandableSplitter1;

		/// <summary>
		/// Supplies MakeSpecPrivateKey. The constructor, chk_CheckedChanged and the stored entries
		/// all use this one key form, so adding and removing a value find the same entry.
		/// </summary>
		private IGoodsBiz _goodsBiz = null;

		/// <summary>
		/// Every specification tab appears here, keyed by spec_id. A spec with nothing checked maps
		/// to an empty list rather than being left out.
		/// </summary>
		public KeyArrayList SelectedSpecs
		{   
			get
			{
				KeyArrayList specs = new KeyArrayList();

				foreach(TabItem ti in tbSpec.Tabs)
				{
					if (ti.Tag is int)
					{
						int specID = (int)ti.Tag;
						if (_specs.ContainsKey(specID))
						{
							specs.Add(specID,_specs[specID]);
						}
						else
						{
							specs.Add(specID,new KeyArrayList());
						}

					}
				}
				return specs;
			}
		}

		private System.ComponentModel.IContainer components = new System.ComponentModel.Container();
		/// <summary>
		/// Maps spec_id to a KeyArrayList of checked values. Each value is itself a KeyArrayList
		/// holding spec_value_id as text, spec_value, spec_type, spec_image and spec_goods_images.
		/// </summary>
		private KeyArrayList _specs = new KeyArrayList();

		/// <summary>
		/// spec_desc maps spec_id to a list of earlier chosen values. Each entry must be a
		/// KeyArrayList, and it may carry spec_value_id, spec_image and spec_goods_images.
		/// </summary>
		public SelectSpecForm2(int shopId, string type_guid, KeyArrayList spec_desc)
		{			
			_shopId = shopId;
			SDM = DataManager.SDM(_shopId);
			this._goodsBiz = BizManager.GetGoodsBiz(shopId);
			// This must run before the tab building below, because tbSpec and components are
			// created here.
			InitializeComponent();

			// The size is restored from the value stored when the form last closed.
			this.Width = SysConfig.SelectSpecFormWidth;
			this.Height = SysConfig.SelectSpecFormHeight;

			ShopDataSet typeSpecDs = SDM.DataProvider.GetTable("goods_type",string.Format("type_guid='{0}'",EscapeSqlValue(type_guid)), SyncStates.normal,SyncStates.modified,SyncStates.added);

			// This query and the later ones read only rows whose sync state is normal, modified or
			// added.
			ShopDataSet tSpec = SDM.DataProvider.GetTable("goods_type_spec",string.Format("type_guid='{0}'",EscapeSqlValue(type_guid)), SyncStates.normal,SyncStates.modified,SyncStates.added);

			// A specification with no matching row gets no tab and no entry in _specs, so it is
			// absent from SelectedSpecs.
			foreach(ShopDataSet.goods_type_specRow typeSpecRow in tSpec.goods_type_spec)
			{
				// A matching row counts only when its spec_id is not null, and only the first
				// matching row is used for the tab.
				ShopDataSet specDs = SDM.DataProvider.GetTable("specification",string.Format("spec_id is not null and spec_guid='{0}'", EscapeSqlValue(typeSpecRow.spec_guid)), SyncStates.normal,SyncStates.modified,SyncStates.added);

				if (specDs.specification.Count > 0)
				{
					//规格值数组
					KeyArrayList specs = new KeyArrayList();
					//已选择的规格值
					KeyArrayList checkedSpecs = new KeyArrayList();
					// An entry for this spec that is not a KeyArrayList is treated as having
					// nothing checked.
					if (spec_desc.ContainsKey(specDs.specification[0].spec_id))
					{
						if (spec_desc.ContainsKey(specDs.specification[0].spec_id) && spec_desc[specDs.specification[0].spec_id] is KeyArrayList)
						{
							checkedSpecs = (KeyArrayList)spec_desc[specDs.specification[0].spec_id];
						}
						else
						{
							checkedSpecs = new KeyArrayList();
						}
					}

					TabControlPanel tcp = new TabControlPanel();
					// Passing components registers the tab item with the form's container, which
					// Dispose releases.
					TabItem tb = new TabItem(this.components);
					this.tbSpec.Controls.Add(tcp);

					this.tbSpec.Tabs.Add(tb);

					tcp.Dock = System.Windows.Forms.DockStyle.Fill;
					tcp.DockPadding.All = 1;
					tcp.Location = new System.Drawing.Point(0, 23);

					tcp.Size = new System.Drawing.Size(576, 121);

					tcp.Style.BackColor1.Color = System.Drawing.Color.FromArgb(194, 217, 247);
					tcp.Style.BackColor2.Color = System.Drawing.Color.FromArgb(194, 217, 247);
					tcp.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
					tcp.Style.BorderColor.Color = System.Drawing.Color.FromArgb(146, 165, 199);
					tcp.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
					tcp.Style.GradientAngle = 90;
					tcp.TabItem = tb;

					tb.AttachedControl = tcp;
					tb.Text = specDs.specification[0].spec_name;
					tb.Tag = specDs.specification[0].spec_id;
					if(!specDs.specification[0].Isspec_memoNull() && specDs.specification[0].spec_memo != "")
					{
						tb.Text += "[" + specDs.specification[0].spec_memo + "]";
					}
					ShopDataSet sv = SDM.DataProvider.GetTable("spec_values",string.Format("spec_value_id is not null and spec_guid='{0}'", EscapeSqlValue(typeSpecRow.spec_guid)), SyncStates.normal,SyncStates.modified,SyncStates.added);

					// The tab caption ends with the number of values this specification has.
					tb.Text += ("(" + sv.spec_values.Count.ToString() + ")");

					// The same constants appear in ReLayoutValues. Here gapVert (5) also serves as
					// the fixed number of columns for the first layout.
					int headLeft = 20;
					int headTop = 20;
					int gapHoriz = 20;
					int gapVert = 5;
					int colWidth = 80;
					int rowHeight = 23;
					int index = 1;

					foreach(ShopDataSet.spec_valuesRow svRow in sv.spec_values)
					{
						KeyArrayList values  = new KeyArrayList();
						// The id is stored as text. LayoutSelectedSpec and chk_CheckedChanged
						// parse it back, and lblDelSpec_Click compares it as a string.
						values.Add("spec_value_id", svRow.spec_value_id.ToString());
						values.Add("spec_value", svRow.spec_value);
						values.Add("spec_type", specDs.specification[0].spec_type);
						values.Add("spec_image", "");
						values.Add("spec_goods_images", "");

						//本规格已选择值
						bool isChecked = false;
						// Each entry of checkedSpecs is cast to KeyArrayList, so an entry of any
						// other type throws here.
						foreach(object key in checkedSpecs.GetKeys())
						{
							KeyArrayList checkedSpec = (KeyArrayList)checkedSpecs[key];
							if (checkedSpec.ContainsKey("spec_value_id") && checkedSpec["spec_value_id"] != null)
							{								
								if (checkedSpec["spec_value_id"].ToString() == svRow.spec_value_id.ToString())
								{
									if (checkedSpec.ContainsKey("spec_image"))
									{
										values["spec_image"] = checkedSpec["spec_image"];
									}
									if (checkedSpec.ContainsKey("spec_goods_images"))
									{
										values["spec_goods_images"] = checkedSpec["spec_goods_images"];
									}									
									// Only values that were already checked enter _specs. The same
									// values list is also the checkbox Tag, so a later check adds
									// that very object, carrying over its spec_image and
									// spec_goods_images.
									specs.Add(_goodsBiz.MakeSpecPrivateKey(svRow.spec_value_id), values);

									isChecked = true;
									break;
								}
							}
						}

						//计算控件的位置
						int rowIndex = index / gapVert;
						int colIndex = index % gapVert;
						if (colIndex > 0)
							rowIndex ++ ;
						else
							colIndex = gapVert;

						DevComponents.DotNetBar.Controls.CheckBoxX chk = new DevComponents.DotNetBar.Controls.CheckBoxX();
						chk.Left = headLeft + (colIndex - 1) * (colWidth + gapHoriz);
						chk.Top = headTop + (rowIndex - 1) * (rowHeight + gapVert);

						chk.BackColor = System.Drawing.Color.Transparent;
						chk.Size = new System.Drawing.Size(colWidth, 23);
						chk.TabIndex = 5;
						chk.Text = svRow.spec_value;
						chk.Tag = values;
						// Checked is set before the handler is attached, so the starting state
						// does not fire chk_CheckedChanged.
						chk.Checked = isChecked;
						chk.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
						
						tcp.Controls.Add(chk);

						index ++ ;
					}
					// The list is added even when it is empty, so every built tab has a _specs
					// entry that the handlers can cast.
					_specs.Add(specDs.specification[0].spec_id, specs);
				}
			}

			// The designer placeholder tabItem1 is always in Tabs, so more than one tab means at
			// least one specification tab was built. The placeholder is hidden but kept, and its
			// Tag is not an int, so SelectedSpecs skips it. With no specification tabs, the whole
			// tab control is hidden and LayoutSelectedSpec is never run.
			if (this.tbSpec.Tabs.Count > 1)
			{
				this.tabItem1.Visible = false;
				LayoutSelectedSpec();
			}
			else
			{
				this.tbSpec.Visible = false;
			}

			// The handler is attached last, so setting the size from SysConfig earlier does not
			// run ReLayoutValues. The first layout stays the fixed five-column grid.
			this.SizeChanged += new EventHandler(this.SelectSpecForm2_SizeChanged);
		}

		/// <summary>
		/// Quotes are doubled so the value stays inside the quoted literal of the filter string. A
		/// null value becomes an empty string.
		/// </summary>
		private static string EscapeSqlValue(string value)
		{
			return value == null ? "" : value.Replace("'", "''");
		}

		private void chk_CheckedChanged(object sender, EventArgs e)
		{
            DevComponents.DotNetBar.Controls.CheckBoxX chk = (DevComponents.DotNetBar.Controls.CheckBoxX)sender;

			// The Tag is the list that was built for this value in the constructor.
			KeyArrayList values = (KeyArrayList)chk.Tag;

			// The sender is a checkbox on the selected tab's panel, so the selected tab's Tag is
			// that spec's id.
			int specID = (int)this.tbSpec.SelectedTab.Tag;
			KeyArrayList _specValues = (KeyArrayList)_specs[specID];

			// A spec_value_id that cannot be parsed becomes 0. The key is then built for 0, so it
			// cannot match a real value.
			int valueID = ConvertHelper.ParseInt(values["spec_value_id"],0);
			string key = _goodsBiz.MakeSpecPrivateKey(valueID);

			// An add is skipped when the key is already present, and a remove when it is absent,
			// so a repeated event leaves _specs as it was.
			if (chk.Checked)
			{
				if (!_specValues.ContainsKey(key))
				{
					_specValues.Add(key,values);
				}
			}
			else
			{
				if(_specValues.ContainsKey(key))
				{
					_specValues.Remove(key);
				}
			}
			_specs[specID] = _specValues;

			// The lower panel is rebuilt after every change so it matches the checked boxes.
			LayoutSelectedSpec();
		}

		/// <summary>
		/// Shows one row for each checked value of the current tab: a label with the value, a text
		/// box filled with it, and an [X] label that removes it. Rows follow the key order of the
		/// list. The selected tab must be a specification tab, because the cast and the _specs
		/// lookup assume an int Tag with an entry.
		/// </summary>
		private void LayoutSelectedSpec()
		{
			// Clearing the panel drops the header labels too, so they are added back before the
			// rows.
			pnlBody.Controls.Clear();
			pnlBody.Controls.Add(this.lblSysSpec);
			pnlBody.Controls.Add(this.lblCusSpec);

			int specID = (int)this.tbSpec.SelectedTab.Tag;
			KeyArrayList _specValues = (KeyArrayList)_specs[specID];			

			// The first two x positions line up with the header labels lblSysSpec (56) and
			// lblCusSpec (176).
			int headLeft = 56;

			int headLeft2 = 176;
			int headLeft3 = 266;

			// Rows start below the header labels at 16 and step down 23 per selected value.
			int topPos = 46;

			foreach(object key in _specValues.GetKeys())
			{				
				KeyArrayList value = (KeyArrayList)_specValues[key];
				// A value that cannot be parsed becomes 0, so its [X] label can only match a
				// stored id whose text is "0".
				int valueID = ConvertHelper.ParseInt(value["spec_value_id"],0);

				DevComponents.DotNetBar.LabelX lb = new DevComponents.DotNetBar.LabelX();
				
				lb.BackColor = System.Drawing.Color.Transparent;
				lb.Location = new System.Drawing.Point(headLeft, topPos);
				lb.Size = new System.Drawing.Size(75, 23);
				lb.Text = value["spec_value"].ToString();
				
				DevComponents.DotNetBar.Controls.TextBoxX txt = new DevComponents.DotNetBar.Controls.TextBoxX();				
				txt.AutoSize = false;
                txt.Border.Class = "TextBoxBorder";
				txt.Location = new System.Drawing.Point(headLeft2, topPos);
				txt.Size = new System.Drawing.Size(80, 21);
				txt.Text = value["spec_value"].ToString();

				DevComponents.DotNetBar.LabelX lb_del = new DevComponents.DotNetBar.LabelX();
				
				lb_del.BackColor = System.Drawing.Color.Transparent;
				lb_del.Location = new System.Drawing.Point(headLeft3, topPos);
				lb_del.Size = new System.Drawing.Size(25, 23);
				lb_del.Text = "[X]";
				lb_del.ForeColor = Color.Blue;
				lb_del.Cursor = System.Windows.Forms.Cursors.Hand;
			
				// The Tag holds the int id that lblDelSpec_Click unboxes and matches against
				// spec_value_id.
				lb_del.Tag = valueID;
				lb_del.Click +=new EventHandler(this.lblDelSpec_Click);

				pnlBody.Controls.Add(lb);
				pnlBody.Controls.Add(txt);
				pnlBody.Controls.Add(lb_del);

				// The step of 23 equals the row height, so rows sit directly under each other, and
				// pnlBody scrolls when they overflow.
				topPos += (23);
			}
		}

		/// <summary>
		/// Removes a value from the current tab through its [X] label.
		/// </summary>
		private void lblDelSpec_Click(object sender, EventArgs e)
		{ 
			DevComponents.DotNetBar.LabelX lb_del = (DevComponents.DotNetBar.LabelX)sender;

			int valueID = (int)lb_del.Tag;

			int specID = (int)this.tbSpec.SelectedTab.Tag;
			KeyArrayList _specValues = (KeyArrayList)_specs[specID];

			// If no entry has this id, tarkey stays null and nothing changes.
			object tarkey = null;
			foreach (object key in _specValues.GetKeys())
			{				
				KeyArrayList value = (KeyArrayList)_specValues[key];
				// Ids are compared as strings because spec_value_id is stored in the list as text.
				if (value["spec_value_id"].ToString() == valueID.ToString())
				{
					tarkey = key;
					break;
				}
			}

			if (tarkey != null)
			{
				_specValues.Remove(tarkey);
				_specs[specID] = _specValues;
				// Only the current tab's checkboxes are searched. Unchecking one fires
				// chk_CheckedChanged, which finds the key already gone and so only rebuilds the
				// panel. The call below then rebuilds it once more.
				foreach (Control ctl in this.tbSpec.SelectedTab.AttachedControl.Controls)
				{
					DevComponents.DotNetBar.Controls.CheckBoxX chk = ctl as DevComponents.DotNetBar.Controls.CheckBoxX;
					if (chk != null && chk.Tag is KeyArrayList && ((KeyArrayList)chk.Tag)["spec_value_id"].ToString() == valueID.ToString())
					{
						chk.Checked = false;
					}
				}
				LayoutSelectedSpec();
			}
		}

		/// <summary>
		/// 清除所有使用的资源
		/// </summary>
		protected override void Dispose(bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					// Disposing the container also disposes the tab items that were created with
					// it.
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Arranges the current tab's checkboxes in a grid whose column count follows the form
		/// width. Their order in the panel's Controls collection sets the order in the grid.
		/// </summary>
		private void ReLayoutValues()
		{
			// An index of -1 means no tab is selected, and then nothing is moved.
			if (this.tbSpec.SelectedTabIndex != -1)
			{
				TabItem curTab = this.tbSpec.Tabs[this.tbSpec.SelectedTabIndex];
				// The check skips tabs whose attached control is not a TabControlPanel.
				if (curTab.AttachedControl is TabControlPanel)
				{
					ArrayList checkBoxs = new ArrayList();
					foreach (Control ctl in curTab.AttachedControl.Controls)
					{
						if (ctl is DevComponents.DotNetBar.Controls.CheckBoxX)
						{
							checkBoxs.Add(ctl);
						}
					}					
					int headLeft = 20;
					int headTop = 20;
					int gapHoriz = 20;
					int gapVert = 5;
					int colWidth = 80;
					int rowHeight = 23;
					
					// Each cell is 100 wide (colWidth 80 + gapHoriz 20), and 40 is kept for the
					// margins. A width of 610 gives 5 columns. At least one column is always used,
					// so a very narrow form still gets a layout.
					int gridColumns = (this.Width - 40) / 100;
					if (gridColumns < 1)
						gridColumns = 1;

					// The loop counts from 1 so the row and column formulas match the
					// constructor's 1-based layout.
					for (int i = 1; i <= checkBoxs.Count; i++)
					{
						Control ctl = (Control)checkBoxs[i-1];

						// This is the 1-based row of item i, rounded up. With 5 columns, i = 7
						// gives row 2 and column 7 - 5 = 2.
						int rowIndex = i / gridColumns;
						if (i % gridColumns > 0)
						{
							rowIndex = rowIndex + 1;
						}
						// Because i starts at 1, the rounded-up row is at least 1 already. The
						// clamp only guards the formula.
						if (rowIndex < 1)
							rowIndex = 1;

						int colIndex = i - (rowIndex - 1) * gridColumns;

						ctl.Left = headLeft + (colIndex - 1) * (colWidth + gapHoriz);
						ctl.Top = headTop + (rowIndex - 1) * (rowHeight + gapVert);
					}
				}
			}
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.btnOk = new DevComponents.DotNetBar.ButtonX();
            this.btnCancel = new DevComponents.DotNetBar.ButtonX();
            this.tbSpec = new DevComponents.DotNetBar.TabControl();
            this.tabControlPanel1 = new DevComponents.DotNetBar.TabControlPanel();
            this.tabItem1 = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlBody = new DevComponents.DotNetBar.PanelEx();
            this.lblCusSpec = new DevComponents.DotNetBar.LabelX();
            this.lblSysSpec = new DevComponents.DotNetBar.LabelX();
            this.pnlBottom = new DevComponents.DotNetBar.PanelEx();
            this.expandableSplitter1 = new DevComponents.DotNetBar.ExpandableSplitter();
            ((System.ComponentModel.ISupportInitialize)(this.tbSpec)).BeginInit();
            this.tbSpec.SuspendLayout();
            this.pnlBody.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnOk.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnOk.Location = new System.Drawing.Point(416, 14);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 113;
            this.btnOk.Text = "确定";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnCancel.Location = new System.Drawing.Point(520, 14);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 114;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // tbSpec
            // 
            this.tbSpec.BackColor = System.Drawing.Color.Transparent;
            this.tbSpec.CanReorderTabs = true;
            this.tbSpec.Controls.Add(this.tabControlPanel1);
            this.tbSpec.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbSpec.Location = new System.Drawing.Point(0, 0);
            this.tbSpec.Name = "tbSpec";
            this.tbSpec.SelectedTabFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.tbSpec.SelectedTabIndex = 0;
            this.tbSpec.Size = new System.Drawing.Size(610, 160);
            this.tbSpec.Style = DevComponents.DotNetBar.eTabStripStyle.Office2007Document;
            this.tbSpec.TabIndex = 115;
            this.tbSpec.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tbSpec.Tabs.Add(this.tabItem1);
            this.tbSpec.SelectedTabChanged += new DevComponents.DotNetBar.TabStrip.SelectedTabChangedEventHandler(this.tbSpec_SelectedTabChanged);
            // 
            // tabControlPanel1
            // 
            this.tabControlPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel1.DockPadding.All = 1;
            this.tabControlPanel1.Location = new System.Drawing.Point(0, 23);
            this.tabControlPanel1.Name = "tabControlPanel1";
            this.tabControlPanel1.Size = new System.Drawing.Size(610, 137);
            this.tabControlPanel1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(253,253,254);
            this.tabControlPanel1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(157,188,227);
            this.tabControlPanel1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel1.Style.BorderColor.Color = System.Drawing.Color.FromArgb(146,165,199);
            this.tabControlPanel1.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left
                        | DevComponents.DotNetBar.eBorderSide.Right
                        | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.tabControlPanel1.Style.GradientAngle = 90;
            this.tabControlPanel1.TabIndex = 1;
            this.tabControlPanel1.TabItem = this.tabItem1;
            // 
            // tabItem1
            // 
            this.tabItem1.AttachedControl = this.tabControlPanel1;
            this.tabItem1.Name = "tabItem1";
            this.tabItem1.Text = "tabItem1";
            // 
            // pnlBody
            // 
            this.pnlBody.AutoScroll = true;
            this.pnlBody.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlBody.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlBody.Controls.Add(this.lblCusSpec);
            this.pnlBody.Controls.Add(this.lblSysSpec);
            this.pnlBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBody.Location = new System.Drawing.Point(0, 160);
            this.pnlBody.Name = "pnlBody";
            this.pnlBody.Size = new System.Drawing.Size(610, 145);
            this.pnlBody.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlBody.Style.BackColor1.Color = System.Drawing.Color.FromArgb(194,217,247);
            this.pnlBody.Style.BackColor2.Color = System.Drawing.Color.FromArgb(194,217,247);
            this.pnlBody.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlBody.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlBody.Style.GradientAngle = 90;
            this.pnlBody.TabIndex = 116;
            // 
            // lblCusSpec
            // 
            this.lblCusSpec.BackColor = System.Drawing.Color.Transparent;
            this.lblCusSpec.Location = new System.Drawing.Point(176, 16);
            this.lblCusSpec.Name = "lblCusSpec";
            this.lblCusSpec.Size = new System.Drawing.Size(88, 23);
            this.lblCusSpec.TabIndex = 59;
            this.lblCusSpec.Text = "自定义规格值";
            // 
            // lblSysSpec
            // 
            this.lblSysSpec.BackColor = System.Drawing.Color.Transparent;
            this.lblSysSpec.Location = new System.Drawing.Point(56, 16);
            this.lblSysSpec.Name = "lblSysSpec";
            this.lblSysSpec.Size = new System.Drawing.Size(61, 23);
            this.lblSysSpec.TabIndex = 58;
            this.lblSysSpec.Text = "系统规格";
            // 
            // pnlBottom
            // 
            this.pnlBottom.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlBottom.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Controls.Add(this.btnOk);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 305);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(610, 48);
            this.pnlBottom.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlBottom.Style.BackColor1.Color = System.Drawing.Color.FromArgb(194,217,247);
            this.pnlBottom.Style.BackColor2.Color = System.Drawing.Color.FromArgb(194,217,247);
            this.pnlBottom.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlBottom.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlBottom.Style.GradientAngle = 90;
            this.pnlBottom.TabIndex = 117;
            // 
            // expandableSplitter1
            // 
            this.expandableSplitter1.BackColor2 = System.Drawing.SystemColors.ControlDarkDark;
            this.expandableSplitter1.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandableSplitter1.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.expandableSplitter1.Dock = System.Windows.Forms.DockStyle.Top;
            this.expandableSplitter1.ExpandFillColor = System.Drawing.SystemColors.ControlDarkDark;
            this.expandableSplitter1.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandableSplitter1.ExpandLineColor = System.Drawing.SystemColors.ControlText;
            this.expandableSplitter1.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandableSplitter1.GripDarkColor = System.Drawing.SystemColors.ControlText;
            this.expandableSplitter1.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandableSplitter1.GripLightColor = System.Drawing.Color.FromArgb(252,252,252);
            this.expandableSplitter1.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
            this.expandableSplitter1.HotBackColor = System.Drawing.Color.FromArgb(163,209,254);
            this.expandableSplitter1.HotBackColor2 = System.Drawing.Color.FromArgb(234,244,254);
            this.expandableSplitter1.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotPressedBackground2;
            this.expandableSplitter1.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotPressedBackground;
            this.expandableSplitter1.HotExpandFillColor = System.Drawing.SystemColors.ControlDarkDark;
            this.expandableSplitter1.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandableSplitter1.HotExpandLineColor = System.Drawing.SystemColors.ControlText;
            this.expandableSplitter1.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandableSplitter1.HotGripDarkColor = System.Drawing.SystemColors.ControlDarkDark;
            this.expandableSplitter1.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandableSplitter1.HotGripLightColor = System.Drawing.Color.FromArgb(252,252,252);
            this.expandableSplitter1.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
            this.expandableSplitter1.Location = new System.Drawing.Point(0, 160);
            this.expandableSplitter1.Name = "expandableSplitter1";
            this.expandableSplitter1.Size = new System.Drawing.Size(610, 3);
            this.expandableSplitter1.TabIndex = 118;
            this.expandableSplitter1.TabStop = false;
            // 
            // SelectSpecForm2
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(610, 353);
            this.Controls.Add(this.expandableSplitter1);
            this.Controls.Add(this.pnlBody);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.tbSpec);
            this.MinimizeBox = false;
            this.Name = "SelectSpecForm2";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "选择规格";
            this.Closed += new System.EventHandler(this.SelectSpecForm2_Closed);
            ((System.ComponentModel.ISupportInitialize)(this.tbSpec)).EndInit();
            this.tbSpec.ResumeLayout(false);
            this.pnlBody.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Setting DialogResult on a modal form closes it. _specs keeps whatever was changed in
		/// either case, so the caller must check the result before using SelectedSpecs.
		/// </summary>
		private void btnOk_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
		}
		
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// The Cancel path leaves _specs as changed; only the returned DialogResult differs.
			this.DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// The lower list shows only the current tab's selection, so it is rebuilt on every tab
		/// switch. The checkboxes are then rearranged to suit the current width.
		/// </summary>
		private void tbSpec_SelectedTabChanged(object sender, DevComponents.DotNetBar.TabStripTabChangedEventArgs e)
		{
			LayoutSelectedSpec();		
			ReLayoutValues();
		}

		/// <summary>
		/// On a resize, only the current tab's checkboxes are rearranged. Other tabs are rearranged
		/// when they are selected.
		/// </summary>
		private void SelectSpecForm2_SizeChanged(object sender, EventArgs e)
		{
			ReLayoutValues();
		}

		/// <summary>
		/// The size is stored whenever the form closes, whether it was confirmed or cancelled.
		/// </summary>
		private void SelectSpecForm2_Closed(object sender, EventArgs e)
		{
			// The size saved here is what the constructor reads when the form next opens.
			SysConfig.SelectSpecFormWidth = this.Width;
			SysConfig.SelectSpecFormHeight = this.Height;
		}

	}
}
