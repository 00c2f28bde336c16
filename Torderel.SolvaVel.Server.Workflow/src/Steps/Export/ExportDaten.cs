using System;

using Torderel.SolvaVel.Interface;

namespace Torderel.SolvaVel.Server.Workflow.Steps.Export
{
	/// <summary>
	/// Tabelle zusätzlicher Informationen für den Export
	/// </summary>
	internal class ExportDaten
	{

		/// <summary>
		/// Gets or sets the target.
		/// </summary>
		/// <value>The target.</value>
		public ExportTarget Target { get; set; }

		/// <summary>
		/// Gets or sets the redo.
		/// </summary>
		/// <value>The redo.</value>
		public bool Redo { get; set; }

		/// <summary>
		/// Gets or sets the raw data.
		/// </summary>
		/// <value>The raw data.</value>
		public object[,] RawData { get; set; }

		/// <summary>
		/// Gets or sets the DatumVon.
		/// </summary>
		/// <value>The DatumVon.</value>
		public DateTime DatumVon { get; set; }

		/// <summary>
		/// Gets or sets the DatumBis.
		/// </summary>
		/// <value>The DatumBis.</value>
		public DateTime DatumBis { get; set; }

		/// <summary>
		/// Gets or sets the beraternummer.
		/// </summary>
		/// <value>The beraternummer.</value>
		public int Beraternummer { get; set; }

		/// <summary>
		/// Gets or sets the mandantennummer.
		/// </summary>
		/// <value>The mandantennummer.</value>
		public int Mandantennummer { get; set; }


        /// <summary>
        /// Gets or sets the KtoNrLaenge.
        /// </summary>
        /// <value>The KtoLaenge.</value>
        public int KtoNrLaenge { get; set; }

		/// <summary>
		/// Gets or sets the wj beginn.
		/// </summary>
		/// <value>The wj beginn.</value>
		public DateTime WjBeginn { get; set; }

		/// <summary>
		/// Gets or sets the verrechnungskonto.
		/// </summary>
		/// <value>The verrechnungskonto.</value>
		public string Verrechnungskonto { get; set; }

		/// <summary>
		/// Gets or sets the allow zero values.
		/// </summary>
		/// <value>The allow zero values.</value>
		public bool AllowZeroValues { get; set; }

		/// <summary>
		/// Gets or sets the allow empty konto.
		/// </summary>
		/// <value>The allow empty konto.</value>
		public bool AllowEmptyKonto { get; set; }

		/// <summary>
		/// Gets or sets the BUmitGegenkonto.
		/// </summary>
		/// <value>The bu mit gegenkonto.</value>
		public bool BUmitGegenkonto { get; set; }

		/// <summary>
		/// Gets or sets the NoCheckGegenkonto.
		/// </summary>
		/// <value>The no check gegenkonto.</value>
		public bool NoCheckGegenkonto { get; set; }

		/// <summary>
		/// Gets or sets the WKZ.
		/// </summary>
		/// <value>The WKZ.</value>
		public string Wkz { get; set; }

		/// <summary>
		/// Gets or sets the namenskuerzel.
		/// </summary>
		/// <value>The namenskuerzel.</value>
		public string Namenskuerzel { get; set; }

		/// <summary>
		/// Gets or sets the standard text.
		/// </summary>
		/// <value>The standard text.</value>
		public string StandardText { get; set; }

		/// <summary>
		/// Gets or sets the export datum.
		/// </summary>
		/// <value>The export datum.</value>
		public DateTime ExportDatum { get; set; }

		/// <summary>
		/// Gets or sets the redo export.
		/// </summary>
		/// <value>The redo export.</value>
		public bool RedoExport { get; set; }
		
		/// <summary>
		/// Gets or sets the festschreibekennung.
		/// </summary>
		/// <value>The festschreibekennung.</value>
		public bool Festschreibekennung { get; set; }

		/// <summary>
		/// Gets or sets the stapelnummer.
		/// </summary>
		/// <value>The stapelnummer.</value>
		public int Stapelnummer { get; set; }

		/// <summary>
		/// Gets or sets the bezeichnung.
		/// </summary>
		/// <value>The bezeichnung.</value>
		public string Bezeichnung { get; set; }

		/// <summary>
		/// Gets or sets the anwendungs info.
		/// </summary>
		/// <value>The anwendungs info.</value>
		public string AnwendungsInfo { get; set; }

        /// <summary>
        /// Gets or sets the Zielpfad.
        /// </summary>
        /// <value>The Zielpfad.</value>
        public string Zielpfad { get; set; }

        /// <summary>
        /// Gets or sets the Zieldatei.
        /// </summary>
        /// <value>The Zieldatei.</value>
        public string Zieldatei { get; set; }

        /// <summary>
        /// Gets the KostenstelleAlsStueck.
        /// </summary>
        /// <value>The KostenstelleAlsStueck</value>
        public bool KostenstelleAlsStueck { get; set; }
    }

}
