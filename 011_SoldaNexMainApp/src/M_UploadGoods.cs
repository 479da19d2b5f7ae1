using System;
using System.Collections;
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
	/// 上传商品：把商品连同其类型、品牌、分类、货品和图片上传到网店，网店返回的ID和同步状态存回本地。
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
		private bool _startOnLoad = false;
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
		/// 先上传商品用到的类型、品牌和分类，再上传商品、货品和图片，每一步都用网店返回的ID
		/// </summary>
		private void Upload()
		{
			SetProgress(0, "正在连接网店……");
			AssisDB.ShopRow shop = DataManager.ADM.DataProvider.GetShopByID(_shopId).Shop[0];
			ServiceToken token = new ServiceToken(shop.CertClientId, shop.CertSalt, shop.UserName, shop.Password, shop.LoginAs);
			_service = WSFactory.GetService(shop.ApiURL, token, ProxyHelper.GetProxyConfigFromDb(shop));

			SetProgress(10, "正在上传商品类型……");
			UploadTable("goods_type", "type_guid", "type_id", "");
			SetProgress(20, "正在上传品牌……");
			UploadTable("brand", "brand_guid", "brand_id", "");
			SetProgress(30, "正在上传商品分类……");
			// 上级分类先上传：每一轮上传上级分类已不待上传的分类
			string parentUploaded = "parent_guid is null or parent_guid not in (select cat_guid from goods_cat where sync_state in ("
				+ (int)SyncStates.Added + "," + (int)SyncStates.Modified + "))";
			while (UploadTable("goods_cat", "cat_guid", "cat_id", parentUploaded).goods_cat.Count > 0)
			{
			}

			string goodsFilter = "goods_guid in (select goods_guid from goods" + (_mode == UploadGoodsMode.SelectUpload ? " where " + _condition : "") + ")";
			SetProgress(45, "正在上传商品……");
			UploadTable("goods", "goods_guid", "goods_id", goodsFilter);
			SetProgress(60, "正在上传货品……");
			UploadTable("products", "product_guid", "product_id", goodsFilter);

			// 本地图片的文件先上传，再上传图片记录，最后让网店生成这些商品的图片
			ShopDataSet dsFiles = SDM.DataProvider.GetTable("gimages", goodsFilter + " and is_remote=false", SyncStates.Added, SyncStates.Modified);
			string imageDir = DataManager.ADM.GetShopServerTypeDir(ServerBaseType.GoodsImages, _shopId);
			for (int i = 0; i < dsFiles.gimages.Count; i++)
			{
				SetProgress(70 + 15 * i / dsFiles.gimages.Count, "正在上传图片 " + dsFiles.gimages[i].source);
				Attach(File.ReadAllBytes(Path.Combine(imageDir, dsFiles.gimages[i].source)));
				_service.UploadFile((int)ServerBaseType.GoodsImages, dsFiles.gimages[i].source, false);
			}
			SetProgress(85, "正在上传商品图片……");
			Hashtable imageGoods = new Hashtable();
			foreach (ShopDataSet.gimagesRow img in UploadTable("gimages", "gimage_guid", "gimage_id", goodsFilter).gimages)
			{
				imageGoods[img.goods_guid] = img.goods_guid;
			}
			foreach (string goods_guid in imageGoods.Keys)
			{
				ArrayList ids = new ArrayList();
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
		/// 上传一个表中符合条件的新增、修改的记录（CSV附件），网店返回的ID和同步状态存回本地。
		/// 有一条失败就停止上传，后面的记录要用到它的ID。返回上传的记录。
		/// </summary>
		private ShopDataSet UploadTable(string table, string guidField, string idField, string condition)
		{
			ShopDataSet ds = SDM.DataProvider.GetTable(table, condition, SyncStates.Added, SyncStates.Modified);
			if (ds.Tables[table].Rows.Count == 0)
			{
				return ds;
			}
			string[] fields;
			string csv = DBHelper.DataTable2CSV(ds.Tables[table], out fields, ",", "\"", null, new ArrayList(new string[] { "selected" }));
			Attach(Encoding.UTF8.GetBytes(csv));
			SyncPack pack = _service.UploadRecord(table, fields, guidField, idField, "sync_state", ",", "\"");
			foreach (SyncItem item in pack.items)
			{
				if (!item.succ)
				{
					throw new Exception(table + " " + item.guid + ": " + item.errmsg);
				}
				int id = int.Parse(item.id);
				SyncStates state = (SyncStates)item.syncstate;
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
					case "goods":
						SDM.DataProvider.SyncGoods(item.guid, id, state, true);
						break;
					case "products":
						SDM.DataProvider.SyncProducts(ds, item.guid, id, state);
						break;
					case "gimages":
						SDM.DataProvider.SyncGimages(item.guid, id, state);
						break;
				}
			}
			return ds;
		}

		/// <summary>
		/// 下一次调用带的附件
		/// </summary>
		private void Attach(byte[] data)
		{
			_service.RequestSoapContext.Attachments.Clear();
			_service.RequestSoapContext.Attachments.Add(new DimeAttachment("application/octet-stream", TypeFormat.MediaType, new MemoryStream(data)));
		}

		private void SetProgress(int progress, string info)
		{
			this.Invoke((MethodInvoker)delegate
			{
				pbTask.Value = progress;
				lblInfo.Text = info;
			});
		}

		private void UploadComplete(Scheduler s, ThreadStart task)
		{
			pbTask.Value = 100;
			lblInfo.Text = "上传完成。";
			if (UploadCompleted != null)
			{
				UploadCompleted(this, EventArgs.Empty);
			}
		}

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
