using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Torrimex.Obdatra.UI;

namespace Torrimex.Obdatra.Common.UI
{
    /// <summary>
    /// Scrolling list of rows, each with a code and a text per column; a click on a row toggles
    /// its selection.
    /// </summary>
    public class NavGrid : System.Windows.Forms.UserControl
    {
        #region EVENTS
        /// <summary>
        /// Raised after a click, and by SetRowSelected with raiseEvent, when a row's state changed.
        /// </summary>
        public event GridRowClickedEventHandler RowSelected;
        #endregion

        #region PRIVATE
        /// <summary>
        /// Row codes, each with its cells in _rowCells and its state in _rowSelected.
        /// </summary>
        private ArrayList _rowCodes = new ArrayList();
        private ArrayList _rowCells = new ArrayList();
        private ArrayList _rowSelected = new ArrayList();
        private int _currentSelectedRowIndex = -1;
        private int _columns = 1;
        private int _rowHeight = 20;
        private float[] _columnWidths = new float[] { 1f };
        private bool _multiSelect = false;
        private Theme _currentTheme;
        #endregion

        #region PUBLIC
        public bool MultiSelect
        {
            get { return _multiSelect; }
            set { _multiSelect = value; }
        }

        /// <summary>
        /// The row last selected, -1 when no row is selected.
        /// </summary>
        public int CurrentSelectedRowIndex
        {
            get { return _currentSelectedRowIndex; }
        }

        public int RowCount
        {
            get { return _rowCodes.Count; }
        }

        public Theme CurrentTheme
        {
            get { return _currentTheme; }
            set
            {
                _currentTheme = value;
                // A colour that the theme doesn't hold leaves the grid's own.
                if (_currentTheme != null && !_currentTheme.GetColor("NavGridBackColor").IsEmpty)
                    this.BackColor = _currentTheme.GetColor("NavGridBackColor");
                if (_currentTheme != null && !_currentTheme.GetColor("NavGridForeColor").IsEmpty)
                    this.ForeColor = _currentTheme.GetColor("NavGridForeColor");
            }
        }
        #endregion

        public NavGrid()
        {
            this.BackColor = Color.Black;
            this.ForeColor = Color.White;
            this.AutoScroll = true;
            this.DoubleBuffered = true;
            this.ResizeRedraw = true;
        }

        /// <summary>
        /// Lays out the columns at those fractions of the width; the rows and the selection stay.
        /// </summary>
        public void Initialise(int columns, int rowHeight, float[] columnWidths)
        {
            _columns = columns;
            _rowHeight = rowHeight;
            _columnWidths = columnWidths;
            this.AutoScrollMinSize = new Size(0, RowCount * _rowHeight);
            Invalidate();
        }

        public void AddRow(string code, params string[] cells)
        {
            _rowCodes.Add(code);
            _rowCells.Add(cells);
            _rowSelected.Add(false);
            this.AutoScrollMinSize = new Size(0, RowCount * _rowHeight);
            Invalidate();
        }

        /// <summary>
        /// Does nothing for an index outside the rows, or when the row already has that state.
        /// </summary>
        public void SetRowSelected(int index, bool selected, bool raiseEvent)
        {
            if (index < 0 || index >= RowCount || (bool)_rowSelected[index] == selected)
                return;
            if (selected && !_multiSelect)
            {
                for (int i = 0; i < RowCount; i++)
                    _rowSelected[i] = false;
            }
            _rowSelected[index] = selected;
            if (selected)
                _currentSelectedRowIndex = index;
            else if (_currentSelectedRowIndex == index)
                _currentSelectedRowIndex = _rowSelected.IndexOf(true);
            Invalidate();

            if (raiseEvent && RowSelected != null)
            {
                GridRowSelectedEventArgs e = new GridRowSelectedEventArgs();
                e.SelectedRowIndex = index;
                e.NumRowsSelected = SelectedRowCodes().Length;
                RowSelected(this, e);
            }
        }

        /// <summary>
        /// The codes of the selected rows, in row order.
        /// </summary>
        public string[] SelectedRowCodes()
        {
            ArrayList codes = new ArrayList();
            for (int i = 0; i < RowCount; i++)
            {
                if ((bool)_rowSelected[i])
                    codes.Add(_rowCodes[i]);
            }
            return (string[])codes.ToArray(typeof(string));
        }

        public void ScrollToRowIndex(int index)
        {
            if (index < 0)
                return;
            int top = index * _rowHeight;
            // AutoScrollPosition reads back negative and is set positive.
            int viewTop = -this.AutoScrollPosition.Y;
            if (top < viewTop)
                this.AutoScrollPosition = new Point(0, top);
            else if (top + _rowHeight > viewTop + this.ClientSize.Height)
                this.AutoScrollPosition = new Point(0, top + _rowHeight - this.ClientSize.Height);
            Invalidate();
        }

        #region OVERRIDES
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            int index = (e.Y - this.AutoScrollPosition.Y) / _rowHeight;
            if (index < RowCount)
                SetRowSelected(index, !(bool)_rowSelected[index], true);
        }

        protected override void OnScroll(ScrollEventArgs se)
        {
            base.OnScroll(se);
            Invalidate();
        }

        /// <summary>
        /// Selected rows are painted in the grid's colours swapped.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            StringFormat format = new StringFormat();
            format.LineAlignment = StringAlignment.Center;
            format.Trimming = StringTrimming.EllipsisCharacter;
            format.FormatFlags = StringFormatFlags.NoWrap;
            for (int i = 0; i < RowCount; i++)
            {
                Rectangle row = new Rectangle(0, i * _rowHeight + this.AutoScrollPosition.Y, this.ClientSize.Width, _rowHeight);
                if (!row.IntersectsWith(e.ClipRectangle))
                    continue;
                bool selected = (bool)_rowSelected[i];
                if (selected)
                {
                    using (SolidBrush back = new SolidBrush(this.ForeColor))
                        e.Graphics.FillRectangle(back, row);
                }
                string[] cells = (string[])_rowCells[i];
                float left = 0;
                using (SolidBrush text = new SolidBrush(selected ? this.BackColor : this.ForeColor))
                {
                    for (int column = 0; column < _columns && column < cells.Length; column++)
                    {
                        float width = _columnWidths[column] * row.Width;
                        e.Graphics.DrawString(cells[column], this.Font, text, new RectangleF(left, row.Top, width, row.Height), format);
                        left += width;
                    }
                }
            }
            format.Dispose();
        }
        #endregion
    }
}
