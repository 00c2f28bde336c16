// Part of the replacement of the application framework Torderel.Framework: the child work items and the items of a
// work item; everything added through them is built with injection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Torderel.Framework.ObjectBuilder;

namespace Torderel.Framework.WorkItemModel
{
    public class WorkItemCollection : IEnumerable<WorkItem>
    {
        private readonly WorkItem owner;
        private readonly List<WorkItem> children = new List<WorkItem>();

        internal WorkItemCollection(WorkItem owner)
        {
            this.owner = owner;
        }

        public int Count
        {
            get
            {
                lock (children)
                    return children.Count;
            }
        }

        public WorkItem this[string key] => Get(key);

        public T AddNew<T>() where T : WorkItem => (T)AddNew(typeof(T), null);

        public T AddNew<T>(string key) where T : WorkItem => (T)AddNew(typeof(T), key);

        public WorkItem AddNew(Type workItemType) => AddNew(workItemType, null);

        // Builds the work item as a child of this one (constructor injection from the parent's services), then
        // injects its properties, wires its attributes and calls OnInitialized. It is not run.
        public WorkItem AddNew(Type workItemType, string key)
        {
            if (!typeof(WorkItem).IsAssignableFrom(workItemType))
                throw new ArgumentException(workItemType.FullName + " is not a work item.", nameof(workItemType));
            var child = (WorkItem)Builder.Create(owner, workItemType);
            lock (children)
                children.Add(child);
            try
            {
                child.Initialize(key);
            }
            catch
            {
                child.Terminate();
                throw;
            }
            return child;
        }

        public WorkItem Get(string key)
        {
            lock (children)
                return children.LastOrDefault(c => c.Key == key);
        }

        public ICollection<T> FindByType<T>() => this.OfType<T>().ToList();

        public bool Contains(WorkItem workItem)
        {
            lock (children)
                return children.Contains(workItem);
        }

        public void Remove(WorkItem workItem)
        {
            if (Contains(workItem))
                workItem.Terminate();
        }

        internal void Detach(WorkItem workItem)
        {
            lock (children)
                children.Remove(workItem);
        }

        public IEnumerator<WorkItem> GetEnumerator()
        {
            lock (children)
                return children.ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class ItemCollection : IEnumerable<object>
    {
        private readonly WorkItem owner;
        private readonly List<Entry> entries = new List<Entry>();

        internal ItemCollection(WorkItem owner)
        {
            this.owner = owner;
        }

        public int Count
        {
            get
            {
                lock (entries)
                    return entries.Count;
            }
        }

        public T AddNew<T>() => (T)AddNew(typeof(T), null);

        public T AddNew<T>(string id) => (T)AddNew(typeof(T), id);

        public object AddNew(Type type) => AddNew(type, null);

        // Creates the object in this work item (constructor injection), adds it and builds it up.
        public object AddNew(Type type, string id)
        {
            object item = Builder.Create(owner, type);
            Insert(item, id, true);
            Builder.BuildUp(owner, item, id);
            return item;
        }

        // Adds an existing object and builds it up (property injection and wiring).
        public T Add<T>(T item, string id = null)
        {
            Insert(item, id, false);
            Builder.BuildUp(owner, item, id);
            return item;
        }

        public object Get(string id)
        {
            lock (entries)
                return entries.LastOrDefault(e => id != null && e.Id == id)?.Item;
        }

        public T Get<T>(string id) => Get(id) is T item ? item : default(T);

        public ICollection<T> FindByType<T>() => this.OfType<T>().ToList();

        public bool Contains(object item)
        {
            lock (entries)
                return entries.Any(e => ReferenceEquals(e.Item, item));
        }

        // Removes the object again and undoes its wiring.
        public void Remove(object item)
        {
            if (RemoveExisting(item))
                Builder.TearDown(owner, item);
        }

        internal void AddExisting(object item, string id) => Insert(item, id, false);

        internal bool RemoveExisting(object item)
        {
            lock (entries)
                return entries.RemoveAll(e => ReferenceEquals(e.Item, item)) > 0;
        }

        // On termination of the work item: tear down every item, dispose the ones it created.
        internal void TearDownAll()
        {
            Entry[] all;
            lock (entries)
            {
                all = entries.ToArray();
                entries.Clear();
            }
            foreach (Entry entry in Enumerable.Reverse(all))
            {
                Builder.TearDown(owner, entry.Item);
                if (entry.Created && entry.Item is IDisposable disposable)
                    WorkItem.Release(disposable);
            }
        }

        private void Insert(object item, string id, bool created)
        {
            if (item == null)
                throw new ArgumentNullException(nameof(item));
            lock (entries)
                entries.Add(new Entry { Item = item, Id = id, Created = created });
        }

        public IEnumerator<object> GetEnumerator()
        {
            lock (entries)
                return entries.Select(e => e.Item).ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        private sealed class Entry
        {
            public object Item;
            public string Id;
            public bool Created;
        }
    }
}
