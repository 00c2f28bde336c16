/*
 * Computes row and column numbers, sheet names and the tool prefix for one workbook layout from a
 * single Stammdaten object. The constructor chooses between two layouts by IsKasse, and when
 * SupportGoBd is set it inserts a split-number column that pushes later entry columns one place
 * right. Auxiliary (AW) columns are counted from COL_OFFSET and take different slots per layout;
 * entries missing from a layout are pointed at COL_OFFSET_DUMMY. Fixed values are read-only
 * getters, and layout-dependent values are settable properties filled once in the constructor.
 */
namespace Torderel.SolvaVel.Interface.DataObjects {
	public class SheetConstants {
		public SheetConstants(Stammdaten stammdaten) {
			bool isKasse = stammdaten.IsKasse;
			// isDfl comes from SupportGoBd; IsDFLVersion is read only for the ZP header row
			// further down.
			bool isDfl = stammdaten.SupportGoBd;

			// With SupportGoBd, the text and cost-centre tables start one row lower, at 6 instead
			// of 5.
			ROW_TXT_START = isDfl ? 6 : 5; 
			ROW_KOST_START = isDfl ? 6 : 5;

			// Kasse gives KB for a Kassenbuch and KE otherwise; other books join W or R with E or
			// A and an underscore, so a Warenbuch that is also Wareneingang gives "WE_".
			TOOLPREFIX_DE = isKasse ? (stammdaten.IsKassenbuch ? "KB" : "KE") : string.Concat((stammdaten.IsWarenbuch ? "W" : "R"), (stammdaten.IsWareneingang ? "E" : "A"), "_");
			// Inserts AT after the first two characters, so "KB" becomes "KBAT" and "WE_" becomes
			// "WEAT_". Index 2 is valid because every prefix from the line above has at least two
			// characters.
			TOOLPREFIX_AT = TOOLPREFIX_DE.Insert(2, "AT");

			// With SupportGoBd, every entry column from status onward moves right by one to make
			// room for the split number.
			int newColumnOffset = isDfl ? 1 : 0;

			// 0 marks a column the layout lacks; with GoBd the split number sits at 2 + 1 = 3,
			// directly after LfdNr.
			COL_BS_SPLITNR = isDfl ? COL_BS_START + 1 : 0;
			COL_BS_STATUS = COL_BS_START + newColumnOffset + 1;
			COL_BS_START_INPUT = COL_BS_START + newColumnOffset + 2;
			// NameOrt shares its column with START_INPUT, because outside Kasse it is the first
			// input column; in Kasse it is 0.
			COL_BS_NAMEORT = isKasse ? 0 : COL_BS_START + newColumnOffset + 2;
			COL_BS_WARENART = isKasse ? 0 : COL_BS_START + newColumnOffset + 3;
			// Example: outside Kasse without GoBd, Soll = 2 + 0 + 4 = 6 and Haben = 7; for Kasse
			// with GoBd, Soll = 2 + 1 + 2 = 5.
			COL_BS_SOLL = COL_BS_START + newColumnOffset + (isKasse ? 2 : 4);
			COL_BS_HABEN = COL_BS_START + newColumnOffset + (isKasse ? 3 : 5);
			// For Kasse, Soll equals START_INPUT (both are +2), so in both layouts the first
			// column is the first input column.
			COL_BS_FIRST = isKasse ? COL_BS_SOLL : COL_BS_NAMEORT;
			// Bestand exists only for Kasse, at +4, directly after Haben.
			COL_BS_BESTAND = isKasse ? (COL_BS_START + newColumnOffset + 4) : 0;
			COL_BS_B = COL_BS_START + newColumnOffset + (isKasse ? 5 : 6);
			COL_BS_U = COL_BS_START + newColumnOffset + (isKasse ? 6 : 7);
			COL_BS_GEGENKTO = COL_BS_START + newColumnOffset + (isKasse ? 7 : 8);
			COL_BS_BELEG1 = COL_BS_START + newColumnOffset + (isKasse ? 8 : 9);
			// Outside Kasse, Beleg2 jumps to +13, after Konto (+11) and Kost1 (+12), so that
			// layout's column order differs from the order of these assignments.
			COL_BS_BELEG2 = COL_BS_START + newColumnOffset + (isKasse ? 9 : 13);
			// Datum is at +10 in both layouts.
			COL_BS_DATUM = COL_BS_START + newColumnOffset + 10;
			COL_BS_KONTO = isKasse ? 0 : COL_BS_START + newColumnOffset + 11;
			COL_BS_KOST1 = COL_BS_START + newColumnOffset + (isKasse ? 11 : 12);
			COL_BS_KOST2 = COL_BS_START + newColumnOffset + (isKasse ? 12 : 14);
			COL_BS_KOSTMENGE = COL_BS_START + newColumnOffset + (isKasse ? 13 : 15);
			COL_BS_SKONTO = COL_BS_START + newColumnOffset + (isKasse ? 14 : 16);
			COL_BS_TEXT = isKasse ? COL_BS_START + newColumnOffset + 15 : 0;
			COL_BS_BEZAHLT = isKasse ? 0 : COL_BS_START + newColumnOffset + 17;
			COL_BS_UST = COL_BS_START + newColumnOffset + (isKasse ? 16 : 18);
			// UST is the last column in both layouts, so ENDE equals it: 18 for Kasse without GoBd
			// (2 + 0 + 16) and 21 outside Kasse with GoBd (2 + 1 + 18).
			COL_BS_ENDE = COL_BS_UST;

			// SollHaben and CheckDate take 27 and 28 in both layouts.
			COL_AW_SOLLHABEN = COL_OFFSET;
			COL_AW_CHECKDATE = COL_OFFSET + 1;
			// An entry missing from a layout gets COL_OFFSET_DUMMY (26), just left of the block,
			// instead of 0, so all such entries share that one column.
			COL_AW_DATECHANGE = isKasse ? COL_OFFSET + 2 : COL_OFFSET_DUMMY;
			COL_AW_SALDO = isKasse ? COL_OFFSET + 3 : COL_OFFSET_DUMMY;
			// Kasse runs two slots ahead from here, because it also uses DateChange and Saldo.
			COL_AW_USEDCELLS = isKasse ? COL_OFFSET + 4 : COL_OFFSET + 2;
			COL_AW_DATUM = isKasse ? COL_OFFSET + 5 : COL_OFFSET + 3;
			COL_AW_CHECKSKONTO = isKasse ? COL_OFFSET + 6 : COL_OFFSET + 4;
			COL_AW_CHECKBU = isKasse ? COL_OFFSET + 7 : COL_OFFSET + 5;
			COL_AW_CHECKKTOLEN_G = isKasse ? COL_OFFSET + 8 : COL_OFFSET + 6;
			COL_AW_CHECKKTOLEN_K = isKasse ? COL_OFFSET_DUMMY : COL_OFFSET + 7;
			COL_AW_CHECKZEROLEN = isKasse ? COL_OFFSET + 9 : COL_OFFSET_DUMMY;
			COL_AW_ZUSATZ1 = isKasse ? COL_OFFSET_DUMMY : COL_OFFSET + 8;
			COL_AW_ZUSATZ2 = isKasse ? COL_OFFSET_DUMMY : COL_OFFSET + 9;
			COL_AW_RECHNART = isKasse ? COL_OFFSET_DUMMY : COL_OFFSET + 10;
			
			// From here on, Kasse runs one slot behind: it uses only CheckZeroLen after
			// CheckKtoLen_G, while the other layout uses CheckKtoLen_K, Zusatz1, Zusatz2 and
			// RechnArt.
			COL_AW_DAT_CREATED = isKasse ? COL_OFFSET + 10 : COL_OFFSET + 11;
			COL_AW_DAT_CHANGED = isKasse ? COL_OFFSET + 11 : COL_OFFSET + 12;
			COL_AW_DAT_CHECKED = isKasse ? COL_OFFSET + 12 : COL_OFFSET + 13;
			COL_AW_DAT_EXPORTED = isKasse ? COL_OFFSET + 13 : COL_OFFSET + 14;
			COL_AW_EXPORTSTATUS = isKasse ? COL_OFFSET + 14 : COL_OFFSET + 15;
			COL_AW_CRC32 = isKasse ? COL_OFFSET + 15 : COL_OFFSET + 16;
			COL_AW_LFDNR = isKasse ? COL_OFFSET + 16 : COL_OFFSET + 17;
			COL_AW_TOCHECK = isKasse ? COL_OFFSET + 17 : COL_OFFSET + 18;
			COL_AW_KOSTNUMERIC_1 = isKasse ? COL_OFFSET + 18 : COL_OFFSET + 19;
			COL_AW_KOSTNUMERIC_2 = isKasse ? COL_OFFSET + 19 : COL_OFFSET + 20;
			// TextLen exists only for Kasse, while the NameOrt, Warenart and Bezahlt lengths exist
			// only in the other layout, so from StatusText on the non-Kasse offsets are three
			// higher.
			COL_AW_TEXTLEN = isKasse ? COL_OFFSET + 20 : COL_OFFSET_DUMMY;
			COL_AW_NAMEORTLEN = isKasse ? COL_OFFSET_DUMMY : COL_OFFSET + 21;
			COL_AW_WARENARTLEN = isKasse ? COL_OFFSET_DUMMY : COL_OFFSET + 22;
			COL_AW_BEZAHLTLEN = isKasse ? COL_OFFSET_DUMMY : COL_OFFSET + 23;
			COL_AW_STATUSTEXT = isKasse ? COL_OFFSET + 21 : COL_OFFSET + 24;
			COL_AW_STATUSCOLOR = isKasse ? COL_OFFSET + 22 : COL_OFFSET + 25;
			COL_AW_DELETED_STATUS = isKasse ? COL_OFFSET + 23 : COL_OFFSET + 26;
			COL_AW_DAT_DELETED = isKasse ? COL_OFFSET + 24 : COL_OFFSET + 27;
			COL_AW_SPLIT_GUID = isKasse ? COL_OFFSET + 25 : COL_OFFSET + 28;
			COL_AW_SPLIT_LFDNR = isKasse ? COL_OFFSET + 26 : COL_OFFSET + 29;
			COL_AW_DAT_SPLIT = isKasse ? COL_OFFSET + 27 : COL_OFFSET + 30;
			COL_AW_IMPORT_STATUS = isKasse ? COL_OFFSET + 28 : COL_OFFSET + 31;
			COL_AW_IMPORT_GUID = isKasse ? COL_OFFSET + 29 : COL_OFFSET + 32;
			// The last auxiliary column is 57 for Kasse (27 + 30) and 60 otherwise (27 + 33).
			COL_AW_DAT_IMPORT = isKasse ? COL_OFFSET + 30 : COL_OFFSET + 33;

			// One past the last auxiliary column, for example 58 for Kasse.
			COL_ANZAUSWERT = COL_AW_DAT_IMPORT + 1;
			COL_AW_END = COL_AW_DAT_IMPORT;
			
			// The OLD_ positions give a text-table order with texts first and accounts last. In
			// Kasse, TEXT1 and TEXT2 share column 2, and KONTO and GEGENKTO share column 5.
			OLD_ROW_TXT_START = 5;
			OLD_COL_TXT_KONTO = isKasse ? 5 : 7;
			OLD_COL_TXT_GEGENKTO = isKasse ? 5 : 6;
			OLD_COL_TXT_TEXT1 = 2;
			OLD_COL_TXT_TEXT2 = isKasse ? 2 : 3;
			OLD_COL_TXT_KOST1 = isKasse ? 3 : 4;
			OLD_COL_TXT_KOST2 = isKasse ? 4 : 5;
			OLD_COL_TXT_START = OLD_COL_TXT_TEXT1;
			OLD_COL_TXT_END = OLD_COL_TXT_KONTO;
			
			// The current order puts accounts first. In Kasse, Konto and Gegenkonto share column 2
			// and both texts share column 3, so the table spans 2 to 5. Otherwise each field has
			// its own column, spanning 2 to 7.
			COL_TXT_KONTO = 2;
			COL_TXT_GEGENKTO = isKasse ? 2 : 3;
			COL_TXT_TEXT1 = isKasse ? 3 : 4;
			COL_TXT_TEXT2 = isKasse ? 3 : 5;
			COL_TXT_KOST1 = isKasse ? 4 : 6;
			COL_TXT_KOST2 = isKasse ? 5 : 7;
			COL_TXT_START = COL_TXT_KONTO;
			COL_TXT_END = COL_TXT_KOST2;

			// The cost-centre table has two columns in both layouts: code at 2 and text at 3.
			COL_KOST_KOST = 2;
			COL_KOST_TEXT = 3;
			COL_KOST_START = COL_KOST_KOST;
			COL_KOST_END = COL_KOST_TEXT;

			// The ZP block is filled only for Kasse; otherwise every ZP property keeps its default
			// of 0.
			if (isKasse) {
				// The header is on row 5 when IsDFLVersion or SupportGoBd is set, and on row 4
				// otherwise; data starts on the next row.
				ROW_ZP_HEADER = stammdaten.IsDFLVersion || isDfl ? 5 : 4;
				ROW_ZP_START = ROW_ZP_HEADER + 1;
				COL_ZP_START = 2;
				COL_ZP_DATE = 2;
				// Fifteen value columns, 3 through 17, match ANZ_ZP_WERTE, followed by SUMME, NAME
				// and FEHLBETRAG at 18 to 20.
				COL_ZP_WERT_START = 3;
				COL_ZP_WERT_END = 17;
				COL_ZP_SUMME = 18;
				COL_ZP_NAME = 19;
				COL_ZP_FEHLBETRAG = 20;
				COL_ZP_END = COL_ZP_FEHLBETRAG;
				COL_ZP_HIDDEN = 27;
				ANZ_ZP_WERTE = 15;
			}

			// Only Deutschland picks the DE prefix; any other Land gets the AT variant.
			TOOLPREFIX = stammdaten.Land == LandEnum.Deutschland ? TOOLPREFIX_DE : TOOLPREFIX_AT;
		}

		/// <summary>
		/// TOOLCOMPID, TOOLPROFILE, TOOLKASSE and TOOLWKZINIFILE are not set by the constructor and
		/// keep null or false until assigned.
		/// </summary>
		public string TOOLCOMPID { get; set; }
		public string TOOLCOMPVERS { get { return "1.0"; } }
		public int TOOLEXPVERS { get { return 1; } }
		public bool TOOLPROFILE { get; set; }
		public string TOOLNAME { get { return "Kassen- und Warenerfassung"; } }
		public bool TOOLKASSE { get; set; }
		public string TOOLPREFIX { get; set; }
		public string TOOLPREFIX_DE { get; set; }
		public string TOOLPREFIX_AT { get; set; }
		public string TOOLWKZINIFILE { get; set; }
		public string TAB_DATEN { get { return "Eintragungen"; } }
		public string TAB_HINWEISE { get { return "Hinweise"; } }
		public string TAB_KOMMENTARE { get { return "Kommentare"; } }
		public string TAB_MAIN { get { return "Stammdaten"; } }
		public string TAB_TEMPLATE { get { return "Template"; } }
		public string TAB_DRUCK { get { return "Blankodruck"; } }
		public string TAB_TEXTE { get { return "Textvorlagen"; } }
		public string TAB_KOST { get { return "Kostenstellen"; } }
		public string TAB_IMPORT { get { return "ASCII_Import"; } }
		public int ROW_DATA_TYPE { get { return 4; } }
		public int COL_DATA_TYPE { get { return 2; } }

		/// <summary>
		/// The same base also places header cells: HD_SALDO at 27, DAT_CURRENT at 28 and HD_LFD at
		/// 30.
		/// </summary>
		public int COL_OFFSET { get { return 27; } }
		public int COL_OFFSET_DUMMY { get { return COL_OFFSET - 1; } }

		/// <summary>
		/// The header rows are not contiguous: 1, 2 and 3, then 5, 7 and 9.
		/// </summary>
		public int ROW_HD_DATA_0 { get { return 1; } }
		public int ROW_HD_DATA_1 { get { return 2; } }
		public int ROW_HD_DATA_2 { get { return 3; } }
		public int ROW_HD_DATA_3 { get { return 5; } }
		public int ROW_HD_DATA_4 { get { return 7; } }
		public int ROW_HD_DATA_5 { get { return 9; } }

		public int ROW_SH_INFO { get { return ROW_HD_DATA_0; } }

		/// <summary>
		/// COL_SH_DATEN and ROW_AW_FORMULA are not set by the constructor, so both read 0 until
		/// assigned.
		/// </summary>
		public int COL_SH_DATEN { get; set; }

		public int ROW_AW_FORMULA { get; set; }
		public int COL_AW_SOLLHABEN { get; set; }
		public int COL_AW_CHECKDATE { get; set; }
		public int COL_AW_DATECHANGE { get; set; }
		public int COL_AW_SALDO { get; set; }
		public int COL_AW_USEDCELLS { get; set; }
		public int COL_AW_DATUM { get; set; }
		public int COL_AW_CHECKSKONTO { get; set; }
		public int COL_AW_CHECKBU { get; set; }
		public int COL_AW_CHECKKTOLEN_G { get; set; }
		public int COL_AW_CHECKKTOLEN_K { get; set; }
		public int COL_AW_CHECKZEROLEN { get; set; }
		public int COL_AW_ZUSATZ1 { get; set; }
		public int COL_AW_ZUSATZ2 { get; set; }
		public int COL_AW_RECHNART { get; set; }

		public int COL_AW_DAT_CREATED { get; set; }
		public int COL_AW_DAT_CHANGED { get; set; }
		public int COL_AW_DAT_CHECKED { get; set; }
		public int COL_AW_DAT_EXPORTED { get; set; }
		public int COL_AW_EXPORTSTATUS { get; set; }
		public int COL_AW_CRC32 { get; set; }
		public int COL_AW_LFDNR { get; set; }
		public int COL_AW_TOCHECK { get; set; }
		public int COL_AW_KOSTNUMERIC_1 { get; set; }
		public int COL_AW_KOSTNUMERIC_2 { get; set; }
		public int COL_AW_TEXTLEN { get; set; }
		public int COL_AW_NAMEORTLEN { get; set; }
		public int COL_AW_WARENARTLEN { get; set; }
		public int COL_AW_BEZAHLTLEN { get; set; }
		public int COL_AW_STATUSTEXT { get; set; }
		public int COL_AW_STATUSCOLOR { get; set; }
		public int COL_AW_DELETED_STATUS { get; set; }
		public int COL_AW_DAT_DELETED { get; set; }
		public int COL_AW_SPLIT_GUID { get; set; }
		public int COL_AW_SPLIT_LFDNR { get; set; }
		public int COL_AW_DAT_SPLIT { get; set; }
		public int COL_AW_IMPORT_STATUS { get; set; }
		public int COL_AW_IMPORT_GUID { get; set; }
		/// <summary>
		/// Getter-only, so only the constructor can assign it, unlike its settable neighbours.
		/// </summary>
		public int COL_AW_DAT_IMPORT { get; }
		public int COL_AW_END { get; private set; }

		public int COL_ANZAUSWERT { get; private set; }

		public int ROW_HD_LFD { get { return ROW_HD_DATA_2; } }
		public int COL_HD_LFD { get { return COL_OFFSET + 3; } }

		public int ROW_HD_SORT { get { return ROW_HD_DATA_4; } }
		public int COL_HD_SORTNUM { get { return COL_OFFSET + 4; } }
		public int COL_HD_SORTTEXT { get { return COL_OFFSET + 5; } }
		public int COL_HD_SORTOPT { get { return COL_OFFSET + 6; } }

		public int ROW_HD_SALDO { get { return ROW_HD_DATA_2; } }
		public int COL_HD_SALDO { get { return COL_OFFSET; } }
		public int COL_HD_SALDOEND { get { return COL_OFFSET + 2; } }

		public int COL_DAT_CURRENT { get { return COL_OFFSET + 1; } }
		public int COL_DAT_PREVIOUS { get { return COL_OFFSET + 2; } }

		public int ROW_DAT_START { get { return ROW_HD_DATA_4; } }
		public int ROW_DAT_END { get { return ROW_HD_DATA_5; } }

		public int COL_DAT_MONAT { get { return COL_OFFSET + 2; } }
		public int COL_DAT_JAHR { get { return COL_OFFSET + 3; } }
		public int ROW_DAT_MONATJAHR { get { return ROW_HD_DATA_3; } }

		public int ROW_HD_PAGE { get { return ROW_HD_DATA_3; } }
		public int COL_HD_PAGE_TXT { get { return 4; } }
		public int COL_HD_PAGE_NUM { get { return 5; } }
		public int ROW_HD_PRINT { get { return ROW_HD_DATA_2; } }
		public int COL_HD_PRINT { get { return COL_OFFSET + 4; } }
		public int COLOR_STANDARD { get { return 16777215; } }
		public int COLOR_LOCKED { get { return 14869476; } }

		public double COL_WIDTH_LFDNR { get { return 4.43; } }
		public double COL_WIDTH_STATUS { get { return 8.71; } }
		public double COL_WIDTH_STATUSDAT { get { return 11.43; } }
		public double COL_WIDTH_RECHNR { get { return 16.0; } }
		public double COL_WIDTH_ZUSATZ { get { return 8.71; } }
		public double COL_WIDTH_ZUSATZ_BREIT { get { return 11.43; } }
		public double COL_WIDTH_ZUSATZ_HALF { get { return 4.0; } }


		public int ROW_BS_START { get { return 13; } }
		public int ROW_BS_MAX { get { return 65536; } }

		public int ROW_MIN_COUNT { get { return 4; } }
		public int ROW_HEIGHT { get { return 18; } }

		public int COL_BS_START { get { return 2; } }
		/// <summary>
		/// LfdNr always takes the first entry column, 2, in both layouts.
		/// </summary>
		public int COL_BS_LFDNR { get { return COL_BS_START; } }
		public int COL_BS_SPLITNR { get; set; }
		public int COL_BS_STATUS { get; set; }
		public int COL_BS_START_INPUT { get; set; }
		public int COL_BS_NAMEORT { get; set; }
		public int COL_BS_WARENART { get; set; }
		public int COL_BS_SOLL { get; set; }
		public int COL_BS_HABEN { get; set; }
		public int COL_BS_FIRST { get; set; }
		public int COL_BS_BESTAND { get; set; }
		public int COL_BS_B { get; set; }
		public int COL_BS_U { get; set; }
		public int COL_BS_GEGENKTO { get; set; }
		public int COL_BS_BELEG1 { get; set; }
		public int COL_BS_BELEG2 { get; set; }
		public int COL_BS_DATUM { get; set; }
		public int COL_BS_KONTO { get; set; }
		public int COL_BS_KOST1 { get; set; }
		public int COL_BS_KOST2 { get; set; }
		public int COL_BS_KOSTMENGE { get; set; }
		public int COL_BS_SKONTO { get; set; }
		public int COL_BS_TEXT { get; set; }
		public int COL_BS_BEZAHLT { get; set; }
		public int COL_BS_UST { get; set; }
		public int COL_BS_ENDE { get; set; }


		public int OLD_ROW_TXT_START { get; set; }
		public int OLD_COL_TXT_KONTO { get; set; }
		public int OLD_COL_TXT_GEGENKTO { get; set; }
		public int OLD_COL_TXT_TEXT1 { get; set; }
		public int OLD_COL_TXT_TEXT2 { get; set; }
		public int OLD_COL_TXT_KOST1 { get; set; }
		public int OLD_COL_TXT_KOST2 { get; set; }
		public int OLD_COL_TXT_START { get; set; }
		public int OLD_COL_TXT_END { get; set; }


		public int ROW_TXT_START { get; set; }

		public int COL_TXT_KONTO { get; set; }
		public int COL_TXT_GEGENKTO { get; set; }
		public int COL_TXT_TEXT1 { get; set; }
		public int COL_TXT_TEXT2 { get; set; }
		public int COL_TXT_KOST1 { get; set; }
		public int COL_TXT_KOST2 { get; set; }
		public int COL_TXT_START { get; set; }
		public int COL_TXT_END { get; set; }


		public int ROW_KOST_START { get; set; }
		public int COL_KOST_KOST { get; set; }
		public int COL_KOST_TEXT { get; set; }
		public int COL_KOST_START { get; set; }
		public int COL_KOST_END { get; set; }


		/// <summary>
		/// These three are not set by the constructor and stay 0 unless assigned.
		/// </summary>
		public int COL_TAB_OFFSET { get; set; }
		public int ROW_TAB_NUMBER { get; set; }
		public int ROW_TAB_TYPE { get; set; }


		public int ROW_ZP_HEADER { get; set; }
		public int ROW_ZP_START { get; set; }
		public int COL_ZP_START { get; set; }
		public int COL_ZP_DATE { get; set; }
		public int COL_ZP_WERT_START { get; set; }
		public int COL_ZP_WERT_END { get; set; }
		public int COL_ZP_SUMME { get; set; }
		public int COL_ZP_NAME { get; set; }
		public int COL_ZP_FEHLBETRAG { get; set; }
		public int COL_ZP_END { get; set; }
		public int COL_ZP_HIDDEN { get; set; }
		public int ANZ_ZP_WERTE { get; set; }

		public int ROW_PRINTSET_ERFASSUNG { get { return 7; } }
		public int ROW_PRINTSET_BERICHT { get { return 16; } }
		public int COL_PRINTSET_TEXT { get { return 3; } }
	}
}
