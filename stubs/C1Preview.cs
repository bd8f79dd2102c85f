// Stand-in for ComponentOne C1PrintDocument (C1.C1Preview): the document object model that HumiCalc's
// export builds, written from its callers; it holds text and tables, with no layout engine.
using System.Collections.Generic;
using System.Drawing;

namespace C1.C1Preview
{
    /// <summary>Horizontal text alignment.</summary>
    public enum AlignHorzEnum
    {
        Left,
        Center,
        Right
    }

    /// <summary>Whether a row group repeats as a table header (stored, otherwise ignored).</summary>
    public enum TableHeaderEnum
    {
        None,
        All
    }

    /// <summary>How a table splits across pages (stored, otherwise ignored).</summary>
    public enum SplitBehaviorEnum
    {
        Never,
        SplitIfNeeded
    }

    /// <summary>Whether a row group repeats as a table footer (stored, otherwise ignored).</summary>
    public enum TableFooterEnum
    {
        None
    }

    /// <summary>A document: a body of render objects.</summary>
    public class C1PrintDocument
    {
        /// <summary>The document's body.</summary>
        public RenderArea Body { get; } = new RenderArea();

        /// <summary>Removes all content.</summary>
        public void Clear()
        {
            Body.Children.Clear();
        }
    }

    /// <summary>Something placed in a document.</summary>
    public abstract class RenderObject
    {
        /// <summary>The object's style.</summary>
        public Style Style { get; } = new Style();
    }

    /// <summary>A container of render objects.</summary>
    public class RenderArea : RenderObject
    {
        /// <summary>The contained objects, in order.</summary>
        public List<RenderObject> Children { get; } = new List<RenderObject>();
    }

    /// <summary>A paragraph of text.</summary>
    public class RenderText : RenderObject
    {
        /// <summary>Creates an empty paragraph.</summary>
        public RenderText()
            : this("")
        {
        }

        /// <summary>Creates a paragraph with a text.</summary>
        public RenderText(string text)
        {
            Text = text;
        }

        /// <summary>The text.</summary>
        public string Text { get; set; }
    }

    /// <summary>A table that grows as its cells are used.</summary>
    public class RenderTable : RenderObject
    {
        internal readonly List<List<TableCell>> CellRows = new List<List<TableCell>>();
        internal int ColumnCount;

        /// <summary>Creates an empty table.</summary>
        public RenderTable()
        {
            Cells = new TableCells(this);
            Rows = new TableRows(this);
            Cols = new TableCols(this);
            RowGroups = new TableVectorGroups();
            ColGroups = new TableVectorGroups();
        }

        /// <summary>The cells by [row, column].</summary>
        public TableCells Cells { get; private set; }

        /// <summary>The rows.</summary>
        public TableRows Rows { get; private set; }

        /// <summary>The columns.</summary>
        public TableCols Cols { get; private set; }

        /// <summary>Row groups by [first row, count].</summary>
        public TableVectorGroups RowGroups { get; private set; }

        /// <summary>How the table splits vertically across pages (stored, otherwise ignored).</summary>
        public SplitBehaviorEnum SplitVertBehavior { get; set; }

        /// <summary>Column groups by [first column, count].</summary>
        public TableVectorGroups ColGroups { get; private set; }

        /// <summary>The style of every cell.</summary>
        public Style CellStyle { get; } = new Style();
    }

    /// <summary>The cells of a table.</summary>
    public class TableCells
    {
        private readonly RenderTable m_table;

        internal TableCells(RenderTable table)
        {
            m_table = table;
        }

        /// <summary>The cell at a row and column; the table grows to hold it.</summary>
        public TableCell this[int row, int col]
        {
            get
            {
                while (m_table.CellRows.Count <= row)
                {
                    m_table.CellRows.Add(new List<TableCell>());
                }
                List<TableCell> cells = m_table.CellRows[row];
                while (cells.Count <= col)
                {
                    cells.Add(new TableCell());
                }
                if (m_table.ColumnCount <= col)
                {
                    m_table.ColumnCount = col + 1;
                }
                return cells[col];
            }
        }
    }

    /// <summary>The rows of a table.</summary>
    public class TableRows
    {
        private readonly RenderTable m_table;

        internal TableRows(RenderTable table)
        {
            m_table = table;
        }

        /// <summary>The number of rows.</summary>
        public int Count => m_table.CellRows.Count;

        /// <summary>Inserts empty rows before a row.</summary>
        public void Insert(int index, int count)
        {
            while (m_table.CellRows.Count < index)
            {
                m_table.CellRows.Add(new List<TableCell>());
            }
            for (int i = 0; i < count; i++)
            {
                m_table.CellRows.Insert(index, new List<TableCell>());
            }
        }
    }

    /// <summary>The columns of a table.</summary>
    public class TableCols
    {
        private readonly RenderTable m_table;

        internal TableCols(RenderTable table)
        {
            m_table = table;
        }

        /// <summary>The number of columns.</summary>
        public int Count => m_table.ColumnCount;
    }

    /// <summary>One table cell.</summary>
    public class TableCell
    {
        /// <summary>The cell's text.</summary>
        public string Text { get; set; } = "";

        /// <summary>How many columns the cell covers.</summary>
        public int SpanCols { get; set; } = 1;

        /// <summary>The cell's style.</summary>
        public Style Style { get; } = new Style();
    }

    /// <summary>Groups of rows or columns (styles stored, otherwise ignored).</summary>
    public class TableVectorGroups
    {
        private readonly Dictionary<long, TableVectorGroup> m_groups = new Dictionary<long, TableVectorGroup>();

        /// <summary>The group that starts at an index and holds count rows or columns.</summary>
        public TableVectorGroup this[int start, int count]
        {
            get
            {
                long key = ((long)start << 32) | (uint)count;
                TableVectorGroup group;
                if (!m_groups.TryGetValue(key, out group))
                {
                    m_groups[key] = group = new TableVectorGroup();
                }
                return group;
            }
        }
    }

    /// <summary>A group of rows or columns.</summary>
    public class TableVectorGroup
    {
        /// <summary>The group's style.</summary>
        public Style Style { get; } = new Style();

        /// <summary>Whether the group is a repeated header.</summary>
        public TableHeaderEnum Header { get; set; }

        /// <summary>Whether the group is a repeated footer.</summary>
        public TableFooterEnum Footer { get; set; }
    }

    /// <summary>A style (stored; the stand-in exporters write text only).</summary>
    public class Style
    {
        /// <summary>The font.</summary>
        public Font Font { get; set; }

        /// <summary>The text colour.</summary>
        public Color TextColor { get; set; }

        /// <summary>The background colour.</summary>
        public Color BackColor { get; set; }

        /// <summary>The horizontal alignment.</summary>
        public AlignHorzEnum TextAlignHorz { get; set; }

        /// <summary>The grid lines of a table.</summary>
        public GridLines GridLines { get; } = new GridLines();

        /// <summary>The inner spacing.</summary>
        public Offsets Padding { get; } = new Offsets();
    }

    /// <summary>A table's grid lines.</summary>
    public class GridLines
    {
        /// <summary>The line for all grid lines.</summary>
        public LineDef All { get; set; }
    }

    /// <summary>A line definition.</summary>
    public class LineDef
    {
        /// <summary>The default thin black line.</summary>
        public static readonly LineDef Default = new LineDef();
    }

    /// <summary>Spacing on all sides, as a length text such as "1mm".</summary>
    public class Offsets
    {
        /// <summary>The spacing on all sides.</summary>
        public string All { get; set; }
    }
}
