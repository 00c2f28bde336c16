using System.Collections.Generic;

namespace Torderel.SolvaVel.Interface.DataObjects.Export {
    /// <summary>
    /// Class InputStruct.
    /// </summary>
    public sealed class InputStruct {
        #region Members

        /// <summary>
        /// Cached parts of SheetName, filled on first access by SplitSheet.
        /// </summary>
        string year;
        string month;
        ExportMonth selectedMonth;

        #endregion

        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="InputStruct"/> class.
        /// </summary>
        public InputStruct() {
            // Capacity of 12, one entry per month; this is not an upper limit.
            Monate = new List<ExportMonth>(12);
        }

        #endregion

        /// <summary>
        /// Gets or sets the selected month.
        /// </summary>
        /// <value>
        /// The selected month.
        /// </value>
        public ExportMonth SelectedMonth {
            get { return selectedMonth; }
            set { selectedMonth = value; }
        }

        /// <summary>
        /// Gets or sets the name of the sheet.
        /// </summary>
        /// <value>
        /// The name of the sheet.
        /// </value>
// ReSharper disable once InconsistentNaming
        public string SheetName { get; set; }

        /// <summary>
        /// Gets or sets the context.
        /// </summary>
        /// <value>
        /// The context.
        /// </value>
        public RunningContext Context { get; set; }

        /// <summary>
        /// Gets the year.
        /// </summary>
        /// <value>
        /// The year.
        /// </value>
        public string Year {
            // A null SheetName gives an empty string and does not throw.
            get {
                if (SheetName == null)
                {
                    return string.Empty;
                }

                // The split is retried on every access while it has not succeeded, so a SheetName
                // in the wrong format always leaves the year null.
                if (string.IsNullOrEmpty( year )) {
                    SplitSheet();
                }
                return year;
            }
        }

        /// <summary>
        /// Splits the sheet.
        /// </summary>
        private void SplitSheet() {
            // Splits on '.' or space, so a name such as "03.2024" gives month "03" and year
            // "2024". Any other number of parts leaves both fields untouched.
            var items = SheetName.Split( new[] { '.', ' ' } );
            if (items.Length != 2) {
                return;
            }
            month = items[0];
            year = items[1];
        }

        /// <summary>
        /// Gets the month.
        /// </summary>
        /// <value>
        /// The month.
        /// </value>
        public string Month {
            get {
                if (SheetName == null)
                {
                    return string.Empty;
                }

                if (string.IsNullOrEmpty( month )) {
                    SplitSheet();
                }
                return month;
            }
        }

        /// <summary>
        /// Gets or sets the monate.
        /// </summary>
        /// <value>
        /// The monate.
        /// </value>
        public List<ExportMonth> Monate { get; set; }

        /// <summary>
        /// Gets or sets the exports.
        /// </summary>
        /// <value>
        /// The exports.
        /// </value>
        public List<DataObjects.Export.RedoExport> Exports { get; set; }
    }
}
