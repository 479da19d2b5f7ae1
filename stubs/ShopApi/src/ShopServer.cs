// Stands in for the BeldeVan shop server: its shopadmin/api.php SOAP API (RPC/encoded in, DIME
// replies with CSV attachments out, every request signed with BELDEVAN-SEC; uploaded rows, files and
// goods images, sent as DIME attachments, go into its tables), the back-office page that a redirect
// token opens, and the client stats URL. Its data is a SQLite file of sdb_* tables.
// Usage: mono ShopApi.exe PORT [DBFILE]; a missing DBFILE is made from shopapi.sql and storefront.sql beside the program.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using Mono.Data.Sqlite;

namespace SoldaNex.Stubs.ShopApi
{
	public partial class ShopServer
	{
		private const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";
		private static readonly string[] CompareSigns = { "=", "<>", "!=", ">", "<", ">=", "<=", "like", "in" };
		private static readonly Encoding Utf8 = new UTF8Encoding(false);

		private SqliteConnection _db;
		// redirect token -> admin user; each token opens the back office once
		private Dictionary<string, string> _tokens = new Dictionary<string, string>();

		public static void Main(string[] args)
		{
			string dbFile = args.Length > 1 ? args[1] : "shopapi.db";
			bool create = !File.Exists(dbFile);
			ShopServer server = new ShopServer();
			server._db = new SqliteConnection("Data Source=" + dbFile);
			server._db.Open();
			if (create)
			{
				server.Command(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "shopapi.sql"))).ExecuteNonQuery();
				server.Command(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "storefront.sql"))).ExecuteNonQuery();
			}
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + int.Parse(args[0]) + "/");
			listener.Start();
			Console.WriteLine("ShopApi listening on http://127.0.0.1:" + args[0] + "/, data " + dbFile);
			while (true)
			{
				HttpListenerContext ctx = listener.GetContext();
				try
				{
					server.Handle(ctx);
				}
				catch (Exception e)
				{
					Console.WriteLine(e);
				}
				ctx.Response.Close();
			}
		}

		private void Handle(HttpListenerContext ctx)
		{
			HttpListenerRequest req = ctx.Request;
			Console.WriteLine(req.HttpMethod + " " + req.RawUrl);
			if (req.Url.AbsolutePath == "/class.client.php")
			{
				Answer(ctx, 200, "text/plain", "ok");
			}
			else if (req.Url.AbsolutePath != "/shopadmin/api.php")
			{
				StoreFront(ctx);
			}
			else if (req.HttpMethod == "GET")
			{
				// the back office, entered with a token from GetRedirectToken
				string token = req.QueryString["token"] ?? "";
				string user;
				if (!_tokens.TryGetValue(token, out user))
				{
					Answer(ctx, 403, "text/html; charset=utf-8", "<html><body>无效的登录令牌</body></html>");
					return;
				}
				_tokens.Remove(token);
				Answer(ctx, 200, "text/html; charset=utf-8", "<html><head><title>网店后台</title></head><body>" + SecurityElement.Escape(user)
					+ " 已登录: " + SecurityElement.Escape(req.QueryString["redirect"]) + "</body></html>");
			}
			else
			{
				string xml = ReadEnvelope(req);
				try
				{
					Call(ctx, xml);
				}
				catch (Exception e)
				{
					Console.WriteLine(e.Message);
					Answer(ctx, 500, "text/xml; charset=utf-8", Envelope("<SOAP-ENV:Fault><faultcode>SOAP-ENV:Server</faultcode><faultstring>"
						+ SecurityElement.Escape(e.Message) + "</faultstring><detail /></SOAP-ENV:Fault>"));
				}
			}
		}

		#region SOAP
		private void Call(HttpListenerContext ctx, string xml)
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(xml);
			CheckSignature(doc, xml);
			XmlElement call = (XmlElement)doc.SelectSingleNode("/*/*[local-name()='Body']/*");
			string method = call.LocalName;
			string result;
			byte[] csv = null;
			switch (method)
			{
				case "DownloadRecord":
					int count = DownloadRecord(call, out csv);
					result = "<return xsi:type=\"xsd:int\">" + count + "</return>";
					break;
				case "Login":
					result = "<return xsi:type=\"xsd:boolean\">" + (IsAdmin(call) ? "true" : "false") + "</return>";
					break;
				case "GetRedirectToken":
					if (!IsAdmin(call)) throw new Exception("用户名或密码错误");
					string token = Guid.NewGuid().ToString("N");
					_tokens[token] = Text(call, "user");
					result = "<return xsi:type=\"xsd:string\">" + token + "</return>";
					break;
				case "GetPartView":
					result = "<return xsi:type=\"xsd:string\">" + SecurityElement.Escape(PartView(call)) + "</return>";
					break;
				case "UploadRecord":
					result = UploadRecord(call);
					break;
				case "UploadFile":
					UploadFile(call);
					result = "";
					break;
				case "UploadGoodsImage":
					UploadGoodsImage(call);
					result = "";
					break;
				default:
					throw new Exception("Operation '" + method + "' is not defined in the WSDL for this service");
			}
			string envelope = Envelope("<ns1:" + method + "Response xmlns:ns1=\"urn:shopexapi\">" + result + "</ns1:" + method + "Response>");
			if (csv == null)
			{
				Answer(ctx, 200, "text/xml; charset=utf-8", envelope);
				return;
			}
			// DIME: the envelope record, then the CSV as the one attachment
			MemoryStream dime = new MemoryStream();
			DimeRecord(dime, 0x04, 2, SoapNs, Utf8.GetBytes(envelope));
			DimeRecord(dime, 0x02, 1, "text/plain", csv);
			ctx.Response.StatusCode = 200;
			ctx.Response.ContentType = "application/dime";
			ctx.Response.OutputStream.Write(dime.ToArray(), 0, (int)dime.Length);
		}

		// BELDEVAN-SEC: md5 of the text inside soap:Body plus the salt held for the client id
		private void CheckSignature(XmlDocument doc, string xml)
		{
			XmlNode clientId = doc.SelectSingleNode("//BELDEVAN-SEC/ClientId");
			XmlNode digest = doc.SelectSingleNode("//BELDEVAN-SEC/Signature/DigestValue");
			if (clientId == null || digest == null) throw new Exception("缺少签名");
			SqliteCommand cmd = Command("select salt from sdb_api_client where client_id=@id");
			cmd.Parameters.AddWithValue("@id", clientId.InnerText);
			object salt = cmd.ExecuteScalar();
			Match m = Regex.Match(xml, @"<soap:Body[^>]*>(.*)</soap:Body>", RegexOptions.IgnoreCase);
			string body = m.Success ? m.Groups[1].Value : "";
			if (salt == null || Md5(body + salt) != digest.InnerText) throw new Exception("签名错误");
		}

		private bool IsAdmin(XmlElement call)
		{
			SqliteCommand cmd = Command("select count(*) from sdb_admin where username=@u and password=@p");
			cmd.Parameters.AddWithValue("@u", Text(call, "user"));
			cmd.Parameters.AddWithValue("@p", Text(call, "pass"));
			return Convert.ToInt32(cmd.ExecuteScalar()) > 0;
		}

		private string PartView(XmlElement call)
		{
			Match id = Regex.Match(Text(call, "arg"), @"^id=(\d+)$");
			if (Text(call, "ctl") != "product" || Text(call, "act") != "index" || !id.Success) throw new Exception("页面不存在");
			SqliteCommand cmd = Command("select name, price, intro from sdb_goods where goods_id=@id");
			cmd.Parameters.AddWithValue("@id", id.Groups[1].Value);
			using (SqliteDataReader r = cmd.ExecuteReader())
			{
				if (!r.Read()) throw new Exception("商品不存在");
				string name = SecurityElement.Escape(Convert.ToString(r["name"]));
				return "<html><head><title>" + name + "</title></head><body><h1>" + name + "</h1><p>价格: "
					+ Convert.ToString(r["price"], CultureInfo.InvariantCulture) + "</p><div>" + r["intro"] + "</div></body></html>";
			}
		}

		// conditions become the WHERE (an "in" value is SQL as sent), then the order and the limit
		private int DownloadRecord(XmlElement call, out byte[] csv)
		{
			SqliteCommand cmd = Command("");
			StringBuilder sql = new StringBuilder("select ");
			List<string> fields = new List<string>();
			foreach (XmlElement f in Items(call, "fields"))
			{
				fields.Add(f.InnerText == "*" ? "*" : Name(f.InnerText));
			}
			sql.Append(fields.Count == 0 ? "*" : string.Join(",", fields.ToArray())).Append(" from ").Append(Name("sdb_" + Text(call, "table")));
			int i = 0;
			foreach (XmlElement c in Items(call, "cndarr"))
			{
				string sign = Text(c, "comparesign").ToLower();
				string join = i == 0 ? "where" : (Text(c, "joinflag") ?? "and").ToLower();
				if (Array.IndexOf(CompareSigns, sign) < 0 || (join != "where" && join != "and" && join != "or")) throw new Exception("错误的查询条件");
				sql.Append(" " + join + " " + Name(Text(c, "fieldname")) + " " + sign);
				if (sign == "in")
				{
					sql.Append(" (" + Text(c, "fieldvalue") + ")");
				}
				else
				{
					sql.Append(" @p" + i);
					cmd.Parameters.AddWithValue("@p" + i, Text(c, "fieldvalue"));
				}
				i++;
			}
			string by = " order by ";
			foreach (XmlElement o in Items(call, "orders"))
			{
				sql.Append(by + Name(Text(o, "fieldname")) + (Text(o, "orderby") == "desc" ? " desc" : " asc"));
				by = ", ";
			}
			if (Text(call, "limit") == "true")
			{
				sql.Append(" limit " + int.Parse(Text(call, "rowcount")) + " offset " + int.Parse(Text(call, "offset")));
			}
			cmd.CommandText = sql.ToString();
			string delimiter = Text(call, "delimiter");
			string enclosure = Text(call, "enclosure");
			StringBuilder text = new StringBuilder();
			int count = 0;
			using (SqliteDataReader r = cmd.ExecuteReader())
			{
				for (int n = 0; n < r.FieldCount; n++)
				{
					text.Append((n > 0 ? delimiter : "") + enclosure + r.GetName(n) + enclosure);
				}
				for (; r.Read(); count++)
				{
					text.Append("\n");
					for (int n = 0; n < r.FieldCount; n++)
					{
						string v = Convert.ToString(r.GetValue(n), CultureInfo.InvariantCulture);
						text.Append((n > 0 ? delimiter : "") + enclosure + v.Replace(enclosure, enclosure + enclosure) + enclosure);
					}
				}
			}
			csv = count > 0 ? Utf8.GetBytes(text.Append("\n").ToString()) : null;
			return count;
		}

		// the attachments of the request being answered
		private List<byte[]> _attachments = new List<byte[]>();

		// the SOAP envelope of a request; the further records of a DIME request are its attachments
		private string ReadEnvelope(HttpListenerRequest req)
		{
			MemoryStream ms = new MemoryStream();
			req.InputStream.CopyTo(ms);
			byte[] data = ms.ToArray();
			_attachments.Clear();
			if (!(req.ContentType ?? "").StartsWith("application/dime")) return Utf8.GetString(data);
			string envelope = null;
			for (int pos = 0, end = 0; end == 0; )
			{
				end = data[pos] & 0x02;
				int length = (data[pos + 8] << 24) | (data[pos + 9] << 16) | (data[pos + 10] << 8) | data[pos + 11];
				pos += 12 + Padded(data, pos + 2) + Padded(data, pos + 4) + Padded(data, pos + 6);
				byte[] payload = new byte[length];
				Array.Copy(data, pos, payload, 0, length);
				if (envelope == null) envelope = Utf8.GetString(payload); else _attachments.Add(payload);
				pos += (length + 3) & ~3;
			}
			return envelope;
		}

		private static int Padded(byte[] data, int pos)
		{
			return (((data[pos] << 8) | data[pos + 1]) + 3) & ~3;
		}

		// a relation row has no id of its own: it is kept once per the ids (and keys) that the
		// client's Sync method for its table takes
		private static readonly Dictionary<string, string[]> RelationKeys = new Dictionary<string, string[]>
		{
			{ "goods_lv_price", new string[] { "product_id", "goods_id", "level_id" } },
			{ "goods_memo", new string[] { "goods_guid", "p_key" } },
			{ "goods_keywords", new string[] { "goods_id", "keyword" } },
			{ "goods_rate", new string[] { "goods_1", "goods_2" } },
			{ "tag_rel", new string[] { "tag_id", "rel_id" } },
			{ "goods_spec_index", new string[] { "spec_value_id", "product_id" } },
			{ "type_brand", new string[] { "type_id", "brand_id" } },
			{ "goods_type_spec", new string[] { "type_id", "spec_id" } }
		};

		// the CSV rows of the attachment into sdb_<table>, made with the columns the rows bring when
		// missing: a row whose syncfield is 1 (added) is inserted and gets its id, a row whose
		// syncfield is -1 (deleted) is removed, any other updates the row of its id; a relation row
		// updates the row of its keys, or is inserted when there is none; each row's guid, id and
		// outcome go back in the SyncPack
		private string UploadRecord(XmlElement call)
		{
			string table = Name("sdb_" + Text(call, "table"));
			string idField = Text(call, "idfield");
			string[] keys;
			bool relation = RelationKeys.TryGetValue(Text(call, "table"), out keys);
			List<string> fields = new List<string>();
			foreach (XmlElement f in Items(call, "fields"))
			{
				fields.Add(f.InnerText);
			}
			int guidIndex = fields.IndexOf(Text(call, "guidfield")), idIndex = fields.IndexOf(idField), syncIndex = fields.IndexOf(Text(call, "syncfield"));
			Command("create table if not exists " + table + " (" + Name(idField) + (relation ? "" : " INTEGER PRIMARY KEY") + ")").ExecuteNonQuery();
			List<string> columns = new List<string>();
			using (SqliteDataReader r = Command("pragma table_info(" + table + ")").ExecuteReader())
			{
				while (r.Read()) columns.Add(Convert.ToString(r["name"]));
			}
			for (int i = 0; i < fields.Count; i++)
			{
				if (i != syncIndex && !columns.Contains(fields[i])) Command("alter table " + table + " add column " + Name(fields[i])).ExecuteNonQuery();
			}
			StringBuilder items = new StringBuilder();
			List<List<string>> rows = Csv(_attachments[0], Text(call, "delimiter"), Text(call, "enclosure"));
			foreach (List<string> row in rows)
			{
				bool added = row[syncIndex] == "1" && !relation, deleted = row[syncIndex] == "-1";
				SqliteCommand cmd = Command("");
				List<string> names = new List<string>(), marks = new List<string>(), sets = new List<string>(), match = new List<string>();
				for (int i = 0; i < fields.Count; i++)
				{
					if ((i == idIndex && !relation) || i == syncIndex) continue;
					names.Add(Name(fields[i]));
					marks.Add("@p" + i);
					sets.Add(Name(fields[i]) + "=@p" + i);
					cmd.Parameters.AddWithValue("@p" + i, row[i] == "" ? (object)DBNull.Value : row[i]);
				}
				foreach (string key in relation ? keys : new string[] { idField })
				{
					match.Add(Name(key) + "=@k" + match.Count);
					cmd.Parameters.AddWithValue("@k" + (match.Count - 1), row[fields.IndexOf(key)]);
				}
				string insert = "insert into " + table + " (" + string.Join(",", names.ToArray()) + ") values (" + string.Join(",", marks.ToArray()) + ")";
				string where = " where " + string.Join(" and ", match.ToArray());
				cmd.CommandText = added ? insert : deleted ? "delete from " + table + where : "update " + table + " set " + string.Join(",", sets.ToArray()) + where;
				string id = row[idIndex], error = "";
				try
				{
					int count = cmd.ExecuteNonQuery();
					if (count == 0 && relation && !deleted)
					{
						cmd.CommandText = insert;
						count = cmd.ExecuteNonQuery();
					}
					if (count == 0) throw new Exception("记录不存在: " + id);
					if (added) id = Convert.ToString(Command("select last_insert_rowid()").ExecuteScalar());
				}
				catch (Exception e)
				{
					error = e.Message;
				}
				items.Append("<item xsi:type=\"ns1:SyncItem\"><guid xsi:type=\"xsd:string\">" + SecurityElement.Escape(row[guidIndex]) + "</guid><id xsi:type=\"xsd:string\">" + id
					+ "</id><syncstate xsi:type=\"xsd:int\">" + (error == "" ? "0" : row[syncIndex]) + "</syncstate><succ xsi:type=\"xsd:boolean\">" + (error == "" ? "true" : "false")
					+ "</succ><errmsg xsi:type=\"xsd:string\">" + SecurityElement.Escape(error) + "</errmsg></item>");
			}
			return "<return xsi:type=\"ns1:SyncPack\"><items xmlns:SOAP-ENC=\"http://schemas.xmlsoap.org/soap/encoding/\" xsi:type=\"SOAP-ENC:Array\" SOAP-ENC:arrayType=\"ns1:SyncItem["
				+ rows.Count + "]\">" + items + "</items></return>";
		}

		// the attachment as the file of that name under the base folder, kept in sdb_files; append
		// adds it to the end of the file
		private void UploadFile(XmlElement call)
		{
			Command("create table if not exists sdb_files (base_type INTEGER, filename TEXT, data BLOB, PRIMARY KEY (base_type, filename))").ExecuteNonQuery();
			SqliteCommand cmd = Command("select data from sdb_files where base_type=@t and filename=@f");
			cmd.Parameters.AddWithValue("@t", int.Parse(Text(call, "baseType")));
			cmd.Parameters.AddWithValue("@f", Text(call, "filename"));
			MemoryStream data = new MemoryStream();
			byte[] old = cmd.ExecuteScalar() as byte[];
			if (Text(call, "append") == "true" && old != null) data.Write(old, 0, old.Length);
			data.Write(_attachments[0], 0, _attachments[0].Length);
			cmd.CommandText = "insert or replace into sdb_files values (@t, @f, @d)";
			cmd.Parameters.AddWithValue("@d", data.ToArray());
			cmd.ExecuteNonQuery();
		}

		// each image row of those ids becomes the goods' image, its sizes made from its source; the
		// source of a local image must be a file uploaded to the upload folder (base type 10)
		private void UploadGoodsImage(XmlElement call)
		{
			foreach (XmlElement id in Items(call, "gimage_ids"))
			{
				SqliteCommand cmd = Command("update sdb_gimages set goods_id=@g, big=source, small=source, thumbnail=source where gimage_id=@id"
					+ " and (is_remote='1' or source in (select filename from sdb_files where base_type=10))");
				cmd.Parameters.AddWithValue("@g", Text(call, "goods_id"));
				cmd.Parameters.AddWithValue("@id", id.InnerText);
				if (cmd.ExecuteNonQuery() == 0) throw new Exception("图片不存在: " + id.InnerText);
			}
		}

		// the rows of a CSV text as the client writes it: a doubled enclosure inside an enclosed
		// field is one, a backslash takes the next character as it is, a row ends with a newline
		private static List<List<string>> Csv(byte[] data, string delimiter, string enclosure)
		{
			string text = Utf8.GetString(data);
			List<List<string>> rows = new List<List<string>>();
			List<string> row = new List<string>();
			StringBuilder field = new StringBuilder();
			bool quoted = false;
			for (int i = 0; i < text.Length; i++)
			{
				char c = text[i];
				if (c == '\\' && i + 1 < text.Length) field.Append(text[++i]);
				else if (c == enclosure[0] && quoted && i + 1 < text.Length && text[i + 1] == c) field.Append(text[++i]);
				else if (c == enclosure[0]) quoted = !quoted;
				else if (quoted || (c != delimiter[0] && c != '\n' && c != '\r')) field.Append(c);
				else if (c != '\r')
				{
					row.Add(field.ToString());
					field.Length = 0;
					if (c == '\n')
					{
						rows.Add(row);
						row = new List<string>();
					}
				}
			}
			return rows;
		}
		#endregion

		#region helpers
		private SqliteCommand Command(string sql)
		{
			return new SqliteCommand(sql, _db);
		}

		private static string Name(string name)
		{
			return "\"" + name.Replace("\"", "\"\"") + "\"";
		}

		// an argument or field, following an encoded href to its multi-ref element; null when absent or nil
		private static XmlElement Arg(XmlElement parent, string name)
		{
			XmlElement e = Deref(parent[name]);
			return e == null || e.GetAttribute("nil", "http://www.w3.org/2001/XMLSchema-instance") == "true" ? null : e;
		}

		private static XmlElement Deref(XmlElement e)
		{
			if (e == null || !e.GetAttribute("href").StartsWith("#")) return e;
			return (XmlElement)e.OwnerDocument.SelectSingleNode("//*[@id='" + e.GetAttribute("href").Substring(1) + "']");
		}

		private static string Text(XmlElement parent, string name)
		{
			XmlElement e = Arg(parent, name);
			return e == null ? null : e.InnerText;
		}

		private static List<XmlElement> Items(XmlElement parent, string name)
		{
			List<XmlElement> items = new List<XmlElement>();
			XmlElement array = Arg(parent, name);
			if (array != null)
			{
				foreach (XmlNode n in array.ChildNodes)
				{
					if (n is XmlElement) items.Add(Deref((XmlElement)n));
				}
			}
			return items;
		}

		private static string Md5(string text)
		{
			StringBuilder hex = new StringBuilder();
			foreach (byte b in MD5.Create().ComputeHash(Utf8.GetBytes(text)))
			{
				hex.Append(b.ToString("x2"));
			}
			return hex.ToString();
		}

		private static string Envelope(string body)
		{
			return "<?xml version=\"1.0\" encoding=\"UTF-8\"?><SOAP-ENV:Envelope xmlns:SOAP-ENV=\"" + SoapNs + "\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\""
				+ " xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" SOAP-ENV:encodingStyle=\"http://schemas.xmlsoap.org/soap/encoding/\"><SOAP-ENV:Body>"
				+ body + "</SOAP-ENV:Body></SOAP-ENV:Envelope>";
		}

		private static void Answer(HttpListenerContext ctx, int status, string contentType, string text)
		{
			byte[] data = Utf8.GetBytes(text);
			ctx.Response.StatusCode = status;
			ctx.Response.ContentType = contentType;
			ctx.Response.OutputStream.Write(data, 0, data.Length);
		}

		// one DIME record: version 1 and the MB/ME flags, the type format (1 media type, 2 URI),
		// the lengths of options (none), id (none), type and data, then each part padded to 4 bytes
		private static void DimeRecord(Stream s, int flags, int typeFormat, string type, byte[] data)
		{
			byte[] t = Encoding.ASCII.GetBytes(type);
			byte[] head = { (byte)(0x08 | flags), (byte)(typeFormat << 4), 0, 0, 0, 0, (byte)(t.Length >> 8), (byte)t.Length,
				(byte)(data.Length >> 24), (byte)(data.Length >> 16), (byte)(data.Length >> 8), (byte)data.Length };
			s.Write(head, 0, head.Length);
			s.Write(t, 0, t.Length);
			s.Write(new byte[(4 - t.Length % 4) % 4], 0, (4 - t.Length % 4) % 4);
			s.Write(data, 0, data.Length);
			s.Write(new byte[(4 - data.Length % 4) % 4], 0, (4 - data.Length % 4) % 4);
		}
		#endregion
	}
}
