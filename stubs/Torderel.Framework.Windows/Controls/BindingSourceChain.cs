// Part of the replacement of the application framework Torderel.Framework: lists of binding sources chained to another binding source.
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Torderel.Framework.Windows.Controls
{
    /// <summary>
    /// A BindingSource whose DataSource is another BindingSource and whose DataMember names a list property
    /// of that one's current item (e.g. "Files" of the controller) lists, in the Windows Forms of Mono, the
    /// other source's items instead of that list. For the sources the extended controls show, this
    /// points the source at the list of the parent's current item itself, and again whenever the parent's
    /// data or position changes.
    /// </summary>
    internal static class BindingSourceChain
    {
        private static readonly ConditionalWeakTable<BindingSource, Chain> Chains = new ConditionalWeakTable<BindingSource, Chain>();

        public static void Follow(object dataSource)
        {
            if (dataSource is BindingSource source && !Chains.TryGetValue(source, out _))
                Chains.Add(source, new Chain(source));
        }

        private sealed class Chain
        {
            private readonly BindingSource source;
            private BindingSource parent;
            private string member;
            private bool updating;

            public Chain(BindingSource source)
            {
                this.source = source;
                source.DataSourceChanged += (s, e) => Attach();
                source.DataMemberChanged += (s, e) => Attach();
                Attach();
            }

            private void Attach()
            {
                // Setting DataSource after DataMember (the designer's order) clears DataMember, so the member is remembered.
                if (!updating && !string.IsNullOrEmpty(source.DataMember))
                    member = source.DataMember;
                if (updating || !(source.DataSource is BindingSource newParent) || string.IsNullOrEmpty(member))
                    return;
                if (parent != newParent)
                {
                    parent = newParent;
                    parent.DataSourceChanged += (s, e) => Update();
                    parent.CurrentChanged += (s, e) => Update();
                    parent.ListChanged += (s, e) => { if (e.ListChangedType == ListChangedType.Reset) Update(); };
                }
                Update();
            }

            private void Update()
            {
                if (updating || parent == null)
                    return;
                var item = parent.Position >= 0 && parent.Position < parent.Count ? parent[parent.Position] : null;
                var property = BindingSupport.ItemProperties(parent).Find(member, true);
                object list = item == null ? null : property?.GetValue(item);
                if (list == null && ReferenceEquals(source.DataSource, ElementType(property?.PropertyType)) || list != null && ReferenceEquals(source.DataSource, list))
                    return;
                updating = true;
                try
                {
                    source.DataMember = string.Empty;
                    source.DataSource = list ?? ElementType(property?.PropertyType);
                }
                finally
                {
                    updating = false;
                }
            }

            private static Type ElementType(Type listType) =>
                listType?.GetInterfaces().Concat(new[] { listType }).FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(System.Collections.Generic.IList<>))?.GetGenericArguments()[0];
        }
    }
}
