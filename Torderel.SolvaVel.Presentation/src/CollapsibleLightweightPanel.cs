using System;
using System.Drawing;
using System.Windows.Forms;
using Torderel.Framework.Windows.Controls;

namespace Torderel.SolvaVel.Presentation
{
    /// <summary>
    /// Summary description for CollapsibleLightweightPanel.
    /// </summary>
    public partial class CollapsibleLightweightPanel : Torderel.Framework.Windows.Controls.ExtendedGroupBox
    {
        public CollapsibleLightweightPanel()
        {
            // Dieser Aufruf ist für den Windows Form-Designer erforderlich.
            InitializeComponent();
            CaptionForeColor = Color.FromArgb(48, 98, 0);
        }

        public bool IsExpanded { get; set; }

        /// <summary>
        /// Overriden MouseDown Method
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            // A second press within the system double-click time is swallowed and locks the
            // following MouseUp, so a double click toggles the panel only once.
            if ((DateTime.Now - lastMouseDown).TotalMilliseconds <= SystemInformation.DoubleClickTime)
            {
                mouseDownLock = true;
                return;
            }
            mouseDownLock = false;
            lastMouseDown = DateTime.Now;

            // Only a left click inside the caption strip toggles: up to maxx, which OnPaint sets
            // to the text's right edge, and at most 16 pixels high.
            if (e.X > maxx || e.Y > 16 || e.Button != MouseButtons.Left)
                return;

            // Contain it within the given capition rectangle
            Focus();
            ToggleState();
        }

        private DateTime lastMouseDown; // For catching double clicks
        private bool mouseDownLock;     // Lock on double clicks

        /// <summary>
        /// Rectangle der gesamten Caption-Region (sollte in einer Basisklasse festgelegt sein)
        /// </summary>
        protected Rectangle FullCaptionRect
        {
            // Covers the 16x16 expand/collapse symbol drawn at the origin, so MouseUp repaints
            // just that corner.
            get { return new Rectangle(0, 0, 16, 16); }
        }

        /// <summary>
        /// Overriden MouseUp Method
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Skips the repaint for the swallowed second click of a double click.
            if (mouseDownLock)
                return;

            Invalidate(FullCaptionRect);
        }

        /// <summary>
        /// Toggle the panel state
        /// </summary>
        private void ToggleState()
        {
            // Change button state
            IsExpanded = !IsExpanded;

            // Resize and reposition inner controls
            SetHeight();

            //Controls für das TabStopping setzen
            SetTabStop(Controls);

            //Auf/Zugeklappt Symbol setzen
            if (drawFocusRect)
            {
                // Collapsing or expanding clears the caption focus rectangle that Enter set for
                // the collapsed state.
                drawFocusRect = false;
                Invalidate();
            }
            if (IsExpanded)
                SelectNextControl(this, true, true, true, true);
        }

        private void SetHeight()
        {
            // Collapsed height is fixed at 18, enough for the 16-pixel caption strip.
            Height = IsExpanded ? ExpandedHeight : 18;
        }

        /// <summary>
        /// Actual expanded height.
        /// </summary>
        public int ExpandedHeight { get; set; }

        #region IExpandable Members

        /// <summary>
        /// Expands the control
        /// </summary>
        public void Expand()
        {
            // Expand and Collapse only toggle when the state differs, so repeated calls are
            // harmless.
            if (!IsExpanded)
                ToggleState();
        }
        /// <summary>
        /// Collapses the control
        /// </summary>
        public void Collapse()
        {
            if (IsExpanded)
                ToggleState();
        }
        #endregion	// IExpandable Members

        /// <summary>
        /// Overriden Paint method
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            var g = e.Graphics;

            // Text starts at x 15, just right of the 16-pixel symbol image.
            const int xpos = 15;
            // Dann der Text
            using (var foregroundBrush = new SolidBrush(Enabled ? CaptionForeColor : SystemColors.GrayText))
                g.DrawString(Text, Font, foregroundBrush, xpos, 0);

            if (BorderStyle == ExtendedGroupBoxBorderStyle.Etched
                || BorderStyle == ExtendedGroupBoxBorderStyle.Fixed3D)
            {
                var size = g.MeasureString(Text, Font).ToSize();
                int s = FontHeight / 2;

                DrawCaptionLines(g, BorderLineColor, s, 0, xpos,
                xpos + size.Width, Width);

                // Stays at its previous value unless the border is Etched or Fixed3D, so with
                // other borders the clickable caption width is not updated.
                maxx = xpos + size.Width; // X-Mase der Captionregion

                if (drawFocusRect)
                {
                    var captionRect = new Rectangle(xpos, 0, size.Width, 16);
                    ControlPaint.DrawFocusRectangle(g, captionRect);
                }
            }

        }

        /// <summary>
        /// Draw lines with the caption
        /// </summary>
        private void DrawCaptionLines(Graphics g, Color color, int lineY,
            int xVon1, int xBis1, int xVon2, int xBis2)
        {
            try
            {
                using (var p = new Pen(color))
                {
                    if (IsExpanded)
                    {
                        // Image 1 is the downward symbol for expanded, image 0 the rightward
                        // symbol for collapsed, matching the key names set in the designer.
                        var image = imageList1.Images[1];
                        g.DrawImage(image, 0, 0, image.Width, image.Height);
                    }
                    else
                    {
                        var image = imageList1.Images[0];
                        g.DrawImage(image, 0, 0, image.Width, image.Height);
                    }

                    // Only the line to the right of the caption text is drawn; the left segment is
                    // not drawn.
                    g.DrawLine(p, xVon2, lineY, xBis2, lineY);
                }
            }
            catch (Exception ex)
            {
                // A drawing failure is traced and swallowed so painting never throws.
                Torderel.Framework.Diagnostics.Tracer.Error("SolvaVel", ex);
            }
        }

        /// <summary>
        /// Gets called when the form is loaded
        /// </summary>
        private void CollapsibleLightweightPanelLoad(object sender, EventArgs e)
        {
            // Keeps the larger of designer height and any preset ExpandedHeight, so the panel can
            // grow back to it after collapsing.
            ExpandedHeight = Math.Max(Height, ExpandedHeight);
            SetHeight();
        }

        private Control SearchNextSelectableControl(Control container, Control ctrl, bool forward)
        {
            do
            {
                ctrl = container.GetNextControl(ctrl, forward);
                // Skips the panel itself and its own children, returning only a focusable tab stop
                // outside it; null when none is left.
                if (ctrl != null && ctrl != this && !Contains(ctrl) && ctrl.CanFocus && ctrl.CanSelect && ctrl.TabStop)
                    return ctrl;
            }
            while (ctrl != null);

            return null;
        }

        private bool drawFocusRect;

        private void CollapsibleLightweightPanel_Enter(object sender, EventArgs e)
        {
            if (!IsExpanded)
            {
                // Focusrect für Captionlinie nur wenn Panel zugeklappt ist
                drawFocusRect = true;
            }
            SetTabStop(Controls);
            Invalidate();
        }

        private void SetTabStop(Control.ControlCollection cc)
        {
            //die Tab-Stopps für die inneren Controls setzen
            foreach (Control c in cc)
            {
                // Children of a collapsed panel lose their tab stops, so Tab does not move into
                // hidden fields; applied recursively to nested containers.
                c.TabStop = IsExpanded;
                if (c.Controls.Count > 0)
                {
                    SetTabStop(c.Controls);
                }
            }
        }

        private void CollapsibleLightweightPanel_Leave(object sender, EventArgs e)
        {
            drawFocusRect = false;
            Invalidate();
        }

        // Alles zum Tastatur step in/out:
        private void CollapsibleLightweightPanel_KeyDown(object sender, KeyEventArgs e)
        {
            // Space toggles the panel from the keyboard, as a caption click does.
            if (e.KeyCode == Keys.Space)
            {
                ToggleState();
            }
        }

        public int maxx;
    }
}
