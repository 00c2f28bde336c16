namespace Torderel.SolvaVel.Presentation.Print
{
	/// <summary>
	/// Wraps one ZaehlprotokollEnum value with the German caption the dialog shows for it.
	/// </summary>
	public sealed class ZaehlprotokollTarget
	{
		internal ZaehlprotokollTarget(ZaehlprotokollEnum target)
		{
			this.Target = target;
		}

		[Torderel.Framework.Diagnostics.UsedImplicitly]
		public ZaehlprotokollEnum Target { get; set; }

		[Torderel.Framework.Diagnostics.UsedImplicitly]
		public string Text
		{
			get
			{
				return this.Target == ZaehlprotokollEnum.Day ? "Zählprotokoll eines Tages" : "Alle Zählprotokolle";
			}
		}
	}
}
