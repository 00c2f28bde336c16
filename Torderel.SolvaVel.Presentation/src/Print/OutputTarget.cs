/*
 * Wraps one OutputTargetEnum value as a selectable print option and supplies its German display
 * label through Text.
 */
namespace Torderel.SolvaVel.Presentation.Print
{
	public sealed class OutputTarget
	{
		internal OutputTarget(OutputTargetEnum target)
		{
			this.Target = target;
		}

		[Torderel.Framework.Diagnostics.UsedImplicitly]
		public OutputTargetEnum Target { get; set; }

		[Torderel.Framework.Diagnostics.UsedImplicitly]
		public string Text
		{
			get
			{
                switch (this.Target)
                {
                    case OutputTargetEnum.InputSheet:
                        return "Aktuelle Erfassungsseite drucken";

                    case OutputTargetEnum.Zaehlprotokoll:
                        return "Zählprotokoll drucken";

                    // Report and any other value without its own case get the report label.
                    default:
                        return "Bericht erstellen";
                }
			}
		}
	}
}
