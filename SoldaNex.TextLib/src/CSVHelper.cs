/*
 * Reads delimited text into a DataTable of string columns with a quote-aware state machine, and
 * moves product rows between such text and the typed Items table of a TBData set. The import
 * methods parse with CSV2DataTable, then map each text column to an Items column through the
 * config rows' Name to Field pairs, converting each value by the target column's DataType. The
 * export methods write a header of config names, then one CRLF-ended line per Items row, with one
 * cell per config row taken from its Fix text or its mapped Items value. Separator and quoting
 * differ per export method. Progress goes to a CSVTranStepHandler after each parsed record or
 * written row. Readers need a seekable stream because parsing rewinds it, and writers close their
 * stream when done.
 */
using System;
using System.Text;
using System.Data;
using System.IO;
using SoldaNex.TypeLib;
using System.Collections;

namespace SoldaNex.TextLib
{
    public class CSVHelper
    {
        public CSVHelper()
        {
        }
        #region efficient parse CSV file
        /// <summary>
        /// Parse state that CSV2DataTable sets after each character and resets to LineHeader at the
        /// start of every line. The QuoteInField value is what makes the second quote of a doubled
        /// pair be kept as data.
        /// </summary>
        private enum CSVCharType
        {
            /// <summary>
            /// 尚未开始读取新的行，或者已经换行了。
            /// </summary>
            LineHeader = 0,
            /// <summary>
            /// 最后读取的字符是分隔符
            /// </summary>
            Delimiter = 1,
            /// <summary>
            /// 最后读取的字符是双引号并处于字段外部
            /// </summary>
            LeftQuote = 2,
            /// <summary>
            /// 最后读取的字符是双引号并且处于字段内部
            /// </summary>
            QuoteInField = 3,
            /// <summary>
            /// 最后读取的字符是关闭字段的
            /// </summary>
            RightQuote = 4,
            /// <summary>
            /// 最后读取的字符是字段中的一个字符
            /// </summary>
            FieldChar = 5
        };

        /// <summary>
        /// As below, for text with no quote character: every quote is data.
        /// </summary>
        public static DataTable CSV2DataTable(StreamReader dr, char delimiter, CSVTranStepHandler stepHandler)
        {
            // '\0' is passed as the quote, so only a NUL character in the text could open a quoted
            // field, and header names have NUL rather than quote marks trimmed from their ends.
            return CSV2DataTable(dr, delimiter, '\0', stepHandler);
        }

        /// <summary>
        /// Works in two passes: it counts every line, then rewinds and treats the first line as
        /// column names and each later line as data. Data characters go through a state machine
        /// whose open-field flag, current field and field list survive across lines, so a quoted
        /// field may span lines; the line break between those lines is not kept. Every stored row
        /// has exactly the header's column count.
        /// </summary>
        public static DataTable CSV2DataTable(StreamReader dr, char delimiter, char quote, CSVTranStepHandler stepHandler)
        {
            DataTable dt = new DataTable();
            // read the header line

            int recordIndex = 0;
            int lineIndex = 0;
            // Total number of lines including the header, counted before parsing and used only for
            // progress reports.
            int lineCount = 0;
            while (dr.ReadLine() != null)
            {
                lineCount++;
            }

            // Rewinds the underlying stream so the header can be read after counting, which needs
            // a seekable stream. On an empty stream the next ReadLine returns null, and the
            // TrimStart call that follows cannot take null.
            dr.BaseStream.Seek(0, SeekOrigin.Begin);

            // The rewind reads a byte order mark again as U+FEFF; it is not part of the first name.
            string oneLine = dr.ReadLine().TrimStart('\uFEFF');
            // Header names are split on every delimiter with no regard to quotes, so a delimiter
            // inside a quoted name splits it. Names that are blank after trimming create no
            // column.
            foreach (string item in oneLine.Split(delimiter))
            {
                if (item.Trim() != "")
                {
                    // Trims white space, then every leading and trailing quote char, so a header
                    // cell of space, "Price", space becomes Price.
                    string key = item.Trim().TrimStart(quote).TrimEnd(quote);
                    string colname = key;
                    int j = 1;
                    // A repeated name gets a numeric suffix counted from 1 on the bare name: a
                    // header Name,Name,Name gives the columns Name, Name1 and Name2.
                    while (dt.Columns.Contains(colname))
                    {
                        colname = key + (j++);
                    }
                    // Every column is typed string and accepts DBNull, although the parser only
                    // ever stores strings and uses "" for missing fields.
                    dt.Columns.Add(colname, typeof(string)).AllowDBNull = true;
                }
            }

            // recordIndex stays one past the number of rows added. For a four-line file the first
            // stored record reports (1, 3, 2, 4) to the step handler.
            recordIndex = 1;
            lineIndex = 1;

            // start read 
            if (dt.Columns.Count > 0)
            {
                // store one record
                ArrayList alFields = new ArrayList();

                bool isFieldStarted = false;

                // store field
                string curField = "";

                // Each pass is one physical line. A record is completed only at the end of a line
                // that leaves no quoted field open. A quoted field still open when the stream ends
                // is dropped along with the fields already gathered for its record.
                while ((oneLine = dr.ReadLine()) != null)
                {
                    lineIndex++;
                    // Reset at every line start. Within the line it records what the last
                    // character did.
                    CSVCharType virtualState = CSVCharType.LineHeader;

                    for (int i = 0; i < oneLine.Length; i++)
                    {
                        // True while another character follows on this line. For the line ab it is
                        // true at index 0 and false at index 1, where nextSymbol becomes '\0'.
                        bool isLeftTriByte = (i < (oneLine.Length - 1 - 0));
                        char nextSymbol = oneLine.Length > i + 1 ? oneLine[i + 1] : '\0';

                        // if read a quote
                        if (oneLine[i] == quote)
                        {
                            // Inside a quoted field a quote is either half of a doubled pair, a
                            // closing quote, or a literal quote, depending on the state and the
                            // next character.
                            if (isFieldStarted)
                            {
                                // if double quote
                                if (virtualState == CSVCharType.QuoteInField)
                                {
                                    // Second quote of a doubled pair: one quote is kept, so "a""b"
                                    // yields a"b.
                                    curField += oneLine[i];
                                    virtualState = CSVCharType.FieldChar;
                                    continue;
                                }
                                else if (isLeftTriByte)
                                {
                                    // if pre is second quote
                                    if (nextSymbol == quote)
                                    {
                                        // First quote of a doubled pair: it is dropped, and the
                                        // state makes the next quote be kept as data.
                                        virtualState = CSVCharType.QuoteInField;
                                        continue;
                                    }
                                    // if is right quote
                                    else if (nextSymbol == delimiter)
                                    {
                                        // A quote followed by the delimiter closes the field. The
                                        // field itself is stored when that delimiter is read in
                                        // the not-started branch below.
                                        virtualState = CSVCharType.RightQuote;
                                        isFieldStarted = false;
                                        continue;
                                    }
                                    else
                                    {
                                        // A lone quote followed by anything other than a quote or
                                        // the delimiter is kept as data and the field stays open.
                                        // Thus "a"b", reads as a"b.
                                        curField += oneLine[i];
                                        virtualState = CSVCharType.FieldChar;
                                        continue;
                                    }
                                }
                                else
                                {
                                    // A quote as the line's last character closes the field and
                                    // stores it at once, because no delimiter follows to do so.
                                    virtualState = CSVCharType.RightQuote;
                                    // end a field
                                    isFieldStarted = false;
                                    alFields.Add(curField);
                                    curField = "";
                                }
                            }
                            else
                            {
                                // Any quote outside a field opens quoted mode, even in the middle
                                // of a value. The quote itself is not kept, and characters already
                                // read stay in curField, so the line ab"c,d" gives the single
                                // field abc,d.
                                isFieldStarted = true;
                                virtualState = CSVCharType.LeftQuote;
                            }
                        }
                        else if (oneLine[i] == delimiter)
                        {
                            // A delimiter inside quotes is ordinary data.
                            if (isFieldStarted)
                            {
                                curField += oneLine[i];
                                virtualState = CSVCharType.FieldChar;
                            }
                            else
                            {

                                // Outside quotes the delimiter ends the current field, which may
                                // be empty: a,,b gives a, an empty field, and b.
                                alFields.Add(curField);
                                curField = "";
                                virtualState = CSVCharType.Delimiter;
                                isFieldStarted = false;
                            }
                        }
                        else
                        {
                            curField += oneLine[i];

                            // if is last tribyte
                            if (!isLeftTriByte && !isFieldStarted)
                            {

                                // An ordinary character that ends the line also ends the last
                                // field, unless a quoted field is open. A line ending in a
                                // delimiter never stores its trailing empty field here; the count
                                // checks below add it.
                                alFields.Add(curField);
                                curField = "";
                            }

                            virtualState = CSVCharType.FieldChar;
                        }
                    }

                    // if a record is end

                    if (alFields.Count > 0 && !isFieldStarted)
                    {
                        // A line that closes a record always yields exactly one row. A blank line,
                        // or a line that only continues an open quoted field, adds none.
                        bool isStepHandled = false;
                        // if field to much

                        if (alFields.Count >= dt.Columns.Count)
                        {
                            while (alFields.Count > dt.Columns.Count)
                            {
                                alFields.RemoveAt(alFields.Count - 1);
                            }
                            dt.Rows.Add(alFields.ToArray(typeof(string)) as string[]);

                            alFields.Clear();
                            curField = "";
                            recordIndex++;
                            isStepHandled = true;
                        }
                        // add the last field
                        else if (alFields.Count == dt.Columns.Count - 1)
                        {
                            alFields.Add(curField);
                            dt.Rows.Add(alFields.ToArray(typeof(string)) as string[]);

                            alFields.Clear();
                            curField = "";
                            recordIndex++;
                            isStepHandled = true;
                        }
                        else
                        {
                            // the last line in CSV file, add "" !!!
                            while (alFields.Count < dt.Columns.Count)
                            {
                                // Shorter records are padded with empty strings: with four
                                // columns, the line x gives x and three empty fields.
                                alFields.Add("");
                            }
                            dt.Rows.Add(alFields.ToArray(typeof(string)) as string[]);

                            alFields.Clear();
                            curField = "";
                            recordIndex++;
                            isStepHandled = true;
                        }
                        if (isStepHandled)
                        {
                            // The handler runs synchronously once per stored row, before the next
                            // line is read.
                            if (stepHandler != null)
                            {
                                // Records are counted from 1 without the header; the record
                                // count is the number of data lines, an upper bound when fields
                                // span lines. lineCount covers the whole file including the header.
                                stepHandler.Invoke(new CSVTranStepEventArgs(recordIndex - 1, lineCount - 1, lineIndex, lineCount));
                            }

                        }
                    }
                }
            }

            // If the header produced no columns, the data lines are never read and the table has
            // no rows.
            return dt;
        }
        #endregion
        #region CSV to Taobao
        /// <summary>
        /// Imports tab- or comma-separated text into tbData.Items. It picks the separator from the
        /// first line, parses with the double quote as the quote char, and turns each parsed row
        /// into a new Items row through the config mapping. The reader is not closed. notifyFunc is
        /// handed to the parser, so progress covers parsing but not the mapping loop.
        /// </summary>
        public static void CSV2Taobao(Stream csvStream, Encoding enc, SoldaNex.Data.CSVConfig csv,
            SoldaNex.Data.TBData tbData, CSVTranStepHandler notifyFunc)
        {
            StreamReader dr = new StreamReader(csvStream, enc);
            // Tab is the default. Comma wins only if splitting the first line on it gives strictly
            // more pieces: a, tab, b,c,d splits into 2 by tab and 3 by comma, so comma is used. A
            // tie keeps tab.
            char sep = '\t';
            // 猜出用哪个分隔符
            string oneLine = dr.ReadLine();
            if (oneLine != null)
            {
                string[] ts1 = oneLine.Split('\t');
                string[] ts2 = oneLine.Split(',');
                if (ts2.Length > ts1.Length)
                {
                    sep = ',';
                }
            }
            // 重新开始读取
            dr.BaseStream.Seek(0, SeekOrigin.Begin);
            // The reader has already buffered text past the first line, so that buffer is dropped
            // after the seek. Otherwise the parser would resume from the buffered text instead of
            // the start.
            dr.DiscardBufferedData();

            DataTable dtLines = CSV2DataTable(dr, sep, '"', notifyFunc);
            // A single column means the separator did not split the header, so the same reader is
            // parsed again with comma. CSV2DataTable seeks the stream back to the start by itself.
            if (dtLines.Columns.Count <= 1)
            {
                // 如果带分隔符的话，只能解析出一列数据，只能假设用逗号分隔
                dtLines = CSV2DataTable(dr, ',', '"', notifyFunc);
            }
            // 根据不IS同的情况构造DataSet。
            // 从CSV的第一行开始IS
            foreach (DataRow row in dtLines.Rows)
            {
                // One new Items row is built per parsed record and appended once all its columns
                // are set. Items columns that no CSV column maps to are left as NewItemsRow
                // created them.
                SoldaNex.Data.TBData.ItemsRow itemRow = tbData.Items.NewItemsRow();
                // 从CSV的第一列开始搜
                for (int i = 0; i < dtLines.Columns.Count; i++)
                {
                    // CSV中指定的一列数据
                    string csvColumn = dtLines.Columns[i].ColumnName;
                    // 从CSV拷贝出来的值
                    string csvValue = "";

                    if (!row.IsNull(csvColumn))
                        csvValue = row[csvColumn].ToString();
                    // 从配置文档里读这列数据应该放在哪里
                    string tborderColumn = GetCSVFieldByName(csv, csvColumn);

                    // 取出列号
                    int colNumber = -1;
                    if (tborderColumn != "")
                        colNumber = tbData.Items.Columns.IndexOf(tborderColumn);
                    // 判断Items的那一列，是什么数据格式的
                    if (colNumber >= 0)
                    {
                        // Conversion follows the target column's DataType. Any type other than
                        // int, decimal, DateTime and bool receives the text after StripDoubleQuot.
                        Type colType = tbData.Items.Columns[colNumber].DataType;
                        // 如果是int那就转成int
                        if (colType.Equals(typeof(int)))
                        {
                            itemRow[colNumber] = ConvertHelper.ParseInt(csvValue, 0);
                        }
                        // 转成decimal
                        else if (colType.Equals(typeof(decimal)))
                        {
                            itemRow[colNumber] = ConvertHelper.ParseDecimal(csvValue, 0);
                        }
                        // 转成datetime
                        else if (colType.Equals(typeof(DateTime)))
                        {
                            itemRow[colNumber] = ConvertHelper.ParseDateTime(
                                TextHelper.StripDoubleQuot(csvValue), DateTime.Now);
                        }
                        // 如果是bool那就转成int
                        else if (colType.Equals(typeof(bool)))
                        {
                            // A bool column is true when the ParseInt result is non-zero. Unlike
                            // GetCsvFieldValue, there is no special case for "y" here.
                            itemRow[colNumber] = (ConvertHelper.ParseInt(csvValue, 0) != 0);

                        }
                        else
                        {
                            // 看看是否要去掉 ", 在转换GBK－》UTF8时，这个过程会出问题（因为有可能遇到标准里没有的字）
                            itemRow[colNumber] = TextHelper.StripDoubleQuot(csvValue);
                        }
                    }
                }
                // 把Items的数据加进去
                tbData.Items.AddItemsRow(itemRow);
            }
        }

        #endregion

        #region taobao to CSV
        /// <summary>
        /// Writes tbData.Items as tab-separated text: a header of config names, then one CRLF-ended
        /// line per Items row with one cell per config row in config order. Closing the writer at
        /// the end also closes csvStream.
        /// </summary>
        public static void Taobao2CSV(Stream csvStream, SoldaNex.Data.CSVConfig csv,
            SoldaNex.Data.TBData tbData, Encoding enc, CSVTranStepHandler notifyFunc)
        {
            StreamWriter sw = new StreamWriter(csvStream, enc);

            // flag1 suppresses the separator before the first name. Names are written as is,
            // unquoted.
            bool flag1 = true;
            foreach (SoldaNex.Data.CSVConfig.CSVRow row in csv.CSV.Rows)
            {
                if (!flag1)
                {
                    sw.Write("\t");
                }
                sw.Write(row.Name);
                flag1 = false;
            }
            sw.Write("\r\n");

            // write content
            int rowCount = 0;
            foreach (SoldaNex.Data.TBData.ItemsRow row in tbData.Items.Rows)
            {
                bool flag = true;
                foreach (SoldaNex.Data.CSVConfig.CSVRow subrow in csv.CSV.Rows)
                {
                    if (!flag)
                    {
                        sw.Write("\t");
                    }
                    // A non-empty Fix is written verbatim, with no quotes or escaping. An empty
                    // Field gives an empty quoted cell, and otherwise the mapped Items value is
                    // written.
                    if (subrow.Fix != "")
                    {
                        sw.Write(subrow.Fix);
                    }
                    else if (subrow.Field == "")
                    {
                        sw.Write("\"\"");
                    }
                    else
                    {
                        int colIndex = tbData.Items.Columns.IndexOf(subrow.Field);
                        // A Field with no matching Items column, or a DBNull value, also gives an
                        // empty quoted cell.
                        if (colIndex >= 0 && !row.IsNull(colIndex))
                        {
                            object val = row[colIndex];
                            Type colType = tbData.Items.Columns[colIndex].DataType;

                            // 如果是int,decimal类型的话，则不用加引号
                            if (colType.Equals(typeof(int)) || colType.Equals(typeof(decimal)))
                            {
                                // Numbers are written unquoted, in the form the value's ToString
                                // gives.
                                sw.Write(val.ToString());
                            }
                            // 如果是字符它类型，则去掉制表符和换行符，同时把双引号转义为两个双引号
                            else
                            {
                                // Other values are quoted after tabs and line breaks are removed
                                // and quotes are doubled. The text say "hi", tab, now is written
                                // as "say ""hi""now".
                                sw.Write("\"" +
                                    val.ToString().Replace("\t", "").Replace("\r\n", "").Replace("\n", "").
                                    Replace("\r", "").Replace("\"", "\"\"") + "\"");
                            }
                        }
                        else
                        {
                            sw.Write("\"\"");
                        }
                    }
                    flag = false;
                }
                sw.Write("\r\n");
                rowCount++;
                if (notifyFunc != null)
                {
                    // Reports the number of rows written so far and Items.Count, with 0 for both
                    // line values.
                    notifyFunc.Invoke(new CSVTranStepEventArgs(rowCount, tbData.Items.Count, 0, 0));
                }
            }
            sw.Close();
        }
        #endregion


        #region taobao to Youa CSV
        /// <summary>
        /// Same layout as Taobao2CSV but comma-separated. The header names stay unquoted, while
        /// every data cell is quoted, numbers and Fix text included. Fix text is not escaped.
        /// </summary>
        public static void Youa2CSV(Stream csvStream, SoldaNex.Data.CSVConfig csv,
            SoldaNex.Data.TBData tbData, Encoding enc, CSVTranStepHandler notifyFunc)
        {
            StreamWriter sw = new StreamWriter(csvStream, enc);

            bool flag1 = true;
            foreach (SoldaNex.Data.CSVConfig.CSVRow row in csv.CSV.Rows)
            {
                if (!flag1)
                {
                    sw.Write(",");
                }
                sw.Write(row.Name);
                flag1 = false;
            }
            sw.Write("\r\n");

            // write content
            int rowCount = 0;
            foreach (SoldaNex.Data.TBData.ItemsRow row in tbData.Items.Rows)
            {
                bool flag = true;
                foreach (SoldaNex.Data.CSVConfig.CSVRow subrow in csv.CSV.Rows)
                {
                    if (!flag)
                    {
                        sw.Write(",");
                    }
                    if (subrow.Fix != "")
                    {
                        sw.Write("\"" + subrow.Fix + "\"");
                    }
                    else if (subrow.Field == "")
                    {
                        sw.Write("\"\"");
                    }
                    else
                    {
                        int colIndex = tbData.Items.Columns.IndexOf(subrow.Field);
                        if (colIndex >= 0 && !row.IsNull(colIndex))
                        {
                            object val = row[colIndex];
                            Type colType = tbData.Items.Columns[colIndex].DataType;
                            // The field name is checked before the type. ItemBigImg keeps only the
                            // file name without folder and extension, so pics/abc.jpg becomes
                            // "abc|-1|-1|-1". ItemPrice is multiplied by 100 and cast to int,
                            // which truncates toward zero: 12.345 gives 1234.5 and is written as
                            // "1234".
                            if (subrow.Field == "ItemBigImg")
                            {
                                // 将网站传入的"xxxxxx.jpg" 变成 "xxxxxx|-1|-1|-1"
                                sw.Write("\"" + Path.GetFileNameWithoutExtension(val.ToString()) + "|-1|-1|-1\"");
                            }
                            else if (subrow.Field == "ItemPrice")
                            {
                                // 价格乘以100后转成整数
                                sw.Write("\"" + ((int)(ConvertHelper.ParseDecimal(val,0) * (decimal)100)).ToString() + "\"");
                            }
                            else if (colType.Equals(typeof(int)) || colType.Equals(typeof(decimal)))
                            {
                                // Other numbers are quoted as well, unlike in the tab-separated
                                // export.
                                sw.Write("\"" + val.ToString() + "\"");
                            }
                            // 如果是字符它类型，则去掉制表符和换行符，同时把双引号转义为两个双引号
                            else
                            {
                                // Same cleaning as in Taobao2CSV: tabs and line breaks are removed
                                // and quotes are doubled.
                                sw.Write("\"" +
                                    val.ToString().Replace("\t", "").Replace("\r\n", "").Replace("\n", "").
                                    Replace("\r", "").Replace("\"", "\"\"") + "\"");
                            }
                        }
                        else
                        {
                            sw.Write("\"\"");
                        }
                    }
                    flag = false;
                }
                sw.Write("\r\n");
                rowCount++;
                if (notifyFunc != null)
                {
                    notifyFunc.Invoke(new CSVTranStepEventArgs(rowCount, tbData.Items.Count, 0, 0));
                }
            }
            sw.Close();
        }
        #endregion
        #region Youa CSV to taobao
        /// <summary>
        /// Imports comma-separated text with the double quote as quote char, without separator
        /// guessing, into tbData.Items. It uses the same conversions as CSV2Taobao, and the stream
        /// must be seekable.
        /// </summary>
        public static void CSV2Youa(Stream csvStream, Encoding enc, SoldaNex.Data.CSVConfig csv, SoldaNex.Data.TBData tbData, CSVTranStepHandler notifyFunc)
        {
            StreamReader dr = new StreamReader(csvStream, enc);
            DataTable dtLines = CSV2DataTable(dr, ',', '"', notifyFunc);
            // 根据不IS同的情况构造DataSet。
            // 从CSV的第一行开始IS
            foreach (DataRow row in dtLines.Rows)
            {
                SoldaNex.Data.TBData.ItemsRow itemRow = tbData.Items.NewItemsRow();
                // 从CSV的第一列开始搜
                for (int i = 0; i < dtLines.Columns.Count; i++)
                {
                    // CSV中指定的一列数据
                    string csvColumn = dtLines.Columns[i].ColumnName;
                    // 从CSV拷贝出来的值
                    string csvValue = "";

                    if (!row.IsNull(csvColumn))
                        csvValue = row[csvColumn].ToString();
                    // 从配置文档里读这列数据应该放在哪里

                    // 如果数据是卖家发布的照片的话，则贴过去
                    string tborderColumn = "";
                    // The column named 商品图片1 always targets ItemBigImg, overriding the config.
                    // Every other column goes through GetCSVFieldByName.
                    if (csvColumn == "商品图片1")
                        tborderColumn = "ItemBigImg";
                    else
                        tborderColumn = GetCSVFieldByName(csv, csvColumn);

                    // 取出列号
                    int colNumber = tbData.Items.Columns.IndexOf(tborderColumn);
                    // 判断Items的那一列，是什么数据格式的
                    if (colNumber >= 0)
                    {
                        Type colType = tbData.Items.Columns[colNumber].DataType;
                        // 如果是int那就转成int
                        if (colType.Equals(typeof(int)))
                        {
                            itemRow[colNumber] = ConvertHelper.ParseInt(csvValue, 0);
                        }
                        // 转成decimal
                        else if (colType.Equals(typeof(decimal)))
                        {
                            itemRow[colNumber] = ConvertHelper.ParseDecimal(csvValue, 0);
                        }
                        // 转成datetime
                        else if (colType.Equals(typeof(DateTime)))
                        {
                            itemRow[colNumber] = ConvertHelper.ParseDateTime(
                                TextHelper.StripDoubleQuot(csvValue), DateTime.Now);
                        }
                        // 如果是bool那就转成int
                        else if (colType.Equals(typeof(bool)))
                        {
                            itemRow[colNumber] = (ConvertHelper.ParseInt(csvValue, 0) != 0);

                        }
                        else
                        {
                            // 看看是否要去掉 ", 在转换GBK－》UTF8时，这个过程会出问题（因为有可能遇到标准里没有的字）
                            itemRow[colNumber] = TextHelper.StripDoubleQuot(csvValue);
                        }
                    }
                }
                // 把Items的数据加进去
                tbData.Items.AddItemsRow(itemRow);
            }
        }
        #endregion
        #region CSV to Paipai
        /// <summary>
        /// Same path as CSV2Youa without the image-column special case: comma separator, double
        /// quote, config mapping, and conversion by the Items column type.
        /// </summary>
        public static void CSV2Paipai(Stream csvStream, Encoding enc, SoldaNex.Data.CSVConfig csv,
            SoldaNex.Data.TBData tbData, CSVTranStepHandler notifyFunc)
        {
            StreamReader dr = new StreamReader(csvStream, enc);

            DataTable dtLines = CSV2DataTable(dr, ',', '"', notifyFunc);


            // 根据不IS同的情况构造DataSet。
            // 从CSV的第一行开始IS
            foreach (DataRow row in dtLines.Rows)
            {
                SoldaNex.Data.TBData.ItemsRow itemRow = tbData.Items.NewItemsRow();
                // 从CSV的第一列开始搜
                for (int i = 0; i < dtLines.Columns.Count; i++)
                {
                    // CSV中指定的一列数据
                    string csvColumn = dtLines.Columns[i].ColumnName;
                    // 从CSV拷贝出来的值
                    string csvValue = "";

                    if (!row.IsNull(csvColumn))
                        csvValue = row[csvColumn].ToString();
                    // 从配置文档里读这列数据应该放在哪里
                    string tborderColumn = GetCSVFieldByName(csv, csvColumn);

                    // 取出列号
                    int colNumber = tbData.Items.Columns.IndexOf(tborderColumn);
                    // 判断Items的那一列，是什么数据格式的
                    if (colNumber >= 0)
                    {
                        Type colType = tbData.Items.Columns[colNumber].DataType;
                        // 如果是int那就转成int
                        if (colType.Equals(typeof(int)))
                        {
                            itemRow[colNumber] = ConvertHelper.ParseInt(csvValue, 0);
                        }
                        // 转成decimal
                        else if (colType.Equals(typeof(decimal)))
                        {
                            itemRow[colNumber] = ConvertHelper.ParseDecimal(csvValue, 0);
                        }
                        // 转成datetime
                        else if (colType.Equals(typeof(DateTime)))
                        {
                            itemRow[colNumber] = ConvertHelper.ParseDateTime(
                                TextHelper.StripDoubleQuot(csvValue), DateTime.Now);
                        }
                        // 如果是bool那就转成int
                        else if (colType.Equals(typeof(bool)))
                        {
                            itemRow[colNumber] = (ConvertHelper.ParseInt(csvValue, 0) != 0);

                        }
                        else
                        {
                            // 看看是否要去掉 ", 在转换GBK－》UTF8时，这个过程会出问题（因为有可能遇到标准里没有的字）
                            itemRow[colNumber] = TextHelper.StripDoubleQuot(csvValue);
                        }
                    }
                }
                // 把Items的数据加进去
                tbData.Items.AddItemsRow(itemRow);
            }
        }
        #endregion

        #region taobao to Paipai
        /// <summary>
        /// Comma-separated export in which each header name is wrapped in quotes, while numbers and
        /// Fix text are written unquoted. The writer closes csvStream at the end.
        /// </summary>
        public static void Paipai2CSV(Stream csvStream, SoldaNex.Data.CSVConfig csv,
            SoldaNex.Data.TBData tbData, Encoding enc, CSVTranStepHandler notifyFunc)
        {
            StreamWriter sw = new StreamWriter(csvStream, enc);

            bool flag1 = true;
            foreach (SoldaNex.Data.CSVConfig.CSVRow row in csv.CSV.Rows)
            {
                if (!flag1)
                {
                    sw.Write(",");
                }
                sw.Write("\"" + row.Name + "\"");
                flag1 = false;
            }
            sw.Write("\r\n");

            // write content
            int rowCount = 0;
            foreach (SoldaNex.Data.TBData.ItemsRow row in tbData.Items.Rows)
            {
                bool flag = true;
                foreach (SoldaNex.Data.CSVConfig.CSVRow subrow in csv.CSV.Rows)
                {
                    if (!flag)
                    {
                        sw.Write(",");
                    }
                    // Unlike Taobao2CSV, a config row with neither Fix nor Field leaves the cell
                    // fully empty instead of writing a pair of quotes.
                    if (subrow.Fix != "")
                    {
                        sw.Write(subrow.Fix);
                    }
                    else if (subrow.Field != "")
                    {
                        int colIndex = tbData.Items.Columns.IndexOf(subrow.Field);
                        if (colIndex >= 0 && !row.IsNull(colIndex))
                        {
                            object val = row[colIndex];
                            Type colType = tbData.Items.Columns[colIndex].DataType;

                            // 如果是int,decimal类型的话，则不用加引号
                            if (colType.Equals(typeof(int)) || colType.Equals(typeof(decimal)))
                            {
                                sw.Write(val.ToString());
                            }
                            // 如果是字符它类型，则去掉换行符，同时把双引号转义为两个双引号
                            else
                            {
                                // Only line breaks are removed here: tabs stay in the text, and
                                // quotes are doubled.
                                sw.Write("\"" +
                                    val.ToString().Replace("\r\n", "").Replace("\n", "").
                                    Replace("\r", "").Replace("\"", "\"\"") + "\"");
                            }
                        }
                        else
                        {
                            sw.Write("\"\"");
                        }
                    }
                    flag = false;
                }
                sw.Write("\r\n");
                rowCount++;
                if (notifyFunc != null)
                {
                    notifyFunc.Invoke(new CSVTranStepEventArgs(rowCount, tbData.Items.Count, 0, 0));
                }
            }
            sw.Close();
        }
        #endregion
        #region CSV to Ebcn
        /// <summary>
        /// Same import path as CSV2Paipai: comma separator, double quote, config mapping, and type
        /// conversion.
        /// </summary>
        public static void CSV2Ebcn(Stream csvStream, Encoding enc, SoldaNex.Data.CSVConfig csv,
            SoldaNex.Data.TBData tbData, CSVTranStepHandler notifyFunc)
        {
            StreamReader dr = new StreamReader(csvStream, enc);

            DataTable dtLines = CSV2DataTable(dr, ',', '"', notifyFunc);


            // 根据不IS同的情况构造DataSet。
            // 从CSV的第一行开始IS
            foreach (DataRow row in dtLines.Rows)
            {
                SoldaNex.Data.TBData.ItemsRow itemRow = tbData.Items.NewItemsRow();
                // 从CSV的第一列开始搜
                for (int i = 0; i < dtLines.Columns.Count; i++)
                {
                    // CSV中指定的一列数据
                    string csvColumn = dtLines.Columns[i].ColumnName;
                    // 从CSV拷贝出来的值
                    string csvValue = "";

                    if (!row.IsNull(csvColumn))
                        csvValue = row[csvColumn].ToString();
                    // 从配置文档里读这列数据应该放在哪里
                    string tborderColumn = GetCSVFieldByName(csv, csvColumn);

                    // 取出列号
                    int colNumber = tbData.Items.Columns.IndexOf(tborderColumn);
                    // 判断Items的那一列，是什么数据格式的
                    if (colNumber >= 0)
                    {
                        Type colType = tbData.Items.Columns[colNumber].DataType;
                        // 如果是int那就转成int
                        if (colType.Equals(typeof(int)))
                        {
                            itemRow[colNumber] = ConvertHelper.ParseInt(csvValue, 0);
                        }
                        // 转成decimal
                        else if (colType.Equals(typeof(decimal)))
                        {
                            itemRow[colNumber] = ConvertHelper.ParseDecimal(csvValue, 0);
                        }
                        // 转成datetime
                        else if (colType.Equals(typeof(DateTime)))
                        {
                            itemRow[colNumber] = ConvertHelper.ParseDateTime(
                                TextHelper.StripDoubleQuot(csvValue), DateTime.Now);
                        }
                        // 如果是bool那就转成int
                        else if (colType.Equals(typeof(bool)))
                        {
                            itemRow[colNumber] = (ConvertHelper.ParseInt(csvValue, 0) != 0);

                        }
                        else
                        {
                            // 看看是否要去掉 ", 在转换GBK－》UTF8时，这个过程会出问题（因为有可能遇到标准里没有的字）
                            itemRow[colNumber] = TextHelper.StripDoubleQuot(csvValue);
                        }
                    }
                }
                // 把Items的数据加进去
                tbData.Items.AddItemsRow(itemRow);
            }
        }
        #endregion
        #region taobao to Ebcn
        /// <summary>
        /// Comma-separated export with unquoted header names and unquoted numbers. An empty Field
        /// with no Fix leaves the cell empty, and the writer closes csvStream at the end.
        /// </summary>
        public static void Ebcn2CSV(Stream csvStream, SoldaNex.Data.CSVConfig csv,
            SoldaNex.Data.TBData tbData, Encoding enc, CSVTranStepHandler notifyFunc)
        {
            StreamWriter sw = new StreamWriter(csvStream, enc);

            bool flag1 = true;
            foreach (SoldaNex.Data.CSVConfig.CSVRow row in csv.CSV.Rows)
            {
                if (!flag1)
                {
                    sw.Write(",");
                }
                sw.Write(row.Name);
                flag1 = false;
            }
            sw.Write("\r\n");

            // write content
            int rowCount = 0;
            foreach (SoldaNex.Data.TBData.ItemsRow row in tbData.Items.Rows)
            {
                bool flag = true;
                foreach (SoldaNex.Data.CSVConfig.CSVRow subrow in csv.CSV.Rows)
                {
                    if (!flag)
                    {
                        sw.Write(",");
                    }
                    if (subrow.Fix != "")
                    {
                        // A Fix of now, in any letter case, is replaced by the local time when the
                        // cell is written, using an unpadded month and day and a 24-hour clock.
                        // Any other Fix text is written verbatim.
                        if(subrow.Fix.ToLower()=="now")
                            sw.Write(DateTime.Now.ToString("yyyy-M-d HH:mm:ss"));
                        else
                            sw.Write(subrow.Fix);
                    }
                    else if (subrow.Field != "")
                    {
                        int colIndex = tbData.Items.Columns.IndexOf(subrow.Field);
                        if (colIndex >= 0 && !row.IsNull(colIndex))
                        {
                            object val = row[colIndex];
                            Type colType = tbData.Items.Columns[colIndex].DataType;

                            // 如果是int,decimal类型的话，则不用加引号
                            if (colType.Equals(typeof(int)) || colType.Equals(typeof(decimal)))
                            {
                                sw.Write(val.ToString());
                            }
                            // 图片url字串
                            else if (subrow.Field == "ItemBigImg")
                            {
                                // The numeric test comes first. A non-numeric ItemBigImg value is
                                // written raw, with no quotes or escaping.
                                sw.Write(val.ToString());
                            }
                            // 如果是字符它类型，则去掉换行符，同时把双引号转义为两个双引号
                            else
                            {
                                // Other text is quoted with line breaks removed and quotes
                                // doubled; tabs are kept.
                                sw.Write("\"" +
                                    val.ToString().Replace("\r\n", "").Replace("\n", "").
                                    Replace("\r", "").Replace("\"", "\"\"") + "\"");
                            }
                        }
                        else
                        {
                            sw.Write("\"\"");
                        }
                    }
                    flag = false;
                }
                sw.Write("\r\n");
                rowCount++;
                if (notifyFunc != null)
                {
                    notifyFunc.Invoke(new CSVTranStepEventArgs(rowCount, tbData.Items.Count, 0, 0));
                }
            }
            sw.Close();
        }
        #endregion
        #region common function
        /// <summary>
        /// 取得CSV对应字符的配置属性
        /// </summary>
        /// <param name="csv"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        static string GetCSVFieldByName(SoldaNex.Data.CSVConfig csv, string name)
        {
            // Scans the config rows in order, and the first row whose Name equals name exactly,
            // case included, wins. No match returns "", which the callers treat as unmapped.
            foreach (SoldaNex.Data.CSVConfig.CSVRow row in csv.CSV.Rows)
            {
                if (row.Name == name)
                {
                    return row.Field;
                }
            }
            return "";
        }

        /// <summary>
        /// 读取CSV内容根据指定类型转换为正确的数据类型
        /// </summary>
        /// <param name="fieldType"></param>
        /// <param name="v"></param>
        /// <param name="quote">如果quote不等于空字符，说明要去掉引号</param>
        /// <returns></returns>
        public static object GetCsvFieldValue(Type fieldType, string v, string quote)
        {
            // 如果是int那就转成int
            if (fieldType.Equals(typeof(int)))
            {
                return ConvertHelper.ParseInt(v, 0);
            }
            // 转成decimal
            else if (fieldType.Equals(typeof(decimal)))
            {
                return ConvertHelper.ParseDecimal(v, 0);
            }
            // 转成datetime
            else if (fieldType.Equals(typeof(DateTime)))
            {
                // Unlike the import methods, DateTime text is not passed through StripDoubleQuot
                // here.
                return ConvertHelper.ParseDateTime(v, DateTime.Now);
            }
            // 如果是bool那就转成int
            else if (fieldType.Equals(typeof(bool)))
            {
                // y in any letter case, with surrounding spaces ignored, counts as true; anything
                // else is true only when ParseInt gives non-zero. A null v skips the y check.
                if (v != null && v.Trim().ToLower()=="y")
                {
                    return true;
                }
                return (ConvertHelper.ParseInt(v, 0) != 0);

            }
            else
            {
                // Only quote[0] is used, and every repeated copy of it is removed from both ends:
                // with the quote ", the text ""x"" becomes x, while inner quotes stay.
                if (quote != "")
                {
                    // 看看是否要去掉 ", 在转换GBK－》UTF8时，这个过程会出问题（因为有可能遇到标准里没有的字）
                    return v.TrimStart(quote[0]).TrimEnd(quote[0]);
                }
                else
                {
                    return v;
                }
            }

        }
        #endregion
    }
}
