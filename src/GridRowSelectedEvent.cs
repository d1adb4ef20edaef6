namespace Torrimex.Obdatra.Common.UI
{
    /// <summary>
    /// Carries the row that was clicked or set, and how many rows are selected after the change.
    /// </summary>
    public class GridRowSelectedEventArgs : System.EventArgs
    {
        #region PRIVATE
        private int _selectedRowIndex;
        private int _numRowsSelected;
        #endregion

        #region PUBLIC
        public int SelectedRowIndex
        {
            get{return _selectedRowIndex;}
            set{_selectedRowIndex = value;}
        }
        /// <summary>
        /// 0 when the change cleared the only selected row.
        /// </summary>
        public int NumRowsSelected
        {
            get{return _numRowsSelected;}
            set{_numRowsSelected = value;}
        }
        #endregion
        public GridRowSelectedEventArgs(){}
    }
    public delegate void GridRowClickedEventHandler(object sender, GridRowSelectedEventArgs e);
}
