using Torderel.Framework.Diagnostics;

namespace Torderel.SolvaVel.Presentation
{
	/// <summary>
	/// Eintrag in der Navigation mit der Art der Konten
	/// </summary>
	public sealed class KontentypItem
	{
		#region Public Properties

		/// <summary>
		/// Text des Kontentyps
		/// </summary>
		[UsedImplicitly]
		public string Text
		{
			get
			{
				// Returns the same text as ToString, so a binding on Text shows the labels listed
				// there.
				return ToString();
			}
		}

		#endregion

		#region Overridden Methods

		/// <summary>
		/// Gibt die Zeichenfolgendarstellung des Kontentyps wieder.
		/// </summary>
		/// <returns>
		/// Eine Zeichenfolge, die den aktuellen Kontentyp darstellt.
		/// </returns>
		public override string ToString()
		{
			switch (Typ)
			{
				case KontoTyp.Alle:
					return "Alle Konten";
				case KontoTyp.Personenkonten:
					return "Personenkonten";
				case KontoTyp.Sachkonten:
					return "Sachkonten";
			}

			// A Typ value without its own label shows as an empty string rather than failing.
			return string.Empty;
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Art der Konten
		/// </summary>
		[UsedImplicitly]
		public KontoTyp Typ { get; set; }

		#endregion

	}

}
