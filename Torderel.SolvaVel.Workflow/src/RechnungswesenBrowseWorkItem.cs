/*
 * Loads the accounting list as a progress-launched job and shows a browsing view for it. DoWork
 * fetches the list into State["RwListe"]. AfterWork opens the RwBrowsingView. When the view
 * publishes a result under State["RwResult"], OnResult keeps it as Result and marks it as
 * accepted.
 */
using Torderel.Framework.EventModel;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.StateModel;
using Torderel.SolvaVel.Interface;
using Torderel.SolvaVel.Interface.Workflow;
using Torderel.Framework.WorkItemModel;

namespace Torderel.SolvaVel.Workflow
{
    [WorkItem(typeof(IRechnungswesenBrowseWorkItem))]
    public class RechnungswesenBrowseWorkItem : ProgressLauncherWorkItem, IRechnungswesenBrowseWorkItem
    {
        [InjectionConstructor]
        public RechnungswesenBrowseWorkItem()
        {
        }

        public RechnungswesenResult Result { get; private set; }

        /// <summary>
        /// Sets the progress caption and always returns true.
        /// </summary>
        protected override bool BeforeWork()
        {
            SetCaption("Zugriff auf Rechnungswesen");

            return true;
        }

        protected override void OnRunCompletedAsync()
        {
        }

        protected override void DoWork()
        {
            SetCaption("Ermittle Daten aus Rechnungswesen");
            IRechnungswesenService rwsService = Services.Get<IRechnungswesenService>(true);
            // Passes this work item to the service and stores the returned list in State, where
            // the browsing view can read it by the "RwListe" key.
            State["RwListe"] = rwsService.ReadListRechnungswesen(this);
        }

        protected override void AfterWork()
        {
            // The helper is created through Items, so it is owned by this work item.
            DialogHelper helper = Items.AddNew<DialogHelper>();
            helper.ShowSmartPart("Torderel.SolvaVel.Presentation.RwBrowsingView");
        }

        /// <summary>
        /// Runs on the UI thread whenever the "RwResult" State entry changes.
        /// </summary>
        [StateChanged("RwResult", ThreadOption.UserInterface)]
        public void OnResult(object sender, StateChangedEventArgs args)
        {
            // A new value that is not a RechnungswesenResult leaves Result null, and then no flag
            // is set.
            Result = args.NewValue as RechnungswesenResult;
            if (Result != null)
            {
                Result.Result = true;
            }
        }
    }
}
