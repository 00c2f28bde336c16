namespace Torderel.SolvaVel.Presentation
{
	/// <summary>
	/// Ein Datenpfad des Rechnungswesens in der Auswahlliste.
	/// </summary>
	public class Datenpfad
	{
		public string Pfad { get; set; }
	}
}
