// Part of the replacement of the application framework Torderel.Framework: the plain extended controls (check box, label, table panel, help button).
using System.Windows.Forms;
using Torderel.Framework.PresentationModel.Help;

namespace Torderel.Framework.Windows.Controls
{
    public class ExtendedCheckBox : CheckBox
    {
        public ExtendedCheckBox() => BindingRefresh.Attach(this);

        /// <summary>Lets the height follow the text; the designer sizes already fit, so it only is kept.</summary>
        public bool AutoSizeHeight { get; set; }
    }

    public class ExtendedLabel : Label
    {
    }

    public class ExtendedTableLayoutPanel : TableLayoutPanel
    {
    }

    /// <summary>A small button that asks for the help of the view it sits in (wired by IHelpManager.AttachHelp).</summary>
    public class HelpButton : Button
    {
        public IHelpManager HelpManager { get; set; }

        protected override void OnClick(System.EventArgs e)
        {
            base.OnClick(e);
            OnHelpRequested(new HelpEventArgs(MousePosition));
        }
    }
}
