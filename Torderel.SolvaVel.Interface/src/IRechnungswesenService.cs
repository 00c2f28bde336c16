/*
 * Declares the Rechnungswesen queries. ExistsInterface is a presence check. Business partners and
 * the Kontenplan come back as DataTables, and results come back as lists, either all of them or
 * for one berater and mandant. Each method takes a UIWorkItem as its last argument.
 */
using System.Collections.Generic;
using System.Data;
using Torderel.Framework.PresentationModel;

namespace Torderel.SolvaVel.Interface
{
    /// <summary>
    /// Interface for the service IRechnungswesenService.
    /// </summary>
    // ReSharper disable once InconsistentNaming
    public interface IRechnungswesenService {
        #region service methods

        bool ExistsInterface(UIWorkItem workItem);

        DataTable GetGeschaeftspartner( int consultantClientBerater, int consultantClientMandant, string consultantClientDatenpfad, int wjBeginn, int vonPers, int bisPers, UIWorkItem workItem );

        /// <summary>
        /// Unlike GetGeschaeftspartner, this query takes both wjBeginn and wjEnde, with von and bis
        /// in place of vonPers and bisPers.
        /// </summary>
        DataTable GetKontenplan( int consultantClientBerater, int consultantClientMandant, string consultantClientDatenpfad, int wjBeginn, int von, int bis, int wjEnde, UIWorkItem workItem );

        IList<RechnungswesenResult> ReadListRechnungswesen( UIWorkItem workItem );

        IList<RechnungswesenResult> ReadRechnungswesenResult( int berater, int mandant, UIWorkItem workItem );
        #endregion
    }
}
