/*
 * A text column that draws an image before each cell's text and, while a cell is edited, shows an
 * ImagePanel of image items below it. Handlers of SetImage supply both the image for painting and
 * the items for the panel through DataGridImageCellEventArgs; on commit, handlers of GetImage
 * receive the panel's items back. Edit shows the panel and subscribes to the grid's Scroll event;
 * leaving the panel, scrolling or aborting hides it and removes that subscription. A single panel
 * is shared by every row and is added to the grid when the column is attached to it.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Data;
using System.Windows.Forms;

namespace SoldaNex.UI
{
    /// <summary>
    /// Holds only an image file path; nothing in this type loads or checks the file.
    /// </summary>
    public class DataGridImageItem
    {
        public DataGridImageItem()
        {
        }

        private string _ImageFile;
        public string ImageFile
        {
            get { return _ImageFile; }
            set { _ImageFile = value; }
        }

    }
    public class DataGridImageCellEventArgs : System.EventArgs
    {
        private string _column;
        private int _row;
        private Image _image;
        /// <summary>
        /// Starts as an empty list, so SetImage handlers can add items without creating one.
        /// </summary>
        private ArrayList _imageItems = new ArrayList();
        public DataGridImageCellEventArgs(string ColumnName, int RowNum)
        {
            Column = ColumnName;
            Row = RowNum;
        }

        public Image Image
        {
            get { return _image; }
            set { _image = value; }
        }

        public ArrayList ImageItems
        {
            get { return _imageItems; }
            set { _imageItems = value; }
        }

        public string Column
        {
            get { return _column; }
            set { _column = value; }
        }
        public int Row
        {
            get { return _row; }
            set { _row = value; }
        }
        public int Number
        {
            get { return 1; }
        }
    }

    public class DataGridImageBarColumn : DataGridTextBoxColumn
    {

        /// <summary>
        /// One panel serves every row; it is added to the grid's controls in SetDataGridInColumn
        /// and repositioned on each edit.
        /// </summary>
        private ImagePanel pnlImg;
        /// <summary>
        /// Set when editing starts and cleared by Commit or Abort, so GetImage is raised at most
        /// once per edit.
        /// </summary>
        private bool edit;
        public DataGridImageBarColumn()
        {
            pnlImg = new ImagePanel();
            this.pnlImg.Visible = false;
            this.pnlImg.Leave += new EventHandler(pnlImg_Leave);

            edit = false;
        }
        // declare an event
        public event FormatImageCellEventHandler SetImage;
        public event FormatImageCellEventHandler GetImage;
        private int _rowNum = -1;

        /// <summary>
        /// Cells that are not visible are not edited at all; no panel is shown for them.
        /// </summary>
        protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
        {
            if (cellIsVisible)
            {
                if (SetImage != null)
                {
                    DataGridImageCellEventArgs e = new DataGridImageCellEventArgs(this.MappingName, rowNum);
                    SetImage(this, e);
                    // The panel takes the items the SetImage handler put into e.ImageItems and
                    // lays them out before it is shown.
                    pnlImg.ImageItems = e.ImageItems;
                    pnlImg.LayoutImages();
                }
                GetColumnValueAtRow(source, rowNum);
                // Subscribing on each edit is balanced by HideImgPanel, which removes one matching
                // Scroll handler each time the panel is hidden.
                this.DataGridTableStyle.DataGrid.Scroll += new EventHandler(DataGrid_Scroll);
                pnlImg.Parent = DataGridTableStyle.DataGrid;
                pnlImg.Visible = true;
                pnlImg.BringToFront();
                pnlImg.Focus();
                // Registers the panel as the editing control so the grid later calls Commit or
                // Abort for this column.
                ComboStartEditing(pnlImg, EventArgs.Empty);
                //Adjust the bounds
                if (bounds.Left + pnlImg.Width > DataGridTableStyle.DataGrid.Width)
                {
                    pnlImg.Left = bounds.Left - pnlImg.Width + 33;
                }
                else
                {
                    pnlImg.Left = bounds.Left;
                }
                pnlImg.Top = bounds.Top + bounds.Height;
                _rowNum = rowNum;
            }
        }
        private void HideImgPanel()
        {
            pnlImg.Hide();
            this.DataGridTableStyle.DataGrid.Scroll -= new EventHandler(DataGrid_Scroll);
        }
        /// <summary>
        /// SetImage is raised on every paint to get the image. Rows that are not DataRowView draw
        /// nothing. For a non-null value and image, the image is drawn 16 pixels in and the text starts after
        /// it.
        /// </summary>
        protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
        {
            // formatting the cell content
            DataGridImageCellEventArgs e = new DataGridImageCellEventArgs(this.MappingName, rowNum);
            if (SetImage != null)
            {
                SetImage(this, e);
            }
            DataRowView rv = source.List[rowNum] as DataRowView;
            if (rv == null) return;
            Rectangle displayBounds = bounds;
            if (!rv.Row.IsNull(this.MappingName) && e.Image != null)
            {
                int offSet = 16;
                g.FillRectangle(Brushes.White, bounds);
                g.DrawImage(e.Image, bounds.Location.X + offSet, bounds.Location.Y);
                // The text starts 32 pixels right of the cell and loses 33 pixels of width; e.g. X
                // 10, width 100 becomes X 42, width 67, 2 pixels lower.
                displayBounds = new Rectangle(bounds.X + 16 + offSet, bounds.Y + 2,
                    bounds.Width - 17 - offSet, bounds.Height);
            }

            base.Paint(g, displayBounds, source, rowNum, backBrush, foreBrush, alignToRight);
        }

        private void ComboStartEditing(object sender, EventArgs e)
        {
            edit = true;
            ColumnStartedEditing((Control)sender);
        }

        

        protected override void SetDataGridInColumn(DataGrid value)
        {
            // The panel must be a grid child before Edit sets its Parent and position relative to
            // the grid.
            value.Controls.Add(this.pnlImg);
            base.SetDataGridInColumn(value);
        }

        /// <summary>
        /// Clearing edit first stops a later Commit from raising GetImage; the cell is then
        /// repainted and the panel hidden.
        /// </summary>
        protected override void Abort(int rowNum)
        {
            edit = false;
            Invalidate();
            HideImgPanel();
        }



        /// <summary>
        /// Always returns true and writes nothing to the data source itself; saving the items is
        /// left to GetImage handlers.
        /// </summary>
        protected override bool Commit(CurrencyManager source, int rowNum)
        {
            if (edit)
            {
                edit = false;
                if (GetImage != null)
                {
                    DataGridImageCellEventArgs e = new DataGridImageCellEventArgs(this.MappingName, rowNum);
                    e.ImageItems = pnlImg.ImageItems;

                    GetImage(this, e);
                }
            }
            return true;
        }



        /// <summary>
        /// The base call still runs, but callers of this method get an empty string whatever the
        /// column holds.
        /// </summary>
        protected override object GetColumnValueAtRow(CurrencyManager source, int rowNum)
        {
            base.GetColumnValueAtRow(source, rowNum);
            return "";
        }

        protected override void SetColumnValueAtRow(CurrencyManager source, int rowNum, object value)
        {
            base.SetColumnValueAtRow(source, rowNum, value);
        }

        private void pnlImg_Leave(object sender, EventArgs e)
        {
            // Hiding only a visible panel keeps the Scroll unsubscription paired with the
            // subscription made in Edit.
            if (this.pnlImg.Visible)
            {
                this.HideImgPanel();
            }

        }

        private void DataGrid_Scroll(object sender, EventArgs e)
        {
            if (this.pnlImg.Visible)
            {
                this.HideImgPanel();
            }
        }

        
        
    }
}
