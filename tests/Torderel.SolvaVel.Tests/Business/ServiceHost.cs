using System;
using System.Globalization;
using System.Threading;
using Torderel.Framework.ApplicationModel;
using Torderel.Framework.WorkItemModel;

namespace Torderel.SolvaVel.Tests.Business
{
    /// <summary>The headless host as the add-in starts it: root work item, framework services, the catalogue's services.</summary>
    internal sealed class ServiceHost : Application<WorkItem>, IDisposable
    {
        private readonly CultureInfo culture = Thread.CurrentThread.CurrentCulture;

        /// <summary>Runs under the German culture the program's amounts and dates are written in.</summary>
        public ServiceHost()
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            Init();
        }

        public WorkItem Root => RootWorkItem;

        public T Get<T>() => RootWorkItem.Services.Get<T>(true);

        public void Dispose()
        {
            Terminate();
            Thread.CurrentThread.CurrentCulture = culture;
        }
    }
}
