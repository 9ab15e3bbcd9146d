/*
 * Builds a read-only grid of text cells from a Table's rows inside an Android view group. A header
 * row sits in its own layout above a scroll view, so only the data rows scroll. Header and body
 * cells use the same per-column weights, which keeps the two separate tables lined up. Init builds
 * all views in one pass and records which data Row each on-screen row came from, so one shared
 * click handler can raise RowClick with that Row. Dispose releases the container views that Init
 * created.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using ForIT.Cloud.REST;
using System;
using System.Collections.Generic;

namespace DorviVex.Mobile
{
    public class DataGridView:IDisposable
    {
        /// <summary>
        /// Padding is applied to all four sides of every header and body cell. It is read only
        /// inside Init, so it must be set before Init is called; the same holds for
        /// HeaderBackColor.
        /// </summary>
        public int CellPadding { get; set; } = 5;
        public Color HeaderBackColor { get; set; } = Color.Silver;
        private ScrollView scrollView;
        private LinearLayout layoutHeader;
        private TableLayout tableLayout, tableLayoutHeader;
        private List<ViewGroup.LayoutParams> layoutParams = new List<ViewGroup.LayoutParams>();
        /// <summary>
        /// Maps each TableRow created in Init back to its source Row, so Row_Click can recover the
        /// data from the clicked view.
        /// </summary>
        private Dictionary<TableRow, Row> tags = new Dictionary<TableRow, Row>();
        public event EventHandler<DataGridViewRowClickEventArgs> RowClick;
        /// <summary>
        /// Disposes the header table, header layout, body table and scroll view, each along with
        /// its layout parameters. Each field is then set to null, so a second call skips every
        /// block.
        /// </summary>
        public void Dispose()
        {
            if (tableLayoutHeader != null)
            {
                if (tableLayoutHeader.LayoutParameters != null)
                    tableLayoutHeader.LayoutParameters.Dispose();
                tableLayoutHeader.Dispose();
                tableLayoutHeader = null;
            }
            if (layoutHeader != null)
            {
                if (layoutHeader.LayoutParameters != null)
                    layoutHeader.LayoutParameters.Dispose();
                layoutHeader.Dispose();
                layoutHeader = null;
            }
            if (tableLayout != null)
            {
                if (tableLayout.LayoutParameters != null)
                    tableLayout.LayoutParameters.Dispose();
                tableLayout.Dispose();
                tableLayout = null;
            }
            if (scrollView != null)
            {
                if (scrollView.LayoutParameters != null)
                    scrollView.LayoutParameters.Dispose();
                scrollView.Dispose();
                scrollView = null;
            }
        }
        /// <summary>
        /// The optional progressBar is incremented once per data row, so its Max should be set to
        /// the row count beforehand. The header is added to parent before the scroll view, which
        /// places it first.
        /// </summary>
        public void Init(ViewGroup parent, Table table, DataGridViewColumn[] columns,ProgressBar progressBar)
        {
            layoutHeader = new LinearLayout(parent.Context);
            layoutHeader.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
            parent.AddView(layoutHeader);
            scrollView = new ScrollView(parent.Context);
            scrollView.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            tableLayoutHeader = new TableLayout(layoutHeader.Context);
            tableLayoutHeader.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
            tableLayoutHeader.StretchAllColumns = true;
            {
                TableRow tableRowHeader = new TableRow(tableLayoutHeader.Context);
                for (int j = 0; j < columns.Length; j++)
                {
                    TextView textHeader = new TextView(tableRowHeader.Context);
                    textHeader.Text = columns[j].Header;
                    textHeader.SetPadding(CellPadding, CellPadding, CellPadding, CellPadding);
                    textHeader.SetBackgroundColor(HeaderBackColor);
                    textHeader.SetTextColor(Color.Black);
                    // A width of 0 with a weight splits the row width by weight. For example,
                    // weights 1 and 3 give the first column a quarter of the width in both the
                    // header and the body.
                    textHeader.LayoutParameters = new TableRow.LayoutParams(0, ViewGroup.LayoutParams.MatchParent, columns[j].Weight);
                    textHeader.Gravity = columns[j].HAlignToGravity();
                    tableRowHeader.AddView(textHeader);
                }
                tableLayoutHeader.AddView(tableRowHeader);
                layoutHeader.AddView(tableLayoutHeader);
            }
            tableLayout = new TableLayout(scrollView.Context);
            tableLayout.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
            tableLayout.StretchAllColumns = true;

            foreach (Row r in table.Rows)
            {
                if (progressBar != null)
                {
                    progressBar.Progress++;
                    progressBar.Invalidate();
                }

                TableRow tableRow = new TableRow(tableLayout.Context);
                foreach (DataGridViewColumn column in columns)
                {
                    TextView text = new TextView(tableRow.Context);
                    // The cell text is the row's value for this column, formatted with the
                    // column's Format string.
                    text.Text = r[column.ColumnName].FormatValue(column.Format);
                    text.SetPadding(CellPadding, CellPadding, CellPadding, CellPadding);
                    text.LayoutParameters = new TableRow.LayoutParams(0, ViewGroup.LayoutParams.MatchParent, column.Weight);
                    text.Gravity = column.HAlignToGravity();
                    tableRow.AddView(text);
                }
                tableRow.Clickable = true;
                // Every row shares this handler; the entry in tags on the next line is what tells
                // the handler which Row was clicked.
                tableRow.Click += Row_Click;
                tags[tableRow] = r;
                tableLayout.AddView(tableRow);
            }
            scrollView.AddView(tableLayout);
            // The scroll view is added last, so it comes after the header in parent.
            parent.AddView(scrollView);
        }
        /// <summary>
        /// Looks up the clicked TableRow in tags and forwards its Row. If no handler is subscribed
        /// to RowClick, the click does nothing.
        /// </summary>
        private void Row_Click(object sender, EventArgs e)
        {
            TableRow tableRow = sender as TableRow;
            Row r = tags[tableRow];
            RowClick?.Invoke(this, new DataGridViewRowClickEventArgs(r));
        }
    }
    /// <summary>
    /// Carries the data Row of a clicked grid row; the Row cannot be changed after construction.
    /// </summary>
    public class DataGridViewRowClickEventArgs : EventArgs
    {
        public Row Row { get; private set; }
        public DataGridViewRowClickEventArgs(Row row)
        {
            this.Row = row;
        }
    }
    public class DataGridViewColumn
    {
        public enum ColumnAlign
        {
            Left,Center,Right
        }
        public ColumnAlign HAlign { get; set; }
        /// <summary>
        /// Combines the column's horizontal alignment with vertical centering. Any value outside
        /// the three enum members falls back to Start only.
        /// </summary>
        internal GravityFlags HAlignToGravity()
        {
            switch (HAlign)
            {
                case ColumnAlign.Left:return GravityFlags.Left|GravityFlags.CenterVertical;
                case ColumnAlign.Center:return GravityFlags.Center|GravityFlags.CenterVertical;
                case ColumnAlign.Right:return GravityFlags.Right|GravityFlags.CenterVertical;
                default:return GravityFlags.Start;
            }
        }
        public string ColumnName { get; set; } = "";
        public string Header { get; set; } = "";
        /// <summary>
        /// With every column left at weight 1, all columns get an equal share of the width.
        /// </summary>
        public float Weight { get; set; } = 1;
        /// <summary>
        /// The empty default is passed to the cell formatting call when no format is chosen.
        /// </summary>
        public string Format { get; set; } = "";
    }
}
