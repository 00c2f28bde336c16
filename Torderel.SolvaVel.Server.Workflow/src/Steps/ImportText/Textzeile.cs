/*
 * Holds one imported or existing row as a fixed array of MaxColumns cells, with named properties
 * that read and write the cell their SetupHeaderColumns index points to. ToString joins the cells
 * with ';', which MergeRowsWorkitem uses as the key for spotting duplicates, and HasValue decides
 * whether a parsed line is kept.
 */
using Torderel.Framework.Diagnostics;
using Torderel.SolvaVel.Interface;

namespace Torderel.SolvaVel.Server.Workflow.Steps.ImportText {
    
    internal sealed class Textzeile {
        private readonly SetupHeaderColumns columns;

        public Textzeile(SetupHeaderColumns columns) {
            this.columns = columns;
            Data = new object[columns.MaxColumns];
            // Cells start as empty strings, so unset columns join as empty fields; for example, a
            // cash-book row with Gegenkonto 1200 and Text Miete gives 1200;Miete;;.
            for (int i = 0; i < Data.Length; i++) {
                Data[i] = string.Empty;
            }
        }
        
        public object[] Data { get; }
        
        /// <summary>
        /// Each property returns empty for a column the layout lacks, and its setter ignores null
        /// values and absent columns.
        /// </summary>
        [UsedImplicitly]
        public string Gegenkonto {
            get { return (columns.Gegenkonto == -1) ? string.Empty : (Data[columns.Gegenkonto]??"").ToString(); }
            set {
                if (value != null && columns.Gegenkonto != -1)
                    Data[columns.Gegenkonto] = value;
            }
        } 
        
        [UsedImplicitly]
        public string Kost1 {
            get { return (columns.Kost1 == -1) ? string.Empty : (Data[columns.Kost1] ?? "").ToString(); }
            set {
                if (value != null && columns.Kost1 != -1) 
                    Data[columns.Kost1] = value;
            }
        }
        
        [UsedImplicitly]
        public string Kost2 {
            get { return (columns.Kost2 == -1) ? string.Empty : (Data[columns.Kost2] ?? "").ToString(); }
            set {
                if (value != null && columns.Kost2 != -1)
                    Data[columns.Kost2] = value;
            }
        }
        
        [UsedImplicitly]
        public string Nummer {
            get { return (columns.Nummer == -1) ? string.Empty : (Data[columns.Nummer] ?? "").ToString(); }
            set {
                if (value != null && columns.Nummer != -1)
                    Data[columns.Nummer] = value;
            }
        }

        [UsedImplicitly]
        public string Text {
            get { return (columns.Text == -1) ? string.Empty : (Data[columns.Text] ?? "").ToString(); }
            set {
                if (value != null && columns.Text != -1)
                    Data[columns.Text] = value;
            }
        }
        
        [UsedImplicitly]
        public string Warenart {
            get { return (columns.Warenart == -1) ? string.Empty : (Data[columns.Warenart] ?? "").ToString(); }
            set {
                if (value != null && columns.Warenart != -1)
                    Data[columns.Warenart] = value;
            }
        }

        /// <summary>
        /// Cost-center rows count if Nummer or Text is set; template rows count if any field is
        /// set, and a Kost1 holding only whitespace also counts as empty.
        /// </summary>
        public bool HasValue(bool textvorlagen)
        {
            if(!textvorlagen) {
                return !string.IsNullOrEmpty(Nummer) || !string.IsNullOrEmpty(Text);
            }
            return !string.IsNullOrEmpty(Nummer) || !string.IsNullOrEmpty(Gegenkonto) ||
                    !string.IsNullOrEmpty(Warenart) || !string.IsNullOrEmpty(Text) ||
                    !string.IsNullOrWhiteSpace(Kost1) || !string.IsNullOrEmpty(Kost2);
        }

        public override string ToString()
        {
            if(Data == null) {
                return string.Empty;
            }
            return string.Join(";", Data);
        }

        internal void SetData(int index, object value)
        {
            // Refuses an index beyond the layout's width, such as a sheet range wider than
            // MaxColumns.
            if (Data.Length <= index) {
                throw new SolvaVelException("Daten passen nicht zueineander");
            }
            Data[index] = value;
        }
    }

}
