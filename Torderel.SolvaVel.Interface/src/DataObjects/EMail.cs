/*
 * Holds one e-mail template for display in bound UI: Browsable and DisplayName attributes decide
 * which properties show and under which German caption.
 */
using System.ComponentModel;

namespace Torderel.SolvaVel.Interface.DataObjects {
	public sealed class EMail {
		[Browsable(true)]
		[DisplayName("Aktiv")]
		public System.Drawing.Image AktivImage { get { return (Aktiv == false ? null : Resource1.FI_Ok_16x16); } }
		[Browsable(false)]
		public string Guid { get; set; }

		[Browsable(true)]
		[DisplayName("Empfänger")]
		public string Empfaenger { get; set; }
		[Browsable(true)]
		[DisplayName("Kopie")]
		public string Kopie { get; set; }
		[Browsable(true)]
		[DisplayName("Betreff")]
		public string Betreff { get; set; }
		[Browsable(false)]
		[DisplayName("Nachricht")]
		public string Nachricht { get; set; }
		[Browsable(false)]
		public bool Aktiv { get; set; }
		[Browsable(false)]
		public bool Programmstandard { get; set; }
	}
}
