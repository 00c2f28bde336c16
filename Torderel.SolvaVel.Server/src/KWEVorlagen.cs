/*
 * Exposes worksheet template operations to COM callers, plus UTF-8 Base64 helpers. Each worksheet
 * or range call opens its own Connector, hands the call to it and disposes the Connector before
 * returning, so no state is kept between calls. The year-based Export and Import methods turn the
 * year into a start-date string and pass it to their "2" variants.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using Torderel.Framework.Diagnostics;

namespace Torderel.SolvaVel.Server
{
    [ComVisible(true)]
    [ProgId("DvSolvaVelMain.KWEVorlagen")]
    [Guid("27A190E0-D406-46CD-A04D-93A987E1CEBD")]
    [UsedImplicitly]
    public sealed class KWEVorlagen
    {

        [UsedImplicitly]
        public string ErrMeldung { get; }

        [UsedImplicitly]
        public int ErrNummer { get;}

       
        [UsedImplicitly]
        public bool AuswahlKost(dynamic range)
        {
            using (var conn = new Connector())
            {
                // AuswahlKost and AuswahlText make the same Connector call and differ only in the
                // flag: false here, true in AuswahlText.
                return conn.AuswahlTexte(range, false);
            }
        }


        [UsedImplicitly]
        public bool AuswahlSchreiben(dynamic range, int column, string data, bool singleValue)
        {
            using (var conn = new Connector())
            {
                return conn.AuswahlSchreiben(range, column, data, singleValue);
            }
        }

        [UsedImplicitly]
        public bool AuswahlText(dynamic range)
        {
            using (var conn = new Connector())
            {
                return conn.AuswahlTexte(range, true);
            }
        }

        [UsedImplicitly]
        public string DecodeBase64(string stringToDecode)
        {

            // Convert.FromBase64String throws FormatException on text that is not valid Base64,
            // and ArgumentNullException on null.
            var decodedBytes = Convert.FromBase64String(stringToDecode);
            // The bytes are read as UTF-8, which matches what EncodeBase64 writes, so the two
            // methods round-trip any string.
            string decodedString = Encoding.UTF8.GetString(decodedBytes);

            return decodedString;
        }

        [UsedImplicitly]
        public string EncodeBase64(string text)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
        }

        [UsedImplicitly]
        public bool ExportTexte(int berater, int mandant, int jar, dynamic worksheet)
        {
            // The year is appended to the fixed prefix "01.01.", which gives the first of January
            // of that year in day.month.year form.
            return ExportTexte2(berater, mandant, "01.01." + jar, worksheet);
        }

        [UsedImplicitly]
        public bool ExportTexte2(int berater, int mandant, string s, dynamic worksheet)
        {
            using (var conn = new Connector())
            {
                // Only the worksheet reaches the Connector. The berater, mandant and date
                // arguments take no part in the result.
                return conn.ExportTexte(worksheet);
            }
        }   

        [UsedImplicitly]
        public bool ImportTexte(int berater, int mandant, int jar, string datenpfad, int ktolaenge, dynamic worksheet)
        {
            // Builds the same "01.01."-plus-year string as ExportTexte before handing off to the
            // string-based variant.
            return ImportTexte2(berater, mandant, "01.01." + jar, datenpfad, ktolaenge, worksheet);
        }


        [UsedImplicitly]
        public bool ImportTexte2(int berater, int mandant, string wjBeginn, string datenpfad, int ktolaenge, dynamic worksheet)
        {
            using (var conn = new Connector())
            {
                // As in ExportTexte2, only the worksheet is passed on.
                return conn.ImportTexte(worksheet);
            }
        }   
    }
}
