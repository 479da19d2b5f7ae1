/*
 * Collects the distinct http and https addresses from the double-quoted img src attributes of the
 * description HTML into a list. When the button is clicked, it downloads each image into the
 * goods' local intro image folder through the shop's proxy settings. Each address that downloads
 * is rewritten in the HTML to the local file path, and the caller reads the result through Html
 * after the dialog returns OK.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using SoldaNex.DB;
using SoldaNex.NetLib;
using SoldaNex.TextLib;

namespace SoldaNex.MainApp
{
	/// <summary>
	/// 详细介绍中的远程图片本地化：列出网上的图片，确定时逐个下载到本商品的介绍图片目录，
	/// 并把图片地址换成本地文件（保存商品时再转为店铺的地址）
	/// </summary>
	public class ImageLocalizeForm : DialogForm
	{
		private int _shopId;
		private ShopDataSet.goodsRow _gr;
		private string _html;
		private ListBox lstImages;

		public ImageLocalizeForm(int shopId, ShopDataSet.goodsRow gr, string html) : base("图片本地化")
		{
			_shopId = shopId;
			_gr = gr;
			_html = html == null ? "" : html;
			this.lstImages = new ListBox();
			this.lstImages.HorizontalScrollbar = true;
			this.lstImages.Location = new Point(12, 12);
			this.lstImages.Name = "lstImages";
			this.lstImages.Size = new Size(476, 220);
			// None keeps the dialog open while the click handler downloads; the handler sets OK
			// itself when it finishes.
			this.btnOK.DialogResult = DialogResult.None;
			this.btnOK.Text = "本地化";
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			this.Controls.Add(this.lstImages);
			SetBodySize(500, 236);

			Regex reImg = new Regex(@"<img.*?src=""(https?://.*?)""", RegexOptions.Singleline | RegexOptions.IgnoreCase);
			foreach (Match m in reImg.Matches(_html))
			{
				if (!lstImages.Items.Contains(m.Groups[1].Value))
				{
					lstImages.Items.Add(m.Groups[1].Value);
				}
			}
		}

		/// <summary>
		/// 本地化后的详细介绍
		/// </summary>
		public string Html
		{
			get { return _html; }
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			AssisDB.ShopRow shop = DataManager.ADM.DataProvider.GetShopByID(_shopId).Shop[0];
			HttpSimulation http = new HttpSimulation(ProxyHelper.GetProxyConfigFromDb(shop));
			string dir = BizManager.GetGoodsBiz(_shopId).GetLocalIntroImagePath(DataManager.ADM.GetShopDataDir(_shopId), _gr.goods_guid);
			int failed = 0;
			foreach (string url in lstImages.Items)
			{
				// The file is named by the lower-case MD5 of the address plus the extension of its
				// path, so the same address always maps to the same file in the folder.
				string file = Path.Combine(dir, TextHelper.MD5(url).ToLower() + Path.GetExtension(new Uri(url).AbsolutePath));
				try
				{
					if (http.DownloadFile(url, file, "image", null, true))
					{
						// Only the double-quoted form is replaced, matching the quotes the pattern
						// required when the address was found.
						_html = _html.Replace("\"" + url + "\"", "\"" + file + "\"");
						continue;
					}
				}
				catch (Exception ex)
				{
					App.LogException(ex);
				}
				// Reached both when DownloadFile returns false and when it throws; that address
				// stays remote in the HTML.
				failed++;
			}
			if (failed > 0)
			{
				MessageBoxEx.Show(failed.ToString() + "张图片下载失败！");
			}
			// OK is set even after failures, so the caller still receives the partly rewritten
			// HTML.
			this.DialogResult = DialogResult.OK;
		}
	}
}
