/*
 * A modal dialog that edits which column rows of one config table are shown, and in what order.
 * Rows with use=true are loaded sorted by their sort value. Each goes into the current list or the
 * free list according to its visible flag. The list items are the row objects themselves, so add,
 * remove and move steps only change list membership and order. OK then writes visible and sort
 * back into the passed-in dataConfig, which ConfigData returns. Reset writes the defaults into
 * that same object straight away.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

using DevComponents.DotNetBar;

using SoldaNex;
using SoldaNex.Data;
using SoldaNex.UI;

namespace SoldaNex.MainApp
{
	/// <summary>
	/// ColumnConfigForm 的摘要说明。
	/// </summary>
	public class ColumnConfigForm : DevComponents.DotNetBar.Office2007Form
	{
		private System.Windows.Forms.ListBox lstFree;
		private System.Windows.Forms.ListBox lstCur;
		private System.Windows.Forms.Label lblFree;
		private System.Windows.Forms.Label lblCur;
		private DevComponents.DotNetBar.ButtonX btnAdd;
		private DevComponents.DotNetBar.ButtonX btnRemove;
		private DevComponents.DotNetBar.ButtonX btnOK;
		private DevComponents.DotNetBar.ButtonX btnCancel;
		private DevComponents.DotNetBar.ButtonX btnReset;
		private DevComponents.DotNetBar.ButtonX btnUp;
		private DevComponents.DotNetBar.ButtonX btnDown;

		/// <summary>
		/// Working config, changed in place by OK and Reset.
		/// </summary>
		private dataConfig _config;
		/// <summary>
		/// Only read, as the source that Reset copies from.
		/// </summary>
		private dataConfig _defaultConfig;
		/// <summary>
		/// Names the table whose column rows are edited; every helper call gets it.
		/// </summary>
		private string _configTable;

		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ColumnConfigForm(dataConfig config,dataConfig defaultConfig,string configTable,bool useCulture)
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();

			// InitializeComponent must run before BindConfigData, because binding fills the list
			// boxes it creates.
			_config = config;
			this._defaultConfig = defaultConfig;
			this._configTable = configTable;
			
			BindConfigData();
		}

		/// <summary>
		/// The same object given to the constructor, not a copy.
		/// </summary>
		public dataConfig ConfigData
		{
			get
			{
				return _config;
			}
		}

		/// <summary>
		/// Compares rows by reference, not by column values; an empty array gives false.
		/// </summary>
		private bool ContainDataRow(DataRow rowFind,DataRow[] rows)
		{
			foreach(DataRow r in rows)
			{
				if (r == rowFind)
					return true;
			}

			return false;
		}

		/// <summary>
		/// Clears and refills both lists from _config; the constructor and Reset both call it.
		/// </summary>
		private void BindConfigData()
		{
			this.lstCur.BeginUpdate();
			this.lstFree.BeginUpdate();
			
			lstCur.Items.Clear();
			lstFree.Items.Clear();

			// Rows with use=false are never listed, so OK leaves them with whatever the reset
			// gives them.
			ArrayList allRows = DataConfigHelper.GetSortedColumnConfigRows(_config,_configTable,"use=true","sort");

			foreach(dataConfig.columnConfigRow r in allRows)
			{
				// Rows with no visibility value appear in neither list and are left untouched by
				// the dialog.
				if (r.IsvisibleNull())
					continue;

				if (r.visible)
				{
					// The list shows each row's displayName field through DisplayMember.
					lstCur.Items.Add(r);
				}
				else
				{
					lstFree.Items.Add(r);
				}
			}

			this.lstCur.EndUpdate();
			this.lstFree.EndUpdate();
		}
	
		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.lstFree = new System.Windows.Forms.ListBox();
			this.lstCur = new System.Windows.Forms.ListBox();
			this.lblFree = new System.Windows.Forms.Label();
			this.lblCur = new System.Windows.Forms.Label();
			this.btnAdd = new DevComponents.DotNetBar.ButtonX();
			this.btnRemove = new DevComponents.DotNetBar.ButtonX();
			this.btnOK = new DevComponents.DotNetBar.ButtonX();
			this.btnCancel = new DevComponents.DotNetBar.ButtonX();
			this.btnReset = new DevComponents.DotNetBar.ButtonX();
			this.btnUp = new DevComponents.DotNetBar.ButtonX();
			this.btnDown = new DevComponents.DotNetBar.ButtonX();
			this.SuspendLayout();
			// 
			// lstFree
			// 
			this.lstFree.DisplayMember = "displayName";
			this.lstFree.ItemHeight = 12;
			this.lstFree.Location = new System.Drawing.Point(18, 40);
			this.lstFree.Name = "lstFree";
			this.lstFree.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lstFree.Size = new System.Drawing.Size(142, 244);
			this.lstFree.TabIndex = 0;
			this.lstFree.DoubleClick += new System.EventHandler(this.lstFree_DoubleClick);
			// 
			// lstCur
			// 
			this.lstCur.DisplayMember = "displayName";
			this.lstCur.ItemHeight = 12;
			this.lstCur.Location = new System.Drawing.Point(264, 40);
			this.lstCur.Name = "lstCur";
			this.lstCur.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lstCur.Size = new System.Drawing.Size(142, 244);
			this.lstCur.TabIndex = 1;
			this.lstCur.DoubleClick += new System.EventHandler(this.lstCur_DoubleClick);
			// 
			// lblFree
			// 
			this.lblFree.Location = new System.Drawing.Point(19, 17);
			this.lblFree.Name = "lblFree";
			this.lblFree.Size = new System.Drawing.Size(101, 14);
			this.lblFree.TabIndex = 4;
			this.lblFree.Text = "可用列：";
			// 
			// lblCur
			// 
			this.lblCur.Location = new System.Drawing.Point(265, 17);
			this.lblCur.Name = "lblCur";
			this.lblCur.Size = new System.Drawing.Size(103, 16);
			this.lblCur.TabIndex = 5;
			this.lblCur.Text = "当前列：";
			// 
			// btnAdd
			// 
			this.btnAdd.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnAdd.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			this.btnAdd.Location = new System.Drawing.Point(176, 96);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(75, 23);
			this.btnAdd.TabIndex = 11;
			this.btnAdd.Text = "添加 =>";
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// btnRemove
			// 
			this.btnRemove.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnRemove.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			this.btnRemove.Location = new System.Drawing.Point(176, 176);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(75, 23);
			this.btnRemove.TabIndex = 12;
			this.btnRemove.Text = "<= 移除 ";
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// btnOK
			// 
			this.btnOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnOK.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			this.btnOK.Location = new System.Drawing.Point(434, 28);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 13;
			this.btnOK.Text = "确定";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			this.btnCancel.Location = new System.Drawing.Point(434, 69);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 14;
			this.btnCancel.Text = "取消";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnReset
			// 
			this.btnReset.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnReset.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			this.btnReset.Location = new System.Drawing.Point(434, 110);
			this.btnReset.Name = "btnReset";
			this.btnReset.Size = new System.Drawing.Size(75, 23);
			this.btnReset.TabIndex = 15;
			this.btnReset.Text = "重置";
			this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
			// 
			// btnUp
			// 
			this.btnUp.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnUp.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			this.btnUp.Location = new System.Drawing.Point(434, 208);
			this.btnUp.Name = "btnUp";
			this.btnUp.Size = new System.Drawing.Size(75, 23);
			this.btnUp.TabIndex = 16;
			this.btnUp.Text = "上移 ↑";
			this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
			// 
			// btnDown
			// 
			this.btnDown.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnDown.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			this.btnDown.Location = new System.Drawing.Point(434, 248);
			this.btnDown.Name = "btnDown";
			this.btnDown.Size = new System.Drawing.Size(75, 23);
			this.btnDown.TabIndex = 17;
			this.btnDown.Text = "下移 ↓";
			this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
			// 
			// ColumnConfigForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(536, 302);
			this.Controls.Add(this.btnDown);
			this.Controls.Add(this.btnUp);
			this.Controls.Add(this.btnReset);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnRemove);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.lblCur);
			this.Controls.Add(this.lblFree);
			this.Controls.Add(this.lstCur);
			this.Controls.Add(this.lstFree);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ColumnConfigForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "自定义数据列";
			this.ResumeLayout(false);

		}
		#endregion

		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			// Walks selected indices from last to first so moving one item does not shift the
			// indices still to be read.
			for (int i=lstFree.SelectedIndices.Count -1;i>=0;i--)
			{
				object item = lstFree.Items[lstFree.SelectedIndices[i]];
				lstFree.Items.Remove(item);
				// Added columns go to the end of the current list.
				lstCur.Items.Add(item);
			}
		}

		private void btnRemove_Click(object sender, System.EventArgs e)
		{
			for (int i=lstCur.SelectedIndices.Count -1;i>=0;i--)
			{
				object item = lstCur.Items[lstCur.SelectedIndices[i]];
				lstCur.Items.Remove(item);
				lstFree.Items.Add(item);
			}

		}

		/// <summary>
		/// Indices are copied first because removing and inserting items changes the live
		/// selection; ascending order keeps earlier moves from disturbing later ones, and an item
		/// already at the top stays put.
		/// </summary>
		private void btnUp_Click(object sender, System.EventArgs e)
		{
			int index = 0;

			int[] indexs = new int[lstCur.SelectedIndices.Count];
			lstCur.SelectedIndices.CopyTo(indexs,0);

			for (int i=0;i<indexs.Length;i++)
			{
				index = indexs[i];
				if (index <= 0)
					continue;
			
				object item = lstCur.Items[index];
				lstCur.Items.Remove(item);
				// Here index is at least 1. Example with [a,b,c,d] and c, d selected: c goes to 1,
				// giving [a,c,b,d]; then d at 3 goes to 2, giving [a,c,d,b], so the block stays
				// together.
				index = index-1 < 0 ? 0 : index-1;
				lstCur.Items.Insert(index,item);

				// Removing the item dropped its selection, so it is reselected at its new place.
				lstCur.SetSelected(index,true);
			}
		}

		private void btnDown_Click(object sender, System.EventArgs e)
		{
			int index = 0;

			int[] indexs = new int[lstCur.SelectedIndices.Count];
			
			lstCur.SelectedIndices.CopyTo(indexs,0);

			// Descending order mirrors the up move, so a block of selected items shifts down
			// together; the last item stays put.
			for (int i=indexs.Length-1;i>=0;i--)
			{
				index = indexs[i];
				
				if (index >= lstCur.Items.Count - 1)
					continue;
			
				object item = lstCur.Items[index];
				lstCur.Items.Remove(item);
				// Example with [a,b,c,d] and a, b selected: b moves to 2, giving [a,c,b,d]; then a
				// moves to 1, giving [c,a,b,d].
				index = index + 1 > lstCur.Items.Count ? lstCur.Items.Count : index+1;
				lstCur.Items.Insert(index,item);

				lstCur.SetSelected(index,true);
			}
		}

		/// <summary>
		/// The stored config is reset first, then every current column is marked visible with its
		/// list position as sort order; columns left in the free list keep whatever the reset gave
		/// them.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			DataConfigHelper.ResetColumnConfigData(_config,_configTable);
			for (int i=0;i<this.lstCur.Items.Count;i++)
			{
				dataConfig.columnConfigRow r = (dataConfig.columnConfigRow)lstCur.Items[i];
				// Sort is zero-based in list order.
				r.sort = i;
				r.visible = true;
			}

			// Setting DialogResult closes the modal dialog.
			this.DialogResult = DialogResult.OK;
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Overwrites the working config with the defaults at once and rebinds, so the reset takes
		/// effect even without pressing OK afterwards.
		/// </summary>
		private void btnReset_Click(object sender, System.EventArgs e)
		{
			DataConfigHelper.CopyColumnConfigData(_defaultConfig,_config,_configTable);
			BindConfigData();
		}

		private void lstFree_DoubleClick(object sender, System.EventArgs e)
		{
			// Moves every selected item, not just the one clicked.
			this.btnAdd_Click(null,EventArgs.Empty);
		}

		private void lstCur_DoubleClick(object sender, System.EventArgs e)
		{
			this.btnRemove_Click(null,EventArgs.Empty);
		}
	}
}
