using System;
using System.Collections.Generic;
using System.Linq;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.StateModel;
using Torderel.SolvaVel.Interface;

namespace Torderel.SolvaVel.Presentation
{
	/// <summary>
	/// Controller der Mandantenauswahl aus dem Rechnungswesen: die Liste aus State "RwListe",
	/// eingeschränkt auf einen Datenpfad und einen Jahresfilter.
	/// </summary>
	public class RechnungswesenBrowsingController : Controller
	{
		private string pfad;
		private FilterJahr filter = FilterJahr.AllYears;

		/// <summary>
		/// Alle Mandanten und Wirtschaftsjahre, die das Rechnungswesen geliefert hat.
		/// </summary>
		[State("RwListe")]
		public IList<RechnungswesenResult> RwListe { get; set; }

		/// <summary>
		/// Die Liste mit dem aktuellen Datenpfad und Filter.
		/// </summary>
		public List<RechnungswesenResult> ListeRechnungswesen
		{
			get
			{
				var liste = (RwListe ?? new List<RechnungswesenResult>()).Where(r => pfad == null || r.Datenpfad == pfad);
				switch (filter)
				{
					case FilterJahr.CurrentProcessingYear:
						return Neueste(liste, 1);
					case FilterJahr.Last3Years:
						return Neueste(liste, 3);
					case FilterJahr.CurrentCalenderYear:
						int jahr = DateTime.Today.Year;
						return liste.Where(r => r.WjBeginn.Year <= jahr && r.WjEnde.Year >= jahr).ToList();
				}
				return liste.ToList();
			}
		}

		/// <summary>
		/// Die Datenpfade, in denen die Mandanten liegen.
		/// </summary>
		public List<Datenpfad> Datenpfade
		{
			get { return (RwListe ?? new List<RechnungswesenResult>()).Select(r => r.Datenpfad).Distinct().Select(p => new Datenpfad { Pfad = p }).ToList(); }
		}

		/// <summary>
		/// Zeigt nur die Mandanten des Datenpfads.
		/// </summary>
		public List<RechnungswesenResult> GetRwPfad(string datenpfad)
		{
			pfad = datenpfad;
			return ListeRechnungswesen;
		}

		internal List<RechnungswesenResult> SetFilter(FilterJahr jahr)
		{
			filter = jahr;
			return ListeRechnungswesen;
		}

		// Je Mandant (Berater, Mandant, Datenpfad) die letzten Wirtschaftsjahre.
		private static List<RechnungswesenResult> Neueste(IEnumerable<RechnungswesenResult> liste, int anzahl)
		{
			return liste.GroupBy(r => new { r.Berater, r.Mandant, r.Datenpfad })
				.SelectMany(g => g.OrderByDescending(r => r.WjBeginn).Take(anzahl)).ToList();
		}
	}
}
