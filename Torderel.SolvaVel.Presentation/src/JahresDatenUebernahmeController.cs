/*
 * Backs a dialog for taking over year data. Setting Context copies its master data into
 * MdtStammdaten and preselects GobdTarget when that data supports GoBD. The label and hint texts
 * are computed from MdtStammdaten, choosing cash-book, incoming or outgoing wording, and are empty
 * while it is null. Assigning the list of open months builds NotExportedText. WriteBack then
 * copies the Jahresuebernahme and GobdTarget choices into State.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.StateModel;
using Torderel.SolvaVel.Interface;

namespace Torderel.SolvaVel.Presentation
{
  public class JahresDatenUebernahmeController : Controller, INotifyPropertyChanged
  {
    private NeuanlageContext context;
    private List<string> listNotExported;

    public event PropertyChangedEventHandler PropertyChanged;

    [State("Context")]
    public NeuanlageContext Context
    {
      get => context;
      set
      {
        // The field is stored even when null, so a null Context leaves MdtStammdaten and
        // GobdTarget with their earlier values.
        context = value;
        if (value == null)
          return;
        this.MdtStammdaten = this.context.MdtStammdaten;
        if (!this.context.MdtStammdaten.SupportGoBd)
          return;
        // GobdTarget is only ever set to true here; it is never reset to false when GoBD is not
        // supported.
        this.GobdTarget = new bool?(true);
      }
    }

    public bool GobdSource => MdtStammdaten?.SupportGoBd ?? false;

    public bool? GobdTarget { get; set; }

    /// <summary>
    /// A null Eingang counts as false, so a non-cash record with Eingang unset gets the
    /// outgoing-goods label.
    /// </summary>
    public string GobdText => MdtStammdaten != null ? (MdtStammdaten.IsKasse ? "Kasse erfassen" : (MdtStammdaten.Eingang.GetValueOrDefault() ? "Wareneingang erfassen" : "Warenausgang erfassen")) : "";

    public bool? Jahresuebernahme { get; set; }

    public string KasseUnter => MdtStammdaten != null ? (MdtStammdaten.IsKasse ? "Hier erfassen Sie tagesbezogen bare Kassenbewegungen." : "Hier dokumentieren Sie Ihre Warenbewegungen (z.B. Erfassung von eingegangenen Waren).") : "";

    [State("NotExported")]
    public List<string> ListNotExported
    {
      get => listNotExported;
      set
      {
        // A null list is ignored, which keeps the earlier list and NotExportedText.
        if (value == null)
          return;
        listNotExported = value;
        // For example, ["Januar"] gives the singular text, and ["Januar", "Februar"] gives "(Die
        // Monate Januar, Februar sind noch offen).". An empty list takes the plural form, but
        // NotExportedVisible is then false.
        var str = listNotExported.Count != 1 ? "(Die Monate {0} sind noch offen)." : "(Der Monat {0} ist noch offen).";
        NotExportedText = string.Format(str, string.Join(", ", ListNotExported));
      }
    }

    public Stammdaten MdtStammdaten { get; set; }

    public string NoGobdText => MdtStammdaten != null ? (MdtStammdaten.IsKasse ? "Einnahmen / Ausgaben vorerfassen" : (MdtStammdaten.Eingang.GetValueOrDefault() ? "Rechnungseingang vorerfassen" : "Rechnungsausgang vorfassen")) : "";

    public string NoGobdUnterText => MdtStammdaten != null ? (MdtStammdaten.IsKasse ? "Hier erfassen Sie Ihre baren und unbaren Geschäftsvorfälle (z.B. Vorerfassung von Bankbewegungen)." : "Hier erfassen Sie Ihre baren und unbaren Geschäftsvorfälle vor (z.B. Vorerfassung von Kundenrechnungen).") : "";

    public string NotExportedText { get; set; }

    public bool NotExportedVisible => ListNotExported != null && ListNotExported.Count > 0;

    [State("TargetVisible")]
    [UsedImplicitly]
    public bool TargetVisible { get; set; }

    public void WriteBack()
    {
      // Throws before writing either key, so State must be set before WriteBack is called.
      if (State == null)
        throw new SolvaVelException("Kein State");
      State["Jahresuebernahme"] = Jahresuebernahme;
      State["Gobd"] = GobdTarget;
    }

    [NotifyPropertyChangedInvocator]
    protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null) => PropertyChanged?.Invoke((object) this, new PropertyChangedEventArgs(propertyName));
  }
}
