namespace Torderel.SolvaVel.Presentation.Print
{
	/// <summary>
	/// Wraps one MonthPage value with the German caption the dialog shows for it.
	/// </summary>
	public sealed class MonthPageItem
	{
		internal MonthPageItem(MonthPage target)
		{
			this.Target = target;
		}

		[Torderel.Framework.Diagnostics.UsedImplicitly]
		public MonthPage Target { get; set; }

		[Torderel.Framework.Diagnostics.UsedImplicitly]
		public string Text
		{
			get
			{
				return this.Target == MonthPage.Month ? "Gesamter Monat" : "Nur die Erfassungsseite";
			}
		}
	}
}
