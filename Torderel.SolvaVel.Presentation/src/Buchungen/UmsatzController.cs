using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Torderel.Framework.Diagnostics;

namespace Torderel.SolvaVel.Presentation.Buchungen
{
    /// <summary>
    ///   Auslage UmsatzForm
    /// </summary>
    public sealed class UmsatzController : INotifyPropertyChanged
    {
        #region Felder

        private decimal? umsatz;

        #endregion

        #region Konstruktoren

        /// <summary>
        ///   Initialisiert eine neue Instanz der <see cref="UmsatzController" /> Klasse.
        /// </summary>
        /// <param name="controller">
        ///   Der Kontroller
        /// </param>
        public UmsatzController(InputBuchungController controller)
        {
            // The entries are fixed strings and ignore the current culture. The leading space on "
            // 7,00" is why CheckUmsatz trims the text before parsing.
            USts = new List<string> { " 7,00", "19,00" };
            // A missing rate becomes an empty string, so the combo box starts blank. Otherwise the
            // rate is shown as N2, e.g. 19 gives "19,00".
            Ust = !controller.Ust.HasValue ? "" : controller.Ust.Value.ToString("N2");
            Umsatz = controller.Umsatz;
        }

        #endregion

        #region Public properties

        /// <summary>
        ///   Gets or sets Ust
        /// </summary>
        public string Ust { get; set; }

        /// <summary>
        ///   Prozentliste USt
        /// </summary>
        public List<string> USts { get; }

        /// <summary>
        ///   Gets or sets Umsatz
        /// </summary>
        public decimal? Umsatz
        {
            get
            {
                return umsatz;
            }

            set
            {
                // Raises PropertyChanged only on a real change. The text box binding writes back
                // on every property change, so this stops a repeated update loop.
                if (umsatz != value)
                {
                    umsatz = value;
                    OnPropertyChanged();
                }
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Wird ausgelöst wenn eine Eigenschaft sich ändert.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        ///   Benachrichtigt die Listener, dass eine Eigenschaftswert sich
        ///   ändert.
        /// </summary>
        [NotifyPropertyChangedInvocator]
        private void OnPropertyChanged(
            [CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
