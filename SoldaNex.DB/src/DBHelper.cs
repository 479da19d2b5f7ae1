/*
 * Static helpers for ADO.NET tables and data sets: they turn sync state values into id strings,
 * remove rows by sync_state, copy and type-convert rows between tables whose columns match by
 * name, export a table as delimited text, reset row states through an XML round trip, and compact
 * an Access file through the JRO COM engine. The methods are independent of one another except
 * that ConvertDataTable calls ConvertDataRow for each matched column, and the shorter
 * DataTable2CSV overloads pass nulls to the six-argument one.
 */
using System;
using System.IO;
using System.Xml;
using System.Data;
using System.Text;
using System.Collections;
using System.Runtime.InteropServices;

using SoldaNex.TypeLib;

namespace SoldaNex.DB
{
	/// <summary>
	/// Summary description for DBHelper.
	/// </summary>
	public class DBHelper
	{
		public DBHelper()
		{
		}

		/// <summary>
		/// Each enum value is cast to its int and written as decimal text, in input order; a state
		/// whose value is 2 gives "2", and an empty array gives an empty string array.
		/// </summary>
		public static string[] SyncStatesArr2IdStrArr(SyncStates[] states)
		{
			ArrayList lstids = new ArrayList();
			foreach(SyncStates a in states)
			{
				int id = (int) a;
				lstids.Add(id.ToString());
			}
			return lstids.ToArray(typeof(string)) as string[];
		}

		public static void RemoveStateRows(DataTable t,SyncStates state)
		{
			// The filter compares sync_state to the state's integer value, so the table must have
			// that column. Select returns a separate array, so removing rows while looping over it
			// does not disturb the loop.
			DataRow[] rs = t.Select("sync_state="+(int) state);
			foreach( DataRow r in rs )
				t.Rows.Remove(r);
		}

		/// <summary>
		/// Columns come from the source table and are addressed by name in the destination, so each
		/// source column must exist there. Null source values are skipped, which leaves the
		/// destination value in place rather than writing DBNull. preserveFields must not be null.
		/// </summary>
		public static void CopyRow(DataRow srcRow, DataRow dstRow, ArrayList preserveFields)
		{
			foreach(DataColumn dc in srcRow.Table.Columns)
			{
				// skip fields whose destination values must be preserved
				if( preserveFields.Contains(dc.ColumnName) )
					continue;

				if( !srcRow.IsNull(dc.ColumnName) )
					dstRow[dc.ColumnName] = srcRow[dc.ColumnName];
			}
		}

		public static string DataTable2CSV(DataTable t, out string[] fields, string delimiter)
		{
			return DataTable2CSV(t, out fields, delimiter, null, null, null);
		}

		public static string DataTable2CSV(DataTable t, out string[] fields, string delimiter, string enclosure)
		{
			return DataTable2CSV(t, out fields, delimiter, enclosure, null, null);
		}

		/// <summary>
		/// When limitFields is given it wins and denyFields is ignored. Output columns follow the
		/// table's column order, not the list order. fields receives the chosen names so a caller
		/// can write its own header, because none is written here. Each row ends with CRLF.
		/// </summary>
		public static string DataTable2CSV(DataTable t, out string[] fields, string delimiter, string enclosure, ArrayList limitFields, ArrayList denyFields)
		{
			if( t == null )
			{
				fields = new string[0];
				return "";
			}

			ArrayList allowfields = new ArrayList();
			foreach(DataColumn col in t.Columns)
			{
				if( limitFields != null )
				{
					if( limitFields.Contains(col.ColumnName) )
						allowfields.Add(col.ColumnName);
				}
				else if( denyFields == null || !denyFields.Contains(col.ColumnName) )
				{
					allowfields.Add(col.ColumnName);
				}
			}

			fields = allowfields.ToArray(typeof(string)) as string[];

			StringBuilder sb = new StringBuilder();
			bool first;
			string val;
			foreach(DataRow row in t.Rows)
			{
				first = true;

				foreach(string colname in fields)
				{
					if( !first )
						sb.Append(delimiter);

					// The enclosure wraps every field, null ones included, so with enclosure " a
					// null field is written as "".
					if( enclosure != null )
						sb.Append(enclosure);

					if( !row.IsNull(colname) )
					{
						val =  row[colname].ToString();

						if( t.Columns[colname].DataType == typeof(string) )
						{
							// append escape chars
							if( enclosure != null )
								val = val.Replace(enclosure, enclosure+enclosure);
							// For string columns the enclosure is doubled first and backslashes
							// second, so with enclosure " the value a"b\c becomes a""b\\c.
							val = val.Replace("\\", "\\\\");
						}
						else if( t.Columns[colname].DataType == typeof(int) )
						{
							if( val == "" )
								val="0";
						}
						else if( t.Columns[colname].DataType == typeof(bool) )
						{
							// Booleans are written as 1 or 0. Other types not handled here, such
							// as decimals and dates, use ToString under the current culture.
							val = ((bool) row[colname] ? "1" : "0");
						}

						sb.Append(val);
					}

					if( enclosure != null )
						sb.Append(enclosure);

					if( first )
						first = false;
				}

				sb.Append("\r\n");
			}

			return sb.ToString();
		}

		/// <summary>
		/// Each cell is converted through its text form. A null source leaves the destination
		/// untouched. Empty text becomes DBNull when the destination column is listed in
		/// emptyAsNullFields. A destination type other than the four cases is not assigned at all.
		/// </summary>
		public static void ConvertDataRow(Type srcType, Type dstType, DataRow srcRow, int srcIndex, DataRow dstRow, int dstIndex, ArrayList emptyAsNullFields)
		{
			if( !srcRow.IsNull(srcIndex) )
			{
				string srcValue = srcRow[srcIndex].ToString();

				if( srcValue == "" && emptyAsNullFields != null && emptyAsNullFields.Contains(dstRow.Table.Columns[dstIndex].ColumnName) )
				{
					dstRow[dstIndex] = DBNull.Value;
					return;
				}

				switch( dstType.ToString() )
				{
					case "System.String":
						dstRow[dstIndex] = srcValue;
						break;
					// Empty text gives 0. Any other text goes to ConvertHelper.ParseInt with 0 as
					// its second argument.
					case "System.Int32":
						// do converting
						dstRow[dstIndex] = (srcValue == "" ? 0 : ConvertHelper.ParseInt(srcValue, 0));
						break;
					case "System.Boolean":
						// do converting
						srcValue = srcValue.ToLower();
						// "true" and "false" match without regard to case. Any other text goes
						// through ParseInt, so "1" or "-3" gives true and "0" gives false.
						if( srcValue == "true" )
						{
							dstRow[dstIndex] = true;
						}
						else if( srcValue == "false" )
						{
							dstRow[dstIndex] = false;
						}
						else
						{
							int ts = ConvertHelper.ParseInt(srcValue, 0);
							dstRow[dstIndex] = (ts == 0 ? false : true);
						}
						break;
					case "System.Decimal":
						dstRow[dstIndex] = (srcValue == "" ? (decimal) 0 : ConvertHelper.ParseDecimal(srcValue, 0));
						break;
				}
			}
		}
		
		/// <summary>
		/// Source and destination columns are paired by exact name. If no names match, no rows are
		/// added. A Hashtable does not keep key order, so the columns of a row are converted in no
		/// fixed order.
		/// </summary>
		public static void ConvertDataTable(DataTable srcTable, DataTable dstTable, CheckConvertDataRowHandler handler, ArrayList emptyAsNullFields)
		{
			// mapping
			Hashtable mapping = new Hashtable();
			for(int i=0;i<srcTable.Columns.Count; i++)
			{
				int j = dstTable.Columns.IndexOf(srcTable.Columns[i].ColumnName);
				if( j > -1 )
				{
					mapping.Add(i, j);
				}
			}

			if( mapping.Count > 0 )
			{
				int k=0;
				foreach(DataRow row in srcTable.Rows)
				{
					DataRow newRow = dstTable.NewRow();
					
					foreach(int fieldindex in mapping.Keys)
					{
						int newFieldIndex = (int) mapping[fieldindex];
						ConvertDataRow(srcTable.Columns[fieldindex].DataType, dstTable.Columns[newFieldIndex].DataType, 
							row, fieldindex, newRow, newFieldIndex, emptyAsNullFields);
					}

					// The handler gets each new row before it is added, along with a counter that
					// starts at 0, so it can still edit the row.
					if( handler != null)
						handler(newRow, k ++);

					dstTable.Rows.Add(newRow);
				}
			}
		}

		/// <summary>
		/// The data is written as XML without a schema. The tables are cleared, which keeps their
		/// schema, and the data is read back in. The reloaded rows therefore have RowState Added,
		/// so a later adapter update inserts all of them.
		/// </summary>
		public static void SetDataSetRowStateAdded(DataSet ds)
		{
			StringWriter sw = new StringWriter();
			ds.WriteXml(sw, XmlWriteMode.IgnoreSchema);

			ds.Clear();

			ds.ReadXml(new XmlTextReader(sw.ToString(), XmlNodeType.Document, null), XmlReadMode.Auto);
		}

		/// <summary>
		/// Compacts an Access database and replaces the given file with the compacted copy
		/// </summary>
		/// <param name="connectionString"></param>
		/// <param name="mdwfilename"></param>
		public static void CompactAccessDatabase(string connectionString, string mdwfilename)
		{
			// The compacted copy is written first to a uniquely named file beside the original.
			string tempDataFile = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(mdwfilename)), Guid.NewGuid().ToString("N") + ".mdb"); // this will become your compacted file 

			// Instantiate Access object
			Type oJetEngine = Type.GetTypeFromProgID("JRO.JetEngine");
			// Creation fails unless the JRO.JetEngine ProgID is registered. connectionString names
			// the source, and the second connection string names the temporary target.
			Object oInstance = Activator.CreateInstance(oJetEngine);

			// define method arguments
			object[] arrParams = 
				new object[]{connectionString, // current file path 
								"Provider=Microsoft.Jet.OLEDB.4.0;Data Source="+tempDataFile+";Jet OLEDB:Engine Type=5"}; 

			// compact current file
			oInstance.GetType().InvokeMember("CompactDatabase", System.Reflection.BindingFlags.InvokeMethod,
				null, oInstance, arrParams);

			// Overwrite the original file with the compacted copy
			File.Delete(mdwfilename);
			// The original is deleted only after CompactDatabase has returned. The temporary file
			// sits in the same directory, so this Move is a rename.
			File.Move(tempDataFile, mdwfilename);
			// Releases the runtime wrapper's reference to the COM object.
			Marshal.ReleaseComObject(oInstance);

			oInstance = null;
		}

		/// <summary>
		/// Contains is checked first because IsNull called with the name of a missing column
		/// throws.
		/// </summary>
		public static bool IsColumnExistsAndNotNull(DataTable t, DataRow r, string col)
		{
			return t.Columns.Contains(col) && !r.IsNull(col);
		}
	}
}
