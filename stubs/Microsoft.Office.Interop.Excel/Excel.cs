// Stands in for the Microsoft.Office.Interop.Excel types the trending export calls (Application,
// Workbooks, Sheets, Worksheet, Range, XlPlatform). Excel is a host program and is not run: Open
// does not read the workbook file; it starts an empty sheet that the cells written through Range
// are kept in, and Visible = true shows that sheet plainly in a grid.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlPlatform
    {
        xlWindows
    }

    public class Application
    {
        private readonly Workbooks m_workbooks;
        private Form m_window;

        public Application()
        {
            m_workbooks = new Workbooks();
        }

        public Workbooks Workbooks
        {
            get { return m_workbooks; }
        }

        /// <summary>
        /// The sheets of the workbook opened last.
        /// </summary>
        public Sheets Worksheets
        {
            get { return m_workbooks.m_sheets; }
        }

        /// <summary>
        /// True shows the first sheet's cells in a window; false closes it.
        /// </summary>
        public bool Visible
        {
            get { return m_window != null && m_window.Visible; }
            set
            {
                if (value && m_window == null)
                {
                    m_window = m_workbooks.m_sheets.m_sheets[0].CreateWindow(m_workbooks.m_fileName);
                    m_window.FormClosed += (sender, e) => m_window = null;
                    m_window.Show();
                }
                else if (!value && m_window != null)
                {
                    m_window.Close();
                }
            }
        }
    }

    public class Workbooks
    {
        internal Sheets m_sheets = new Sheets();
        internal string m_fileName = string.Empty;

        /// <summary>
        /// Starts one empty sheet named after the file; the file itself is not read, and the other
        /// arguments (read-only, format, passwords, ...) change nothing here.
        /// </summary>
        public void Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password,
            object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter,
            object Editable, object Notify, object Converter, object AddToMru, object Local, object CorruptLoad)
        {
            m_fileName = Filename;
            m_sheets = new Sheets();
        }
    }

    public class Sheets
    {
        internal readonly List<Worksheet> m_sheets = new List<Worksheet>();

        internal Sheets()
        {
            m_sheets.Add(new Worksheet());
        }

        /// <summary>
        /// The sheet at Index, counted from 1.
        /// </summary>
        public object get_Item(object Index)
        {
            return m_sheets[Convert.ToInt32(Index) - 1];
        }
    }

    public class Worksheet
    {
        internal readonly Dictionary<long, object> m_cells = new Dictionary<long, object>();

        /// <summary>
        /// The cell Cell1 names in A1 notation (e.g. "A3", "F1"); Cell2 is not used.
        /// </summary>
        public Range get_Range(object Cell1, object Cell2)
        {
            string address = Convert.ToString(Cell1).Trim().ToUpperInvariant();
            int column = 0;
            int i = 0;
            while (i < address.Length && address[i] >= 'A' && address[i] <= 'Z')
            {
                column = column * 26 + (address[i] - 'A' + 1);
                i++;
            }
            int row = int.Parse(address.Substring(i));
            return new Range(this, row, column, 1, 1);
        }

        internal static long Key(int row, int column)
        {
            return ((long)row << 16) | (uint)column;
        }

        internal Form CreateWindow(string title)
        {
            int rows = 0;
            int columns = 0;
            foreach (long key in m_cells.Keys)
            {
                rows = Math.Max(rows, (int)(key >> 16));
                columns = Math.Max(columns, (int)(key & 0xFFFF));
            }
            DataGridView grid = new DataGridView();
            grid.Dock = DockStyle.Fill;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            grid.ColumnCount = columns;
            for (int c = 1; c <= columns; c++)
                grid.Columns[c - 1].HeaderText = ColumnName(c);
            for (int r = 1; r <= rows; r++)
            {
                object[] values = new object[columns];
                for (int c = 1; c <= columns; c++)
                {
                    object value;
                    if (m_cells.TryGetValue(Key(r, c), out value))
                        values[c - 1] = value;
                }
                grid.Rows.Add(values);
                grid.Rows[r - 1].HeaderCell.Value = r.ToString();
            }
            Form window = new Form();
            window.Text = title;
            window.Width = 800;
            window.Height = 600;
            window.Controls.Add(grid);
            return window;
        }

        private static string ColumnName(int column)
        {
            string name = string.Empty;
            while (column > 0)
            {
                column--;
                name = (char)('A' + column % 26) + name;
                column /= 26;
            }
            return name;
        }
    }

    public class Range
    {
        private readonly Worksheet m_sheet;
        private readonly int m_row;
        private readonly int m_column;
        private readonly int m_rows;
        private readonly int m_columns;

        internal Range(Worksheet sheet, int row, int column, int rows, int columns)
        {
            m_sheet = sheet;
            m_row = row;
            m_column = column;
            m_rows = rows;
            m_columns = columns;
        }

        /// <summary>
        /// The block of RowSize rows and ColumnSize columns starting at this range's first cell.
        /// </summary>
        public Range get_Resize(object RowSize, object ColumnSize)
        {
            return new Range(m_sheet, m_row, m_column, Convert.ToInt32(RowSize), Convert.ToInt32(ColumnSize));
        }

        /// <summary>
        /// Writes a two-dimensional array cell by cell into the block, or one value into every
        /// cell of it.
        /// </summary>
        public void set_Value(object RangeValueDataType, object value)
        {
            Array values = value as Array;
            for (int r = 0; r < m_rows; r++)
            {
                for (int c = 0; c < m_columns; c++)
                {
                    object cell = value;
                    if (values != null && values.Rank == 2)
                    {
                        int row = values.GetLowerBound(0) + r;
                        int column = values.GetLowerBound(1) + c;
                        cell = row <= values.GetUpperBound(0) && column <= values.GetUpperBound(1) ? values.GetValue(row, column) : null;
                    }
                    m_sheet.m_cells[Worksheet.Key(m_row + r, m_column + c)] = cell;
                }
            }
        }
    }
}
