using System;

namespace Torderel.SolvaVel.Interface
{
    /// <summary>
    /// ISheetWrapper must implement all functions or properties of a worksheet that are used by the application.
    /// It passes this methods to the Excel Worksheet variable and handles exceptions as needed.
    /// In the Excel backend it must be ensured that the worksheet password is used
    /// and the protection disabled.
    /// </summary>
    // ReSharper disable once InconsistentNaming
    public interface ISheetWrapper : IDisposable {
        /// <summary>
        /// Writes a formula, not a value, into the cell.
        /// </summary>
        void SetFormular( int row, int col, string formula );

        /// <summary>
        /// The same GoBD flag must be passed when protecting the sheet again afterwards.
        /// </summary>
        bool UnprotectSheet( bool stammdatenSupportGoBd );

        /// <summary>
        /// Re-protects the sheet; call it after UnprotectSheet with the matching flag.
        /// </summary>
        void ProtectSheet( bool supportsGobD );

        /// <summary>
        /// Sheet tab name; setting it renames the sheet.
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Sets the contents of a cell.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <param name="col">The col.</param>
        /// <param name="value">The value.</param>
        void SetValue( int row, int col, object value );

        /// <summary>
        /// Sets the shape visibility.
        /// </summary>
        /// <param name="button">The button.</param>
        /// <param name="visible">if set to <c>true</c> [visible].</param>
        void SetShapeVisibility( string button, bool visible );

        /// <summary>
        /// Gets the value identified by row and col.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <param name="col">The col.</param>
        /// <returns></returns>
        object GetValue( int row, int col );

        /// <summary>
        /// Gets the data.
        /// </summary>
        /// <param name="password">if set to <c>true</c> [password].</param>
        /// <param name="rowstart">The rowstart.</param>
        /// <param name="colend">The colend.</param>
        /// <returns></returns>
        object[ , ] GetData( bool password, int rowstart, int colend );

        /// <summary>
        /// Same as GetData, starting at colstart instead of the first column.
        /// </summary>
        object[ , ] GetData( bool password, int rowstart, int colstart, int colend );

        /// <summary>
        /// Reads a rectangular block; with formular true, formulas are read instead of values.
        /// </summary>
        object[ , ] GetRangeData( bool password, int rowstart, int colstart, int rowend, int colend, bool formular=false );

        /// <summary>
        /// Sets the data.
        /// </summary>
        /// <param name="supportsGoBd">if set to <c>true</c> [supports go bd].</param>
        /// <param name="rowstart">The rowstart.</param>
        /// <param name="colend">The colend.</param>
        /// <param name="data">The data.</param>
        void SetData( bool supportsGoBd, int rowstart, int colend, object[ , ] data, bool formular = false );

        /// <summary>
        /// Sets the range.
        /// </summary>
        /// <param name="rangename">The rangename.</param>
        /// <param name="value">The value.</param>
        void SetRange( string rangename, object value );

        /// <summary>
        /// Gets the range value.
        /// </summary>
        /// <param name="rangename">The rangename.</param>
        /// <returns></returns>
        object GetRangeValue( string rangename );

        /// <summary>
        /// Gets the range column.
        /// </summary>
        /// <param name="rangename">The rangename.</param>
        /// <returns></returns>
        int GetRangeColumn( string rangename );

        /// <summary>
        /// Sets the value2 data.
        /// </summary>
        /// <param name="supportsGobd">if set to <c>true</c> [supports gobd].</param>
        /// <param name="rowstart">The rowstart.</param>
        /// <param name="colstart">The colstart.</param>
        /// <param name="data">The data.</param>
        void SetValue2Data( bool supportsGobd, int rowstart, int colstart, object[ , ] data, bool formualr = false );

        /// <summary>
        /// Deletes the entire row.
        /// </summary>
        /// <param name="row">The row.</param>
        void DeleteEntireRow( int row );
        
        /// <summary>
        /// Selects the next row after the data, with the cursor placed in the given column.
        /// </summary>
        void SelectNextRow( int rowstart, int colend, int column );

        /// <summary>
        /// Activates this instance.
        /// </summary>
        void Activate();

        /// <summary>
        /// Deletes the comments.
        /// </summary>
        /// <param name="rowstart">The rowstart.</param>
        /// <param name="colstart">The colstart.</param>
        /// <param name="colende">The colende.</param>
        void DeleteComments( int rowstart, int colstart, int colende );

        /// <summary>
        /// Checks the and set optional column width.
        /// </summary>
        /// <param name="rowstart">The rowstart.</param>
        /// <param name="constantsColBsLfdnr">The constants col bs LFDNR.</param>
        /// <param name="width">The width.</param>
        /// <returns></returns>
        bool CheckAndSetOptionalColumnWidth( int rowstart, int constantsColBsLfdnr, double width );

        /// <summary>
        /// Sets the border.
        /// </summary>
        /// <param name="range">The range.</param>
        /// <param name="border">The border.</param>
        /// <param name="bordertype">The bordertype.</param>
        void SetBorderLineStyle( string range, int border, int bordertype );

        /// <summary>
        /// Sets the column color and locked.
        /// </summary>
        /// <param name="rowstart">The rowstart.</param>
        /// <param name="column">The column.</param>
        /// <param name="color">The color.</param>
        /// <param name="islocked">if set to <c>true</c> [islocked].</param>
        void SetColumnColorAndLocked( int rowstart, int column, int color, bool islocked );

        /// <summary>
        /// Setups the comments.
        /// </summary>
        /// <param name="comments">The comments.</param>
        /// <param name="rowstart">The rowstart.</param>
        /// <param name="germany">if set to <c>true</c> [germany].</param>
        void SetupComments( object[ , ] comments, int rowstart, bool germany );

        /// <summary>
        /// Gets the range row.
        /// </summary>
        /// <param name="range">The range.</param>
        /// <returns></returns>
        int GetRangeRow( string range );

        /// <summary>
        /// Clears the contents from specific range
        /// </summary>
        /// <param name="rowstart">The rowstart.</param>
        /// <param name="colstart">The colstart.</param>
        /// <param name="rowend">The rowend.</param>
        /// <param name="colend">The colend.</param>
        void ClearContents( int rowstart, int colstart, int rowend, int colend );

        /// <summary>
        /// Whether the cell is locked for editing.
        /// </summary>
        bool CellLocked( int row, int column );

        /// <summary>
        /// Sets the locked state of a single cell.
        /// </summary>
        void UnlockCell( int row, int column, bool isLocked );

        /// <summary>
        /// The returned wrapper must be disposed.
        /// </summary>
        IPageSetupWrapper GetPageSetup();

        /// <summary>
        /// Last row holding data, searched from rowstart up to column colend.
        /// </summary>
        int LastUsedRow( int rowstart, int colend );

        /// <summary>
        /// Smallest value in the block; GetMax returns the largest.
        /// </summary>
        object GetMin( int row1, int col1, int row2, int col2 );

        /// <summary>
        /// Largest value in the block.
        /// </summary>
        object GetMax( int row1, int col1, int row2, int col2 );

        /// <summary>
        /// Shows or hides the sheet.
        /// </summary>
        void SetVisible( bool b );

        /// <summary>
        /// Recalculates the sheet's formulas.
        /// </summary>
        void Calculate();

        /// <summary>
        /// Counts the cells from rowstart down in the column that match vergleich, following Excel
        /// COUNTIF rules.
        /// </summary>
        int CountIf( int rowstart, int column, string vergleich );

        /// <summary>
        /// Counts the non-empty cells, following Excel COUNTA rules.
        /// </summary>
        int CountA( int row, int column );

        /// <summary>
        /// Clears the whole sheet.
        /// </summary>
        void Clear();

        /// <summary>
        /// Sets the background color of a single cell.
        /// </summary>
        void SetInteriorColor( int row, int column, int constantsColorLocked );

        /// <summary>
        /// Sets the color and locked state of one cell.
        /// </summary>
        void SetCellColorAndLocked( int rowstart, int column, int color, bool locked );

        /// <summary>
        /// Selects a single cell.
        /// </summary>
        void SelectCell( int row, int column );
    }
}
