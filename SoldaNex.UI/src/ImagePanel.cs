/*
 * Shows a list of image items as a single column of tiles and lets the user open, add or delete
 * them. `_imageItems` holds `DataGridImageItem` objects, and `LayoutImages` rebuilds every tile
 * from that list. A tile holds a stretched picture for a readable local file, or a label for a URL
 * or a missing file. Each tile's zero-based list index is stored in its `Tag`. Hover handlers copy
 * that index into `_curSelImgIndex`, which the context-menu delete and open-folder handlers then
 * act on. Adding files or deleting an item changes the list first and then calls `LayoutImages`
 * again.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using SoldaNex.NativeLib;
using SoldaNex.NetLib;

namespace SoldaNex.UI
{
	public class ImagePanel : System.Windows.Forms.UserControl
	{
		private DevComponents.DotNetBar.PanelEx panelEx1;
		private DevComponents.DotNetBar.PanelEx panelEx2;
		private DevComponents.DotNetBar.ButtonX btnClose;
		private DevComponents.DotNetBar.ButtonX btnAdd;
		private System.Windows.Forms.ContextMenu ctmImg;
		private System.Windows.Forms.MenuItem cmiDelImg;
		private System.Windows.Forms.MenuItem miOpenImgFolder;
		private System.Windows.Forms.OpenFileDialog ofgImg;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Holds the index of the last tile the pointer entered or left-clicked. It stays -1 until
		/// that happens, and rebuilding the tiles does not reset it.
		/// </summary>
		private int _curSelImgIndex=-1;
		/// <summary>
		/// Each entry is cast to `DataGridImageItem` wherever it is read, so the list must hold
		/// only that type.
		/// </summary>
		private ArrayList _imageItems = new ArrayList();

		public ImagePanel()
		{
			InitializeComponent();
		}
		/// <summary>
		/// The setter only swaps the list; nothing is redrawn until `LayoutImages` is called.
		/// </summary>
		public ArrayList ImageItems
		{
			get
			{
				return _imageItems;
			}
			set
			{
				_imageItems = value;
			}
		}
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary> 
		/// 列出图片，根据_imageItems
		/// </summary>
		public void LayoutImages()
		{
			// Tiles are disposed from the end backwards, and each `PictureBox` image is disposed
			// first. `Image.FromFile` keeps the file open until its image is disposed, so skipping
			// this would leave old files locked and their handles alive after every rebuild.
			for(int j=this.panelEx2.Controls.Count-1;j>=0;j--)
			{
				Control tile=this.panelEx2.Controls[j];
				foreach(Control child in tile.Controls)
				{
					PictureBox oldpcb=child as PictureBox;
					if (oldpcb!=null && oldpcb.Image!=null)
					{
						oldpcb.Image.Dispose();
						oldpcb.Image=null;
					}
				}
				tile.Dispose();
			}
			this.panelEx2.Controls.Clear();
			
			// `rowindex` grows by one per item while `col` stays 1, so the tiles form one column.
			// Item i lands at Left 10 and Top 10+(i-1)*196; the third item, for example, sits at
			// Top 402.
			int rowindex=1;

			for(int i=1;i<=_imageItems.Count;i++)
			{
				DataGridImageItem di=(DataGridImageItem)_imageItems[i-1];

				//依据图片的数量进行布局并加入panelEX2，顺序为加入的先后顺序
				int Left=10;
				int Top=10;
				
				int row=rowindex;
				int col=1;


				// Each step is the tile size from the `Size` line below (168 wide, 176 high) plus
				// a gap of 30 horizontally and 20 vertically.
				Left+=(col-1)*(168+30);
				Top+=(row-1)*(176+20);

				DevComponents.DotNetBar.PanelEx panelEx3 = new DevComponents.DotNetBar.PanelEx();
				this.panelEx2.Controls.Add(panelEx3);
				panelEx3.Left=Left;
				panelEx3.Top=Top;
				panelEx3.CanvasColor = System.Drawing.SystemColors.Control;
				panelEx3.Name="pnlimg"+i.ToString();
				panelEx3.Size = new System.Drawing.Size(168, 176);
				panelEx3.Style.Alignment = System.Drawing.StringAlignment.Center;
				panelEx3.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
				panelEx3.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
				panelEx3.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
				panelEx3.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
				panelEx3.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
				panelEx3.Style.GradientAngle = 90;
				panelEx3.StyleMouseDown.Alignment = System.Drawing.StringAlignment.Center;
				panelEx3.StyleMouseDown.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
				panelEx3.StyleMouseDown.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
				panelEx3.StyleMouseDown.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBorder;
				panelEx3.StyleMouseDown.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedText;
				panelEx3.StyleMouseOver.Alignment = System.Drawing.StringAlignment.Center;
				panelEx3.StyleMouseOver.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotBackground;
				panelEx3.StyleMouseOver.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotBackground2;
				panelEx3.StyleMouseOver.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotBorder;
				panelEx3.StyleMouseOver.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotText;
				panelEx3.Visible = true;
				// The zero-based index lets handlers find the item in `_imageItems`, while the
				// control names use the one-based `i`.
				panelEx3.Tag=i-1;
				
				System.Windows.Forms.PictureBox pcbimg = new System.Windows.Forms.PictureBox();
				panelEx3.Controls.Add(pcbimg);
				pcbimg.Location = new System.Drawing.Point(1, 1);
				// The picture is inset one pixel on each side so the tile's single-line border
				// stays visible around it.
				pcbimg.Size = new System.Drawing.Size(panelEx3.Width-2, panelEx3.Height-2);
				pcbimg.BackColor=System.Drawing.Color.Transparent;
				pcbimg.Cursor=Cursors.Hand;
				pcbimg.Name="pcbimg"+i.ToString();
				pcbimg.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
				pcbimg.ContextMenu=this.ctmImg;
				pcbimg.Visible=true;
				pcbimg.Tag=i-1;

				pcbimg.MouseEnter+=new EventHandler(this.pcbimg_MouseEnter);
				pcbimg.MouseLeave+=new EventHandler(this.pcbimg_MouseLeave);
				pcbimg.MouseDown+=new MouseEventHandler(this.pcb_MouseDown);
				
				DevComponents.DotNetBar.SuperTooltipInfo stpRemark = new DevComponents.DotNetBar.SuperTooltipInfo();
				stpRemark.BodyText="双击查看图片，右键菜单删除图片或打开图片所在文件夹。";

				// URLs are not downloaded. The picture box is removed and a label showing the full
				// URL fills the tile; its `MouseDown` handler opens the link.
				if (di.ImageFile.ToLower().StartsWith("http://") || di.ImageFile.ToLower().StartsWith("https://"))
				{
					panelEx3.Controls.Clear();
                    //无法读取图片，建立lable替换
					DevComponents.DotNetBar.LabelX lblInfo = new DevComponents.DotNetBar.LabelX();
					panelEx3.Controls.Add(lblInfo);
					lblInfo.Tag=i-1;
					lblInfo.WordWrap=true;
					lblInfo.Dock=DockStyle.Fill;
					lblInfo.TextAlignment=StringAlignment.Center;
					lblInfo.Cursor=Cursors.Hand;
					lblInfo.ContextMenu=this.ctmImg;
					lblInfo.MouseEnter+=new EventHandler(this.lbl_MouseEnter);
					lblInfo.MouseLeave+=new EventHandler(this.lbl_MouseLeave);

					lblInfo.Text=di.ImageFile;
					lblInfo.BorderType=DevComponents.DotNetBar.eBorderType.SingleLine;
					lblInfo.MouseDown+=new MouseEventHandler(this.lbl_MouseDown);
				}
				else
				{
					// For a missing local file the label shows only the file name. It gets hover
					// handlers and the context menu, but no `MouseDown` handler.
					if (!System.IO.File.Exists(di.ImageFile))
					{
						panelEx3.Controls.Clear();
                        //无法读取图片，建立lable替换
						DevComponents.DotNetBar.LabelX lblInfo = new DevComponents.DotNetBar.LabelX();
						panelEx3.Controls.Add(lblInfo);
						lblInfo.Tag=i-1;
						lblInfo.WordWrap=true;
						lblInfo.Dock=DockStyle.Fill;
						lblInfo.TextAlignment=StringAlignment.Center;
						lblInfo.Cursor=Cursors.Hand;
						lblInfo.BorderType=DevComponents.DotNetBar.eBorderType.SingleLine;
						lblInfo.ContextMenu=this.ctmImg;
						lblInfo.MouseEnter+=new EventHandler(this.lbl_MouseEnter);
						lblInfo.MouseLeave+=new EventHandler(this.lbl_MouseLeave);

						lblInfo.Text=System.IO.Path.GetFileName(di.ImageFile);
					}
					else
					{
						try
						{
							// If the file cannot be decoded, the error is swallowed. The tile
							// stays blank but still reacts to hover, clicks and the menu.
							pcbimg.Image=Image.FromFile(di.ImageFile);	
						}
						catch(Exception)
						{}
					}

				}
				
				
				//切换布局
				rowindex=rowindex+1;
			}
		}

		/// <summary>
		/// Entering a picture records its index as the current selection for the context menu and
		/// turns the parent tile's border red.
		/// </summary>
		private void pcbimg_MouseEnter(object sender, EventArgs e)
		{
			PictureBox curpcb=sender as PictureBox;
			_curSelImgIndex=(int)curpcb.Tag;
			DevComponents.DotNetBar.PanelEx panelEx1 = curpcb.Parent as DevComponents.DotNetBar.PanelEx;
			panelEx1.Style.BorderColor.Color=Color.FromArgb(255,0,0);
		}

		/// <summary>
		/// Only the border colour is restored here; `_curSelImgIndex` keeps the tile's index after
		/// the pointer leaves.
		/// </summary>
		private void pcbimg_MouseLeave(object sender, EventArgs e)
		{
			PictureBox curpcb=sender as PictureBox;
			DevComponents.DotNetBar.PanelEx panelEx1 = curpcb.Parent as DevComponents.DotNetBar.PanelEx;
			panelEx1.Style.BorderColor.Color=Color.FromArgb(59,97,156);
		}

		/// <summary>
		/// Label counterpart of `pcbimg_MouseEnter`, used for tiles showing a URL or a missing file
		/// name.
		/// </summary>
		private void lbl_MouseEnter(object sender, EventArgs e)
		{
			DevComponents.DotNetBar.LabelX curlbl=sender as DevComponents.DotNetBar.LabelX;
			_curSelImgIndex=(int)curlbl.Tag;
			DevComponents.DotNetBar.PanelEx panelEx1 = curlbl.Parent as DevComponents.DotNetBar.PanelEx;
			panelEx1.Style.BorderColor.Color=Color.FromArgb(255,0,0);
		}

		private void lbl_MouseLeave(object sender, EventArgs e)
		{
			DevComponents.DotNetBar.LabelX curlbl=sender as DevComponents.DotNetBar.LabelX;
			DevComponents.DotNetBar.PanelEx panelEx1 = curlbl.Parent as DevComponents.DotNetBar.PanelEx;
			panelEx1.Style.BorderColor.Color=Color.FromArgb(59,97,156);
		}
		/// <summary>
		/// 单击该控件，打开相应文件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void lbl_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Only the left button opens the item; the right button is left to the context menu
			// attached to the label. An http or https address goes to `WebHelper.GoUrlDefault`,
			// and anything else goes to `PlatformHelper.OpenFile`.
			if (e.Button==MouseButtons.Left)
			{
				DevComponents.DotNetBar.LabelX curlbl=(DevComponents.DotNetBar.LabelX)sender;

				_curSelImgIndex=(int)curlbl.Tag;

				if (_curSelImgIndex<_imageItems.Count)
				{
					DataGridImageItem di=(DataGridImageItem)_imageItems[_curSelImgIndex];
					if (di.ImageFile.ToLower().StartsWith("http://") || di.ImageFile.ToLower().StartsWith("https://"))
					{
						WebHelper.GoUrlDefault(di.ImageFile);
					}
					else
					{
						PlatformHelper.OpenFile(di.ImageFile);
					}
				}
			}
		}
		/// <summary>
		/// 单击该控件，打开相应文件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void pcb_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Picture boxes remain only in tiles of non-URL items, so this branch normally reaches
			// `PlatformHelper.OpenFile` with a local path.
			if (e.Button==MouseButtons.Left)
			{
				PictureBox curpcb=sender as PictureBox;
				_curSelImgIndex=(int)curpcb.Tag;

				if (_curSelImgIndex<_imageItems.Count)
				{
					DataGridImageItem di=(DataGridImageItem)_imageItems[_curSelImgIndex];
					if (di.ImageFile.ToLower().StartsWith("http://"))
					{
						WebHelper.GoUrlDefault(di.ImageFile);
					}
					else
					{
						PlatformHelper.OpenFile(di.ImageFile);
					}
				}
			}
		}
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
			this.panelEx2 = new DevComponents.DotNetBar.PanelEx();
			this.btnAdd = new DevComponents.DotNetBar.ButtonX();
			this.btnClose = new DevComponents.DotNetBar.ButtonX();
			this.ctmImg = new System.Windows.Forms.ContextMenu();
			this.cmiDelImg = new System.Windows.Forms.MenuItem();
			this.miOpenImgFolder = new System.Windows.Forms.MenuItem();
			this.ofgImg = new System.Windows.Forms.OpenFileDialog();
			this.panelEx1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelEx1
			// 
			this.panelEx1.AutoScroll = true;
			this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.panelEx1.Controls.Add(this.btnClose);
			this.panelEx1.Controls.Add(this.btnAdd);
			this.panelEx1.Controls.Add(this.panelEx2);
			this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelEx1.Location = new System.Drawing.Point(0, 0);
			this.panelEx1.Name = "panelEx1";
			this.panelEx1.Size = new System.Drawing.Size(300, 220);
			this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelEx1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((System.Byte)(175)), ((System.Byte)(210)), ((System.Byte)(255)));
			this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelEx1.Style.GradientAngle = 90;
			this.panelEx1.TabIndex = 0;
			// 
			// panelEx2
			// 
			this.panelEx2.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.panelEx2.AutoScroll = true;
			this.panelEx2.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelEx2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.panelEx2.Location = new System.Drawing.Point(5, 5);
			this.panelEx2.Name = "panelEx2";
			this.panelEx2.Size = new System.Drawing.Size(202, 211);
			this.panelEx2.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelEx2.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((System.Byte)(175)), ((System.Byte)(210)), ((System.Byte)(255)));
			this.panelEx2.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((System.Byte)(175)), ((System.Byte)(210)), ((System.Byte)(255)));
			this.panelEx2.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelEx2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelEx2.Style.GradientAngle = 90;
			this.panelEx2.TabIndex = 2;
			// 
			// btnAdd
			// 
			this.btnAdd.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnAdd.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.btnAdd.Location = new System.Drawing.Point(216, 11);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(75, 23);
			this.btnAdd.TabIndex = 3;
			this.btnAdd.Text = "新增";
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// btnClose
			// 
			this.btnClose.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnClose.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.btnClose.Location = new System.Drawing.Point(216, 48);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 4;
			this.btnClose.Text = "关闭";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// ctmImg
			// 
			this.ctmImg.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				   this.cmiDelImg,
																				   this.miOpenImgFolder});
			// 
			// cmiDelImg
			// 
			this.cmiDelImg.Index = 0;
			this.cmiDelImg.Text = "删除图片";
			this.cmiDelImg.Click += new System.EventHandler(this.cmiDelImg_Click);
			// 
			// miOpenImgFolder
			// 
			this.miOpenImgFolder.Index = 1;
			this.miOpenImgFolder.Text = "打开图片所在文件夹";
			this.miOpenImgFolder.Click += new System.EventHandler(this.miOpenImgFolder_Click);
			// 
			// ofgImg
			// 
			this.ofgImg.Filter = "图片文件(*.gif,*.jpg,*.jpeg,*.png,*.bmp)|*.gif;*.jpg;*.jpeg;*.png;*.bmp";
			this.ofgImg.Multiselect = true;
			// 
			// ImagePanel
			// 
			this.Controls.Add(this.panelEx1);
			this.Name = "ImagePanel";
			this.Size = new System.Drawing.Size(300, 220);
			this.panelEx1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region 事件处理程序
		/// <summary>
		/// Hiding keeps the control and its item list alive, so it can be shown again unchanged.
		/// </summary>
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Hide();
		}

		/// <summary>
		/// After the removal every later item moves up one place. The full relayout is needed so
		/// each tile's `Tag` matches its new list index.
		/// </summary>
		private void cmiDelImg_Click(object sender, System.EventArgs e)
		{
			if (_curSelImgIndex<_imageItems.Count)
			{
				_imageItems.RemoveAt(_curSelImgIndex);
			}
			LayoutImages();
		}

		/// <summary>
		/// A URL item has no local folder, so a message is shown instead. For a local item, the
		/// directory part of its path is opened.
		/// </summary>
		private void miOpenImgFolder_Click(object sender, System.EventArgs e)
		{
			if (_curSelImgIndex<_imageItems.Count)
			{
				DataGridImageItem di=(DataGridImageItem)_imageItems[_curSelImgIndex];
				if (di.ImageFile.ToLower().StartsWith("http://") || di.ImageFile.ToLower().StartsWith("https://"))
				{
					DevComponents.DotNetBar.MessageBoxEx.Show("该图片不在本地电脑中。");
				}
				else
				{
					PlatformHelper.OpenFile(System.IO.Path.GetDirectoryName(di.ImageFile));
				}
			}
		}

		/// <summary>
		/// Each chosen file is appended as a new item, so it appears at the bottom after the
		/// relayout; the same file can be added more than once.
		/// </summary>
		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			if (ofgImg.ShowDialog()==DialogResult.OK)
			{		
				foreach(string file in ofgImg.FileNames)
				{
					DataGridImageItem di=new DataGridImageItem();
					di.ImageFile=file;
					_imageItems.Add(di);					
				}
				LayoutImages();
			}
		}
		
		#endregion
	}
}
