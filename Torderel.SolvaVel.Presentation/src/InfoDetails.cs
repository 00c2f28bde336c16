/*
 * Supplies the fixed German dialog texts (notices, caption, header and scope of functions) for one
 * `AnlageTyp`, which the constructor fixes. Each property switches on that type and returns an
 * empty string for any type it does not handle.
 */
using Torderel.SolvaVel.Interface;

namespace Torderel.SolvaVel.Presentation
{
	public class InfoDetails
	{
		/// <summary>
		/// Set only by the constructor, so every text of one instance belongs to the same type.
		/// </summary>
		private readonly AnlageTyp nr;

		public InfoDetails(AnlageTyp nr)
		{
			this.nr = nr;
		}

		public string Label1
		{
			get
			{
				switch (nr)
				{
					case AnlageTyp.Kasse:
						return "Die Führung eines GoBD-konformen Kassenbuchs über Office-Anwendungen ist ohne weitere organisatorische Maßnahmen nicht möglich.";
					case AnlageTyp.Ware:
						return "Die Führung eines GoBD-konformen Warenbuchs über Office-Anwendungen ist ohne weitere organisatorische Maßnahmen nicht möglich.";
					case AnlageTyp.EinnahmenAusgaben:
					// `EinnahmenAusgaben` and `Rechnung` share one notice text.
					case AnlageTyp.Rechnung:
						return "Diese Erfassungsvarianten gelten im Sinne der GoBD als Vorerfassungssystem. Auch mit zusätzlichen organisatorischen Maßnahmen ist eine GoBD-konforme Erfassung nicht möglich.";
				}
				// Types without a case give an empty label.
				return string.Empty;
			}
		}

		public string Label2
		{
			get
			{
				switch (nr)
				{
					case AnlageTyp.Kasse:
						// Each value is an excerpt taken from the `Label1` text of the same type.
						return "Kassenbuchs über Office-Anwendungen ist";
					case AnlageTyp.Ware:
						return "Warenbuchs über Office-Anwendungen ist";
					case AnlageTyp.EinnahmenAusgaben:
					case AnlageTyp.Rechnung:
						return "GoBD als Vorerfassungssystem. Auch mit";
				}

				return string.Empty;
			}
		}

		public string Caption
		{
			get
			{
				switch (nr)
				{
					case AnlageTyp.Kasse:
						return "Kasse erfassen";
					case AnlageTyp.Ware:
						return "Warenein-/ausgang erfassen";
					case AnlageTyp.EinnahmenAusgaben:
						return "Einnahmen / Ausgaben vorerfassen";
					case AnlageTyp.Rechnung:
						return "Rechnungsein-/-ausgang vorerfassen";
				}

				return string.Empty;
			}
		}

		public string Header
		{
			get
			{
				switch (nr)
				{
					case AnlageTyp.Kasse:
						return "Hier erfassen Sie tagesbezogene bare Kassenbewegungen.";
					case AnlageTyp.Ware:
						return "Hier dokumentieren Sie Ihre Warenbewegungen (z.B. Erfassung von eingegangenen Waren).";
					case AnlageTyp.EinnahmenAusgaben:
						return "Hier erfassen Sie Ihre Geschäftsfälle vor (z.B. Vorerfassung von Bankbewegungen).";
					case AnlageTyp.Rechnung:
						return "Hier erfassen Sie Ihre Geschäftsfälle vor (z.B. Vorerfassung von Kundenrechnungen).";
				}

				return string.Empty;
			}
		}

		public string Funktionsumfang
		{
			get
			{
				switch (nr)
				{
					case AnlageTyp.Kasse:
					case AnlageTyp.Ware:
						// `Kasse` and `Ware` share one text; the other two types each have their
						// own.
						return "Grundlegende Programmänderungen sowie funktionale Einschränkungen zu den bisherigen Versionen der Kassenerfassung enthalten.";
					case AnlageTyp.EinnahmenAusgaben:
						return "Der Funktionsumfang entspricht den bisherigen Versionen der Kassenerfassung für Office.";
					case AnlageTyp.Rechnung:
						return "Der Funktionsumfang entspricht den bisherigen Versionen der Warenerfassung für Office.";
				}

				return string.Empty;
			}
		}
	}
}
