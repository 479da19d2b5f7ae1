using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;

namespace SoldaNex.DB
{
	/// <summary>
	/// What the shop, article and reminder stores share: the OleDb connection to their .mdb file,
	/// tables read by condition and sync states, and a table's changed rows saved by key columns.
	/// </summary>
	public class AccessDataProvider
	{
		private OleDbConnection _connection=new OleDbConnection();
		// the stored columns of each table: typed tables also hold columns only the forms use
		private Hashtable _storedTables=new Hashtable();

		private int _shopId;
		private IShopInfoProvider _shopInfoProvider;

		/// <summary>
		/// Jet 4.0 connection string of an .mdb file.
		/// </summary>
		public static string GetConnectionString(string dataFile)
		{
			return @"Provider=""Microsoft.Jet.OLEDB.4.0"";Data Source="""+dataFile+@""";Jet OLEDB:Engine Type=5;Mode=Share Deny None;User ID=Admin;Password=";
		}

		public void OpenConnection()
		{
			_connection.Open();
		}

		public void CloseConnection()
		{
			_connection.Close();
		}

		public string ConnectionString
		{
			get
			{
				return _connection.ConnectionString;
			}
			set
			{
				_connection.Close();
				_connection.ConnectionString=value;
				_connection.Open();
			}
		}

		// The shop stores belong to one shop, whose time zone comes from the ShopInfoProvider.
		public int ShopId
		{
			get
			{
				return _shopId;
			}
			set
			{
				_shopId=value;
			}
		}

		public IShopInfoProvider ShopInfoProvider
		{
			get
			{
				return _shopInfoProvider;
			}
			set
			{
				_shopInfoProvider=value;
			}
		}

		public int GetTableCount(string tablename,string condition,params SyncStates[] states)
		{
			return Convert.ToInt32(Scalar("select count(*) from "+tablename+Where(condition,states)));
		}

		#region OleDb helpers

		// The caller's condition and a filter on the sync states, as " where ..."; no states (or
		// null) filter nothing.
		protected static string Where(string condition,params SyncStates[] states)
		{
			if(states!=null && states.Length>0)
			{
				string stateFilter="sync_state in ("+String.Join(",",DBHelper.SyncStatesArr2IdStrArr(states))+")";
				condition=(condition==null || condition=="") ? stateFilter : "("+condition+") and "+stateFilter;
			}
			return (condition==null || condition=="") ? "" : " where "+condition;
		}

		// A command whose "?" marks take the values in order.
		protected OleDbCommand CreateCommand(string sql,params object[] values)
		{
			OleDbCommand command=new OleDbCommand();
			command.Connection=_connection;
			command.CommandText=sql;
			foreach(object value in values)
				command.Parameters.AddWithValue("?",value==null ? DBNull.Value : value);
			return command;
		}

		protected int Run(string sql,params object[] values)
		{
			return CreateCommand(sql,values).ExecuteNonQuery();
		}

		// null when no row or a null value is found, so Convert gives 0 or "".
		protected object Scalar(string sql,params object[] values)
		{
			object obj=CreateCommand(sql,values).ExecuteScalar();
			return obj==DBNull.Value ? null : obj;
		}

		// Fills the table of that name in ds; maxRecords 0 takes every row.
		protected void Fill(DataSet ds,string table,string where,int startRecord,int maxRecords,params object[] values)
		{
			OleDbDataAdapter adapter=new OleDbDataAdapter();
			adapter.SelectCommand=CreateCommand("select * from "+table+where,values);
			adapter.Fill(ds,startRecord,maxRecords,table);
		}

		// Saves the added, changed and deleted rows of a table (none when the data set lacks it).
		// With matchStored, an added row already stored under its key updates the stored row.
		protected void Save(DataTable table,bool matchStored,params string[] keys)
		{
			if(table==null)
				return;
			if(matchStored)
			{
				foreach(DataRow row in table.Select("","",DataViewRowState.Added))
				{
					object[] values=new object[keys.Length];
					for(int i=0;i<keys.Length;i++)
						values[i]=row[keys[i]];
					if(Convert.ToInt32(Scalar("select count(*) from "+table.TableName+KeyWhere(keys),values))>0)
					{
						row.AcceptChanges();
						row.SetModified();
					}
				}
			}
			CreateAdapter(table,keys).Update(table.DataSet,table.TableName);
		}

		// An adapter whose commands write the table's stored columns, but AutoNumber ones, and find
		// rows to update or delete by the key columns.
		protected OleDbDataAdapter CreateAdapter(DataTable table,params string[] keys)
		{
			if(!_storedTables.ContainsKey(table.TableName))
			{
				DataSet ds=new DataSet();
				Fill(ds,table.TableName," where 1=0",0,0);
				_storedTables[table.TableName]=ds.Tables[table.TableName];
			}
			DataTable stored=(DataTable)_storedTables[table.TableName];
			OleDbDataAdapter adapter=new OleDbDataAdapter();
			adapter.InsertCommand=CreateCommand("");
			adapter.UpdateCommand=CreateCommand("");
			adapter.DeleteCommand=CreateCommand("");
			string names="",marks="",sets="";
			foreach(DataColumn column in table.Columns)
			{
				if(column.AutoIncrement || !stored.Columns.Contains(column.ColumnName))
					continue;
				names+=","+column.ColumnName;
				marks+=",?";
				sets+=","+column.ColumnName+"=?";
				adapter.InsertCommand.Parameters.Add(CreateParameter(column,DataRowVersion.Current));
				adapter.UpdateCommand.Parameters.Add(CreateParameter(column,DataRowVersion.Current));
			}
			foreach(string key in keys)
			{
				adapter.UpdateCommand.Parameters.Add(CreateParameter(table.Columns[key],DataRowVersion.Original));
				adapter.DeleteCommand.Parameters.Add(CreateParameter(table.Columns[key],DataRowVersion.Original));
			}
			adapter.InsertCommand.CommandText="insert into "+table.TableName+" ("+names.Substring(1)+") values ("+marks.Substring(1)+")";
			adapter.UpdateCommand.CommandText="update "+table.TableName+" set "+sets.Substring(1)+KeyWhere(keys);
			adapter.DeleteCommand.CommandText="delete from "+table.TableName+KeyWhere(keys);
			return adapter;
		}

		private static string KeyWhere(string[] keys)
		{
			return " where "+String.Join("=? and ",keys)+"=?";
		}

		private static OleDbParameter CreateParameter(DataColumn column,DataRowVersion version)
		{
			OleDbType type=OleDbType.VarWChar;
			if(column.DataType==typeof(int))
				type=OleDbType.Integer;
			else if(column.DataType==typeof(bool))
				type=OleDbType.Boolean;
			else if(column.DataType==typeof(decimal))
				type=OleDbType.Currency;
			else if(column.DataType==typeof(DateTime))
				type=OleDbType.Date;
			return new OleDbParameter(column.ColumnName,type,0,ParameterDirection.Input,true,0,0,column.ColumnName,version,null);
		}

		#endregion

		#region Sync states

		// Changed rows that were in step with the shop wait to be sent again.
		protected static void MarkLocalChanges(DataTable table)
		{
			foreach(DataRow row in table.Rows)
			{
				if(row.RowState==DataRowState.Modified && row["sync_state"].Equals((int)SyncStates.Unchanged))
					row["sync_state"]=(int)SyncStates.Modified;
			}
		}

		// Stores the id the shop gave a row, with its new sync state, and hands the id on to the
		// tables that refer to the row by the same guid column.
		protected void SyncRow(string table,string guidColumn,string guid,string idColumn,int id,SyncStates state,params string[] refTables)
		{
			Run("update "+table+" set "+idColumn+"=?,sync_state=? where "+guidColumn+"=?",id,(int)state,guid);
			SetIds(guidColumn,guid,idColumn,id,refTables);
		}

		protected void SetIds(string guidColumn,string guid,string idColumn,int id,params string[] tables)
		{
			foreach(string table in tables)
				Run("update "+table+" set "+idColumn+"=? where "+guidColumn+"=?",id,guid);
		}

		#endregion

		#region Trees (goods categories, sitemap nodes)

		// The rows whose column holds one of the values, each followed by the rows under it.
		protected static ArrayList FindWithSubRows(DataTable table,string guidColumn,string column,IEnumerable values)
		{
			ArrayList rows=new ArrayList();
			foreach(object value in values)
			{
				foreach(DataRow row in table.Select(column+"='"+value.ToString().Replace("'","''")+"'"))
				{
					rows.Add(row);
					rows.AddRange(FindWithSubRows(table,guidColumn,"parent_guid",new object[]{row[guidColumn]}));
				}
			}
			return rows;
		}

		// A node's path is its parent's path followed by the parent's guid and a comma; a top
		// node's path is ",".
		protected void UpdatePath(string table,string guidColumn,string pathColumn,string guid)
		{
			string parent=Convert.ToString(Scalar("select parent_guid from "+table+" where "+guidColumn+"=?",guid));
			string path=parent=="" ? "" : Convert.ToString(Scalar("select "+pathColumn+" from "+table+" where "+guidColumn+"=?",parent));
			Run("update "+table+" set "+pathColumn+"=? where "+guidColumn+"=?",(path=="" ? "," : path)+(parent=="" ? "" : parent+","),guid);
		}

		#endregion
	}
}
