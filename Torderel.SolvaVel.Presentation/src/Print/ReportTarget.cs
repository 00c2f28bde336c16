using Torderel.SolvaVel.Interface;

namespace Torderel.SolvaVel.Presentation.Print
{
	/// <summary>
	/// Wraps one ReportItem value with the German caption the dialog shows for it.
	/// </summary>
	public sealed class ReportTarget
	{
		internal ReportTarget(ReportItem target)
		{
			this.Target = target;
		}

		[Torderel.Framework.Diagnostics.UsedImplicitly]
		public ReportItem Target { get; set; }

		[Torderel.Framework.Diagnostics.UsedImplicitly]
		public string Text
		{
			get
			{
				switch (this.Target)
				{
					case ReportItem.Day:
						return "Tagesbericht";

					case ReportItem.Month:
						return "Monatsbericht";

					default:
						return "Bewegungsliste des Wirtschaftsjahres";
				}
			}
		}
	}
}
