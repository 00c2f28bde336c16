namespace Torderel.SolvaVel.Interface {
    /// <summary>
    /// Class KasseConstants.
    /// </summary>
    public static class KasseConstants {
        /// <summary>
        /// minimum version that is necessary to skip already imported files
        /// </summary>
        public const int ToolbuildV220 = 22;

        /// <summary>
        /// Store Toolbuild (Software version) for version > 2.3 
        /// with this version the business objects stuff was introduced
        /// </summary>
        public const int ToolbuildV230 = 24;

        /// <summary>
        /// new feature skonto
        /// </summary>
        public const int ToolbuildV240 = 25;

        /// <summary>
        /// new version natural text is the money set 
        /// </summary>
        public const int ToolbuildV250 = 29;

        /// <summary>
        /// new version gobd rows and columns are locked at the same time, sheet data is copied to new workbook, not added
        /// workbooks are unprotected while modifying only, afterwards protected
        /// </summary>
        public const int ToolbuildV260 = 30;

        /// <summary>
        /// version where the annual transfer workaround is not needed since sheets are copied
        /// </summary>
        public const int ToolbuildV261 = 31;

        /// <summary>
        /// version where every sheet has an own main sheet (&amp;separated in the used range),
        /// sheets are no longer copied but added to the workbook.
        /// Textvorlagen changed due to missing uppercase differences
        /// </summary>
        public const int ToolbuildV270 = 32;

        /// <summary>
        /// version where wb_freigeben is no longer called since its unnecessary. The macros are protected so the only writing
        /// access should be when toolsw.xlsx opens and saves the workbooks.
        /// kost and konst changed for rechnungsein-and -ausgabe to kredit konto (only in Ausgang) and debitor konto (only Einnahmen).
        /// notpaid and paid is updated based on Reversecharge and skonto
        /// </summary>
        public const int ToolbuildV300 = 34;

        /// <summary>
        /// version where notpaid is updated
        /// </summary>
        public const int ToolbuildV301 = 35;

        /// <summary>
        /// version which was necessary because sheetchange event was overruled by GoBD locking functions, 
        /// must be manually updated for every fileversion of toolkasse
        /// </summary>
        public const int ToolbuildV302 = 36;

        /// <summary>
        /// version where duplicated existing bug of protection was fixed (macro names),
        /// kredit row was fixed for reversecharge in rechnungsausgabe
        /// </summary>
        public const int ToolbuildV310 = 37;

        /// <summary>
        /// first beta version of toolbericht kasse/Ware. Changed: Gegenkonto in Kasse deactivated. Buchungsdatum can be set to spaces, text in beleg2 is possible. Minor fixes. Now shared usage of workbook
        /// </summary>
        public const int ToolbuildV320A = 40;

        /// <summary>
        /// Final version (Offical Release, which is downloadable
        /// and fixes issues in torderel format export to export correct umlauts.
        /// </summary>
        public const int ToolbuildV321 = 41;

        /// <summary>
        /// Update due to database change that concerns staging software (Ready for Tool V 3.4)
        /// </summary>
        public const int ToolbuildV322 = 42;

        /// <summary>
        /// Update due to database change that concerns staging software (Ready for Tool V 3.4) and possibility to change
        /// the amount away from the original input origin
        /// </summary>
        public const int ToolbuildV323 = 43;

        /// <summary>
        ///  Update due to database change that concerns staging software
        ///  frmMain should be only shown from solvavel.vsto via workitem.smartparts.show
        ///  somehow solvavel.excel.app was shown as instance of class form not work item
        ///  additionally frmMain can not be closed and reopened without nasty errors.
        /// </summary>
        public const int ToolDllVersion = 43;

        /// <summary>
        /// Maximum textlength BUt displayed in the forms
        /// </summary>
        public const int TextLenMax = 210;
        /// <summary>
        /// Maximum textlength Text for torderel format
        /// </summary>
        public const int TextLenTorderelFormat = 60;
        /// <summary>
        /// The unique id for toolkasse (must not change for compatibility reasons with RW env).
        /// </summary>
        public const string ToolKasseGuid = "2DF62115-D965-4F88-A8C6-F4B166B723BB";
        /// <summary>
        /// The unique ID for Toolware; must not change for compatibiliy reasons with RW env
        /// </summary>
        public const string ToolWareGuid = "1FCA3A7E-2BBA-49BE-825C-0EC648DF081C";
        /// <summary>
        ///  The unique ID for ToolBericht; must not change for compatibiliy reasons with RW env
        /// </summary>
        public const string ToolBerichtGuid = "2E00BCB6-DEE2-45A7-8E5C-EB2D5E3E45A6";
    }
}
