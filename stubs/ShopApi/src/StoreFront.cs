// Stands in for the BeldeVan shop's store front, the web pages a spider reads (the goods manager's
// download with config/down.beldevan.config): the home page's category list (sub-categories in a list
// under their parent), each category's page of goods (a pager when it has more than one page), each
// goods' page (prices, stock, weight, unit, spec values, pictures, description) and the pictures,
// all from the sdb_site_* tables of storefront.sql.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace SoldaNex.Stubs.ShopApi
{
	public partial class ShopServer
	{
		// goods on one page of a category
		private const int PageSize = 2;

		private void StoreFront(HttpListenerContext ctx)
		{
			string path = ctx.Request.Url.AbsolutePath;
			Match gallery = Regex.Match(path, @"^/gallery-(\d+)\.html$");
			Match product = Regex.Match(path, @"^/product-(\d+)\.html$");
			Match image = Regex.Match(path, @"^/images/(\d+)\.\w+$");
			string html = null;
			if (path == "/" || path == "/index.html")
			{
				html = Page("商店首页", "<ul class=\"cats\">" + CatList(0) + "</ul>");
			}
			else if (gallery.Success)
			{
				int page;
				html = Gallery(int.Parse(gallery.Groups[1].Value), int.TryParse(ctx.Request.QueryString["page"], out page) && page > 1 ? page : 1);
			}
			else if (product.Success)
			{
				html = Product(int.Parse(product.Groups[1].Value));
			}
			else if (image.Success)
			{
				SqliteCommand cmd = Command("select type, data from sdb_site_images where image_id=@id");
				cmd.Parameters.AddWithValue("@id", image.Groups[1].Value);
				using (SqliteDataReader r = cmd.ExecuteReader())
				{
					if (r.Read())
					{
						byte[] data = (byte[])r["data"];
						ctx.Response.ContentType = "image/" + (Convert.ToString(r["type"]) == "jpg" ? "jpeg" : Convert.ToString(r["type"]));
						ctx.Response.OutputStream.Write(data, 0, data.Length);
						return;
					}
				}
			}
			if (html == null)
				Answer(ctx, 404, "text/html; charset=utf-8", Page("页面不存在", ""));
			else
				Answer(ctx, 200, "text/html; charset=utf-8", html);
		}

		private static string Page(string title, string body)
		{
			return "<html><head><title>" + SecurityElement.Escape(title) + "</title></head><body>" + body + "</body></html>";
		}

		// the categories under a parent, each with its own sub-categories in a list of their own
		private string CatList(int parentId)
		{
			SqliteCommand cmd = Command("select cat_id, cat_name from sdb_site_cat where parent_id=@p order by p_order, cat_id");
			cmd.Parameters.AddWithValue("@p", parentId);
			List<string[]> cats = Rows(cmd, 2);
			StringBuilder html = new StringBuilder();
			foreach (string[] cat in cats)
			{
				string sub = CatList(int.Parse(cat[0]));
				html.Append("<li><a href=\"/gallery-" + cat[0] + ".html\">" + SecurityElement.Escape(cat[1]) + "</a>"
					+ (sub == "" ? "" : "<ul>" + sub + "</ul>") + "</li>");
			}
			return html.ToString();
		}

		// one page of a category's goods: each with its first picture and its name linked to its page
		private string Gallery(int catId, int page)
		{
			SqliteCommand cmd = Command("select cat_name, (select count(*) from sdb_site_goods g where g.cat_id=c.cat_id) from sdb_site_cat c where cat_id=@c");
			cmd.Parameters.AddWithValue("@c", catId);
			List<string[]> cat = Rows(cmd, 2);
			if (cat.Count == 0)
				return null;
			int count = int.Parse(cat[0][1]);
			cmd = Command("select goods_id, name, price, (select image_id || '.' || type from sdb_site_images i where i.goods_id=g.goods_id order by image_id limit 1)"
				+ " from sdb_site_goods g where cat_id=@c order by goods_id limit @n offset @o");
			cmd.Parameters.AddWithValue("@c", catId);
			cmd.Parameters.AddWithValue("@n", PageSize);
			cmd.Parameters.AddWithValue("@o", (page - 1) * PageSize);
			StringBuilder html = new StringBuilder("<h1>" + SecurityElement.Escape(cat[0][0]) + "</h1><div class=\"items\">");
			foreach (string[] goods in Rows(cmd, 4))
			{
				string link = "<a href=\"/product-" + goods[0] + ".html\">";
				html.Append("<div class=\"item\">" + (goods[3] == "" ? "" : link + "<img src=\"/images/" + goods[3] + "\" alt=\"" + SecurityElement.Escape(goods[1]) + "\"/></a>")
					+ "<h3>" + link + SecurityElement.Escape(goods[1]) + "</a></h3><span class=\"price\">" + goods[2] + "</span></div>");
			}
			html.Append("</div>");
			if (count > PageSize)
			{
				html.Append("<div class=\"pager\">共<b>" + count + "</b>件商品，每页<b>" + PageSize + "</b>件：");
				for (int i = 1; (i - 1) * PageSize < count; i++)
				{
					html.Append(" <a href=\"/gallery-" + catId + ".html?page=" + i + "\">" + i + "</a>");
				}
				html.Append("</div>");
			}
			return Page(cat[0][0], html.ToString());
		}

		private string Product(int goodsId)
		{
			SqliteCommand cmd = Command("select name, price, mktprice, store, weight, unit, spec, intro from sdb_site_goods where goods_id=@id");
			cmd.Parameters.AddWithValue("@id", goodsId);
			List<string[]> rows = Rows(cmd, 8);
			if (rows.Count == 0)
				return null;
			string[] g = rows[0];
			StringBuilder html = new StringBuilder("<h1 class=\"goodsname\">" + SecurityElement.Escape(g[0]) + "</h1><ul class=\"goodsprops\">"
				+ "<li>销售价：<span class=\"price\">" + g[1] + "</span></li><li>市场价：<span class=\"mktprice\">" + g[2] + "</span></li>"
				+ "<li>库存：<span class=\"store\">" + g[3] + "</span></li><li>重量：<span class=\"weight\">" + g[4] + "</span>克</li>"
				+ "<li>单位：<span class=\"unit\">" + SecurityElement.Escape(g[5]) + "</span></li></ul>");
			foreach (string spec in g[6].Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
			{
				string[] nameValues = spec.Split(':');
				string name = SecurityElement.Escape(nameValues[0]);
				html.Append("<div class=\"spec\"><span class=\"specname\">" + name + "</span>");
				foreach (string value in nameValues[nameValues.Length - 1].Split(','))
				{
					html.Append("<a class=\"specvalue\" title=\"" + name + "\">" + SecurityElement.Escape(value) + "</a>");
				}
				html.Append("</div>");
			}
			cmd = Command("select image_id || '.' || type from sdb_site_images where goods_id=@id order by image_id");
			cmd.Parameters.AddWithValue("@id", goodsId);
			html.Append("<div class=\"goodspic\">");
			foreach (string[] img in Rows(cmd, 1))
			{
				html.Append("<img src=\"/images/" + img[0] + "\"/>");
			}
			html.Append("</div><div class=\"intro\">" + g[7] + "</div>");
			return Page(g[0], html.ToString());
		}

		// the rows of a query as text, numbers in invariant form, NULL as ""
		private static List<string[]> Rows(SqliteCommand cmd, int columns)
		{
			List<string[]> rows = new List<string[]>();
			using (SqliteDataReader r = cmd.ExecuteReader())
			{
				while (r.Read())
				{
					string[] row = new string[columns];
					for (int i = 0; i < columns; i++)
					{
						row[i] = Convert.ToString(r.GetValue(i), CultureInfo.InvariantCulture);
					}
					rows.Add(row);
				}
			}
			return rows;
		}
	}
}
