// Part of the replacement of the application framework Torderel.Framework: pushes INotifyPropertyChanged changes of bound objects into the controls.
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Torderel.Framework.Windows.Controls
{
    /// <summary>
    /// The Windows Forms of Mono refresh a simple binding only on "XxxChanged" events of the bound
    /// object, not on INotifyPropertyChanged, which the controllers of the views raise. This hooks every
    /// binding of a control tree (and bindings added later) to the PropertyChanged of the object it
    /// currently shows and re-reads the value when its property changes.
    /// </summary>
    public static class BindingRefresh
    {
        private static readonly ConditionalWeakTable<Binding, Hook> Hooks = new ConditionalWeakTable<Binding, Hook>();
        private static readonly ConditionalWeakTable<Control, object> Attached = new ConditionalWeakTable<Control, object>();

        public static void AttachTree(Control root)
        {
            Attach(root);
            foreach (Control child in root.Controls)
                AttachTree(child);
        }

        public static void Attach(Control control)
        {
            if (Attached.TryGetValue(control, out _))
                return;
            Attached.Add(control, null);
            control.DataBindings.CollectionChanged += (s, e) => { if (e.Element is Binding b) HookBinding(b); };
            foreach (Binding b in control.DataBindings)
                HookBinding(b);
        }

        private static void HookBinding(Binding binding)
        {
            if (!Hooks.TryGetValue(binding, out _))
                Hooks.Add(binding, new Hook(binding));
        }

        private sealed class Hook
        {
            private readonly Binding binding;
            private readonly BindingSource source;
            private INotifyPropertyChanged item;

            public Hook(Binding binding)
            {
                this.binding = binding;
                source = binding.DataSource as BindingSource;
                if (source != null)
                {
                    source.DataSourceChanged += (s, e) => Resubscribe();
                    source.CurrentChanged += (s, e) => Resubscribe();
                    source.ListChanged += (s, e) => Resubscribe();
                }
                Resubscribe();
            }

            private void Resubscribe()
            {
                object target = source == null ? binding.DataSource : source.Position >= 0 && source.Position < source.Count ? source[source.Position] : null;
                foreach (var part in (binding.BindingMemberInfo.BindingPath ?? string.Empty).Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries))
                    target = target == null ? null : TypeDescriptor.GetProperties(target).Find(part, true)?.GetValue(target);
                var now = target as INotifyPropertyChanged;
                if (ReferenceEquals(now, item))
                    return;
                if (item != null)
                    item.PropertyChanged -= OnPropertyChanged;
                item = now;
                if (item != null)
                    item.PropertyChanged += OnPropertyChanged;
            }

            private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                if (!string.IsNullOrEmpty(e.PropertyName) && e.PropertyName != binding.BindingMemberInfo.BindingField)
                    return;
                var control = binding.Control;
                if (control == null || control.IsDisposed)
                    return;
                if (control.InvokeRequired)
                    control.BeginInvoke((MethodInvoker)Read);
                else
                    Read();
            }

            private void Read()
            {
                // The change an input's own text just made is not pushed back into it while it is typed into.
                var control = binding.Control;
                if (control is ExtendedTextBox box ? box.Editing : control is TextBoxBase && control.Focused)
                    return;
                if (binding.IsBinding)
                    binding.ReadValue();
            }
        }
    }
}
