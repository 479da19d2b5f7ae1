/*
 * Lets a user edit one shop's goods table in a data grid and save or upload the changes. The
 * grid's columns come from a column configuration file, with one member price column per member
 * level inserted after the price column and, optionally, attribute columns taken from the selected
 * goods type's props. Picking a category or type, or ticking either checkbox, rebuilds the columns
 * through InitCurrentGoodsType. Goods rows, member levels, brands and types are kept in
 * ShopDataSet fields shared by the grid builders, the image handlers and the save and upload
 * paths. Saving runs the goods business hooks, writes member prices per product, stores the goods
 * and deletes removed goods with their dependent data. Registered observers are held in obsList
 * for NotifyEvent.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using SoldaNex.UI;
using SoldaNex.Data;
using SoldaNex.NetLib;
using SoldaNex.TextLib;
using SoldaNex.MediaLib;
using SoldaNex.NativeLib;

using SoldaNex.DB;
using SoldaNex.Biz;

using SoldaNex.TypeLib;
using SoldaNex.FileLib;

namespace SoldaNex.MainApp
{
	public class M_ExcelEditor : System.Windows.Forms.UserControl, IUINotifier
	{
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// The shop whose data manager, goods business object and HandPic directory every load,
        /// image lookup and save uses.
        /// </summary>
        private int _shopId;
        /// <summary>
        /// Set in the constructor; every table read and write in this control goes through its
        /// DataProvider.
        /// </summary>
        private SoldaNex.DB.ShopDataManager SDM;
        
        #region 用什么样子的列显示数据
        /// <summary>
        /// Visible column configuration rows of the "goods" table, sorted by "sort". LoadGridConfig
        /// fills it and InitGrid turns each row into one grid column, in this order.
        /// </summary>
        private ArrayList _columnConfigRows;
        #endregion
        
        /// <summary>
        /// Observers are only ever added to this list, never removed.
        /// </summary>
        ArrayList obsList = new ArrayList(); //观察者列表

        /// <summary>
        /// The order of these calls matters. InitGoodsType selects the first type, which rebuilds
        /// the grid through InitCurrentGoodsType. That rebuild reads _dsGoods and _dsMemberLV from
        /// InitGoodsData and _columnConfigRows from LoadGridConfig, so both must already be loaded.
        /// </summary>
        public M_ExcelEditor(int shopId)
        {
            _shopId = shopId;
            InitializeComponent();
            // SDM has to be set before the Init calls below, because each of them reads its tables
            // through SDM.DataProvider.
            SDM = DataManager.SDM(shopId);

            // InitGoodsData also binds dtgGoods and hooks its events, so it must run after
            // InitializeComponent has created the grid.
            InitGoodsData();
            LoadGridConfig();
            InitCat();
            InitGoodsType();
        }

        /// <summary>
        /// Goods types loaded once by InitGoodsType. InitCurrentGoodsType looks up the selected
        /// type here by GUID.
        /// </summary>
        private ShopDataSet _dsType;
        private ShopDataSet _dsGoods;
        /// <summary>
        /// Replaced on every type change with a blank brand plus the brands linked to that type.
        /// The "brand" column's combo box binds to it.
        /// </summary>
        private ShopDataSet _dsBrands;
        /// <summary>
        /// Categories used both to fill cmbGoodsCat and to find a chosen category's type_guid.
        /// </summary>
        private ShopDataSet _dsCat;
        /// <summary>
        /// Member levels whose rows define the "m_" + GUID price columns in the goods data, the
        /// grid and SaveMemberPrices.
        /// </summary>
        private ShopDataSet _dsMemberLV;
        private void InitCat()
        {
            cmbGoodsCat.Items.Clear();
            // The placeholder item has an empty GUID, which cmbGoodsCat_SelectedIndexChanged
            // treats as "no category" and ignores.
            cmbGoodsCat.Items.Add(new IdNameListItem(0, "", "请选择所属分类"));
            // Reads goods_cat with the filter disabled=false and the Added, Modified and Normal
            // sync states passed.
            _dsCat = SDM.DataProvider.GetTable("goods_cat", "disabled=false", SyncStates.Added, SyncStates.Modified, SyncStates.Normal);                 
            // The recursion starts at the root (empty GUID) with level 0.
            FillCatList(_dsCat, cmbGoodsCat, "", 0);
            cmbGoodsCat.SelectedIndex = 0;
            // The handler is attached only after SelectedIndex is set to 0, so the placeholder
            // selection does not try to match a goods type.
            cmbGoodsCat.SelectedIndexChanged += new EventHandler(this.cmbGoodsCat_SelectedIndexChanged);
        }

        /// <summary>
        /// Adds categories depth first in p_order, with each child placed directly under its parent
        /// and indented by level. The empty GUID stands for the root level, which also matches rows
        /// whose parent_guid is null.
        /// </summary>
        public void FillCatList(ShopDataSet dsCat, ComboBoxItem cmb, string catguid, int level)
        {
            // The GUID is placed into the filter text as it is.
            string where = "parent_guid='" + catguid.ToString() + "'";
            if (catguid == "")
            {
                where = "parent_guid is null or parent_guid='" + catguid.ToString() + "'";
            }
            // Sorting by p_order keeps siblings in order. For example, roots A and B where A has
            // child A1 give A, then A1 one level deeper, then B.
            foreach (DataRow r in dsCat.goods_cat
                .Select(where, "p_order"))
            {
                ShopDataSet.goods_catRow cr = (ShopDataSet.goods_catRow)r;
                // The item id is always 0, and only the GUID identifies the category. A null name
                // shows just the level prefix.
                IdNameListItem item = new IdNameListItem(0, cr.cat_guid, FormHelper.GetLevelPrefix(level) + (cr.Iscat_nameNull() ? "" : cr.cat_name));
                cmb.Items.Add(item);
                // Children are added before the next sibling, which keeps each subtree directly
                // under its parent.
                FillCatList(dsCat, cmb, cr.cat_guid, level + 1);
            }
        }

        private void InitGoodsType()
        {
            // All goods types are read, with no filter.
            _dsType = SDM.DataProvider.GetTable("goods_type", "", SyncStates.Added, SyncStates.Modified, SyncStates.Normal);
            
            try
            {
                // The handler is detached while the list is refilled so that clearing and adding
                // items does not rebuild the grid. The += in finally puts back the single
                // subscription made in InitializeComponent.
                cmbGoodsType.SelectedIndexChanged -= new EventHandler(this.cmbGoodsType_SelectedIndexChanged);
                cmbGoodsType.Items.Clear();
                // Types are listed in table order. A null type_id becomes 0 in the item.
                foreach (ShopDataSet.goods_typeRow gtr in _dsType.goods_type)
                {
                    cmbGoodsType.Items.Add(new IdNameListItem( gtr.Istype_idNull()?0:gtr.type_id, gtr.type_guid
                        ,gtr.name));
                }
            }
            finally
            {
                cmbGoodsType.SelectedIndexChanged += new EventHandler(this.cmbGoodsType_SelectedIndexChanged);
            }
            
            // Selecting the first type raises SelectedIndexChanged and builds the grid. With no
            // goods types the grid keeps its designer column styles.
            if (cmbGoodsType.Items.Count > 0)
            {
                cmbGoodsType.SelectedIndex = 0;
            }
        }

        private void LoadGridConfig()
        {
            // 获取列配置信息
            dataConfig dsDataConfig = new dataConfig();
            // The schema is taken from the XML file itself. A missing or unreadable file throws
            // out of the constructor.
            dsDataConfig.ReadXml(SysConfig.TableEditConfigFile, XmlReadMode.Auto);
            // Only rows of the "goods" table with visible=true are kept, and their order becomes
            // the grid column order.
            _columnConfigRows = DataConfigHelper.GetSortedColumnConfigRows(dsDataConfig,"goods", "visible=true", "sort");
        }

        /// <summary>
        /// Rebuilds every column style from the configuration rows. It is called again on each type
        /// or checkbox change, so it always starts from Clear.
        /// </summary>
        private void InitGrid(bool showMemberPrice)
        {
            // 表格式样
            dtgGoods.TableStyles[0].AlternatingBackColor = dtgGoods.AlternatingBackColor;
            // These assignments, with the one above, copy the grid's colors and fonts into its
            // table style, because once a table style applies, the grid draws with the style's
            // settings.
            dtgGoods.TableStyles[0].BackColor = dtgGoods.BackColor;
            dtgGoods.TableStyles[0].ForeColor = dtgGoods.ForeColor;
            dtgGoods.TableStyles[0].GridLineColor = dtgGoods.GridLineColor;
            dtgGoods.TableStyles[0].HeaderBackColor = dtgGoods.HeaderBackColor;
            dtgGoods.TableStyles[0].HeaderFont = dtgGoods.HeaderFont;
            dtgGoods.TableStyles[0].HeaderForeColor = dtgGoods.HeaderForeColor;
            dtgGoods.TableStyles[0].LinkColor = dtgGoods.LinkColor;
            dtgGoods.TableStyles[0].LinkHoverColor = dtgGoods.LinkHoverColor;
            dtgGoods.TableStyles[0].SelectionBackColor = dtgGoods.SelectionBackColor;
            dtgGoods.TableStyles[0].SelectionForeColor = dtgGoods.SelectionForeColor;

            // 根据列配置信息增加列
            foreach (System.Windows.Forms.DataGridColumnStyle oldcs in dtgGoods.TableStyles[0].GridColumnStyles)
            {
                // Button columns hooked the grid's mouse events when they were built. Without this
                // removal, every rebuild would leave the discarded columns' handlers attached to
                // dtgGoods.
                if (oldcs is DataGridButtonColumn)
                {
                    dtgGoods.MouseDown -= new MouseEventHandler(((DataGridButtonColumn)oldcs).HandleMouseDown);
                    dtgGoods.MouseUp -= new MouseEventHandler(((DataGridButtonColumn)oldcs).HandleMouseUp);
                }
            }
            // Clearing all styles lets configured, member price and attribute columns be added
            // again in a fixed order.
            dtgGoods.TableStyles[0].GridColumnStyles.Clear();
            // Counts the grid column positions of configured columns. Inserted member price
            // columns also advance it, so a button column gets its real position in the grid. For
            // example, with two member levels after "price", a button column configured next gets
            // index 3 rather than 1.
            int buttonIndex = 0;
            foreach (dataConfig.columnConfigRow columnConfigRow in _columnConfigRows)
            {
                System.Windows.Forms.DataGridColumnStyle dgcs = null;
                // A columnType other than the ones listed leaves dgcs null.
                switch (columnConfigRow.columnType.ToLower())
                {
                    case "bool":
                        // With AllowNull false the check box toggles only between true and false.
                        // The NullText set here is replaced by the empty text set after the
                        // switch.
                        dgcs = new DataGridBoolColumn();
                        ((DataGridBoolColumn)dgcs).AllowNull = false;
                        dgcs.NullText = "FALSE";
                        break;
                    case "num":
                    case "text":
                        dgcs = new DataGridTextBoxColumn();
                        dgcs.NullText = "";
                        break;
                    case "brand":
                        // The cell stores brand_guid and shows brand_name from _dsBrands, which
                        // InitCurrentGoodsType fills just before calling InitGrid.
                        dgcs = new DataGridComboBoxColumn();
                        ((DataGridComboBoxColumn)dgcs).comboBox.DataSource = _dsBrands.brand;
                        ((DataGridComboBoxColumn)dgcs).comboBox.DisplayMember = "brand_name";
                        ((DataGridComboBoxColumn)dgcs).comboBox.ValueMember = "brand_guid";
                        break;
                    case "button":
                        // The column gets its grid position and hooks the grid's mouse events,
                        // which the loop at the top removes again on the next rebuild.
                        dgcs = new DataGridButtonColumn(buttonIndex);
                        ((DataGridButtonColumn)dgcs).CellButtonClicked += new DataGridCellButtonClickEventHandler(M_ExcelEditor_CellButtonClicked);
                        dtgGoods.MouseDown += new MouseEventHandler(((DataGridButtonColumn)dgcs).HandleMouseDown);
                        dtgGoods.MouseUp += new MouseEventHandler(((DataGridButtonColumn)dgcs).HandleMouseUp);
                        break;
                    case "image":
                        // SetImage fills a cell's image list from the gimages table, and GetImage
                        // writes the edited list back.
                        dgcs = new DataGridImageBarColumn();
                        ((DataGridImageBarColumn)dgcs).SetImage += new FormatImageCellEventHandler(M_ExcelEditor_SetImage);
                        ((DataGridImageBarColumn)dgcs).GetImage += new FormatImageCellEventHandler(M_ExcelEditor_GetImage);
                        break;
                }
                dgcs.NullText = "";
                // The mapping name must equal a column of the goods table for the cell to show
                // data.
                dgcs.MappingName = columnConfigRow.columnName;
                dgcs.HeaderText = columnConfigRow.displayName;
                dgcs.Alignment = HorizontalAlignment.Center;

                // A width of 0 in the configuration keeps the column's default width.
                if (columnConfigRow.width != 0)
                {
                    dgcs.Width = columnConfigRow.width;
                }

                // A format string is applied only to text box columns, that is to "num" and "text"
                // columns.
                if (columnConfigRow.format != "" && dgcs is DataGridTextBoxColumn)
                {
                    ((DataGridTextBoxColumn)dgcs).Format = columnConfigRow.format;
                }

                dtgGoods.TableStyles[0].GridColumnStyles.Add(dgcs);

                // Member price columns are inserted right after the price column. Their mapping
                // names "m_" + member_lv_guid must match the decimal columns added in
                // InitGoodsData.
                if (dgcs.MappingName == "price")
                {
                    if (showMemberPrice)
                    {
                        foreach (ShopDataSet.member_lvRow mr in _dsMemberLV.member_lv)
                        {
                            DataGridTextBoxColumn dgtb = new DataGridTextBoxColumn();
                            dgtb.NullText = "";
                            // The "m_" + GUID name links the column to the decimal column of that
                            // level in the goods table.
                            dgtb.MappingName = "m_" + mr.member_lv_guid;
                            dgtb.HeaderText = mr.name + "价";
                            dgtb.Alignment = HorizontalAlignment.Center;
                            // Member price columns get a fixed width of 80 and are centered like
                            // the configured columns.
                            dgtb.Width = 80;
                            dtgGoods.TableStyles[0].GridColumnStyles.Add(dgtb);
                            buttonIndex++;
                        }
                    }
                }


                // Every configured column advances the index once, whether it is a button column
                // or not.
                buttonIndex++;
            }
            

        }

        private DevComponents.DotNetBar.ItemPanel itemPanel1;
        private DevComponents.DotNetBar.ItemContainer itemContainer1;
        private DevComponents.DotNetBar.LabelItem labelItem1;
        private DataGrid dtgGoods;
        private DataGridTableStyle dataGridTableStyle1;
        private DevComponents.DotNetBar.ComboBoxItem cmbGoodsType;

        /// <summary>
        /// The cell image is always the img.gif resource. e.Row indexes the goods table's
        /// DefaultView, which the grid is bound through.
        /// </summary>
        private void M_ExcelEditor_SetImage(object sender, DataGridImageCellEventArgs e)
        {
            // 得到图片名称
            e.Image = Image.FromStream(SysConfig.GetResFileStream("img.gif"));
            
            // 读取图片数据库
            string goods_guid = ((DataRowView)((DataTable)_dsGoods.goods).DefaultView[e.Row]).Row["goods_guid"].ToString();
            // A fresh gimages set is read for this goods on every call.
            ShopDataSet dsGimages = this.SDM.DataProvider.GetGimagesByGoodsGuid(goods_guid);
            // Clearing first keeps a repeated call from duplicating the image list.
            e.ImageItems.Clear();
            foreach (ShopDataSet.gimagesRow gr in dsGimages.gimages)
            {
                // Skips images that are deleted locally or marked with sync_state -1.
                if (gr.RowState == DataRowState.Deleted || gr.sync_state == (int)SyncStates.Deleted)
                {
                    continue;
                }
                DataGridImageItem gii = new DataGridImageItem();
                // The path comes from GetImageFile, the same method GetImage uses to match panel
                // items to rows.
                gii.ImageFile = GetImageFile(gr);
                e.ImageItems.Add(gii);
            }
        }

        /// <summary>
        /// GetImage compares these strings with the panel's image paths, so both methods must build
        /// the same string for the same row.
        /// </summary>
        private string GetImageFile(ShopDataSet.gimagesRow gr)
        {
            // A null is_remote is treated as a local image.
            if (!gr.Isis_remoteNull() && gr.is_remote)//网络图片
            {
                // For a remote image whose source is "N", the big URL is used when present.
                // Otherwise source is used as the path.
                return gr.source.Trim() == "N" && !gr.IsbigNull() ? gr.big : gr.source;
            }
            else
            {
                // A local image's source is a file name relative to the shop's HandPic
                // directory.
                return System.IO.Path.Combine(
                    DataManager.ADM.GetShopServerTypeDir(ServerBaseType.HandPic, _shopId)
                    , gr.source);
            }
        }

        private DevComponents.DotNetBar.CheckBoxItem chkShowAttr;
        private DevComponents.DotNetBar.LabelItem labelItem2;
        private DevComponents.DotNetBar.ComboBoxItem cmbGoodsCat;
        private DevComponents.DotNetBar.CheckBoxItem chkShowMemberPrice;
        private DevComponents.DotNetBar.ButtonItem btnSave;
        private DevComponents.DotNetBar.ButtonItem btnUpload;

        private void M_ExcelEditor_GetImage(object sender, DataGridImageCellEventArgs e)
        {
            // The goods is found by the same DefaultView index that SetImage uses.
            string goods_guid = ((DataRowView)((DataTable)_dsGoods.goods).DefaultView[e.Row]).Row["goods_guid"].ToString();
            // Starts with every path now in the panel. Matched paths are removed below, so
            // whatever remains afterwards is new.
            ArrayList files = new ArrayList();
            foreach (object o in e.ImageItems)
            {
                DataGridImageItem item = (DataGridImageItem)o;
                files.Add(item.ImageFile);
            }
            // 面板中去掉的图片：未上传的删除，已上传的标记为删除
            ShopDataSet dsGimages = this.SDM.DataProvider.GetGimagesByGoodsGuid(goods_guid);
            // Rows already marked deleted (-1) are left out, so they are neither marked again nor
            // matched to a panel path.
            foreach (ShopDataSet.gimagesRow gr in dsGimages.gimages.Select("sync_state<>-1"))
            {
                string file = GetImageFile(gr);
                // For example, with panel [a, c] and stored rows a (Normal) and b (Added): a is
                // matched, b is deleted, and c remains as a new file.
                if (!files.Contains(file))
                {
                    if (gr.sync_state == (int)SyncStates.Added)
                        gr.Delete();
                    else
                        gr.sync_state = (int)SyncStates.Deleted;
                }
                // ArrayList.Remove drops only the first matching entry, so a path listed twice in
                // the panel leaves one copy behind as new.
                files.Remove(file);
            }
            // 面板中新增的本地图片
            ShopDataSet.goodsRow goodsRow = (ShopDataSet.goodsRow)((DataRowView)_dsGoods.goods.DefaultView[e.Row]).Row;
            foreach (string file in files)
            {
                // Each remaining file becomes a local image row built by the goods business object
                // relative to the shop's HandPic directory.
                dsGimages.gimages.AddgimagesRow(BizManager.GetGoodsBiz(_shopId).NewGimageLocalRow(goodsRow, dsGimages.gimages,
                    DataManager.ADM.GetShopServerTypeDir(ServerBaseType.HandPic, _shopId), file));
            }
            // One update writes the deletions, state changes and new rows together.
            this.SDM.DataProvider.UpdateGimages(dsGimages);
        }

        /// <summary>
        /// Runs from the constructor and again after an upload. Each run replaces _dsGoods, binds
        /// it to the grid and hooks events on the new set.
        /// </summary>
        private void InitGoodsData()
        {
            _dsMemberLV = SDM.DataProvider.GetTable("member_lv", "disabled=false", SyncStates.Added, SyncStates.Modified, SyncStates.Normal);
            // Reads the goods table with an empty filter and null as the state argument.
            _dsGoods = SDM.DataProvider.GetTable("goods", "", null);

            // 添加会员价格段
            foreach (ShopDataSet.member_lvRow mr in _dsMemberLV.member_lv)
            {
                ((DataTable) _dsGoods.goods).Columns.Add("m_" + mr.member_lv_guid, typeof (decimal));
            }
            // 会员价列显示商品货品的会员价
            foreach (ShopDataSet.goods_lv_priceRow lr in SDM.DataProvider.GetTable("goods_lv_price", "", SyncStates.Added, SyncStates.Modified, SyncStates.Normal).goods_lv_price)
            {
                // Single quotes are doubled so the GUID cannot end the filter string early. When a
                // goods has several price rows for one level, the last row read sets the cell.
                foreach (DataRow gr in _dsGoods.goods.Select("goods_guid='" + lr.goods_guid.Replace("'", "''") + "'"))
                {
                    // Prices of levels that are not loaded, such as disabled ones, have no column
                    // and are skipped.
                    if (gr.Table.Columns.Contains("m_" + lr.level_guid))
                    {
                        gr["m_" + lr.level_guid] = lr.price;
                    }
                }
            }
            // Accepting here keeps the member price fill-in from marking rows Modified.
            // btnSave_Click would otherwise treat every goods as changed.
            _dsGoods.goods.AcceptChanges();
            foreach (DataColumn dc in ((DataTable)_dsGoods.goods).Columns)
            {
                // Every column accepts null so rows added in the grid can be committed with empty
                // cells. goods_goodsRowChanged then fills goods_guid and marketable.
                dc.AllowDBNull = true;
            }
            ((DataTable)_dsGoods.goods).DefaultView.AllowNew = true;
            ((DataTable)_dsGoods.goods).DefaultView.AllowEdit = true;
            ((DataTable)_dsGoods.goods).DefaultView.AllowDelete = true;
            // The grid is bound to the table itself, so the DataGridTableStyle named "goods" in
            // InitializeComponent applies to it.
            dtgGoods.DataSource = _dsGoods.goods;
            // New and edited rows pass through goods_goodsRowChanged, which sets their key,
            // default values and sync state.
            _dsGoods.goods.goodsRowChanged += new ShopDataSet.goodsRowChangeEventHandler(this.goods_goodsRowChanged);
            this.BindingContext[dtgGoods.DataSource].PositionChanged += new EventHandler(M_ExcelEditor_PositionChanged);

        }

        /// <summary>
        /// Builds the option list for a "select" attribute. It always starts with a blank entry
        /// whose id is -1, then gives each option its 0-based index. For example, ["red","blue"]
        /// gives (-1,""), (0,"red"), (1,"blue").
        /// </summary>
        private DataTable CreateAttrOptionsDataTable(ArrayList optList)
        {
            DataTable dtOptions = new DataTable();
            dtOptions.Columns.Add("id", typeof(int));
            dtOptions.Columns.Add("name", typeof(string));
            dtOptions.Rows.Add(-1,"");
            if (optList != null)
            {
                int index = 0;
                foreach (string s in optList)
                {
                    dtOptions.Rows.Add(index++, s);
                }
            }
            return dtOptions;
        }

        private void InitCurrentGoodsType(bool showAttr, bool showMemberPrice)
        {
            // Assumes the selected type's GUID exists in _dsType, because rows[0] is read without
            // a check.
            ShopDataSet.goods_typeRow[] rows = (ShopDataSet.goods_typeRow[]) ( _dsType.goods_type.Select("type_guid='" + ((IdNameListItem)cmbGoodsType.SelectedItem).GUID + "'"));
            ShopDataSet.goods_typeRow row = rows[0];

            // 得到当前商品类型品牌
            _dsBrands = new ShopDataSet();
            // The blank row, with brand_guid "" and brand_id 0, lets a goods be set to no brand.
            ShopDataSet.brandRow emptyRow = _dsBrands.brand.NewbrandRow();
            emptyRow.brand_name = "";
            emptyRow.brand_guid = "";
            emptyRow.brand_id = 0;
            _dsBrands.brand.AddbrandRow(emptyRow);
            // The type's brands are merged after the blank row, selected through type_brand with
            // the type GUID's quotes doubled.
            _dsBrands.Merge(SDM.DataProvider.GetTable("brand"
                , "brand_guid in (select brand_guid from type_brand where type_guid='" + (row.type_guid == null ? null : row.type_guid.Replace("'", "''")) + "')"
                , SyncStates.Added, SyncStates.Modified, SyncStates.Normal));

            // Base columns are built before the attribute columns are appended, so attribute
            // columns always come last.
            InitGrid(showMemberPrice);

            if (showAttr)
            {
                KeyArrayList kals = null;
                // 增加属性列
                try
                {
                    // If props cannot be unserialized, kals stays null and no attribute columns
                    // are added.
                    kals = (KeyArrayList)PHPHelper2.UnSerialize(Encoding.UTF8.GetBytes(row.props),Encoding.UTF8);
                }
                catch
                {
                }
                if (kals != null)
                {
                    foreach (object key in kals.GetKeys())
                    {
                        // Only entries that are themselves KeyArrayLists describe attributes. A
                        // "type" other than "select" or "input" leaves dgcsp null.
                        if (kals[key] is KeyArrayList)
                        {
                            // Each attribute entry is read by its "type", "name" and, for select
                            // attributes, "options" keys.
                            KeyArrayList ckal = (KeyArrayList)kals[key];
                            System.Windows.Forms.DataGridColumnStyle dgcsp = null;
                            if (ckal["type"].ToString() == "select")
                            {
                                dgcsp = new DataGridComboBoxColumn();
                                ((DataGridComboBoxColumn)dgcsp).comboBox.DataSource = CreateAttrOptionsDataTable(((KeyArrayList)ckal["options"]).GetValues());
                                ((DataGridComboBoxColumn)dgcsp).comboBox.DisplayMember = "name";
                                ((DataGridComboBoxColumn)dgcsp).comboBox.ValueMember = "id";
                            }
                            else if (ckal["type"].ToString() == "input")
                            {
                                dgcsp = new DataGridTextBoxColumn();
                            }
                            dgcsp.HeaderText = ckal["name"].ToString();
                            dgcsp.NullText = "";
                            // Attribute columns map to "p_" + the attribute key.
                            dgcsp.MappingName = "p_" + key.ToString();
                            dgcsp.Alignment = HorizontalAlignment.Center;

                            // Attribute columns get a fixed width of 80.
                            dgcsp.Width = 80;

                            dtgGoods.TableStyles[0].GridColumnStyles.Add(dgcsp);
                        }
                    }
                }
            }

            // Mono's grid draws the new column styles only when bound again.
            dtgGoods.DataSource = null;
            dtgGoods.DataSource = _dsGoods.goods;
        }

        
        #region IUINotifier 成员

        /// <summary>
        /// No duplicate check is made, so an observer registered twice is notified twice.
        /// </summary>
        public void RegisterUIObserver(IUIObserver obs)
        {
            
            obsList.Add(obs);
        }

        /// <summary>
        /// 向每个观察者发送通知
        /// </summary>
        /// <param name="evt">自定义的事件类型</param>
        private void NotifyEvent(string evt)
        {
            // Sends the event with a null argument.
            NotifyEvent(evt, null);
        }
        /// <summary>
        /// Observers are notified in the order they registered.
        /// </summary>
        private void NotifyEvent(string evt, object arg)
        {
            //遍历观察者列表，依次通知
            foreach (IUIObserver obs in obsList)
            {
                // Each observer receives this control as the sender, together with the event name
                // and argument.
                obs.NotifyEvent(this, evt, arg);
            }
        }

        #endregion

        /// <summary>
        /// Builds the toolbar and grid and wires their events. Both checkboxes start checked, so
        /// the first grid build shows attributes and member prices. The single table style applies
        /// only to a list named "goods".
        /// </summary>
        private void InitializeComponent()
        {
            this.itemPanel1 = new DevComponents.DotNetBar.ItemPanel();
            this.itemContainer1 = new DevComponents.DotNetBar.ItemContainer();
            this.labelItem2 = new DevComponents.DotNetBar.LabelItem();
            this.cmbGoodsCat = new DevComponents.DotNetBar.ComboBoxItem();
            this.labelItem1 = new DevComponents.DotNetBar.LabelItem();
            this.cmbGoodsType = new DevComponents.DotNetBar.ComboBoxItem();
            this.chkShowAttr = new DevComponents.DotNetBar.CheckBoxItem();
            this.chkShowMemberPrice = new DevComponents.DotNetBar.CheckBoxItem();
            this.btnSave = new DevComponents.DotNetBar.ButtonItem();
            this.btnUpload = new DevComponents.DotNetBar.ButtonItem();
            this.dtgGoods = new System.Windows.Forms.DataGrid();
            this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
            ((System.ComponentModel.ISupportInitialize)(this.dtgGoods)).BeginInit();
            this.SuspendLayout();
            // 
            // itemPanel1
            // 
            this.itemPanel1.BackgroundStyle.BackColor = System.Drawing.Color.White;
            this.itemPanel1.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.itemPanel1.BackgroundStyle.BorderBottomWidth = 1;
            this.itemPanel1.BackgroundStyle.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(127)), ((System.Byte)(157)), ((System.Byte)(185)));
            this.itemPanel1.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.itemPanel1.BackgroundStyle.BorderLeftWidth = 1;
            this.itemPanel1.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.itemPanel1.BackgroundStyle.BorderRightWidth = 1;
            this.itemPanel1.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.itemPanel1.BackgroundStyle.BorderTopWidth = 1;
            this.itemPanel1.BackgroundStyle.PaddingBottom = 1;
            this.itemPanel1.BackgroundStyle.PaddingLeft = 1;
            this.itemPanel1.BackgroundStyle.PaddingRight = 1;
            this.itemPanel1.BackgroundStyle.PaddingTop = 1;
            this.itemPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.itemPanel1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer1});
            this.itemPanel1.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemPanel1.Location = new System.Drawing.Point(0, 0);
            this.itemPanel1.Name = "itemPanel1";
            this.itemPanel1.Size = new System.Drawing.Size(760, 32);
            this.itemPanel1.TabIndex = 2;
            this.itemPanel1.Text = "itemPanel1";
            // 
            // itemContainer1
            // 
            this.itemContainer1.MinimumSize = new System.Drawing.Size(0, 0);
            this.itemContainer1.Name = "itemContainer1";
            this.itemContainer1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem2,
            this.cmbGoodsCat,
            this.labelItem1,
            this.cmbGoodsType,
            this.chkShowAttr,
            this.chkShowMemberPrice,
            this.btnSave,
            this.btnUpload});
            // 
            // labelItem2
            // 
            this.labelItem2.Name = "labelItem2";
            this.labelItem2.Text = "商品分类";
            // 
            // cmbGoodsCat
            // 
            this.cmbGoodsCat.Caption = "comboBoxItem1";
            this.cmbGoodsCat.ComboWidth = 150;
            this.cmbGoodsCat.ItemHeight = 16;
            this.cmbGoodsCat.Name = "cmbGoodsCat";
            // 
            // labelItem1
            // 
            this.labelItem1.Name = "labelItem1";
            this.labelItem1.Text = "商品类型";
            // 
            // cmbGoodsType
            // 
            this.cmbGoodsType.Caption = "comboBoxItem1";
            this.cmbGoodsType.ComboWidth = 150;
            this.cmbGoodsType.ItemHeight = 16;
            this.cmbGoodsType.Name = "cmbGoodsType";
            this.cmbGoodsType.SelectedIndexChanged += new System.EventHandler(this.cmbGoodsType_SelectedIndexChanged);
            // 
            // chkShowAttr
            // 
            this.chkShowAttr.Checked = true;
            this.chkShowAttr.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowAttr.Name = "chkShowAttr";
            this.chkShowAttr.Text = "显示属性";
            this.chkShowAttr.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.chkShowAttr_CheckedChanged);
            // 
            // chkShowMemberPrice
            // 
            this.chkShowMemberPrice.Checked = true;
            this.chkShowMemberPrice.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowMemberPrice.Name = "chkShowMemberPrice";
            this.chkShowMemberPrice.Text = "显示会员价";
            this.chkShowMemberPrice.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.chkShowMemberPrice_CheckedChanged);
            // 
            // btnSave
            // 
            this.btnSave.ImagePaddingHorizontal = 8;
            this.btnSave.Name = "btnSave";
            this.btnSave.Text = "保存";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnUpload
            // 
            this.btnUpload.ImagePaddingHorizontal = 8;
            this.btnUpload.Name = "btnUpload";
            this.btnUpload.Text = "上传";
            this.btnUpload.Click += new System.EventHandler(this.btnUpload_Click);
            // 
            // dtgGoods
            // 
            this.dtgGoods.AllowNavigation = false;
            this.dtgGoods.BackgroundColor = System.Drawing.Color.White;
            this.dtgGoods.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dtgGoods.CaptionBackColor = System.Drawing.Color.FromArgb(((System.Byte)(208)), ((System.Byte)(221)), ((System.Byte)(241)));
            this.dtgGoods.CaptionVisible = false;
            this.dtgGoods.DataMember = "";
            this.dtgGoods.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtgGoods.HeaderBackColor = System.Drawing.Color.FromArgb(((System.Byte)(208)), ((System.Byte)(221)), ((System.Byte)(241)));
            this.dtgGoods.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dtgGoods.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.dtgGoods.Location = new System.Drawing.Point(0, 32);
            this.dtgGoods.Name = "dtgGoods";
            this.dtgGoods.SelectionBackColor = System.Drawing.Color.FromArgb(((System.Byte)(227)), ((System.Byte)(240)), ((System.Byte)(255)));
            this.dtgGoods.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            this.dtgGoods.Size = new System.Drawing.Size(760, 440);
            this.dtgGoods.TabIndex = 5;
            this.dtgGoods.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.dataGridTableStyle1});
            // 
            // dataGridTableStyle1
            // 
            this.dataGridTableStyle1.DataGrid = this.dtgGoods;
            this.dataGridTableStyle1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGridTableStyle1.MappingName = "goods";
            // 
            // M_ExcelEditor
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.dtgGoods);
            this.Controls.Add(this.itemPanel1);
            this.Name = "M_ExcelEditor";
            this.Size = new System.Drawing.Size(760, 472);
            ((System.ComponentModel.ISupportInitialize)(this.dtgGoods)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// 保存表格中修改、新增和删除的商品
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Ending the edit first makes the value in the cell being edited part of what is
            // saved.
            EndGridEdit();
            // 商品唯一的货品跟着商品：已有的在BeforeGoodsUpdate中更新，新增的商品加一个货品
            IGoodsBiz biz = BizManager.GetGoodsBiz(_shopId);
            // The business hook runs on the whole set before any new products are added.
            biz.BeforeGoodsUpdate(_dsGoods);
            // New goods get their products here. SaveMemberPrices reads these products from
            // _dsGoods.products, so this step must come first.
            foreach (ShopDataSet.goodsRow gr in _dsGoods.goods.Select("", "", DataViewRowState.Added))
            {
                biz.AddGoodsProducts(_dsGoods, gr);
            }
            // Deleted rows are skipped. Unchanged rows have nothing new to write.
            foreach (ShopDataSet.goodsRow gr in _dsGoods.goods.Select("", "", DataViewRowState.Added | DataViewRowState.ModifiedCurrent))
            {
                SaveMemberPrices(gr);
            }
            ArrayList deleted = new ArrayList();
            foreach (DataRow r in _dsGoods.goods.Select("", "", DataViewRowState.Deleted))
            {
                // The GUID is read from the Original version because a deleted row's current
                // values cannot be read.
                deleted.Add(r["goods_guid", DataRowVersion.Original].ToString());
            }
            // The goods are stored before the deleted goods and their dependent data are removed
            // by GUID.
            SDM.DataProvider.UpdateLocalGoods(_dsGoods);
            // 删除的商品连同其货品、图片和会员价一起删除
            foreach (string goods_guid in deleted)
            {
                // Each deleted goods is passed with the Deleted state and true.
                SDM.DataProvider.DeleteGoodsByGuid(goods_guid, SyncStates.Deleted, true);
            }
            MessageBoxEx.Show("保存成功！");
        }

        /// <summary>
        /// 表格中填写或修改的会员价存为商品各货品的会员价，和商品窗口保存的一样
        /// </summary>
        private void SaveMemberPrices(ShopDataSet.goodsRow gr)
        {
            // Products and price rows are selected by this goods' GUID, with its quotes doubled.
            string goodsFilter = "goods_guid='" + gr.goods_guid.Replace("'", "''") + "'";
            ShopDataSet dsProducts = SDM.DataProvider.GetTable("products", goodsFilter, null);
            // Products read from storage are combined with products in _dsGoods, which includes
            // the ones just added for new goods.
            dsProducts.Merge(_dsGoods.products.Select(goodsFilter));
            ShopDataSet dsLVPrice = SDM.DataProvider.GetTable("goods_lv_price", goodsFilter, null);
            foreach (ShopDataSet.member_lvRow mr in _dsMemberLV.member_lv)
            {
                string column = "m_" + mr.member_lv_guid;
                // Null cells are skipped, so clearing a cell keeps stored prices. A modified row
                // whose value equals its original is also skipped. For example, with an original
                // of 90, a cell still at 90 is skipped and a cell set to 85 is written to every
                // product.
                if (gr.IsNull(column) || (gr.RowState == DataRowState.Modified && gr[column].Equals(gr[column, DataRowVersion.Original])))
                {
                    continue;
                }
                foreach (ShopDataSet.productsRow p in dsProducts.products)
                {
                    ShopDataSet.goods_lv_priceRow[] rs = (ShopDataSet.goods_lv_priceRow[])
                        dsLVPrice.goods_lv_price.Select("product_guid='" + p.product_guid + "' and level_guid='" + mr.member_lv_guid + "'");
                    if (rs.Length > 0)
                    {
                        rs[0].price = (decimal)gr[column];
                        // A null state becomes Added, and any state other than Added becomes
                        // Modified. For example, Normal becomes Modified and Added stays Added.
                        if (rs[0].Issync_stateNull())
                            rs[0].sync_state = (int)SyncStates.Added;
                        if (rs[0].sync_state != (int)SyncStates.Added)
                            rs[0].sync_state = (int)SyncStates.Modified;
                    }
                    else
                    {
                        // A missing price gets a new Added row, and the level id is looked up by
                        // the level GUID.
                        ShopDataSet.goods_lv_priceRow r = dsLVPrice.goods_lv_price.Newgoods_lv_priceRow();
                        r.goods_guid = gr.goods_guid;
                        r.product_guid = p.product_guid;
                        r.level_guid = mr.member_lv_guid;
                        r.price = (decimal)gr[column];
                        r.level_id = SDM.DataProvider.GetMemberLevelIdByGuid(mr.member_lv_guid);
                        r.sync_state = (int)SyncStates.Added;
                        // The goods and product ids are copied only when they are known.
                        if (!gr.Isgoods_idNull()) r.goods_id = gr.goods_id;
                        if (!p.Isproduct_idNull()) r.product_id = p.product_id;
                        dsLVPrice.goods_lv_price.Addgoods_lv_priceRow(r);
                    }
                }
            }
            // All price rows for this goods are written in one update.
            SDM.DataProvider.UpdateGoodsLVPrice(dsLVPrice);
        }

        private void btnUpload_Click(object sender, EventArgs e)
        {
            UploadSelectedGoods();
        }

        /// <summary>
        /// 把勾选的商品上传到网店；上传改了商品的ID和同步状态，之后重新读取商品，免得保存时写回旧值
        /// </summary>
        public void UploadSelectedGoods()
        {
            // Ending the edit makes a box that was just ticked count as selected.
            EndGridEdit();
            ArrayList guids = new ArrayList();
            foreach (ShopDataSet.goodsRow row in _dsGoods.goods.Select("selected=true"))
            {
                guids.Add(row.goods_guid);
            }
            if (guids.Count == 0)
            {
                MessageBoxEx.Show("请选择要上传的商品！");
                return;
            }
            // The filter lists every selected GUID in quotes. ShowDialog blocks until the upload
            // form closes, so the reload below waits for it.
            new UploadGoodsForm(_shopId, "goods_guid in ('" + String.Join("','", (string[])guids.ToArray(typeof(string))) + "')").ShowDialog();
            // Reloading replaces _dsGoods with freshly read rows. The column styles stay as they
            // were and still match, since the "m_" columns are created again.
            InitGoodsData();
        }

        /// <summary>
        /// 表格中的商品，勾选的商品selected为true
        /// </summary>
        public ShopDataSet GoodsData
        {
            get
            {
                // Pending edits are committed before the set is handed out.
                EndGridEdit();
                return _dsGoods;
            }
        }

        /// <summary>
        /// 结束表格当前单元格和行的编辑，刚勾选或修改的值才进入商品数据
        /// </summary>
        private void EndGridEdit()
        {
            DataGridCell cell = dtgGoods.CurrentCell;
            // Ends editing of the column style at the current cell, keeping its value, because the
            // last argument is false.
            dtgGoods.EndEdit(dtgGoods.TableStyles[0].GridColumnStyles[cell.ColumnNumber], cell.RowNumber, false);
            // Commits the pending row edit to the table, which is when RowChanged handlers such as
            // goods_goodsRowChanged see it.
            this.BindingContext[dtgGoods.DataSource].EndCurrentEdit();
        }

        private void M_ExcelEditor_CellButtonClicked(object sender, DataGridCellButtonClickEventArgs e)
        {
            // Shows the clicked cell's row and column index as "row/column".
            MessageBoxEx.Show(e.RowIndex.ToString() + "/" + e.ColIndex.ToString());
        }

        /// <summary>
        /// Any change of type rebuilds all columns with the current checkbox states.
        /// </summary>
        private void cmbGoodsType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reads both checkbox states so the rebuild keeps the current display choices.
            InitCurrentGoodsType(chkShowAttr.Checked, chkShowMemberPrice.Checked);
            // Focus is given back to the grid after the combo box change.
            this.dtgGoods.Focus();
        }

        #region 商品管理

        private void M_ExcelEditor_PositionChanged(object sender, EventArgs e)
        {
            int position = this.BindingContext[dtgGoods.DataSource].Position;
        }

        private void goods_goodsRowChanged(object sender, ShopDataSet.goodsRowChangeEvent e)
        {
            // 只处理新增和修改的行（保存时提交的、删除的行不处理）
            if (e.Row.RowState != DataRowState.Added && e.Row.RowState != DataRowState.Modified)
            {
                return;
            }
            // A new row gets a fresh GUID as its key when goods_guid is null or empty. An existing
            // GUID is left unchanged.
            if (e.Row.IsNull("goods_guid") || e.Row["goods_guid"].ToString() == "")
            {
                // Each assignment in this handler can raise RowChanged again. The repeated call
                // changes nothing more, because every branch acts only on an unset value or the
                // Unchanged state.
                e.Row["goods_guid"] = System.Guid.NewGuid().ToString();
            }
            // A new row with no marketable value defaults to marketable.
            if (e.Row.IsmarketableNull())
            {
                e.Row.marketable = true;
            }
            // A row with no sync state is new and becomes Added. Unchanged becomes Modified, and
            // other states, such as Added or Modified, are kept.
            if (e.Row.Issync_stateNull())
            {
                e.Row.sync_state = (int)SyncStates.Added;
            }
            // 改过的已同步商品等待上传，其货品跟着它（BeforeGoodsUpdate）
            else if (e.Row.sync_state == (int)SyncStates.Unchanged)
            {
                e.Row.sync_state = (int)SyncStates.Modified;
            }
        }

        /// <summary>
        /// Choosing a category selects that category's goods type, which rebuilds the grid. If the
        /// category or its type is not found, the current type stays selected.
        /// </summary>
        private void cmbGoodsCat_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The placeholder item's empty GUID falls through and selects nothing.
            string catGuid = ((IdNameListItem)cmbGoodsCat.SelectedItem).GUID;
            if (catGuid != "")
            {
                ShopDataSet.goods_catRow[] rows
                    = (ShopDataSet.goods_catRow[])_dsCat.goods_cat.Select("cat_guid='" + catGuid + "'");
                if (rows.Length > 0)
                {
                    // Types are searched linearly by GUID. Setting SelectedIndex raises
                    // cmbGoodsType_SelectedIndexChanged, which rebuilds the grid.
                    for (int i = 0; i < cmbGoodsType.Items.Count; i++)
                    {
                        if (((IdNameListItem)cmbGoodsType.Items[i]).GUID == rows[0].type_guid)
                        {
                            cmbGoodsType.SelectedIndex = i;
                            return;
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Both checkboxes rebuild the whole grid so that the column order stays: configured
        /// columns, member prices after price, then attributes.
        /// </summary>
        private void chkShowAttr_CheckedChanged(object sender, DevComponents.DotNetBar.CheckBoxChangeEventArgs e)
        {
            InitCurrentGoodsType(chkShowAttr.Checked, chkShowMemberPrice.Checked);
        }

        private void chkShowMemberPrice_CheckedChanged(object sender, DevComponents.DotNetBar.CheckBoxChangeEventArgs e)
        {
            // Passes both current states, so turning off member prices keeps the attribute columns
            // as they are.
            InitCurrentGoodsType(chkShowAttr.Checked, chkShowMemberPrice.Checked);
        }
    }
}
