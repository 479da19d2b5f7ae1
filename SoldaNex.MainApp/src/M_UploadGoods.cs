/*
 * Runs a one-shot upload of goods data to the online shop as a scheduler task, showing progress in
 * a label and a progress bar. StartUpload queues Upload at once, or defers it to the Load event if
 * the control has no handle yet. Upload connects with the shop's stored credentials and pushes
 * tables in dependency order through UploadTable. UploadTable sends pending rows as a CSV
 * attachment, writes back the ids and states the shop returns, and removes deleted rows locally.
 * The scheduler reports the end through UploadComplete or UploadException, and only success raises
 * UploadCompleted.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using Microsoft.Web.Services2.Dime;
using SoldaNex.Data;
using SoldaNex.DB;
using SoldaNex.Task;
using SoldaNex.WebService;
using SoldaNex.WebService.beldevan;
using DevComponents.DotNetBar;

namespace SoldaNex.MainApp
{
	/// <summary>
	/// 上传商品：把商品连同其类型、品牌、分类、会员等级、规格、标签、货品、图片和关联记录上传到网店，
	/// 网店返回的ID和同步状态存回本地，标记为删除的记录在网店和本地都删除。
	/// SelectUpload只上传符合条件的商品，Normal上传所有待上传的商品。
	/// </summary>
	public class M_UploadGoods : System.Windows.Forms.UserControl
	{
		private DevComponents.DotNetBar.LabelX lblInfo;
		private DevComponents.DotNetBar.Controls.ProgressBarX pbTask;
		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		private int _shopId;
		private UploadGoodsMode _mode;
		private string _condition;
		private ShopDataManager SDM;
		private Scheduler _schdUpload;
		/// <summary>
		/// Set when StartUpload runs before the handle exists. Load clears it as it starts the
		/// pending upload, so the upload is started only once.
		/// </summary>
		private bool _startOnLoad = false;
		/// <summary>
		/// Created at the start of every Upload run. Attach and UploadTable both use it, so they
		/// only work after Upload has connected.
		/// </summary>
		private shopexapiwsdlWse _service;

		/// <summary>
		/// 上传成功结束
		/// </summary>
		public event EventHandler UploadCompleted;

		public M_UploadGoods(int shopId, UploadGoodsMode mode, string condition)
		{
			_shopId = shopId;
			_mode = mode;
			_condition = condition;

			InitializeComponent();

			SDM = DataManager.SDM(shopId);
			// The scheduler is given this control, and its completion and exception callbacks come
			// back through it; this is why the upload waits for a handle.
			_schdUpload = new Scheduler(this, new TaskNotifyHandler(UploadComplete), new TaskExceptionHandler(UploadException));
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

		/// <summary>
		/// 开始上传。完成要通过控件的句柄通知，所以控件显示（句柄建立）后才开始。
		/// </summary>
		public void StartUpload()
		{
			if (IsHandleCreated)
			{
				_schdUpload.BeginTaskOnce(new ThreadStart(Upload));
			}
			else
			{
				_startOnLoad = true;
			}
		}

		private void M_UploadGoods_Load(object sender, EventArgs e)
		{
			if (_startOnLoad)
			{
				_startOnLoad = false;
				_schdUpload.BeginTaskOnce(new ThreadStart(Upload));
			}
		}

		#region 上传

		/// <summary>
		/// 先上传商品用到的类型、品牌、会员等级、规格、标签和分类，再上传商品、货品、关联记录和图片，每一步都用网店返回的ID
		/// </summary>
		private void Upload()
		{
			SetProgress(0, "正在连接网店……");
			AssisDB.ShopRow shop = DataManager.ADM.DataProvider.GetShopByID(_shopId).Shop[0];
			ServiceToken token = new ServiceToken(shop.CertClientId, shop.CertSalt, shop.UserName, shop.Password, shop.LoginAs);
			_service = WSFactory.GetService(shop.ApiURL, token, ProxyHelper.GetProxyConfigFromDb(shop));

			SetProgress(10, "正在上传商品类型……");
			UploadTable("goods_type", "type_guid", "type_id", "");
			SetProgress(15, "正在上传品牌……");
			UploadTable("brand", "brand_guid", "brand_id", "");
			SetProgress(20, "正在上传会员等级、规格和标签……");
			UploadTable("member_lv", "member_lv_guid", "member_lv_id", "");
			UploadTable("specification", "spec_guid", "spec_id", "");
			UploadTable("spec_values", "spec_value_guid", "spec_value_id", "");
			UploadTable("tags", "tag_guid", "tag_id", "");
			SetProgress(30, "正在上传商品分类……");
			// 上级分类先上传：每一轮上传上级分类已不待上传的分类
			string parentUploaded = "parent_guid is null or parent_guid not in (select cat_guid from goods_cat where sync_state in ("
				+ (int)SyncStates.Added + "," + (int)SyncStates.Modified + "))";
			// A category qualifies only when it has no parent or its parent is no longer Added or
			// Modified. For example, with pending parent A and child B, a round sends only A, and
			// once A's state is written back a later round sends B. The loop repeats until a round
			// returns no categories; its body is empty because the call in the condition does the
			// work.
			while (UploadTable("goods_cat", "cat_guid", "cat_id", parentUploaded).goods_cat.Count > 0)
			{
			}

			// In Normal mode every goods row is in scope. In SelectUpload the caller's condition
			// is appended as the SQL where clause.
			string selectedGoods = "select goods_guid from goods" + (_mode == UploadGoodsMode.SelectUpload ? " where " + _condition : "");
			string goodsFilter = "goods_guid in (" + selectedGoods + ")";
			SetProgress(45, "正在上传商品……");
			UploadTable("goods", "goods_guid", "goods_id", goodsFilter);
			SetProgress(55, "正在上传货品……");
			UploadTable("products", "product_guid", "product_id", goodsFilter);
			SetProgress(65, "正在上传会员价、关键词、标签等商品关联……");
			// Relation tables pass their referenced id columns, and a row is sent only once all of
			// them hold positive ids.
			UploadTable("goods_lv_price", "goods_guid", "goods_id", goodsFilter, "product_id", "goods_id", "level_id");
			UploadTable("goods_memo", "goods_guid", "goods_id", goodsFilter, "goods_id");
			UploadTable("goods_keywords", "goods_guid", "goods_id", goodsFilter, "goods_id");
			// A rate pair is in scope when either of its two goods is selected.
			UploadTable("goods_rate", "goods_guid1", "goods_1", "goods_guid1 in (" + selectedGoods + ") or goods_guid2 in (" + selectedGoods + ")", "goods_1", "goods_2");
			UploadTable("tag_rel", "rel_guid", "rel_id", "rel_guid in (" + selectedGoods + ")", "tag_id", "rel_id");
			UploadTable("goods_spec_index", "goods_guid", "goods_id", goodsFilter, "spec_value_id", "product_id");
			UploadTable("type_brand", "type_guid", "type_id", "", "type_id", "brand_id");
			UploadTable("goods_type_spec", "type_guid", "type_id", "", "type_id", "spec_id");

			// 本地图片的文件先上传，再上传图片记录，最后让网店生成这些商品的图片
			ShopDataSet dsFiles = SDM.DataProvider.GetTable("gimages", goodsFilter + " and is_remote=false", SyncStates.Added, SyncStates.Modified);
			string imageDir = DataManager.ADM.GetShopServerTypeDir(ServerBaseType.GoodsImages, _shopId);
			for (int i = 0; i < dsFiles.gimages.Count; i++)
			{
				// Multiplication comes before the integer division, spreading 70 to 85 across the
				// files: with 4 files, i = 2 shows 70 + 30 / 4 = 77. With no files the loop does
				// not run, so the division never sees zero.
				SetProgress(70 + 15 * i / dsFiles.gimages.Count, "正在上传图片 " + dsFiles.gimages[i].source);
				// The attachment must be set right before UploadFile, because that call sends
				// whatever Attach left on the request.
				Attach(File.ReadAllBytes(Path.Combine(imageDir, dsFiles.gimages[i].source)));
				_service.UploadFile((int)ServerBaseType.GoodsImages, dsFiles.gimages[i].source, false);
			}
			SetProgress(85, "正在上传商品图片……");
			// Used as a set, so each goods with an uploaded image row is handled once.
			Hashtable imageGoods = new Hashtable();
			foreach (ShopDataSet.gimagesRow img in UploadTable("gimages", "gimage_guid", "gimage_id", goodsFilter).gimages)
			{
				imageGoods[img.goods_guid] = img.goods_guid;
			}
			foreach (string goods_guid in imageGoods.Keys)
			{
				ArrayList ids = new ArrayList();
				// All of the goods' images are gathered, not only the ones sent now, so the shop
				// gets the full id list; rows marked Deleted are left out.
				foreach (ShopDataSet.gimagesRow img in SDM.DataProvider.GetGimagesByGoodsGuid(goods_guid).gimages)
				{
					if (img.sync_state != (int)SyncStates.Deleted)
					{
						ids.Add(img.gimage_id);
					}
				}
				_service.UploadGoodsImage(SDM.DataProvider.GetGoodsIdByGuid(goods_guid), (int[])ids.ToArray(typeof(int)));
			}
		}

		/// <summary>
		/// 上传一个表中符合条件的新增、修改、删除的记录（CSV附件），网店返回的ID和同步状态存回本地，网店删除了的记录本地也删除。
		/// 有一条失败就停止上传，后面的记录要用到它的ID。返回上传后还在的记录。
		/// 关联表的记录没有自己的ID，ids是它引用的ID，还有不知道的就等下次上传。
		/// </summary>
		private ShopDataSet UploadTable(string table, string guidField, string idField, string condition, params string[] ids)
		{
			ShopDataSet ds = SDM.DataProvider.GetTable(table, condition, SyncStates.Added, SyncStates.Modified, SyncStates.Deleted);
			DataTable dt = ds.Tables[table];
			// Select() returns a snapshot array, so rows can be removed from dt inside this loop.
			foreach (DataRow row in dt.Select())
			{
				bool known = true;
				// A plain table checks its own id column, and a relation table checks every
				// referenced id. known stays true only if each value is non-null and above 0.
				foreach (string id in ids.Length > 0 ? ids : new string[] { idField })
				{
					known = known && !row.IsNull(id) && Convert.ToInt32(row[id]) > 0;
				}
				// 没到过网店的删除记录只在本地删除
				if (!known && IsDeleted(row))
				{
					// A deleted row that never reached the shop is removed here. A plain-table row
					// without an id that is not deleted stays in the batch so the shop can assign
					// it one.
					RemoveLocally(ds, row);
				}
				else if (!known && ids.Length > 0)
				{
					// A relation row whose references are not yet on the shop is dropped from this
					// batch only. It stays pending in the local data and is sent on a later
					// upload.
					dt.Rows.Remove(row);
				}
			}
			// With nothing left to send, the service is not called.
			if (dt.Rows.Count == 0)
			{
				return ds;
			}
			// rows keeps the CSV order, so each returned item is matched to its row by position.
			DataRow[] rows = new DataRow[dt.Rows.Count];
			dt.Rows.CopyTo(rows, 0);
			string[] fields;
			string csv = DBHelper.DataTable2CSV(dt, out fields, ",", "\"", null, new ArrayList(new string[] { "selected" }));
			Attach(Encoding.UTF8.GetBytes(csv));
			// The attachment set just before this call carries the CSV, and fields gives the
			// service its column names.
			SyncPack pack = _service.UploadRecord(table, fields, guidField, idField, "sync_state", ",", "\"");
			for (int i = 0; i < pack.items.Length; i++)
			{
				SyncItem item = pack.items[i];
				DataRow row = rows[i];
				if (!item.succ)
				{
					// The first failure aborts the whole upload. Rows already synced keep their
					// new ids, and later rows and tables, which may need this id, are not sent.
					throw new Exception(table + " " + item.guid + ": " + item.errmsg);
				}
				// A deleted row the shop accepted is removed locally instead of being synced.
				if (IsDeleted(row))
				{
					RemoveLocally(ds, row);
					continue;
				}
				int id = int.Parse(item.id);
				SyncStates state = (SyncStates)item.syncstate;
				// Tables with their own id sync by guid and the returned id. Relation tables
				// identify the row by the referenced ids or keys read from the row itself.
				switch (table)
				{
					case "goods_type":
						SDM.DataProvider.SyncGoodsType(item.guid, id, state);
						break;
					case "brand":
						SDM.DataProvider.SyncBrand(item.guid, id, state);
						break;
					case "goods_cat":
						SDM.DataProvider.SyncGoodsCat(item.guid, id, state);
						break;
					case "member_lv":
						SDM.DataProvider.SyncMemberLV(item.guid, id, state);
						break;
					case "specification":
						SDM.DataProvider.SyncSpecification(item.guid, id, state);
						break;
					case "spec_values":
						SDM.DataProvider.SyncSpecValues(item.guid, id, state);
						break;
					case "tags":
						SDM.DataProvider.SyncTags(item.guid, id, state);
						break;
					case "goods":
						SDM.DataProvider.SyncGoods(item.guid, id, state, true);
						break;
					case "products":
						SDM.DataProvider.SyncProducts(ds, item.guid, id, state);
						break;
					case "gimages":
						SDM.DataProvider.SyncGimages(item.guid, id, state);
						break;
					case "goods_lv_price":
						SDM.DataProvider.SyncGoodsMemberPrice(Convert.ToInt32(row["product_id"]), Convert.ToInt32(row["goods_id"]), Convert.ToInt32(row["level_id"]), state);
						break;
					case "goods_memo":
						SDM.DataProvider.SyncGoodsMemo((string)row["goods_guid"], (string)row["p_key"], state);
						break;
					case "goods_keywords":
						SDM.DataProvider.SyncGoodsKeywords(Convert.ToInt32(row["goods_id"]), (string)row["keyword"], state);
						break;
					case "goods_rate":
						SDM.DataProvider.SyncGoodsRate(Convert.ToInt32(row["goods_1"]), Convert.ToInt32(row["goods_2"]), state);
						break;
					case "tag_rel":
						SDM.DataProvider.SyncTagRel(Convert.ToInt32(row["tag_id"]), Convert.ToInt32(row["rel_id"]), state);
						break;
					case "goods_spec_index":
						SDM.DataProvider.SyncGoodsSpecIndex(Convert.ToInt32(row["spec_value_id"]), Convert.ToInt32(row["product_id"]), state);
						break;
					case "type_brand":
						SDM.DataProvider.SyncTypeBrand(Convert.ToInt32(row["type_id"]), Convert.ToInt32(row["brand_id"]), state);
						break;
					case "goods_type_spec":
						SDM.DataProvider.SyncTypeSpec(Convert.ToInt32(row["type_id"]), Convert.ToInt32(row["spec_id"]), state);
						break;
				}
			}
			return ds;
		}

		private static bool IsDeleted(DataRow row)
		{
			return Convert.ToInt32(row["sync_state"]) == (int)SyncStates.Deleted;
		}

		/// <summary>
		/// 网店已删除或从没到过网店的删除记录从本地删除：商品连同它的货品、图片等，其他记录用它的表的保存方法。
		/// </summary>
		private void RemoveLocally(ShopDataSet ds, DataRow row)
		{
			string table = row.Table.TableName;
			// Goods are removed through DeleteGoodsByGuid, and the row is only dropped from the
			// in-memory table, so no update of the goods table follows.
			if (table == "goods")
			{
				SDM.DataProvider.DeleteGoodsByGuid((string)row["goods_guid"], SyncStates.Deleted, true);
				row.Table.Rows.Remove(row);
				return;
			}
			// Other rows are marked deleted and then saved through the update method of their
			// table. A table not listed below is only marked deleted in memory.
			row.Delete();
			switch (table)
			{
				case "goods_type":
					SDM.DataProvider.UpdateGoodsType(ds);
					break;
				case "brand":
					SDM.DataProvider.UpdateBrand(ds);
					break;
				case "goods_cat":
					SDM.DataProvider.UpdateGoodsCat(ds);
					break;
				case "member_lv":
					SDM.DataProvider.UpdateMemberLV(ds);
					break;
				case "specification":
					SDM.DataProvider.UpdateSpec(ds);
					break;
				case "spec_values":
					SDM.DataProvider.UpdateSpecValues(ds);
					break;
				case "tags":
					SDM.DataProvider.UpdateTags(ds);
					break;
				case "products":
					SDM.DataProvider.UpdateProducts(ds);
					break;
				case "gimages":
					SDM.DataProvider.UpdateGimages(ds);
					break;
				case "goods_lv_price":
					SDM.DataProvider.UpdateGoodsLVPrice(ds);
					break;
				case "goods_memo":
					SDM.DataProvider.UpdateGoodsMemo(ds);
					break;
				case "goods_keywords":
					SDM.DataProvider.UpdateGoodKeyword(ds);
					break;
				case "goods_rate":
					SDM.DataProvider.UpdateGoodsRate(ds);
					break;
				case "tag_rel":
					SDM.DataProvider.UpdateTagRel(ds);
					break;
				case "goods_spec_index":
					SDM.DataProvider.UpdateGoodsSpecIndex(ds);
					break;
				case "type_brand":
					SDM.DataProvider.UpdateGoodsTypeBrands(ds);
					break;
				case "goods_type_spec":
					SDM.DataProvider.UpdateGoodsTypeSpec(ds);
					break;
			}
		}

		/// <summary>
		/// 下一次调用带的附件
		/// </summary>
		private void Attach(byte[] data)
		{
			// Clearing first means each service call carries only the one attachment set last.
			_service.RequestSoapContext.Attachments.Clear();
			_service.RequestSoapContext.Attachments.Add(new DimeAttachment("application/octet-stream", TypeFormat.MediaType, new MemoryStream(data)));
		}

		private void SetProgress(int progress, string info)
		{
			// Upload runs as a scheduler task, so control updates go through Invoke, which needs
			// the handle that StartUpload waits for.
			this.Invoke((MethodInvoker)delegate
			{
				pbTask.Value = progress;
				lblInfo.Text = info;
			});
		}

		/// <summary>
		/// Forces the bar to 100 whatever the last step reported, then raises UploadCompleted.
		/// </summary>
		private void UploadComplete(Scheduler s, ThreadStart task)
		{
			pbTask.Value = 100;
			lblInfo.Text = "上传完成。";
			if (UploadCompleted != null)
			{
				UploadCompleted(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Logs the error and shows it in the label and a message box. UploadCompleted is not
		/// raised, and rows synced before the failure keep their new state.
		/// </summary>
		private void UploadException(Scheduler s, ThreadStart task, Exception ex)
		{
			App.LogException(ex);
			lblInfo.Text = "上传失败：" + ex.Message;
			MessageBoxEx.Show(ex.Message);
		}

		#endregion

		#region 组件设计器生成的代码
		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用代码编辑器
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.lblInfo = new DevComponents.DotNetBar.LabelX();
			this.pbTask = new DevComponents.DotNetBar.Controls.ProgressBarX();
			this.SuspendLayout();
			// 
			// lblInfo
			// 
			this.lblInfo.Location = new System.Drawing.Point(40, 160);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Size = new System.Drawing.Size(560, 23);
			this.lblInfo.TabIndex = 0;
			// 
			// pbTask
			// 
			this.pbTask.Location = new System.Drawing.Point(40, 192);
			this.pbTask.Name = "pbTask";
			this.pbTask.Size = new System.Drawing.Size(560, 23);
			this.pbTask.TabIndex = 1;
			// 
			// M_UploadGoods
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.pbTask);
			this.Controls.Add(this.lblInfo);
			this.Name = "M_UploadGoods";
			this.Size = new System.Drawing.Size(640, 409);
			this.Load += new System.EventHandler(this.M_UploadGoods_Load);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
