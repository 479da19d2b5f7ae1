/*
 * Turns column-configuration rows of a dataConfig dataset into DataGrid column styles, and reads,
 * copies or resets the column rows that belong to one named table. GetSortedColumnConfigRows
 * selects filtered, sorted columnConfig rows and keeps only those linked to the table's
 * tableConfig row through the "tableConfig_columnConfig" relation. Its result is the list that
 * CreateDataGridStyleFromConfigRows expects, and that list's order becomes the column order.
 * CopyColumnConfigData and ResetColumnConfigData change only the visible and sort fields of the
 * table's column rows, which later decide what those two methods return.
 */
using System.Collections;
using System.Windows.Forms;
using SoldaNex.Data;
using System.Data;

namespace SoldaNex.UI
{
    public sealed class DataConfigHelper
    {
        /// <summary>
        /// Passes true for useCulture; the result is the same as calling the four-argument overload
        /// directly.
        /// </summary>
        public static DataGridTableStyle CreateDataGridStyleFromConfigRows(ArrayList configRows,
            MouseEventHandler gridClickHandler, string table)
        {
            return CreateDataGridStyleFromConfigRows(configRows, gridClickHandler, table, true);
        }

        public static DataGridTableStyle CreateDataGridStyleFromConfigRows(ArrayList configRows,
            MouseEventHandler gridClickHandler, string table, bool useCulture)
        {
            DataGridTableStyle tableStyle = new DataGridTableStyle();
            
            // Each element is cast to columnConfigRow by the foreach, so a list holding any other
            // type throws InvalidCastException.
            foreach (dataConfig.columnConfigRow row in configRows)
            {
                if (row.visible)//Insert visible column only
                {
                    DataGridColumnStyle columnStyle = null;
                    // The null check comes first because reading a null typed-dataset column
                    // throws; a null or non-"bool" type falls back to a text column.
                    if (!row.IscolumnTypeNull() && row.columnType == "bool")
                    {
                        // AllowNull false keeps the checkbox to two states, and null cells are
                        // drawn with the "FALSE" text.
                        columnStyle = new DataGridBoolColumn();
                        ((DataGridBoolColumn)columnStyle).AllowNull = false;
                        columnStyle.NullText = "FALSE";
                    }
                    else
                    {
                        columnStyle = new DataGridTextBoxColumn();
                        columnStyle.NullText = "";
                    }

                    if (gridClickHandler != null)
                    {
                        // Only text columns get the mouse handler, attached to their edit TextBox;
                        // checkbox columns get none.
                        if (columnStyle is DataGridTextBoxColumn)
                        {
                            ((DataGridTextBoxColumn)columnStyle).TextBox.MouseDown += gridClickHandler;
                        }
                    }

                    columnStyle.MappingName = row.columnName;
                    columnStyle.HeaderText = row.displayName;
                    columnStyle.Alignment = HorizontalAlignment.Center;

                    // A width of 0 means no width was configured, so the column keeps the grid's
                    // default width.
                    if (row.width != 0)
                    {
                        columnStyle.Width = row.width;
                    }
                    // An empty format leaves the text column unformatted; checkbox columns ignore
                    // format entirely.
                    if (row.format != "" && columnStyle is DataGridTextBoxColumn)
                    {
                        ((DataGridTextBoxColumn)columnStyle).Format = row.format;
                    }
                    // Columns are added in list order, so a list sorted by
                    // GetSortedColumnConfigRows also sets the left-to-right display order.
                    tableStyle.GridColumnStyles.Add(columnStyle);

                }
            }
            return tableStyle;
        }

        /// <summary>
        /// The first tableConfig row whose tableName equals table is used; later rows with the same
        /// name are ignored.
        /// </summary>
        public static ArrayList GetSortedColumnConfigRows(dataConfig dc, string table, string filter, string sort)
        {
            dataConfig.tableConfigRow tcRow = null;
            foreach (dataConfig.tableConfigRow tRow in dc.tableConfig.Rows)
            {
                if (tRow.tableName == table)
                {
                    tcRow = tRow;
                    break;
                }
            }
            DataRow[] matchRow = tcRow.GetChildRows(dc.Relations["tableConfig_columnConfig"]);
            // Select runs over the whole columnConfig table, so filter and sort apply to every
            // table's rows before they are narrowed down below.
            DataRow[] foundRow = dc.columnConfig.Select(filter, sort);

            ArrayList returnRow = new ArrayList();

            // Keeping the Select order means the sort expression survives; e.g. Select returns
            // rows A,B,C and the table owns C and A, so the result is C,A.
            foreach (DataRow row in foundRow)
            {
                if (ContainDataRow(row, matchRow))
                {
                    returnRow.Add(row);
                }
            }
            return returnRow;
        }

        /// <summary>
        /// Source and destination column rows are paired by position in their child-row arrays, not
        /// by column name, so both tables need their columns in the same order.
        /// </summary>
        public static void CopyColumnConfigData(dataConfig dcSrc, dataConfig dcDst, string table)
        {
            dataConfig.tableConfigRow tcRowSrc = null;
            foreach (dataConfig.tableConfigRow tRow in dcSrc.tableConfig.Rows)
            {
                if (tRow.tableName == table)
                {
                    tcRowSrc = tRow;
                    break;
                }
            }
            dataConfig.tableConfigRow tcRowDst = null;
            foreach (dataConfig.tableConfigRow tRow in dcDst.tableConfig.Rows)
            {
                if (tRow.tableName == table)
                {
                    tcRowDst = tRow;
                    break;
                }
            }
            DataRow[] matchRowSrc = tcRowSrc.GetChildRows(dcSrc.Relations["tableConfig_columnConfig"]);
            DataRow[] matchRowDst = tcRowDst.GetChildRows(dcDst.Relations["tableConfig_columnConfig"]);
            dataConfig.columnConfigRow ccRowSrc;
            dataConfig.columnConfigRow ccRowDst;
            for (int i = 0; i < matchRowSrc.Length; i++)
            {
                ccRowSrc = (dataConfig.columnConfigRow)matchRowSrc[i];
                ccRowDst = (dataConfig.columnConfigRow)matchRowDst[i];
                // Source rows whose visible or sort is null are skipped and the paired destination
                // row keeps its values.
                if (!ccRowSrc.IsvisibleNull() && !ccRowSrc.IssortNull())
                {
                    ccRowDst.sort = ccRowSrc.sort;
                    ccRowDst.visible = ccRowSrc.visible;
                }
            }
        }

        /// <summary>
        /// Every column row of the table ends up hidden with sort 0, so a following
        /// CreateDataGridStyleFromConfigRows call over those rows adds no columns.
        /// </summary>
        public static void ResetColumnConfigData(dataConfig dc, string table)
        {
            dataConfig.tableConfigRow tcRow=null;
            foreach (dataConfig.tableConfigRow tRow in dc.tableConfig.Rows)
            {
                if (tRow.tableName == table)
                {
                    tcRow = tRow;
                    break;
                }
            }
            DataRow[] matchRow = tcRow.GetChildRows(dc.Relations["tableConfig_columnConfig"]);
            dataConfig.columnConfigRow ccRow;
            foreach (DataRow objRow in matchRow)
            {
                ccRow = (dataConfig.columnConfigRow)objRow;
                ccRow.sort = 0;
                ccRow.visible = false;
            }
        }

        /// <summary>
        /// Compares by reference, so only the same DataRow object matches, not a row with equal
        /// values; the scan is linear in the array length.
        /// </summary>
        private static bool ContainDataRow(DataRow rowFind, DataRow[] rows)
        {
            foreach (DataRow row in rows)
            {
                if (row == rowFind)
                {
                    return true;
                }
            }
            return false;
        }

    }
}
