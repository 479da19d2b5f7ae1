/*
 * Handles the user events of the goods editing dialog. It lazily loads the description editor and
 * an HTML preview fetched from the shop's web service, saves or cancels, and maintains the
 * in-memory data behind the picture, member price, related goods, adjunct group and specification
 * sections. Most handlers change one shared collection (_dsGimages.gimages, _relGoodsList,
 * _adjGroups, _pdtdescList with _pdtdescSettings, _memberPrices) and then call the matching Layout
 * method to rebuild its controls. Generated controls carry a row index, guid or key in Tag, and
 * hover handlers record the image under the mouse in _curSelImgIndex for the context menu
 * handlers. Edits still held in controls are written back by SaveAdjGroup or SavePdtdescSetting
 * before a collection is rebuilt.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls; 
using SoldaNex.Biz;
using SoldaNex.Data;
using SoldaNex.DB;
using SoldaNex.WebService.beldevan;
using SoldaNex.WebService;
using SoldaNex.FileLib;
using SoldaNex.Log;
using SoldaNex.TextLib;
using SoldaNex.TypeLib;
using SoldaNex.NetLib;
using SoldaNex.NativeLib;
using SoldaNex.MediaLib;

namespace SoldaNex.MainApp
{
    public partial class GoodsForm : Office2007Form
    {
        private void GoodsForm_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Loads the description editor only when all three conditions hold: its tab is selected,
        /// the form has finished initialising, and the editor has not yet completed loading its
        /// document. Later tab switches to the description tab therefore do not reload it.
        /// </summary>
        private void LoadEditor()
        {
            if (tabControl1.SelectedTab == tbiDesc && _inited && !editorControl1.DocumentComplete)
            {
                editorControl1.LoadEditor();
            }
        }

        /// <summary>
        /// Builds the preview HTML, writes it to a temp file and shows it in the embedded browser.
        /// It does nothing unless the preview tab is selected.
        /// </summary>
        private void LoadPreview()
        {
            if ( tabControl1.SelectedTab == tabPreview )
            {
                string content = string.Empty;
                // Goods that have no server id yet, or that are explicitly not marketable, get a
                // locally built message page instead of a server call. A null marketable value
                // falls through to the server request.
                if (_gr.Isgoods_idNull())
                {
                    content = "<table width=100% height=100%><tr><td align=center valign=middle><h3>未上传前不能预览！</h3></td></tr></table>";
                }
                else if (!_gr.IsmarketableNull() && !_gr.marketable)
                {
                    content = "<table width=100% height=100%><tr><td align=center valign=middle><h3>该商品没有设置为上架销售，不能预览！</h3></td></tr></table>";
                }
                else
                {
                    // Reads the shop's connection row, builds the service token and proxy settings
                    // from it, and asks the shop API for the product page of this goods id. Only
                    // the first Shop row returned for _shopId is used.
                    AssisDB db = DataManager.ADM.DataProvider.GetShopByID( _shopId );
                    AssisDB.ShopRow row = db.Shop[ 0 ];
                    ServiceToken token = new ServiceToken( row.CertClientId, row.CertSalt, row.UserName, row.Password, row.LoginAs );
                    shopexapiwsdlWse service = WSFactory.GetService( row.ApiURL, token, ProxyHelper.GetProxyConfigFromDb( row ) );
                    content = service.GetPartView("product", "index", "id=" + _gr.goods_id.ToString());
                }

                // The preview always goes through the same file name, so each preview overwrites
                // the previous one. The directory is created first so the save cannot fail on a
                // missing folder.
                FileHelper.EnsurePath( SysConfig.AssisTempDir );
                string tempfile = System.IO.Path.Combine( SysConfig.AssisTempDir, "tmpgoods.htm" );
                FileHelper.SaveContentToFile( content, tempfile );
                object tempFileObject = tempfile;
                object miss = Missing.Value;
                // Silent stops the browser control from raising its own script error dialogs.
                // Navigate2 is a COM call that takes every argument by ref as object, so
                // Missing.Value fills the optional ones.
                wbPreview.Silent = true; 
                wbPreview.Navigate2( ref tempFileObject, ref miss, ref miss, ref miss, ref miss );
            }
        }

        /// <summary>
        /// Both tabs load their content on demand when they are selected rather than when the form
        /// opens.
        /// </summary>
        private void tabControl1_SelectedTabChanged( object sender, TabStripTabChangedEventArgs e )
        {
            if ( tabControl1.SelectedTab == tbiDesc )
            {
                LoadEditor();
            }
            else if( tabControl1.SelectedTab == tabPreview)
            {
                LoadPreview();
            }
        }

        #region 保存按钮

        /// <summary>
        /// When validation fails the handler returns and the dialog stays open. Otherwise the data
        /// is saved before DialogResult is set, because setting it closes the modal form.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (!ValidateData())
            {
                return;
            }
            
            SaveData();
            DialogResult = DialogResult.OK;
        }

        #endregion

        #region 取消按钮

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        #endregion

        #region 商品图片

        /// <summary>
        /// Disposes the images shown in the tracked picture boxes. Image.FromFile keeps the source
        /// file locked until the image is disposed, so this must run before the boxes are dropped
        /// and rebuilt.
        /// </summary>
        private void ReleasePictureBoxImages()
        {
            foreach ( PictureBox pcb in pcbControls )
            {
                if ( pcb.Image != null )
                {
                    pcb.Image.Dispose();
                }
                pcb.Image = null;
            }
        }

        /// <summary>
        /// Rebuilds the picture panel from _dsGimages.gimages: one 168x176 tile per visible image,
        /// laid out three per row. Local files that load become picture boxes; remote images and
        /// missing local files become text labels. Callers run this after every change to the image
        /// rows or to the default image.
        /// </summary>
        private void LayoutGoodsImages()
        {
            DataManager.ADM.GetShopServerTypeDir( ServerBaseType.Images, _shopId );

            ReleasePictureBoxImages();
            // The panel is emptied, so the two add buttons are put back before any tiles are
            // added.
            pcbControls.Clear();

            pnlImg.Controls.Clear();
            pnlImg.Controls.Add( btnAddImg );
            pnlImg.Controls.Add( btnAddRemoteImg );

            // image_idx counts only the tiles actually shown and drives their grid position. The
            // loop counter i keeps the real row position, so Tag values stay valid indices into
            // the table.
            int image_idx = 1;
            for ( int i = 1; i <= _dsGimages.gimages.Count; i++ )
            {
                ShopDataSet.gimagesRow imgrow = _dsGimages.gimages[ i-1 ];

                // RowState is checked first because a row in the Deleted state throws when its
                // fields are read. The || short-circuit keeps sync_state from being read on such
                // rows.
                if ( imgrow.RowState == DataRowState.Deleted || imgrow.sync_state == (int)SyncStates.Deleted )
                    continue;

                int pelLeft = 24;
                int pelTop = 56;
                // Converts the 1-based tile number into a 1-based row and column. Tile 1 gives row
                // 0, column 1, then row 1, so left 24 and top 56. Tile 3 gives column 0, which
                // becomes column 3 of row 1, so left 24+2*198=420. Tile 4 gives row 1, column 1,
                // then row 2, so left 24 and top 56+196=252.
                int row = image_idx / 3;
                int column = image_idx % 3;
                if ( column == 0 )
                {
                    column = 3;
                }
                else
                {
                    row++;
                }

                pelLeft += ( column - 1 ) * ( 168 + 30 );
                pelTop += ( row - 1 ) * ( 168 + 28 );

                PanelEx panelImg = new PanelEx();
                pnlImg.Controls.Add( panelImg );
                panelImg.Left = pelLeft;
                panelImg.Top = pelTop;
                panelImg.CanvasColor = System.Drawing.SystemColors.Control;
                panelImg.Name = "pnlimg" + i.ToString();
                panelImg.Size = new System.Drawing.Size( 168, 176 );
                panelImg.Style.Alignment = System.Drawing.StringAlignment.Center;
                panelImg.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
                panelImg.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
                panelImg.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
                panelImg.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
                panelImg.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
                panelImg.Style.GradientAngle = 90;
                panelImg.StyleMouseDown.Alignment = System.Drawing.StringAlignment.Center;
                panelImg.StyleMouseDown.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
                panelImg.StyleMouseDown.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
                panelImg.StyleMouseDown.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBorder;
                panelImg.StyleMouseDown.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedText;
                panelImg.StyleMouseOver.Alignment = System.Drawing.StringAlignment.Center;
                panelImg.StyleMouseOver.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotBackground;
                panelImg.StyleMouseOver.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotBackground2;
                panelImg.StyleMouseOver.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotBorder;
                panelImg.StyleMouseOver.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotText;
                panelImg.Visible = true;
                // Tag holds the zero-based row index in gimages, which the hover, double-click and
                // menu handlers read back.
                panelImg.Tag = i - 1;

                PictureBox imgbox = new PictureBox();
                panelImg.Controls.Add( imgbox );
                imgbox.Location = new System.Drawing.Point( 1, 1 );
                imgbox.Size = new System.Drawing.Size( panelImg.Width - 2, panelImg.Height - 2 );
                imgbox.BackColor = System.Drawing.Color.Transparent;
                imgbox.Cursor = System.Windows.Forms.Cursors.Hand;
                imgbox.Name = "pcbimg" + i.ToString();
                imgbox.SizeMode = PictureBoxSizeMode.StretchImage;
                imgbox.ContextMenu = this.ctmImg;
                imgbox.Visible = true;
                imgbox.Tag = i - 1;
                imgbox.MouseEnter += new EventHandler( pcbimg_MouseEnter );
                imgbox.MouseLeave += new EventHandler( pcbimg_MouseLeave );
                imgbox.DoubleClick += new EventHandler( pcb_Click );

                DevComponents.DotNetBar.SuperTooltipInfo tip = new DevComponents.DotNetBar.SuperTooltipInfo();
                tip.BodyText = "双击查看图片，右键菜单删除图片或打开图片所在文件夹。";

                // The default image is marked with a red border. All other tiles get the normal
                // border color, and the mouse-leave handlers restore that same choice.
                if ( IsDefaultImage( i - 1 ) )
                {
                    panelImg.Style.BorderColor.Color = System.Drawing.Color.FromArgb( 255, 0, 0 );
                }
                else
                {
                    panelImg.Style.BorderColor.Color = System.Drawing.Color.FromArgb( 59, 97, 156 );
                }

                // Remote images have no local file. The picture box is removed and replaced by a
                // label showing the URL. When source is "N" and big is set, the big URL is shown
                // instead of source.
                if ( !imgrow.Isis_remoteNull() && imgrow.is_remote == true )
                {
                    panelImg.Controls.Clear();
                    LabelX labImg = new LabelX();
                    panelImg.Controls.Add( labImg );
                    labImg.Tag = i - 1;
                    labImg.WordWrap = true;
                    labImg.Dock = System.Windows.Forms.DockStyle.Fill;
                    labImg.TextAlignment = System.Drawing.StringAlignment.Center;
                    labImg.Cursor = System.Windows.Forms.Cursors.Hand;
                    labImg.ContextMenu = this.ctmImg;
                    labImg.MouseEnter += new EventHandler( lbl_MouseEnter );
                    labImg.MouseLeave += new EventHandler( lbl_MouseLeave );
                    labImg.Text = imgrow.source.Trim() == "N" && !imgrow.IsbigNull() ? imgrow.big : imgrow.source;
                    labImg.DoubleClick += new EventHandler( lbl_DoubleClick );
                    tooltip1.SetSuperTooltip( labImg, tip );
                }
                else
                {
                    // Local images are looked up by their source file name in the shop's goods
                    // image directory.
                    string curSmallFile = System.IO.Path.Combine( DataManager.ADM.GetShopServerTypeDir( ServerBaseType.GoodsImages, _shopId ), imgrow.source );
                    if ( System.IO.File.Exists( curSmallFile ) )
                    {                        
                        try
                        {
                            // Only boxes whose image loaded are tracked in pcbControls and so
                            // disposed later. On a load failure the exception is logged and the
                            // box stays empty.
                            imgbox.Image = System.Drawing.Image.FromFile( curSmallFile );
                            this.pcbControls.Add( imgbox );
                        }
                        catch ( Exception ex )
                        {
                            App.LogException( ex );
                        }
                        tooltip1.SetSuperTooltip( imgbox, tip );
                    }
                    else
                    {
                        // A missing local file is shown as a label with just its file name in
                        // place of the picture.
                        panelImg.Controls.Clear();
                        LabelX labImg = new LabelX();
                        panelImg.Controls.Add( labImg );
                        labImg.Tag = i - 1;
                        labImg.WordWrap = true;
                        labImg.Dock = System.Windows.Forms.DockStyle.Fill;
                        labImg.TextAlignment = System.Drawing.StringAlignment.Center;
                        labImg.Cursor = System.Windows.Forms.Cursors.Hand;
                        labImg.ContextMenu = this.ctmImg;
                        labImg.MouseEnter += new EventHandler( lbl_MouseEnter );
                        labImg.MouseLeave += new EventHandler( lbl_MouseLeave );
                        labImg.Text = System.IO.Path.GetFileName( curSmallFile );
                    }
                }

                image_idx++;
            }
        }

        /// <summary>
        /// Opens the image behind a label. For a remote row it opens the URL, preferring big when
        /// source is "N", the same rule the label text uses. Otherwise it opens the local file with
        /// the platform's default program. The index check guards against rows removed since the
        /// layout.
        /// </summary>
        private void lbl_DoubleClick( object sender, EventArgs e )
        {
            LabelX lblsender = ( LabelX )sender;
            _curSelImgIndex = ( int )lblsender.Tag;
            if ( _curSelImgIndex < _dsGimages.gimages.Count )
            {
                ShopDataSet.gimagesRow imageRow = _dsGimages.gimages[ _curSelImgIndex ];
                if ( !imageRow.Isis_remoteNull() && imageRow.is_remote == true )
                {
                    string source = ( imageRow.source.Trim() == "N" && !imageRow.IsbigNull() ) ?
                         imageRow.big : imageRow.source;
                    WebHelper.GoUrlDefault( source );
                    return;
                }
                else
                {
                    string dir = DataManager.ADM.GetShopServerTypeDir( ServerBaseType.GoodsImages, _shopId );
                    string path = Path.Combine( dir, imageRow.source );
                    PlatformHelper.OpenFile( path );
                }
            }
        }

        /// <summary>
        /// Double-click on a picture box opens the local file. For a remote row it opens the source
        /// URL directly.
        /// </summary>
        private void pcb_Click( object sender, EventArgs e )
        {
            PictureBox pcb = sender as PictureBox;
            _curSelImgIndex = ( int )pcb.Tag;
            if ( _curSelImgIndex < _dsGimages.gimages.Count )
            {
                ShopDataSet.gimagesRow imageRow = _dsGimages.gimages[ _curSelImgIndex ];
                if ( !imageRow.Isis_remoteNull() && imageRow.is_remote == true )
                {
                    WebHelper.GoUrlDefault( imageRow.source );
                    return;
                }
                else
                {
                    string dir = DataManager.ADM.GetShopServerTypeDir( ServerBaseType.GoodsImages, _shopId );
                    string path = Path.Combine( dir, imageRow.source );
                    PlatformHelper.OpenFile( path );
                }
            }
        }

        /// <summary>
        /// Records the hovered image as the target of the context menu and highlights its tile in
        /// red.
        /// </summary>
        private void pcbimg_MouseEnter( object sender, EventArgs e )
        {
            PictureBox pcb = sender as PictureBox;
            _curSelImgIndex = ( int )pcb.Tag;
            PanelEx pnl = pcb.Parent as PanelEx;
            if ( pnl != null )
            {
                pnl.Style.BorderColor.Color = System.Drawing.Color.FromArgb( 255, 0, 0 );
            }
        }

        /// <summary>
        /// Restores the tile border. It stays red only when the image recorded by the last
        /// MouseEnter is the default image.
        /// </summary>
        private void pcbimg_MouseLeave( object sender, EventArgs e )
        {
            PictureBox pcb = sender as PictureBox;
            PanelEx pnl = pcb.Parent as PanelEx;
            if ( pnl != null )
            {
                if ( IsDefaultImage( _curSelImgIndex ) )
                {
                    pnl.Style.BorderColor.Color = System.Drawing.Color.FromArgb( 255, 0, 0 );
                }
                else
                {
                    pnl.Style.BorderColor.Color = System.Drawing.Color.FromArgb( 59, 97, 156 );
                }
            }
        }

        /// <summary>
        /// Same as pcbimg_MouseEnter, for label tiles.
        /// </summary>
        private void lbl_MouseEnter( object sender, EventArgs e )
        {
            LabelX lbl = sender as LabelX;
            _curSelImgIndex = ( int )lbl.Tag;
            PanelEx pnl = lbl.Parent as PanelEx;
            if ( pnl != null )
            {
                pnl.Style.BorderColor.Color = System.Drawing.Color.FromArgb( 255, 0, 0 );
            }

        }

        /// <summary>
        /// Same as pcbimg_MouseLeave, for label tiles.
        /// </summary>
        private void lbl_MouseLeave( object sender, EventArgs e )
        {
            LabelX lbl = sender as LabelX;
            PanelEx pnl = lbl.Parent as PanelEx;
            if ( pnl != null )
            {
                if ( IsDefaultImage( _curSelImgIndex ) )
                {
                    pnl.Style.BorderColor.Color = System.Drawing.Color.FromArgb( 255, 0, 0 );
                }
                else
                {
                    pnl.Style.BorderColor.Color = System.Drawing.Color.FromArgb( 59, 97, 156 );
                }
            }
        }

        /// <summary>
        /// Adds one local image row per selected file, built by _goodsBiz from the goods row and
        /// the shop's goods image directory. The panel is relaid out after each file.
        /// </summary>
        private void btnAddImg_Click( object sender, EventArgs e )
        {
            if ( ofgImg.ShowDialog() == DialogResult.OK )
            {
                foreach ( string fileName in ofgImg.FileNames )
                {
                    string picDir = DataManager.ADM.GetShopServerTypeDir( ServerBaseType.GoodsImages, _shopId );
                    _dsGimages.gimages.AddgimagesRow( _goodsBiz.NewGimageLocalRow( _gr, _dsGimages.gimages, picDir, fileName ) );
                    LayoutGoodsImages();
                }
            }
        }

        /// <summary>
        /// Adds a remote image row from the URL typed into the dialog. Empty or whitespace-only
        /// input is ignored.
        /// </summary>
        private void btnAddRemoteImg_Click( object sender, EventArgs e )
        {
            ImportTextForm dlg = new ImportTextForm( "远程图片地址：" );
            if ( DialogResult.OK == dlg.ShowDialog() && dlg.InputText.Trim() != "" )
            {
                _dsGimages.gimages.AddgimagesRow( _goodsBiz.NewGimageRemoteRow( _gr, _dsGimages.gimages, dlg.InputText.Trim() ) );
                LayoutGoodsImages();
            }
        }

        /// <summary>
        /// An image is the default when the goods' image_default matches either its server id (as
        /// text) or its guid. Out-of-range indices and a null image_default both return false.
        /// </summary>
        private bool IsDefaultImage( int selIndex )
        {
            if ( !_gr.Isimage_defaultNull() && selIndex < _dsGimages.gimages.Count )
            {
                ShopDataSet.gimagesRow imgRow = _dsGimages.gimages[ selIndex ];
                if ( ( !imgRow.Isgimage_idNull() && imgRow.gimage_id.ToString() == _gr.image_default ) ||
                    imgRow.gimage_guid == _gr.image_default )
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Stores the server id as the default when the image has one, otherwise its guid. This
        /// matches both forms IsDefaultImage accepts.
        /// </summary>
        private void cmiSetDefaultImg_Click( object sender, EventArgs e )
        {
            if ( _curSelImgIndex < _dsGimages.gimages.Count )
            {
                ShopDataSet.gimagesRow imgRow = _dsGimages.gimages[ _curSelImgIndex ];
                if ( !imgRow.Isgimage_idNull() )
                {
                    _gr.image_default = imgRow.gimage_id.ToString();
                }
                else
                {
                    _gr.image_default = imgRow.gimage_guid;
                }
            }

            LayoutGoodsImages();
        }

        /// <summary>
        /// Acts on the image last hovered. A default image that is being removed clears the goods'
        /// default first.
        /// </summary>
        private void cmiDelImg_Click( object sender, EventArgs e )
        {
            if ( _curSelImgIndex < _dsGimages.gimages.Count )
            {
                ShopDataSet.gimagesRow imgRow = _dsGimages.gimages[ _curSelImgIndex ];
                // A deleted default image is no longer the goods' default.
                if ( IsDefaultImage( _curSelImgIndex ) ) _gr.Setimage_defaultNull();
                // Rows whose state is Upload are deleted from the table. Any other row is kept and
                // flagged Deleted, which LayoutGoodsImages then hides.
                if ( imgRow.sync_state == ( int )SyncStates.Upload )
                {
                    imgRow.Delete();
                }
                else
                {
                    imgRow.sync_state = ( int )SyncStates.Deleted;
                }
            }

            LayoutGoodsImages();
        }

        /// <summary>
        /// Opens the folder that holds a local image. Remote images get a message box instead.
        /// </summary>
        private void miOpenImgFolder_Click( object sender, EventArgs e )
        {
            if ( _curSelImgIndex < _dsGimages.gimages.Count )
            {
                ShopDataSet.gimagesRow imgRow = _dsGimages.gimages[ _curSelImgIndex ];
                if ( !imgRow.Isis_remoteNull() && imgRow.is_remote == true )
                {
                    MessageBoxEx.Show( "该图片不在本地电脑中。" );
                    return;
                }
                else
                {
                    string picDir = DataManager.ADM.GetShopServerTypeDir( ServerBaseType.GoodsImages, _shopId );
                    string curSmallFile = System.IO.Path.Combine( picDir, imgRow.source );
                    PlatformHelper.OpenFile( Path.GetDirectoryName( curSmallFile ) );
                }
            }
        }

        #endregion

        #region 会员价

        /// <summary>
        /// Opens the member price editor seeded with the current price text, where unparsable text
        /// counts as 0. The edited prices replace _memberPrices only when the dialog returns OK.
        /// </summary>
        private void lblEditMemberPrice_Click(object sender, EventArgs e)
        {
            decimal price = ConvertHelper.ParseDecimal(this.txtPrice.Text, 0.0M);
            GoodsMemberPriceForm dlg = new GoodsMemberPriceForm(this._shopId, price, this._memberPrices);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                this._memberPrices = dlg.GetMemberPrices();
            }
        }

        /// <summary>
        /// Ignored until _inited is set. After that every edit writes the parsed price (0 when
        /// unparsable) into the goods row and recalculates the member prices from it.
        /// </summary>
        private void txtPrice_TextChanged(object sender, EventArgs e)
        {
            if (this._inited)
            {
                this._gr.price = ConvertHelper.ParseDecimal(this.txtPrice.Text, 0.0M);
                this.ReCalcMemberPrices(this._gr.price, this._memberPrices);
            }
        }

        #endregion

        #region 配料

        /// <summary>
        /// Appends selected goods to _relGoodsList as {guid, name, direction} arrays. Direction
        /// starts as "left" and a null name becomes empty. Goods already shown, checked through
        /// _relGoodsControls, are skipped.
        /// </summary>
        private void btnSelRelGoods_Click(object sender, EventArgs e)
        {
            SelectGoodsForm dlg = new SelectGoodsForm( _shopId, GoodsListType.GoodsList );
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                foreach( ShopDataSet.goodsRow row in dlg.SelectedGoods )
                {
                    if ( !_relGoodsControls.ContainsKey( row.goods_guid ) )
                    {
                        _relGoodsList.Add(new string[]{ row.goods_guid, row.IsnameNull()? "" : row.name, "left" });
                    }
                }
                LayoutRelGoods();
            }
        }

        /// <summary>
        /// Removes the entries whose guid matches the clicked label's Tag, then rebuilds the
        /// related goods area.
        /// </summary>
        private void lblDelRelGoods_Click(object sender, EventArgs e)
        {
            string guid = ( string )( ( LabelX )sender ).Tag;
            for ( int i=0; i<_relGoodsList.Count; i++ )
            {
                if ( ( (string[])_relGoodsList[ i ] )[ 0 ] == guid )
                {
                    _relGoodsList.RemoveAt( i );
                }
            }
            LayoutRelGoods();
        }

        /// <summary>
        /// Updates the direction field of the matching entry in place: checked means "left",
        /// unchecked means "both". No relayout is needed because the array object inside the list
        /// is changed directly.
        /// </summary>
        private void rbtLeftRel_CheckedChanged(object sender, EventArgs e)
        {
            CheckBoxX cbx = ( CheckBoxX )sender;
            string guid = ( string )cbx.Tag;
            for ( int i=0; i<_relGoodsList.Count; i++ )
            {
                string[] item = ( string[] )_relGoodsList[ i ];
                if ( item[ 0 ] == guid )
                {
                    item[ 2 ] = cbx.Checked ? "left" : "both";
                }
            }
        }

        #endregion

        #region 配件

        /// <summary>
        /// Creates a new adjunct group entry keyed by its name, holding "name" and "type". It saves
        /// the edits of the group currently shown, then lays the groups out with the new one.
        /// </summary>
        private void btnAddAdjGroup_Click( object sender, EventArgs e )
        {
            AdjGroupEditForm dlg = new AdjGroupEditForm();
            if ( dlg.ShowDialog() == DialogResult.OK )
            {
                KeyArrayList adjGroup = new KeyArrayList();
                adjGroup[ "name" ] = dlg.GroupName;
                adjGroup[ "type" ] = dlg.GroupType;
                _adjGroups.Add( dlg.GroupName, adjGroup );

                SaveAdjGroup( _preSelGroup );
                LayoutAdj( dlg.GroupName );
            }
        }

        /// <summary>
        /// Switching groups first writes the edited fields back into the previously shown group
        /// (_preSelGroup). Only after that does it clear the goods area and make the newly selected
        /// group current.
        /// </summary>
        private void cmbAdjGroupName_SelectedIndexChanged( object sender, EventArgs e )
        {
            SaveAdjGroup( _preSelGroup );

            lblAddAdjGoods.Visible = false;
            LayoutAdjGoods( "" );

            string groupName = cmbAdjGroupName.SelectedItem.ToString();
            _preSelGroup = groupName;


            if ( _adjGroups.ContainsKey( groupName ) )
            {
                KeyArrayList curGroup = ( KeyArrayList )_adjGroups[ groupName ];
                // Missing keys load as empty text, except set_price: a missing value selects the
                // discount option. The cash option is always set to the opposite of discount.
                txtMinAdjBuyQtn.Text = curGroup.ContainsKey( "min_num" ) ? curGroup[ "min_num" ].ToString() : "";
                txtMaxAdjBuyQtn.Text = curGroup.ContainsKey( "max_num" ) ? curGroup[ "max_num" ].ToString() : "";
                rbtAdjProTypeDiscount.Checked = curGroup.ContainsKey( "set_price" ) ? curGroup[ "set_price" ].ToString() == "discount" : true;
                rbtAdjProTypeCash.Checked = !rbtAdjProTypeDiscount.Checked;
                txtAdjProQtn.Text = curGroup.ContainsKey( "price" ) ? curGroup[ "price" ].ToString() : "";

                // Only groups of type "goods" get the add-goods link and a goods list.
                if ( curGroup[ "type" ].ToString() == "goods" )
                {
                    lblAddAdjGoods.Visible = true;

                    LayoutAdjGoods(groupName);                    
                }
            }
        }

        /// <summary>
        /// Removes the selected group after confirmation and rebuilds both the group list and the
        /// goods area with nothing selected.
        /// </summary>
        private void lblDelAdjGroup_Click( object sender, EventArgs e )
        {
            string groupName = cmbAdjGroupName.SelectedItem.ToString();

            if ( MessageBoxEx.Show("确定要删除配件组[" + groupName + "]？", "", System.Windows.Forms.MessageBoxButtons.YesNo ) == System.Windows.Forms.DialogResult.Yes )
            {
                _adjGroups.Remove( groupName );

                lblAddAdjGoods.Visible = false;
                LayoutAdjGoods( "" );
                LayoutAdj( "" );
            }
        }

        /// <summary>
        /// Adds the selected products to the current group's items["product_id"] list. Products
        /// already shown, checked through _adjGoodsButtons, are skipped. Missing "items" or
        /// "product_id" entries are created on first use.
        /// </summary>
        private void lblAddAdjGoods_Click( object sender, EventArgs e )
        {
            SelectGoodsForm dlg = new SelectGoodsForm( _shopId, GoodsListType.ProductList );
            if ( dlg.ShowDialog() == DialogResult.OK )
            {
                foreach ( ShopDataSet.productsRow row in dlg.SelectedProducts )
                {
                    if ( !_adjGoodsButtons.ContainsKey( row.product_guid ) && _adjGroups.ContainsKey( _preSelGroup ) )
                    {
                        KeyArrayList group = ( KeyArrayList )_adjGroups[ _preSelGroup ];
                        KeyArrayList items = null;
                        if ( group.ContainsKey( "items" ) )
                        {
                            items = ( KeyArrayList )group[ "items" ];
                        }
                        else
                        {
                            items = new KeyArrayList();
                        }

                        KeyArrayList pdtIds = ( KeyArrayList )items[ "product_id" ];
                        if ( pdtIds == null )
                        {
                            pdtIds = new KeyArrayList();
                        }

                        // Products with a server id are stored by that id. Others are stored as
                        // "guid:" followed by their guid.
                        if ( !row.Isproduct_idNull() )
                        {
                            pdtIds.Add( row.product_id.ToString() );
                        }
                        else
                        {
                            pdtIds.Add( "guid:" + row.product_guid );
                        }
                        items[ "product_id" ] = pdtIds;
                        group[ "items" ] = items;
                        _adjGroups[ _preSelGroup ] = group;
                    }
                }

                LayoutAdjGoods( _preSelGroup );
            }
        }

        #endregion

        #region 规格

        /// <summary>
        /// Counts the goods type's spec rows in the chosen sync states, split by whether spec_id is
        /// set. Doubling single quotes keeps the guid inside the SQL string literal.
        /// </summary>
        private void btnOpenSpec_Click(object sender, EventArgs e)
        {
            string typeGuid = ( _gr.Istype_guidNull() ? "" : _gr.type_guid ).Replace( "'", "''" );
            int count = SDM.DataProvider.GetTableCount( "goods_type_spec", "spec_id is not null and type_guid='" + typeGuid + "'", SyncStates.NotSync, SyncStates.Download, SyncStates.UploadedNotCommit );
            int count2 = SDM.DataProvider.GetTableCount( "goods_type_spec", "spec_id is null and type_guid='" + typeGuid + "'", SyncStates.NotSync, SyncStates.Download, SyncStates.UploadedNotCommit );
            // With no spec rows that have a spec_id, the user is told either that the type has no
            // specs (count2 also 0) or that its specs must be uploaded first. The spec dialog
            // opens only when count > 0.
            if ( count == 0 )
            {
                if ( count2 == 0 )
                {
                    MessageBoxEx.Show( "本商品类型未设置规格！" );
                }
                else
                {
                    MessageBoxEx.Show( "本商品类型绑定的规格需要上传后才能在商品中使用！" );
                }
            }
            else
            {
                SelectSpecForm2 dlg = new SelectSpecForm2( _shopId, _gr.type_guid, _spec_desc );
                if ( DialogResult.OK == dlg.ShowDialog() )
                {
                    // Current row edits are saved before the spec selection replaces _spec_desc
                    // and the product row list is rebuilt. The settings are then cleared and
                    // reloaded with true.
                    SavePdtdescSetting();

                    _spec_desc = dlg.SelectedSpecs;
                    BuildPdtDescList( true );

                    _pdtdescSettings.Clear();
                    LoadPdtdescSetting( true );
                    LayoutSpec();
                }
            }
        }

        private void btnAddSpecProduct_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// After confirmation, drops all product rows and their settings, then relays out the spec
        /// area.
        /// </summary>
        private void btnCloseSpec_Click(object sender, EventArgs e)
        {
            if (System.Windows.Forms.DialogResult.Yes == MessageBoxEx.Show("关闭后现有已添加的货品数据将全部丢失，确定要关闭规格吗？", "", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question))
            {
                _pdtdescList.Clear();
                _pdtdescSettings.Clear();

                LayoutSpec();
            }
        }

        /// <summary>
        /// Same sequence as opening specs, except the settings are not cleared and are reloaded
        /// with false.
        /// </summary>
        private void btnAddSpecColumn_Click(object sender, EventArgs e)
        {
            SelectSpecForm2 dlg = new SelectSpecForm2( _shopId, _gr.type_guid, _spec_desc );
            if (DialogResult.OK == dlg.ShowDialog())
            {
                SavePdtdescSetting();

                _spec_desc = dlg.SelectedSpecs;
                BuildPdtDescList( true );

                LoadPdtdescSetting( false );

                LayoutSpec();
            }
        }

        /// <summary>
        /// Saves edits first so other rows keep their values through the relayout. The row is then
        /// removed by its Tag key from both the list and the settings, which are keyed by the key's
        /// string form, and the total stock is recomputed.
        /// </summary>
        private void lblDelRow_Click(object sender, EventArgs e)
        {
            SavePdtdescSetting();

            object key = ( ( LabelX )sender ).Tag;
            _pdtdescList.Remove( key );
            _pdtdescSettings.Remove( key.ToString() );

            LayoutSpec();

            ReCalcTotalStore();
        }

        private void txtBn_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtStore_TextChanged(object sender, EventArgs e)
        {
            ReCalcTotalStore();
        }

        /// <summary>
        /// Looks up the row's settings by the text box's Tag. Once the form is initialised, it
        /// recalculates that row's member prices from its price text, where unparsable text counts
        /// as 0.
        /// </summary>
        private void txtSpecPrice_TextChanged(object sender, EventArgs e)
        {
            object key = ( ( TextBoxX )sender ).Tag;
            SpecSetting setting = ( SpecSetting )_pdtdescSettings[ key.ToString() ];
            if ( _inited && setting != null )
            {
                decimal price = ConvertHelper.ParseDecimal( setting.PriceTextBox.Text, 0.0M );
                ReCalcMemberPrices( price, setting.MemberPrice );
            }
        }

        /// <summary>
        /// Edits a single product row's member prices, seeded with that row's current price. The
        /// result is stored on the row's SpecSetting only when the dialog returns OK.
        /// </summary>
        private void lblPdtSpecPrice_Click(object sender, EventArgs e)
        {
            object key = ( ( LabelX )sender ).Tag;
            SpecSetting setting = ( SpecSetting )_pdtdescSettings[ key.ToString() ];
            if ( setting != null )
            {
                decimal price = ConvertHelper.ParseDecimal( setting.PriceTextBox.Text, 0.0M );
                GoodsMemberPriceForm dlg = new GoodsMemberPriceForm( _shopId, price, setting.MemberPrice );
                if ( DialogResult.OK == dlg.ShowDialog() )
                {
                    setting.MemberPrice = dlg.GetMemberPrices();
                }
            }
        }

        /// <summary>
        /// Sets the same stock value on every product row that has a stock box. Unparsable input
        /// becomes 0.
        /// </summary>
        private void lblStore_Click(object sender, EventArgs e)
        {
            ImportTextForm dlg = new ImportTextForm( "请输入库存：" );
            if ( DialogResult.OK == dlg.ShowDialog() )
            {
                int store = ConvertHelper.ParseInt( dlg.InputText, 0);
                foreach ( object key in _pdtdescSettings.GetKeys() )
                {
                    SpecSetting setting = ( SpecSetting )_pdtdescSettings[ key ];
                    if ( setting != null && setting.StoreTextBox != null )
                    {
                        setting.StoreTextBox.Text = store.ToString();
                    }
                }
            }
        }

        #endregion
    }
}
