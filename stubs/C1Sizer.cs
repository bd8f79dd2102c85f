// Stand-in for ComponentOne C1Sizer for WinForms (C1.Win.C1Sizer): only the members HumiCalc calls,
// written from its callers; a Panel that lines its children up in columns.
using System.Collections.Generic;
using System.Windows.Forms;

namespace C1.Win.C1Sizer
{
    /// <summary>
    /// A Panel with column sizes: on layout each child whose Left falls inside column c (columns
    /// laid from Padding.Left, each Size wide) moves to the start of column c.
    /// </summary>
    public class C1Sizer : Panel
    {
        /// <summary>Creates the sizer with no columns.</summary>
        public C1Sizer()
        {
            Grid = new SizerGrid(this);
        }

        /// <summary>The column definitions.</summary>
        public SizerGrid Grid { get; private set; }

        /// <summary>Moves each child to the start of the column its Left falls in.</summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            foreach (Control child in Controls)
            {
                int start = Padding.Left;
                for (int c = 0; c < Grid.Columns.Count; c++)
                {
                    int end = start + Grid.Columns[c].Size;
                    if (child.Left >= start && child.Left < end)
                    {
                        child.Left = start;
                        break;
                    }
                    start = end;
                }
            }
        }
    }

    /// <summary>The sizer's grid: its columns.</summary>
    public class SizerGrid
    {
        internal SizerGrid(C1Sizer owner)
        {
            Columns = new SizerColumnCollection(owner);
        }

        /// <summary>The columns, left to right.</summary>
        public SizerColumnCollection Columns { get; private set; }
    }

    /// <summary>The columns of a sizer.</summary>
    public class SizerColumnCollection
    {
        private readonly List<SizerColumn> m_columns = new List<SizerColumn>();
        private readonly C1Sizer m_owner;

        internal SizerColumnCollection(C1Sizer owner)
        {
            m_owner = owner;
        }

        /// <summary>The number of columns.</summary>
        public int Count => m_columns.Count;

        /// <summary>The column at an index.</summary>
        public SizerColumn this[int index] => m_columns[index];

        /// <summary>Adds a column of the given width in pixels.</summary>
        public SizerColumn Add(int size)
        {
            SizerColumn column = new SizerColumn(m_owner, size);
            m_columns.Add(column);
            m_owner.PerformLayout();
            return column;
        }
    }

    /// <summary>One sizer column.</summary>
    public class SizerColumn
    {
        private readonly C1Sizer m_owner;
        private int m_size;

        internal SizerColumn(C1Sizer owner, int size)
        {
            m_owner = owner;
            m_size = size;
        }

        /// <summary>The column's width in pixels.</summary>
        public int Size
        {
            get => m_size;
            set
            {
                m_size = value;
                m_owner.PerformLayout();
            }
        }
    }
}
