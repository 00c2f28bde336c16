/*
 * Pairs a Kostenstelle value with its description text, both as plain strings.
 */
namespace Torderel.SolvaVel.Interface.DataObjects {
	public sealed class KostenstellenObject {
		public string Kostenstelle { get; set; }
		public string Beschreibung { get; set; }
	}
}
