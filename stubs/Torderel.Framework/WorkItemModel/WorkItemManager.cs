// Part of the replacement of the application framework Torderel.Framework: creation of the work items registered for
// an interface with [WorkItem(typeof(I))].
using System;
using System.Collections.Generic;
using Torderel.Framework.PresentationModel;

namespace Torderel.Framework.WorkItemModel
{
    internal sealed class WorkItemManager : IWorkItemManager
    {
        private readonly Dictionary<Type, Type> registrations = new Dictionary<Type, Type>();

        public void Register(Type workItemInterface, Type workItemType)
        {
            lock (registrations)
                registrations[workItemInterface] = workItemType;
        }

        public T GetWorkItem<T>(WorkItem parent) => (T)GetWorkItem(parent, typeof(T));

        public object GetWorkItem(WorkItem parent, Type workItemInterface)
        {
            Type workItemType;
            lock (registrations)
                if (!registrations.TryGetValue(workItemInterface, out workItemType))
                    return null;
            return parent.WorkItems.AddNew(workItemType);
        }
    }
}
