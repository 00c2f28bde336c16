// Part of the replacement of the application framework Torderel.Framework: window settings of a smart part and the window workspace that applies them.
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.PresentationModel.Workspaces;

namespace Torderel.Framework.Windows.Forms
{
    /// <summary>How a window showing the smart part looks and behaves.</summary>
    public class WindowSmartPartInfo : Component, ISmartPartInfo
    {
        public string Title { get; set; }

        public string Description { get; set; }

        public IButtonControl AcceptButton { get; set; }

        public IButtonControl CancelButton { get; set; }

        public bool MaximizeBox { get; set; } = true;

        public bool MinimizeBox { get; set; } = true;

        public bool ShowIcon { get; set; } = true;

        public bool ShowInTaskbar { get; set; } = true;

        public bool Modal { get; set; }
    }

    /// <summary>
    /// Shows a smart part in a window of its own, set up from its WindowSmartPartInfo: a Form smart part
    /// is shown itself, a control is docked into a new form sized to it. The window is modal (Show
    /// returns when it is closed, DialogResult tells how) unless Modal or the settings say otherwise.
    /// </summary>
    public class WindowWorkspace : ISdiWorkspace
    {
        public DialogResult DialogResult { get; private set; }

        /// <summary>Modal or not regardless of the settings; null follows them (modal when there are none).</summary>
        public bool? Modal { get; set; }

        public void Show(object smartPart)
        {
            var control = SmartPartControls.ControlOf(smartPart);
            if (control == null)
                throw new ArgumentException("The smart part has no control to show.", nameof(smartPart));
            var info = SmartPartControls.InfoOf(smartPart);
            var form = control as Form ?? new Form
            {
                StartPosition = FormStartPosition.CenterParent,
                Text = control.Text,
                AutoScaleMode = AutoScaleMode.None,
            };
            if (form != control)
            {
                form.ClientSize = control.Size;
                control.Dock = DockStyle.Fill;
                form.Controls.Add(control);
                form.FormClosed += (s, e) => form.Controls.Remove(control);
            }
            if (info != null)
            {
                if (!string.IsNullOrEmpty(info.Title))
                    form.Text = info.Title;
                form.AcceptButton = info.AcceptButton ?? form.AcceptButton;
                form.CancelButton = info.CancelButton ?? form.CancelButton;
                form.MaximizeBox = info.MaximizeBox;
                form.MinimizeBox = info.MinimizeBox;
                form.ShowIcon = info.ShowIcon;
                form.ShowInTaskbar = info.ShowInTaskbar;
            }
            Torderel.Framework.Windows.Controls.BindingRefresh.AttachTree(form);
            if (Modal ?? info?.Modal ?? true)
            {
                DialogResult = form.ShowDialog(OwnerWindow());
            }
            else
            {
                form.Show(OwnerWindow());
            }
        }

        /// <summary>The window new dialogs belong to: the active form, else the first open one.</summary>
        public static IWin32Window OwnerWindow() =>
            Form.ActiveForm ?? Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible);
    }
}
