/*
 * Column positions inside a Textzeile for three layouts: cost centers (Nummer 0, Text 1), cash
 * book (Gegenkonto 0 through Kost2 3) and text templates (six columns, Warenart 3). A value of -1
 * marks a column the layout lacks, and kostenstellen takes precedence if both flags are set.
 */
namespace Torderel.SolvaVel.Server.Workflow.Steps.ImportText {
    
    internal sealed class SetupHeaderColumns {
        public SetupHeaderColumns(bool kostenstellen, bool kasse, int kontenlaenge) {
            bool vorlagen = !kasse && !kostenstellen;  // Textvorlagen
            Nummer = kostenstellen || vorlagen ? 0 : -1;
            Text = kostenstellen || kasse ? 1 : 2;
            Kost1 = kostenstellen ? -1 : kasse ? 2 : 4;
            Kost2 = kostenstellen ? -1 : kasse ? 3 : 5;
            Warenart = vorlagen ? 3 : -1;
            Gegenkonto = kostenstellen ? -1 : kasse ? 0 : 1;


            MaxColumns = kostenstellen ? 2 : kasse ? 4 : 6;
            // Lowest personal account number: a 1 followed by kontenlaenge zeros; for example, 5
            // gives 100000.
            FirstPersonenKonto = kontenlaenge == 4 ? 10000 : int.Parse("1" + "0".PadLeft(kontenlaenge, '0'));
        }

        public int MaxColumns { get; set; }
        public int Gegenkonto { get; }
        public int Kost1 { get; }
        public int Kost2 { get; }
        public int Nummer { get; }
        public int Text { get; }
        public int Warenart { get; }
        public int FirstPersonenKonto { get; private set; }
    }

}
