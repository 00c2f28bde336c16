/*
 * Holds the workbook-wide configuration as one flat object of typed properties. Its attributes
 * tell the Excel mapping which sheet it belongs to, which values are read-only and which use a
 * different key. Every value is a plain auto-property with no validation or derived state, so any
 * rule about ranges or consistency lives in the code that reads and writes them. Nullable types
 * let a setting stay null, apart from false or zero. Several values appear more than once, typed
 * and as a string, or split into parts.
 */
namespace Torderel.SolvaVel.Interface.DataObjects {
  using System;

  /// <summary>
  /// The attribute passes the sheet name 'Eintragungen' and the number 1 to the Excel mapping; both
  /// are fixed at compile time.
  /// </summary>
  [ExcelSheet( "Eintragungen", 1 )]
  public sealed class WorkbookSettings : IExcelBusinessObject {

    /// <summary>
    /// IsReadOnly marks values the mapping treats as read-only; the C# setter is still public, so
    /// nothing in this class stops code from assigning them.
    /// </summary>
    [ExcelField( IsReadOnly = true )]
    public string ToolVersion { get; set; }
    [ExcelField( IsReadOnly = true )]
    public int? ToolStand { get; set; }
    [ExcelField( IsReadOnly = true )]
    public string ToolGuid { get; set; }
    [ExcelField( IsReadOnly = true )]
    public string ToolDatum { get; set; }
    /// <summary>
    /// ToolJahr is declared double, so integer use needs an explicit cast that drops any fraction.
    /// </summary>
    [ExcelField( IsReadOnly = true )]
    public double ToolJahr { get; set; }
    [ExcelField( IsReadOnly = true )]
    public string ToolHeader { get; set; }
    [ExcelField( IsReadOnly = true )]
    public string ToolTitel { get; set; }
    [ExcelField( IsReadOnly = true )]
    public bool ToolDebug { get; set; }
    [ExcelField( IsReadOnly = true )]
    public bool ToolKasse { get; set; }
    /// <summary>
    /// Properties without an ExcelField attribute get no read-only flag or key override from this
    /// class.
    /// </summary>
    public string ToolCountry { get; set; }
    public bool ToolCountryDialog { get; set; }
    public bool ToolDatenDialog { get; set; }
    public bool ToolDatenImport { get; set; }
    public string LokalerHilfePfad { get; set; }
    [ExcelField( IsReadOnly = true )]
    public double SpaltenOffsetDatum { get; set; }
    public string InsertTextKey1 { get; set; }
    public string InsertTextKey2 { get; set; }
    public string InsertUStValue { get; set; }

    public string SEDGuid { get; set; }
    /// <summary>
    /// MandNr, BNR and MNR are nullable longs, so a missing number can be told apart from 0.
    /// </summary>
    public long? MandNr { get; set; }
    public long? BNR { get; set; }
    public string MName { get; set; }
    public long? MNR { get; set; }
    [ExcelField( IsReadOnly = true )]
    public int WJBeginnTag { get; set; }
    [ExcelField( IsReadOnly = true )]
    public int WJBeginnMonat { get; set; }
    [ExcelField( IsReadOnly = true )]
    public int WJBeginnJahr { get; set; }
    public DateTime? WJBeginn { get; set; }
    public DateTime? WJEnde { get; set; }
    public int? KtoNummer { get; set; }
    /// <summary>
    /// KeyName sets the key 'KtoLänge' while the property is spelled KtoLaenge; the same pattern
    /// covers EingabeWährung, the Prüfen flags, KostAlsStück, Namenskürzel and B_Währung.
    /// </summary>
    [ExcelField( KeyName = "KtoLänge" )]
    public int? KtoLaenge { get; set; }
    public int? KtoVerrechnung { get; set; }
    public bool VerrechnungsKonto { get; set; }
    public decimal? KtoSaldoStart { get; set; }
    [ExcelField( KeyName = "EingabeWährung" )]
    public string EingabeWaehrung { get; set; }
    public string Datenpfad { get; set; }
    public bool WarenEingang { get; set; }
    public bool ShowDateOnStatus { get; set; }
    public bool OverwriteFields { get; set; }
    /// <summary>
    /// Nullable flags such as NopOnLocked have three states; callers must decide what null means,
    /// since no default is set here.
    /// </summary>
    public bool? NopOnLocked { get; set; }
    [ExcelField( IsReadOnly = true )]
    public double DefaultLineHeight { get; set; }
    public bool AutoUpdateHeight { get; set; }
    public bool OptSpalteLfdNr { get; set; }
    public bool OptSpalteStatus { get; set; }
    public bool? MitKost { get; set; }
    public bool? OptSpalteKost1 { get; set; }
    public bool? OptSpalteKost2 { get; set; }
    public bool? OptSpalteKostMenge { get; set; }
    /// <summary>
    /// The key 'ZusatzSpalte' shares no text with OptSpalteBeleg2, so searching the workbook for
    /// the property name will not find it.
    /// </summary>
    [ExcelField( KeyName = "ZusatzSpalte" )]
    public bool OptSpalteBeleg2 { get; set; }
    public bool OptSpalteSkonto { get; set; }
    public bool OptSpalteGegenkonto { get; set; }
    public bool OptSpalteUSt { get; set; }
    public bool NeedsSpalteBeleg1 { get; set; }
    public bool NeedsSpalteGegenKto { get; set; }
    public bool NeedsSpalteKonto { get; set; }
    public bool NeedsSpalteKost1 { get; set; }
    public bool NeedsSpalteKost2 { get; set; }
    public bool SpalteLfdNrReal { get; set; }
    public bool BestandImmerZeigen { get; set; }
    public bool SeitennummerZeigen { get; set; }
    public bool SpeichernUnterVorgabe { get; set; }
    public bool? ShowCurrentMonth { get; set; }
    public bool Angelegt { get; set; }
    public bool TORDERELEingabe { get; set; }
    [ExcelField( KeyName = "ImmerPrüfen" )]
    public bool ImmerPruefen { get; set; }
    [ExcelField( KeyName = "NurZeilePrüfen" )]
    public bool NurZeilePruefen { get; set; }
    [ExcelField( KeyName = "DatumPrüfen" )]
    public bool DatumPruefen { get; set; }
    public bool? DatumMitMonat { get; set; }
    [ExcelField( KeyName = "KassePrüfen" )]
    public bool KassePruefen { get; set; }
    public bool VormonatZulassen { get; set; }
    public bool BUErzwingtGegenkonto { get; set; }
    public bool BUmitGegenkonto { get; set; }
    public bool BUSpaltenSprung { get; set; }
    /// <summary>
    /// The key '0-Werte zulassen' contains a dash and spaces, which a C# identifier cannot, so the
    /// property needs its own name.
    /// </summary>
    [ExcelField( KeyName = "0-Werte zulassen" )]
    public bool AllowZeroValues { get; set; }
    public bool AllowDeleteChecked { get; set; }
    public bool DefinedKostOnly { get; set; }
    public bool KeinGegenkonto { get; set; }
    public bool DatumExpandieren { get; set; }
    public bool VorlaufNichtSortieren { get; set; }
    public bool TextWarenArt { get; set; }
    public bool TextNameOrt { get; set; }
    public bool TextBeide { get; set; }
    public bool NameOrtZuerst { get; set; }
    [ExcelField( KeyName = "KostAlsStück" )]
    public bool? KostAlsStueck { get; set; }
    public int SKey1 { get; set; }
    public bool ExportASCII { get; set; }
    public bool ProtokollSchreiben { get; set; }
    public string ProtokollVerzeichnis { get; set; }
    public string ZielVerzeichnis { get; set; }
    public string ZielVerzeichnisASCII { get; set; }
    /// <summary>
    /// AbrechnungsNummer is a double while the read-only AbrechnungsJahr is a string, so neither
    /// can be used as an integer without conversion.
    /// </summary>
    public double AbrechnungsNummer { get; set; }
    [ExcelField( IsReadOnly = true )]
    public string AbrechnungsJahr { get; set; }
    [ExcelField( KeyName = "Namenskürzel" )]
    public string Namenskuerzel { get; set; }
    public string Paßwort { get; set; }
    public bool AB_EB_Buchung { get; set; }
    public bool E_WarenArt { get; set; }
    public bool? NumericKostOnly { get; set; }
    public bool? NoOverwriteWithEmpty { get; set; }
    public bool? AllowLongText { get; set; }
    [ExcelField( IsReadOnly = true )]
    public double LongTextMaxLen { get; set; }
    public double StandardTextLen { get; set; }
    public bool? AutoTextInsert { get; set; }
    public bool? AutoTextInsertSingle { get; set; }
    public bool? AutoKontoInsert { get; set; }
    public bool? AutoTextInsertAlways { get; set; }
    public bool? AutoTextPattern { get; set; }
    public bool? SortAllPages { get; set; }
    public bool? SchleppenGegKto { get; set; }
    public bool? SchleppenBeleg1 { get; set; }
    public bool? SchleppenDatum { get; set; }
    public bool? SchleppenKonto { get; set; }
    public bool? SchleppenKost1 { get; set; }
    public bool? SchleppenText { get; set; }
    public bool? SchleppenWarenArt { get; set; }
    public bool? SchleppenUSt { get; set; }
    public bool? DirectChange { get; set; }
    public string TrennzeichenEinAus { get; set; }
    public bool? ShowEinAusOnSaldo { get; set; }
    [ExcelField( IsReadOnly = true )]
    public double DefaultLineHeightFont { get; set; }
    [ExcelField( IsReadOnly = true )]
    public double DefaultLineHeightSpacing { get; set; }

    /// <summary>
    /// The B_ strings share their suffixes with typed settings above, such as BNR and
    /// KtoSaldoStart, but they are separate values that the class does not keep in step.
    /// </summary>
    public string B_BNR { get; set; }
    public string B_MNR { get; set; }
    public string B_KtoNummer { get; set; }
    public string B_KtoSaldoStart { get; set; }
    [ExcelField( KeyName="B_Währung" )]
    public string B_Waehrung { get; set; }
    public string B_WJBeginn { get; set; }
    public string B_MName { get; set; }
    public string B_WarenEingang { get; set; }

    /// <summary>
    /// Header and footer texts for Erfassung and Bericht are stored as left, center and right
    /// strings, with no format checking here.
    /// </summary>
    public string ErfassungHeaderLeft { get; set; }
    public string ErfassungHeaderCenter { get; set; }
    public string ErfassungHeaderRight { get; set; }
    public string ErfassungFooterLeft { get; set; }
    public string ErfassungFooterCenter { get; set; }
    public string ErfassungFooterRight { get; set; }
    public string BerichtHeaderLeft { get; set; }
    public string BerichtHeaderCenter { get; set; }
    public string BerichtHeaderRight { get; set; }
    public string BerichtFooterLeft { get; set; }
    public string BerichtFooterCenter { get; set; }
    public string BerichtFooterRight { get; set; }
    public string BerichtInfo { get; set; }
    public string BerichtZeitraum { get; set; }
    /// <summary>
    /// DefaultFontSize and ZeilenAbstand are doubles with no range limits set by this class.
    /// </summary>
    public double DefaultFontSize { get; set; }
    public double ZeilenAbstand { get; set; }
    public string BerichtVerzeichnis { get; set; }
    public bool? BerichtUseExportPath { get; set; }

    /// <summary>
    /// Festschreibekennung is nullable like the other three-state flags, so null stays distinct
    /// from false.
    /// </summary>
    public bool? Festschreibekennung { get; set; }
  }
}
