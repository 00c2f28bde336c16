using System;
using System.Xml;
using System.Xml.Serialization;
using System.Globalization;
using System.Runtime.InteropServices;

namespace Torderel.SolvaVel.Business.TorderelXml
{
    /// <summary>
    /// Kassenbuchung
    /// </summary>
	[ComVisible(false)]
    public class CashLedger
    {

        /// <summary>
        /// Datum im Format "TTMMJJJJ"
        /// </summary>
        [XmlElement("date")]
        public string Date
        {
            get;
            set;
        }

        /// <summary>
        /// Bruttobetrag
        /// </summary>
        [XmlElement("amount")]
        public string Amount
        {
            // Amounts are written exactly as given. Decimal separator and precision depend on how
            // the caller formats them.
            get;
            set;
        }

        /// <summary>
        /// Skontobetrag
        /// </summary>
        [XmlElement("discountAmount")]
        public string DiscountAmount
        {
            get;
            set;
        }

        /// <summary>
        /// Erlöskonto
        /// </summary>
        [XmlElement("accountNo")]
        public string AccountNo
        {
            get;
            set;
        }

        /// <summary>
        /// BU-Code
        /// </summary>
        [XmlElement("buCode")]
        public string BuCode
        {
            get;
            set;
        }

        /// <summary>
        /// Betrag
        /// </summary>
        [XmlElement("costAmount")]
        public string CostAmount
        {
            get;
            set;
        }

        /// <summary>
        /// Kostenstelle
        /// </summary>
        [XmlElement("costCategoryId")]
        public string CostCategoryId
        {
            get;
            set;
        }

        /// <summary>
        /// Kostenträger
        /// </summary>
        [XmlElement("costCategoryId2")]
        public string CostCategoryId2
        {
            get;
            set;
        }

        /// <summary>
        /// Steuer
        /// </summary>
        [XmlElement("tax")]
        public string Tax
        {
            get;
            set;
        }

        /// <summary>
        /// Kassen-Text
        /// </summary>
        [XmlElement("information")]
        public string Information
        {
            get;
            set;
        }

        [XmlElement("currencyCode")]
        public string CurrencyCode
        {
            get;
            set;
        }

        /// <summary>
        /// Belegnummer de
        /// To write: if this element is missing in application, nothing is written in the gdpdu-file,
        /// if the element is existing but the value has length 0 an empty element is written in the file
        /// </summary>
        [XmlElement("invoiceId")]
        public string InvoiceId
        {
            get;
            set;
        }

        /// <summary>
        /// As with the other string properties, XmlSerializer leaves out the element when the value
        /// is null and writes an empty element for "".
        /// </summary>
        [XmlElement("bookingText")]
        public string BookingText
        {
            get;
            set;
        }

        // Fields of the TORDEREL format file only (TorderelFormat.Dokument); not part of the XML ledger.
        [XmlIgnore] public string InvoiceId2 { get; set; }
        [XmlIgnore] public string Konto { get; set; }
        [XmlIgnore] public string SollHaben { get; set; }
        [XmlIgnore] public string Stueck { get; set; }
        [XmlIgnore] public string Gewicht { get; set; }
        [XmlIgnore] public string Festschreibung { get; set; }
        [XmlIgnore] public string BeleginfoArt1 { get; set; }
        [XmlIgnore] public string BeleginfoInhalt1 { get; set; }
        [XmlIgnore] public string BeleginfoArt2 { get; set; }
        [XmlIgnore] public string BeleginfoInhalt2 { get; set; }
        [XmlIgnore] public string BeleginfoArt3 { get; set; }
        [XmlIgnore] public string BeleginfoInhalt3 { get; set; }
        [XmlIgnore] public string BeleginfoArt4 { get; set; }
        [XmlIgnore] public string BeleginfoInhalt4 { get; set; }
        [XmlIgnore] public string BeleginfoArt5 { get; set; }
        [XmlIgnore] public string BeleginfoInhalt5 { get; set; }
        [XmlIgnore] public string BeleginfoArt6 { get; set; }
        [XmlIgnore] public string BeleginfoInhalt6 { get; set; }
        [XmlIgnore] public string BeleginfoArt7 { get; set; }
        [XmlIgnore] public string BeleginfoInhalt7 { get; set; }
        [XmlIgnore] public string BeleginfoArt8 { get; set; }
        [XmlIgnore] public string BeleginfoInhalt8 { get; set; }
    }

    /// <summary>
    /// Date stays a string, so this provider only takes effect when the caller formats a DateTime
    /// with it before assigning the result.
    /// </summary>
    internal class CustomDateFormat:IFormatProvider
    {
        /// <summary>
        /// Any formatType gets a DateTimeFormatInfo, and each call builds a new one, so changes to
        /// the returned object never reach later calls.
        /// </summary>
        public Object GetFormat(Type formatType)
        {
            // "d" and "F" both give eight digits with no separators: two for the day, two for the
            // month, four for the year. This matches the "TTMMJJJJ" form that Date expects.
            return new DateTimeFormatInfo()
            {
                ShortDatePattern = "ddMMyyyy",
                FullDateTimePattern = "ddMMyyyy",
                DateSeparator = string.Empty
            };
        }
    }
}
