// Part of the replacement of the application framework Torderel.Framework: the contracts of the settings dialog's pages.
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.SettingsModel;

namespace Torderel.Framework.Windows.Controls.SettingsDialog
{
    public interface ISettingsDialogSmartPart
    {
        // OK
        void SaveSettings();

        // Cancel
        void DiscardSettings();

        // Reset
        void ResetSettings();
    }

    public interface IOptionsDialogSmartPart : ISmartPart, ISettingsDialogSmartPart
    {
        ISettings OptionsSettings { get; }
    }
}
