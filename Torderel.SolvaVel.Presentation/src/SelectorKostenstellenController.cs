/*
 * Holds the Kostenstellen list and the selected Kostenstelle as state-bound properties;
 * SetKostenstelle writes a chosen object's Kostenstelle into State under the key the
 * SelectedKostenstelle property is bound to.
 */
using System.Collections.Generic;

using Torderel.Framework.PresentationModel;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.StateModel;

using Torderel.SolvaVel.Interface;
using Torderel.SolvaVel.Interface.DataObjects;
using Torderel.Framework.EventModel;

namespace Torderel.SolvaVel.Presentation
{
	public sealed class SelectorKostenstellenController : Controller
	{
		#region Properties

		/// <summary>
		///   Liste der Kostenstellen
		/// </summary>
		[State( "Kostenstellen" )]
		[UsedImplicitly]
		public List<KostenstellenObject> ListeKostenstellen { get; set; }

		/// <summary>
		///   Die aktuell ausgewählten Kostenstelle
		/// </summary>
		[State( "SelectedKostenstelle" )]
		[UsedImplicitly]
		public string SelectedKostenstelle { get; set; }

		#endregion


		internal void SetKostenstelle( KostenstellenObject kostenstellenObject )
		{
			// Without a State the call does nothing and the selection is not recorded.
			if (State != null)
			{
				State["SelectedKostenstelle"] = kostenstellenObject.Kostenstelle;
			}
		}
	}
}
