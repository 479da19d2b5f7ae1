/*
 * Turns the user's choice of field, operator and value in the search controls into a filter
 * expression string, looking each field up in the `SearchField` table of a `SearchConfig`.
 * `InitOpratorsByFieldType` fills the operator list for a field's type and shows either the text
 * box or the value list. `GetSearchTerm` later reads those same controls to build the term.
 */
using System;
using System.Data;
using System.Collections;

namespace SoldaNex.UI
{

	public class SearchHelper
	{
		/// <summary>
		/// The two arrays are parallel: the display name at index i maps to the sign at the same
		/// index. The last two signs are markers that `GetSearchTerm` handles only for `emptytest`
		/// fields.
		/// </summary>
		private static string[] opNames=new string[]{"等于","不等于","包含","不包含","大于等于","大于","小于等于","小于","有","没有"};
		private static string[] opSigns=new string[]{"=","<>","like","not like",">=",">","<=","<","notnull","null"};

		/// <summary>
		/// This is a linear search; an unknown or empty name returns "", and the term is then the
		/// field followed directly by the value.
		/// </summary>
		private static string GetOpSign(string opName)
		{
			string opSign="";
			for(int i=0;i<opNames.Length;i++)
			{
				if (opNames[i]==opName)
				{
					opSign=opSigns[i];
					break;
				}
			}
			return opSign;
		}

		/// <summary>
		/// Doubles backslashes and single quotes so the value can sit inside a single-quoted
		/// literal; for example, O'Brien becomes O''Brien.
		/// </summary>
		private static string QuoteText(string value)
		{
			return value.Replace("\\","\\\\").Replace("'","''");
		}

		/// <summary>
		/// 组合当前的搜索项，包括字段名、操作符和所搜值
		/// </summary>
		/// <returns></returns>
		public static string GetSearchTerm(SoldaNex.Data.SearchConfig searchConfig,
			ISearchListControl cmbSearchFields,
			ISearchListControl cmbSearchOperator,
			ISearchTextBox txtSearchValue,
			ISearchListControl cmbSearchValue)
		{
			// Stays "" when no field is selected or the selected text has no matching config row.
			string term="";
			string fieldName=cmbSearchFields.SelectedItemText;
			if (fieldName!="")
			{
				// The combo's display text is matched against the `FieldName` column, but the term
				// is built from the `Field` column of the first match.
				DataRow[] frs=searchConfig.SearchField.Select("FieldName='"+fieldName+"'");
				if (frs.Length>0)
				{
					SoldaNex.Data.SearchConfig.SearchFieldRow fr=(SoldaNex.Data.SearchConfig.SearchFieldRow)frs[0];
					term=fr.Field;

					//操作符
					string opSign=GetOpSign(cmbSearchOperator.SelectedItemText);
					
					//用户输入的值
					if (fr.FieldType=="string")
					{
						// A "like" sign wraps the value in % wildcards: field name, value ab gives
						// name like '%ab%'.
						if (opSign.IndexOf("like")!=-1)
						{
							term=term+" "+opSign+" '%"+QuoteText(txtSearchValue.TextValue)+"%'";
						}
						else
						{
							term=term+" "+opSign+" '"+QuoteText(txtSearchValue.TextValue)+"'";
						}
					}

					else if (fr.FieldType=="bool")
					{
						// `bool` values are written unquoted with no spaces, e.g. flag=1, using
						// the ids 1 and 0 added by `InitOpratorsByFieldType`.
						term=term+opSign+cmbSearchValue.GetSelectedId().ToString();;
					}

					else if (fr.FieldType=="enum")
					{
						string value=cmbSearchValue.GetSelectedId();
						try
						{
							// A numeric enum id is written bare; an id that fails `int.Parse` is
							// quoted as text instead.
							int i=int.Parse(value);
							term=term+opSign+i.ToString();
						}
						catch
						{
							term=term+opSign+"'"+QuoteText(value)+"'";
						}
					}
					else if (fr.FieldType=="int")
					{
						// Unparsable input becomes 0. The normalised number is written back to the
						// box, so the user sees the value actually searched.
						int num=TypeLib.ConvertHelper.ParseInt(txtSearchValue.TextValue, 0);
						txtSearchValue.TextValue=num.ToString();
						term=term+opSign+num.ToString();
					}
					else if (fr.FieldType=="decimal")
					{
						decimal num=TypeLib.ConvertHelper.ParseDecimal(txtSearchValue.TextValue, 0);
						txtSearchValue.TextValue=num.ToString();
						term=term+opSign+num.ToString();
					}
					else if (fr.FieldType=="emptytest")
					{
						//空值检查特殊处理
						if (opSign=="notnull")
						{
							// This branch replaces the whole term. Any sign other than these two
							// leaves just the bare field name.
							term=fr.Field+" is not null and "+fr.Field+"<>'' ";
						}
						if (opSign=="null")
						{
							term="("+fr.Field+" is null or "+fr.Field+"='') ";
						}
					}
					else if (fr.FieldType=="date")
					{
						// Unparsable dates fall back to 1 January of the current year. The same
						// yyyy-MM-dd form is shown in the box and quoted in the term.
						DateTime val=TypeLib.ConvertHelper.ParseDateTime(txtSearchValue.TextValue, new DateTime(DateTime.Now.Year,1,1));
						txtSearchValue.TextValue=val.ToString("yyyy-MM-dd");
						term=term+opSign+"'"+val.ToString("yyyy-MM-dd")+"'";
					}
				}
			}
			return term;
		}
		
		public static void InitOpratorsByFieldType(SoldaNex.Data.SearchConfig.SearchFieldRow fr, 
			ISearchListControl cmbSearchOperator,
			ISearchTextBox txtSearchValue,
			ISearchListControl cmbSearchValue,
			ISearchCallBack callBack)
		{
			// Starts from the full operator list and removes the names that make no sense for the
			// field type; the value box is cleared each time.
			cmbSearchOperator.ClearItems();

			txtSearchValue.TextValue="";

			ArrayList newOpNames=new ArrayList();
			newOpNames.AddRange(opNames);
			if (fr.FieldType=="string")
			{
				newOpNames.Remove("大于等于");
				newOpNames.Remove("大于");
				newOpNames.Remove("小于等于");
				newOpNames.Remove("小于");
				newOpNames.Remove("有");
				newOpNames.Remove("没有");
				
				cmbSearchValue.Visible=false;
				txtSearchValue.Visible=true;

				txtSearchValue.Focus();
			}
			else if (fr.FieldType=="bool")
			{
				newOpNames.Remove("包含");
				newOpNames.Remove("不包含");
				newOpNames.Remove("大于等于");
				newOpNames.Remove("大于");
				newOpNames.Remove("小于等于");
				newOpNames.Remove("小于");
				newOpNames.Remove("有");
				newOpNames.Remove("没有");
				
				cmbSearchValue.Visible=true;
				txtSearchValue.Visible=false;
						
				cmbSearchValue.ClearItems();
				cmbSearchValue.AddItem("1","是");
				cmbSearchValue.AddItem("0","否");
				cmbSearchValue.SelectedIndex=0;
			}	
			else if (fr.FieldType=="enum")
			{
				newOpNames.Remove("包含");
				newOpNames.Remove("不包含");
				newOpNames.Remove("大于等于");
				newOpNames.Remove("大于");
				newOpNames.Remove("小于等于");
				newOpNames.Remove("小于");
				newOpNames.Remove("有");
				newOpNames.Remove("没有");
				
				cmbSearchValue.Visible=true;
				txtSearchValue.Visible=false;
				
				cmbSearchValue.ClearItems();
				
				// Only the first `Enums` row of the field is used; each of its `Enum` rows becomes
				// a value whose id is the stored value.
				DataRow[] emrs=fr.GetEnumsRows();
				if (emrs.Length>0)
				{
					SoldaNex.Data.SearchConfig.EnumsRow emrsRow=(SoldaNex.Data.SearchConfig.EnumsRow)emrs[0];
					DataRow[] ems=emrsRow.GetEnumRows();
					foreach(SoldaNex.Data.SearchConfig.EnumRow er in ems)
					{
						cmbSearchValue.AddItem(er.Value,er.Name);
					}
					cmbSearchValue.SelectedIndex=0;
				}
			}	
			else if (fr.FieldType=="int" ||fr.FieldType=="decimal" )
			{
				newOpNames.Remove("包含");
				newOpNames.Remove("不包含");
				newOpNames.Remove("有");
				newOpNames.Remove("没有");
				
				cmbSearchValue.Visible=false;
				txtSearchValue.Visible=true;

				txtSearchValue.Focus();
			}
			else if (fr.FieldType=="emptytest")
			{
				newOpNames.Remove("等于");
				newOpNames.Remove("不等于");
				newOpNames.Remove("包含");
				newOpNames.Remove("不包含");
				newOpNames.Remove("大于等于");
				newOpNames.Remove("大于");
				newOpNames.Remove("小于等于");
				newOpNames.Remove("小于");
				
				cmbSearchValue.Visible=false;
				txtSearchValue.Visible=false;
				
			}
			else if (fr.FieldType=="date")
			{
				newOpNames.Remove("包含");
				newOpNames.Remove("不包含");
				newOpNames.Remove("有");
				newOpNames.Remove("没有");
				
				cmbSearchValue.Visible=false;
				txtSearchValue.Visible=true;
				
				txtSearchValue.Focus();
			}

			// This check runs after the type branch. For `brand_id` it hides the text box, drops
			// the ordering operators and hands value setup to `callBack.ProcessField`.
			if (fr.Field=="brand_id")
			{
				txtSearchValue.Visible=false;
				
				newOpNames.Remove("大于等于");
				newOpNames.Remove("大于");
				newOpNames.Remove("小于等于");
				newOpNames.Remove("小于");

				callBack.ProcessField(fr.Field);
			}

			foreach(string s in newOpNames)
			{
				// Every operator item gets the id "0"; `GetSearchTerm` identifies the operator by
				// its text through `GetOpSign`.
				cmbSearchOperator.AddItem("0",s);
			}

			// Selects the first remaining operator. For `emptytest` only the two null-test names
			// remain, so the one mapping to "notnull" is chosen.
			cmbSearchOperator.SelectedIndex=0;

		}
	}
}
