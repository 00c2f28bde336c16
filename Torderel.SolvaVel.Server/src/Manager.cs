using System;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using Torderel.Framework.Diagnostics;
using Torderel.SolvaVel.Interface;

namespace Torderel.SolvaVel.Server
{
	/// <summary>
	/// COM entry point for spreadsheet macros. Every call creates its own Connector and disposes it
	/// before returning, so no state is kept between calls.
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	[ProgId("DvSolvaVelMain.Manager")]
	[Guid(ClassId)]
	public sealed class Manager
	{
		#region COM-Schnittstelle

		/// <summary>
		/// Registered COM class id. Changing it breaks every client that created the object by this
		/// GUID or by its ProgId registration.
		/// </summary>
		private const string ClassId = "bc0435e4-5034-4a3f-988a-eb8623c11b64";

		/// <summary>
		/// The FILESAVE_* properties expose the return codes of Speichern to macros, which cannot
		/// see C# constants. Their values must stay in step with what Connector.Speichern returns.
		/// </summary>
		[UsedImplicitly]
		public int FILESAVE_ERROR
		{
			get { return 1; }
		}

		[UsedImplicitly]
		public int FILESAVE_OK
		{
			get { return 0; }
		}

		[UsedImplicitly]
		public int FILESAVE_CANCEL
		{
			get { return 2; }
		}

		[UsedImplicitly]
		public int FILESAVE_NO_DDMAL
		{
			get { return 3; }
		}

		/// <summary>
		/// Gibt die aktuelle Version der Gesamtlösung (DLL-Dateiversion) zurück.
		/// </summary>
		[UsedImplicitly]
		public string DllVersion()
		{
			// The file version comes from the file on disk, not from the assembly version. A build
			// that only bumps AssemblyVersion does not change the reported value.
			var excelAssembly = Assembly.GetAssembly(typeof(Manager));
			if (excelAssembly == null || excelAssembly.Location == null)
				throw new SolvaVelException("Assembly konnte nicht ermittelt werden");

			// Location is empty rather than null for an assembly loaded from bytes, and
			// GetVersionInfo would then throw instead of reaching the check above.
			var excelVersionContent = FileVersionInfo.GetVersionInfo(excelAssembly.Location);
			return excelVersionContent.FileVersion;
		}

		/// <summary>
		/// Arbeitsmappe aktualisieren (Vorlage-Dateien neu kopieren)
		/// </summary>
		/// <param name="workbook">(Excel.Workbook) Excel-Arbeitsmappe</param>
		/// <param name="silent">Trifft die Prüfung fehl, wird kein Hinweis angezeigt</param>
		/// <param name="message">Fehlermeldung</param>
		/// <returns>0 bei Erfolg, sonst -1</returns>
		[UsedImplicitly]
		public int Aktualisieren(dynamic workbook, bool silent, out string message)
		{
			using (var connector = new Connector())
			{
				// The out parameter must be assigned on every path. It is always empty here, and
				// failures are reported only through the return code.
				message = "";
				var retval = connector.Update(workbook, silent);
				// This overload reports failure as -1, while the overload without message returns
				// 1. Callers that check for a specific value must know which overload they bound
				// to.
				return retval ? 0 : -1;
			}
		}

		/// <summary>
		/// Arbeitsmappe aktualisieren (Vorlage-Dateien neu kopieren)
		/// </summary>
		/// <param name="workbook">(Excel.Workbook) Excel-Arbeitsmappe</param>
		/// <param name="silent">Trifft die Prüfung fehl, wird kein Hinweis angezeigt</param>
		/// <returns>0 bei Erfolg, sonst 1</returns>
		[UsedImplicitly]
		public int Aktualisieren(dynamic workbook, bool silent = true)
		{
			using (var connector = new Connector())
			{
				var retval = connector.Update(workbook, silent);
				// Failure here is 1, not -1. With the default silent = true, a failed check shows
				// no hint.
				return retval ? 0 : 1;
			}
		}

		/// <summary>
		/// Arbeitsmappe speichern
		/// </summary>
		/// <param name="workbook">Workbook</param>
		/// <param name="saveas">Dateipfad falls Dateiname ungültig ist</param>
		/// <returns>0 (FILESAVE_OK), 1 (FILESAVE_ERROR), 2 (FILESAVE_CANCEL), 3 (FILESAVE_NO_DDMAL)</returns>
		[UsedImplicitly]
		public int Speichern(dynamic workbook, bool saveas)
		{
			// The message from Speichern is discarded, so macros see only the numeric FILESAVE_*
			// code.
			string message;
			using (var connector = new Connector())
			{
				var retval = connector.Speichern(workbook, saveas, out message);
				return retval;
			}
		}

		/// <summary>
		/// Stammdatenverwaltung anzeigen
		/// </summary>
		[UsedImplicitly]
		public void Stammdaten(dynamic workbook)
		{
			using (var connector = new Connector())
			{
				connector.ShowStammdaten(workbook);
			}
		}

		/// <summary>
		/// Einstellungen anzeigen
		/// </summary>
		/// <param name="activeSheet">Aktives Datenblatt</param>
		/// <returns>1 bei Erfolg, 0 falls nicht</returns>
		[UsedImplicitly]
		public int Einstellungen(dynamic activeSheet)
		{
			using (var connector = new Connector())
			{
				var ergebnis = connector.ShowEinstellungen(activeSheet);
				// The bool is mapped to 1/0 for callers that test against numbers. ExportDaten
				// uses the same mapping.
				return ergebnis ? 1 : 0;
			}
		}

		/// <summary>
		/// Bestehendes Jahr in ein Eingabe-/Ausgabeformat überführen
		/// </summary>
		/// <param name="workbook">Arbeitsmappe</param>
		/// <returns>true, falls kein Fehler auftrat oder false falls ein Fehler auftrat</returns>
		[UsedImplicitly]
		public bool JahresUebernahme(dynamic workbook)
		{
			using (var connector = new Connector())
			{
				var ergebnis = connector.JahresUebernahme(workbook);
				return ergebnis;
			}
		}

		/// <summary>
		/// Ausgeben
		/// </summary>
		/// <param name="activeSheet">Aktives Datenblatt</param>
		/// <returns>true, falls kein Fehler auftrat oder false falls ein Fehler auftrat</returns>
		[UsedImplicitly]
		public bool Output(dynamic activeSheet)
		{
			using (var connector = new Connector())
			{
				var ergebnis = connector.Output(activeSheet);
				return ergebnis;
			}
		}

		/// <summary>
		/// Kostenstellen auswählen
		/// </summary>
		/// <param name="range">Excel-Bereich in den zurückgeschrieben wird</param>
		/// <returns>true, wenn auszuführen ist</returns>
		[UsedImplicitly]
		public bool AuswahlKost(dynamic range)
		{
			using (var connector = new Connector())
			{
				// Shares AuswahlTexte with AuswahlText, and only the flag differs: false is used
				// here for cost centres, true for texts.
				var ergebnis = connector.AuswahlTexte(range, false);
				return ergebnis;
			}
		}

		/// <summary>
		/// Auswahlliste in Zelle schreiben
		/// </summary>
		/// <param name="range">Excel-Bereich in den zurückgeschrieben wird</param>
		/// <returns>true, wenn auszuführen ist</returns>
		[UsedImplicitly]
		public bool AuswahlSchreiben(dynamic range, int column, string data, bool singleValue)
		{
			using (var connector = new Connector())
			{
				var ergebnis = connector.AuswahlSchreiben(range, column, data, singleValue);
				return ergebnis;
			}
		}

		/// <summary>
		/// Auswahlliste 
		/// </summary>
		/// <param name="range">Excel-Bereich in den zurückgeschrieben wird</param>
		/// <returns>true, wenn auszuführen ist</returns>
		[UsedImplicitly]
		public bool AuswahlText(dynamic range)
		{
			using (var connector = new Connector())
			{
				var ergebnis = connector.AuswahlTexte(range, true);
				return ergebnis;
			}
		}

		/// <summary>
		/// Buchung
		/// </summary>
		/// <param name="vbaObject">Excel.Workbook</param>
		/// <param name="rowIndex">zu Buchende Zeile</param>
		/// <param name="isSplit">Buchungszeile ist eine Aufteilung aus einer vorherigen Zeile</param>
		/// <returns>true wenn beim Buchen keine Fehler auftraten</returns>
		[UsedImplicitly]
		public bool Buchen(dynamic vbaObject, int rowIndex, bool isSplit)
		{
			using (var connector = new Connector())
			{
				// rowIndex is passed on unchanged, so it must be in the numbering Connector.Buchen
				// expects.
				var retval = connector.Buchen(vbaObject, rowIndex, isSplit);
				return retval;
			}
		}

		/// <summary>
		/// Zählprotokoll erstellen
		/// </summary>
		/// <param name="druck">For printing to pdf or no</param>
		/// <param name="rangeSelection">selected range object</param>
		[UsedImplicitly]
		public void Zaehlprotokoll(bool druck, dynamic rangeSelection)
		{
			using (var connector = new Connector())
			{
				connector.Zaehlprotokoll(druck, rangeSelection);
			}
		}

		/// <summary>
		/// Datenblatt auf Online überführen
		/// </summary>
		/// <param name="worksheet">Excel.Worksheet aus dem Excel</param> 
		/// <returns>1 bei Erfolg, 0 im Fehlerfall</returns>      
		[UsedImplicitly]
		public int ExportDaten(dynamic worksheet)
		{
			using (var connector = new Connector())
			{
				var retval = connector.ExportDaten(worksheet);
				return retval ? 1 : 0;
			}
		}

		/// <summary>
		/// Datenblatt online abholen
		/// </summary>
		/// <param name="worksheet">Excel.Worksheet aus dem Excel</param>
		/// <returns>[true | false] im Fehlerfall</returns>
		[UsedImplicitly]
		public bool ImportDaten(dynamic worksheet)
		{
			using (var connector = new Connector())
			{
				var retval = connector.ImportDaten(worksheet);
				return retval;
			}
		}

		/// <summary>
		/// Konfigurationsdaten online überführen für Belegferne Einnahmen
		/// </summary>
		/// <param name="worksheet">Excel.Worksheet aus dem Excel</param>
		/// <returns>[true | false] im Fehlerfall</returns>
		[UsedImplicitly]
		public bool ExportTexte3(dynamic worksheet)
		{
			using (var connector = new Connector())
			{
				// ExportTexte3 and ImportTexte3 forward to ExportTexte and ImportTexte. The "3"
				// exists only in the COM-facing name, which macros depend on.
				var retval = connector.ExportTexte(worksheet);
				return retval;
			}
		}

		/// <summary>
		/// Konfigurationsdaten online abholen für Belegferne Einnahmen
		/// </summary>
		/// <param name="worksheet">Excel.Worksheet aus dem Excel</param>
		/// <returns>[true | false] im Fehlerfall</returns>
		[UsedImplicitly]
		public bool ImportTexte3(dynamic worksheet)
		{
			using (var connector = new Connector())
			{
				var retval = connector.ImportTexte(worksheet);
				return retval;
			}
		}

		/// <summary>
		/// Lässt das Hauptprogramm die Verwaltung starten und anzeigen
		/// </summary>
		[UsedImplicitly]
		public void VerwaltungAnzeigen()
		{
			using (var connector = new Connector())
			{
				connector.StarteVerwaltung();
			}
		}

		/// <summary>
		/// Decoden eines Base64 String.
		/// </summary>
		[UsedImplicitly]
		public string DecodeBase64(string stringToDecode)
		{
			// Throws FormatException for input that is not valid Base64, and ArgumentNullException
			// for null. The decoded bytes are read as UTF-8, so "w6Q=" yields "ä".
			var decode = Convert.FromBase64String(stringToDecode);
			return System.Text.Encoding.UTF8.GetString(decode);
		}

		/// <summary>
		/// Transform normal text to base64 string.
		/// </summary>
		[UsedImplicitly]
		public string EncodeBase64(string text)
		{
			// Inverse of DecodeBase64. Text is encoded as UTF-8 before Base64, so "ä" becomes the
			// two bytes C3 A4 and then "w6Q=". A null text throws ArgumentNullException.
			return Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(text));
		}

		#endregion
	}
}
