/*
 * A modal dialog form whose smart-part info requests are answered by its designer-created
 * provider, which holds one modal window info with empty title and description.
 */
using System;
using System.Windows.Forms;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.Windows.Forms;

namespace Torderel.SolvaVel.Presentation
{
    [SmartPart("StammdatenView")]
    public partial class StammdatenView : Form, ISmartPartInfoProvider
    {
        public StammdatenView()
        {
            InitializeComponent();
        }

        public ISmartPartInfo GetSmartPartInfo(Type smartPartInfoType)
        {
            return infoProvider.GetSmartPartInfo(smartPartInfoType);
        }

        public event EventHandler RefreshSmartPartInfo;

        /// <summary>
        /// Raises RefreshSmartPartInfo with empty arguments, and only when a handler is attached.
        /// </summary>
        private void FireRefreshSmartPartInfo()
        {
            if (RefreshSmartPartInfo != null)
                RefreshSmartPartInfo(this, EventArgs.Empty);
        }
    }
}
