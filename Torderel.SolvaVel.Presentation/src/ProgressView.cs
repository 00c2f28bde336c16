using System;
using System.Windows.Forms;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.StateModel;
using Torderel.SolvaVel.Interface;

namespace Torderel.SolvaVel.Presentation
{
    /// <summary>
    /// Fortschrittsanzeige der Progress-Workitems: modal gezeigt, während die Arbeit auf dem
    /// BackgroundWorker läuft. SetCaption und Close kommen vom Worker-Thread bzw. dessen
    /// Abschluss und werden auf den UI-Thread umgeleitet.
    /// </summary>
    public sealed partial class ProgressView : Form, IProgressForm
    {
        private readonly object sync = new object();
        private string caption = "Bitte warten ...";
        private bool finished;

        public ProgressView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The caption set before the form was created.
        /// </summary>
        [State("CaptionProgress")]
        [UsedImplicitly]
        public string Caption
        {
            get { return caption; }
            set
            {
                if (value != null)
                    SetCaption(value);
            }
        }

        public void SetCaption(string s)
        {
            // The text is kept first, so a form whose handle is made just now still shows it on Load.
            lock (sync)
            {
                caption = s;
                if (!IsHandleCreated)
                    return;
            }
            if (InvokeRequired)
                BeginInvoke((MethodInvoker)(() => lblCaption.Text = caption));
            else
                lblCaption.Text = caption;
        }

        /// <summary>
        /// Blocks until the work is done; returns at once when it already is.
        /// </summary>
        public void ShowProgress(int hwnd)
        {
            lock (sync)
            {
                if (finished)
                    return;
            }
            // Only a window of this application can be the owner; Excel's window is not one.
            ShowDialog(FromHandle(new IntPtr(hwnd)));
        }

        void IProgressForm.Close()
        {
            lock (sync)
            {
                finished = true;
                if (!IsHandleCreated)
                    return;
            }
            if (InvokeRequired)
                BeginInvoke((MethodInvoker)Close);
            else
                Close();
        }

        private void ProgressViewLoad(object sender, EventArgs e)
        {
            lock (sync)
            {
                lblCaption.Text = caption;
                // The work ended while the form was being opened.
                if (finished)
                    BeginInvoke((MethodInvoker)Close);
            }
        }
    }
}
