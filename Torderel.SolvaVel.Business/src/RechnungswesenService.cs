/*
 * Exposes the accounting reads as a service, each guarded by whether the component IRW02230
 * reports a successful install. When it does not, table reads return null and list reads return an
 * empty list. Every call that passes the check creates a new IrwServiceWrapper, so no state
 * carries over between calls.
 */
namespace Torderel.SolvaVel.Business
{
    using Torderel.Framework.Diagnostics;
    using Torderel.Framework.Environment;
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.PresentationModel;
    using Torderel.Framework.WorkItemModel;
    using Torderel.SolvaVel.Interface;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;

    [Service(typeof(IRechnungswesenService)), UsedImplicitly]
    public sealed class RechnungswesenService : IRechnungswesenService
    {
        public bool ExistsInterface(UIWorkItem workItem)
        {
            return ((WorkItem) workItem).Services.Get<IEnvironmentManager>(true).GetComponent("IRW02230").IsSuccessfullyInstalled();
        }

        public DataTable GetGeschaeftspartner(int berater, int mandant, string datenpfad, int wjbeginn, int von, int bis, UIWorkItem workItem)
        {
            if (!this.ExistsInterface(workItem))
            {
                return null;
            }
            IrwServiceWrapper wrapper = new IrwServiceWrapper();
            return wrapper.ReadGeschaeftspartner(berater, mandant, datenpfad, wjbeginn, von, bis);
        }

        public DataTable GetKontenplan(int berater, int mandant, string datenpfad, int wjbeginn, int von, int bis, int wjEnde, UIWorkItem workItem)
        {
            if (!this.ExistsInterface(workItem))
            {
                return null;
            }
            IrwServiceWrapper wrapper = new IrwServiceWrapper();
            return wrapper.ReadKontenplan(berater, mandant, datenpfad, wjbeginn, von, bis, wjEnde);
        }

        public IList<RechnungswesenResult> ReadListRechnungswesen(UIWorkItem workItem)
        {
            if (!this.ExistsInterface(workItem))
            {
                return new List<RechnungswesenResult>();
            }
            IrwServiceWrapper wrapper = new IrwServiceWrapper();
            return wrapper.ReadList(workItem);
        }

        /// <summary>
        /// Inherits the install check through ReadListRechnungswesen, giving an empty list when the
        /// component is absent. Filtering runs only after every data path's clients are read, so
        /// each call repeats the full scan. It can also return several entries for the same
        /// consultant and client pair.
        /// </summary>
        public IList<RechnungswesenResult> ReadRechnungswesenResult(int berater, int mandant, UIWorkItem workItem)
        {
            return this.ReadListRechnungswesen(workItem).ToList<RechnungswesenResult>().FindAll(item => (item.Berater == berater) && (item.Mandant == mandant)).ToList<RechnungswesenResult>();
        }
    }
}
