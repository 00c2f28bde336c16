/*
 * Wraps an export action with its German display label. The redo action is labelled as repeating
 * the export when GoBD is supported and as resetting it otherwise.
 */
using Torderel.SolvaVel.Interface;

namespace Torderel.SolvaVel.Presentation.Export
{
    public sealed class ExportActionItem
    {
        private readonly bool supportsGobd;

        public ExportActionItem(ExportAction action, bool supportsGobd = true)
        {
            this.supportsGobd = supportsGobd;
            Action = action;
        }

        public string Name
        {
            get
            {
                switch (Action)
                {
                    case ExportAction.Export:
                        return "Export von Belegdaten";
                    case ExportAction.RedoExport:
                        return supportsGobd ? "Export wiederholen" : "Export zurücksetzen";
                    case ExportAction.SendExistingEmail:
                        return "Bereits exportierte Belegstapel per E-Mail versenden";
                    // Any other action value gets an empty label rather than an exception.
                    default:
                        return string.Empty;
                }
            }
        }

        public ExportAction Action { get; }
    }
}
