/*
 * Holds one entry row's values as nullable, bindable properties, together with Has… flags that
 * report which optional columns the workbook settings switch on. The constructor captures the
 * RunningContext and its WorkbookSettings once, so the flags read current values from the settings
 * object present at construction. Soll derives the booking side from the amount's sign and the E/A
 * marker. Clone and Fill copy rows in different ways.
 */
using System;
using System.ComponentModel;

namespace Torderel.SolvaVel.Interface.DataObjects {
	public sealed class RowContent : ICloneable {
		private readonly RunningContext context;
		private readonly WorkbookSettings settings;

		public RowContent(RunningContext context) {
			this.context = context;
			settings = context.WorkbookSettings;
		}

		[Browsable(false)]
		public int? LfdNummer { get; set; }
		/// <summary>
		/// Each column flag is true when its Needs… setting requires the column or its Opt… setting
		/// enables it; a nullable option counts as off when it is null.
		/// </summary>
		[Browsable(false)]
		public bool HasGegenkonto { get { return settings.NeedsSpalteGegenKto || settings.OptSpalteGegenkonto; } }
		[Browsable(false)]
		public bool HasKost1 { get { return settings.NeedsSpalteKost1 || settings.OptSpalteKost1.GetValueOrDefault(); } }
		[Browsable(false)]
		public bool HasKost2 { get { return settings.NeedsSpalteKost2 || settings.OptSpalteKost2.GetValueOrDefault(); } }
		[Browsable(false)]
		public bool HasBeleg1 { get { return true; } }
		[Browsable(false)]
		public bool HasBeleg2 { get { return settings.OptSpalteBeleg2; } }
		/// <summary>
		/// Konto also shows whenever context.MdtStammdaten.IsKasse is true, whatever
		/// NeedsSpalteKonto says.
		/// </summary>
		[Browsable(false)]
		public bool HasKonto { get { return settings.NeedsSpalteKonto || context.MdtStammdaten.IsKasse; } }
		[Browsable(false)]
		public bool HasSkonto { get { return settings.OptSpalteSkonto; } }
		[Browsable(false)]
		public bool HasKostMenge { get { return settings.OptSpalteKostMenge.GetValueOrDefault(); } }
		[Browsable(false)]
		public bool HasUst { get { return settings.OptSpalteUSt; } }

		public decimal? Umsatz { get; set; }

		[DisplayName("E/A")]
		public string EinnahmeAusgabe { get; set; }
		[DisplayName("BU")]
		public string BuSchluessel { get; set; }
		public string Gegenkonto { get; set; }
		[DisplayName("Belegfeld 1")]
		public string Belegfeld1 { get; set; }
		[DisplayName("Belegfeld 2")]
		public string Belegfeld2 { get; set; }
		public DateTime? Datum { get; set; }
		public string Konto { get; set; }
		[DisplayName("KOST1")]
		public string Kost1 { get; set; }
		[DisplayName("KOST2")]
		public string Kost2 { get; set; }
		[DisplayName("Kost-Menge")]
		public int? KostMenge { get; set; }
		public decimal? Skonto { get; set; }
		public string Buchungstext { get; set; }
		[DisplayName("USt in %")]
		public decimal? Ust { get; set; }
		public string Warenart { get; set; }
		public string Bezahlt { get; set; }

		/// <summary>
		/// A null amount gives false. A positive amount gives true only for "E". A zero or negative
		/// amount gives true for anything except "E", including a null marker. Example: Umsatz -5
		/// with "A" gives true, and Umsatz 5 with "A" gives false.
		/// </summary>
		[Browsable(false)]
		public bool Soll {
			get {
				if (Umsatz == null)
					return false;
				if (Umsatz > 0)
					return EinnahmeAusgabe == "E";
				return EinnahmeAusgabe != "E";
			}
		}

		/// <summary>
		/// MemberwiseClone is shallow: the copy shares this row's context and settings objects.
		/// </summary>
		public object Clone() {
			return MemberwiseClone();
		}

		/// <summary>
		/// Copies every data property, LfdNummer included, but keeps this row's own context and
		/// settings, which Clone would share instead.
		/// </summary>
		public void Fill(RowContent rowContent) {
			Umsatz = rowContent.Umsatz;
			Belegfeld1 = rowContent.Belegfeld1;
			Belegfeld2 = rowContent.Belegfeld2;
			Bezahlt = rowContent.Bezahlt;
			BuSchluessel = rowContent.BuSchluessel;
			Buchungstext = rowContent.Buchungstext;
			Datum = rowContent.Datum;
			EinnahmeAusgabe = rowContent.EinnahmeAusgabe;
			Gegenkonto = rowContent.Gegenkonto;
			Konto = rowContent.Konto;
			Kost1 = rowContent.Kost1;
			Kost2 = rowContent.Kost2;
			KostMenge = rowContent.KostMenge;
			Skonto = rowContent.Skonto;
			Ust = rowContent.Ust;
			Warenart = rowContent.Warenart;
			LfdNummer = rowContent.LfdNummer;
		}
	}
}
