// Part of the replacement of the application framework Torderel.Framework: the modal message dialog.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Torderel.Framework.Messages
{
    internal sealed class MessageForm : Form
    {
        private readonly CheckBox turnOff;

        private MessageForm(string caption, string text, string buttons, string icon, bool canBeTurnedOff, string details)
        {
            Text = caption;
            Name = "MessageForm";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Font = SystemFonts.MessageBoxFont ?? Font;

            int left = 12;
            Icon systemIcon = GetIcon(icon);
            if (systemIcon != null)
            {
                Controls.Add(new PictureBox { Image = systemIcon.ToBitmap(), Location = new Point(12, 12), Size = new Size(32, 32), Name = "icon" });
                left = 56;
            }
            Size textSize = TextRenderer.MeasureText(text ?? "", Font, new Size(460, 0), TextFormatFlags.WordBreak);
            var label = new Label { Name = "text", Text = text, AutoSize = false, Size = new Size(460, textSize.Height), Location = new Point(left, 16) };
            Controls.Add(label);
            int y = Math.Max(56, 16 + textSize.Height + 16);
            // The form fits the whole label: Mono draws a label's lines wider than TextRenderer measures them.
            int width = Math.Max(left + label.Width + 24, 300);

            if (details != null)
            {
                var box = new TextBox { Name = "details", Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Text = details, Location = new Point(12, y), Size = new Size(560, 160) };
                Controls.Add(box);
                y += 172;
                width = Math.Max(width, 584);
            }
            if (canBeTurnedOff)
            {
                turnOff = new CheckBox { Name = "turnOff", Text = "Diese Meldung nicht mehr anzeigen", AutoSize = true, Location = new Point(left, y) };
                Controls.Add(turnOff);
                y += 28;
            }

            DialogResult[] results = ButtonResults(buttons);
            int x = width - 12;
            Button first = null;
            foreach (DialogResult result in Enumerable.Reverse(results))
            {
                var button = new Button { Name = "button" + result, Text = ButtonText(result), DialogResult = result, Size = new Size(88, 26) };
                x -= button.Width;
                button.Location = new Point(x, y + 4);
                x -= 8;
                Controls.Add(button);
                first = button;
                if (result == DialogResult.Cancel || (result == DialogResult.No && !results.Contains(DialogResult.Cancel)) || results.Length == 1)
                    CancelButton = button;
            }
            AcceptButton = first;
            ActiveControl = first;
            ControlBox = CancelButton != null;
            ClientSize = new Size(width, y + 42);
        }

        public bool IsTurnedOff => turnOff != null && turnOff.Checked;

        // Shows the dialog on the calling thread; the owner may be null.
        public static MessageResult ShowModal(string caption, string text, string buttons, string icon, bool canBeTurnedOff, string details, IWin32Window owner, Action<bool> turnedOff = null)
        {
            using (var form = new MessageForm(caption, text, buttons, icon, canBeTurnedOff, details))
            {
                if (owner == null)
                    form.TopMost = true;
                else
                    form.StartPosition = FormStartPosition.CenterParent;
                DialogResult result = owner == null ? form.ShowDialog() : form.ShowDialog(owner);
                turnedOff?.Invoke(form.IsTurnedOff);
                return (MessageResult)result;
            }
        }

        private static DialogResult[] ButtonResults(string buttons)
        {
            switch ((buttons ?? "OK").Trim())
            {
                case "OKCancel": return new[] { DialogResult.OK, DialogResult.Cancel };
                case "YesNo": return new[] { DialogResult.Yes, DialogResult.No };
                case "YesNoCancel": return new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel };
                case "RetryCancel": return new[] { DialogResult.Retry, DialogResult.Cancel };
                case "AbortRetryIgnore": return new[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore };
                default: return new[] { DialogResult.OK };
            }
        }

        private static string ButtonText(DialogResult result)
        {
            switch (result)
            {
                case DialogResult.Cancel: return "Abbrechen";
                case DialogResult.Abort: return "Abbrechen";
                case DialogResult.Retry: return "Wiederholen";
                case DialogResult.Ignore: return "Ignorieren";
                case DialogResult.Yes: return "Ja";
                case DialogResult.No: return "Nein";
                default: return "OK";
            }
        }

        private static Icon GetIcon(string icon)
        {
            switch ((icon ?? "Information").Trim())
            {
                case "None": return null;
                case "Warning": return SystemIcons.Warning;
                case "Error": return SystemIcons.Error;
                case "Question": return SystemIcons.Question;
                default: return SystemIcons.Information;
            }
        }
    }
}
