// Stand-in for ComponentOne C1FlexGrid for WinForms (C1.Win.C1FlexGrid): only the members HumiCalc
// calls, written from its callers and built on the real WinForms DataGridView.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid
{
    /// <summary>Whether the user may drag rows or columns.</summary>
    public enum AllowDraggingEnum
    {
        None
    }

    /// <summary>
    /// A grid on a DataGridView. Row 0 is the header row (the column captions); grid row r is the
    /// view's row r - 1. Columns come from ColumnInfo: "Caption,Width" entries separated by '|'.
    /// </summary>
    public class C1FlexGrid : DataGridView
    {
        private string m_columnInfo = "";
        private int m_rowCount = 1;

        /// <summary>Creates an empty, read-only-looking grid.</summary>
        public C1FlexGrid()
        {
            Rows = new RowCollection(this);
            Cols = new ColumnCollection(this);
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToResizeRows = false;
            RowHeadersVisible = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        }

        /// <summary>The rows, the header row included.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new RowCollection Rows { get; private set; }

        /// <summary>The columns.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ColumnCollection Cols { get; private set; }

        /// <summary>Stored; the view never offers a new-row line.</summary>
        public bool AllowAddNew { get; set; }

        /// <summary>Stored, otherwise ignored.</summary>
        public AllowDraggingEnum AllowDragging { get; set; }

        /// <summary>Whether cells can be edited.</summary>
        public bool AllowEditing
        {
            get => !ReadOnly;
            set => ReadOnly = !value;
        }

        /// <summary>Whether Ctrl+C copies the selection.</summary>
        public bool AutoClipboard
        {
            get => ClipboardCopyMode != DataGridViewClipboardCopyMode.Disable;
            set => ClipboardCopyMode = value ? DataGridViewClipboardCopyMode.EnableWithoutHeaderText : DataGridViewClipboardCopyMode.Disable;
        }

        /// <summary>The columns as "Caption,Width|Caption,Width|..."; sets Cols.Count.</summary>
        public string ColumnInfo
        {
            get => m_columnInfo;
            set
            {
                m_columnInfo = value ?? "";
                Columns.Clear();
                foreach (string entry in m_columnInfo.Split('|'))
                {
                    int comma = entry.LastIndexOf(',');
                    int width;
                    DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
                    column.SortMode = DataGridViewColumnSortMode.NotSortable;
                    column.HeaderText = comma < 0 ? entry : entry.Substring(0, comma);
                    if (comma >= 0 && int.TryParse(entry.Substring(comma + 1), out width))
                    {
                        column.Width = Math.Max(width, 2);
                    }
                    Columns.Add(column);
                }
                Rows.Count = m_rowCount;
            }
        }

        /// <summary>Style text (stored, otherwise ignored).</summary>
        public string StyleInfo { get; set; }

        /// <summary>Selects the cell at a grid row (1 or more) and column.</summary>
        public void Select(int row, int col)
        {
            ClearSelection();
            if (row >= 1 && row < Rows.Count && col >= 0 && col < Cols.Count)
            {
                base.Rows[row - 1].Cells[col].Selected = true;
            }
        }

        /// <summary>Cells take the grid's back colour.</summary>
        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            BackgroundColor = BackColor;
            DefaultCellStyle.BackColor = BackColor;
        }

        /// <summary>The grid's rows.</summary>
        public class RowCollection
        {
            private readonly C1FlexGrid m_grid;

            internal RowCollection(C1FlexGrid grid)
            {
                m_grid = grid;
            }

            /// <summary>The number of rows, the header row included.</summary>
            public int Count
            {
                get => m_grid.m_rowCount;
                set
                {
                    m_grid.m_rowCount = Math.Max(1, value);
                    if (m_grid.ColumnCount == 0)
                    {
                        return;
                    }
                    DataGridViewRowCollection rows = ((DataGridView)m_grid).Rows;
                    while (rows.Count > m_grid.m_rowCount - 1)
                    {
                        rows.RemoveAt(rows.Count - 1);
                    }
                    if (rows.Count < m_grid.m_rowCount - 1)
                    {
                        rows.Add(m_grid.m_rowCount - 1 - rows.Count);
                    }
                }
            }

            /// <summary>
            /// The default row height in pixels; never less than a line of the grid's font and the
            /// cell's borders, below which the view draws no cell text.
            /// </summary>
            public int DefaultSize
            {
                get => m_grid.RowTemplate.Height;
                set => m_grid.RowTemplate.Height = Math.Max(value, m_grid.Font.Height + 5);
            }

            /// <summary>The row at a grid index (0 is the header row).</summary>
            public Row this[int index] => new Row(m_grid, index);

            /// <summary>Adds a row at the end.</summary>
            public Row Add()
            {
                Count = Count + 1;
                return this[Count - 1];
            }
        }

        /// <summary>The grid's columns.</summary>
        public class ColumnCollection
        {
            private readonly C1FlexGrid m_grid;

            internal ColumnCollection(C1FlexGrid grid)
            {
                m_grid = grid;
            }

            /// <summary>The number of columns.</summary>
            public int Count => m_grid.ColumnCount;

            /// <summary>The column at an index.</summary>
            public Column this[int index] => new Column(m_grid.Columns[index]);
        }
    }

    /// <summary>A grid row: its cells by column index.</summary>
    public class Row
    {
        private readonly C1FlexGrid m_grid;

        internal Row(C1FlexGrid grid, int index)
        {
            m_grid = grid;
            Index = index;
        }

        /// <summary>The row's grid index.</summary>
        public int Index { get; private set; }

        /// <summary>The value of the cell in a column (row 0: the column caption).</summary>
        public object this[int col]
        {
            get => Index == 0 ? m_grid.Columns[col].HeaderText : ((DataGridView)m_grid).Rows[Index - 1].Cells[col].Value;
            set
            {
                if (Index == 0)
                {
                    m_grid.Columns[col].HeaderText = Convert.ToString(value);
                }
                else
                {
                    ((DataGridView)m_grid).Rows[Index - 1].Cells[col].Value = value;
                }
            }
        }
    }

    /// <summary>A grid column.</summary>
    public class Column
    {
        private readonly DataGridViewColumn m_column;

        internal Column(DataGridViewColumn column)
        {
            m_column = column;
        }

        /// <summary>The .NET format string of the column's values.</summary>
        public string Format
        {
            get => m_column.DefaultCellStyle.Format;
            set => m_column.DefaultCellStyle.Format = value;
        }
    }
}
