/*
 * Exposes the e-mail settings state to a settings view and flattens the selected EMail into five
 * bindable properties. Setting SelectedEMail stores the object and then raises PropertyChanged for
 * Empfaenger, Kopie, Betreff, Nachricht and Aktiv, so bound controls reread them from the new
 * object. Each of those properties reads and writes straight through to SelectedEMail, so a
 * selection must be set before any binding touches them. ShowMessage sends text to the message
 * manager service of the work item.
 */
namespace Torderel.SolvaVel.Presentation.Einstellungen
{
  using System.ComponentModel;
  using System.Runtime.CompilerServices;
  using System.Windows.Forms;
  using Interface.DataObjects;
  using Framework;
  using Framework.Diagnostics;
  using Framework.Messages;
  using Framework.MicroParts;
  using Framework.ObjectBuilder;
  using Framework.PresentationModel;
  using Framework.SettingsModel;
  using Framework.StateModel;
  using Framework.WorkItemModel;

  [UsedImplicitly]
  public sealed class EinstellungenEMailController : Controller, INotifyPropertyChanged
  {
    #region States/Properties

    [State("EinstellungenSettings")]
    [UsedImplicitly]
    public WorkbookSettings EinstelllungenSettings{ get; set;}

    [State("EMailList")]
    [UsedImplicitly]
    public EMailList EMailSettings{ get; set;}

    /// <summary>
    /// Backing field for SelectedEMail; writing it directly skips the change notifications.
    /// </summary>
    private EMail selectedEMail;

    [State("SelectedEMail")]
    [UsedImplicitly]
    public EMail SelectedEMail
    {
      get
      {
        return this.selectedEMail;
      }

      set
      {
        // The names are passed explicitly because CallerMemberName would otherwise supply
        // "SelectedEMail" from inside this setter.
        this.selectedEMail = value;
        // Empfaenger
        this.OnPropertyChanged("Empfaenger");

        // Kopie
        this.OnPropertyChanged("Kopie");

        // Betreff
        this.OnPropertyChanged("Betreff");

        // Nachricht
        this.OnPropertyChanged("Nachricht");

        // Aktiv
        this.OnPropertyChanged("Aktiv");
      }
    }

    [DisplayName("Empfänger")]
    [UsedImplicitly]
    public string Empfaenger
    {
      get
      {
        // Nothing is cached here, so the value reflects whichever EMail is selected when it is
        // read.
        return this.SelectedEMail.Empfaenger;
      }

      set
      {
        this.SelectedEMail.Empfaenger = value;
      }
    }

    [DisplayName("Kopie an:")]
    [UsedImplicitly]
    public string Kopie
    {
      get
      {
        return this.SelectedEMail.Kopie;
      }

      set
      {
        this.SelectedEMail.Kopie = value;
      }
    }

    [DisplayName("Betreff")]
    [UsedImplicitly]
    public string Betreff
    {
      get
      {
        return this.SelectedEMail.Betreff;
      }

      set
      {
        this.SelectedEMail.Betreff = value;
      }
    }

    [DisplayName("Nachricht")]
    [UsedImplicitly]
    public string Nachricht
    {
      get
      {
        return this.SelectedEMail.Nachricht;
      }

      set
      {
        this.SelectedEMail.Nachricht = value;
      }
    }

    [UsedImplicitly]
    public bool Aktiv
    {
      get
      {
        return this.SelectedEMail.Aktiv;
      }

      set
      {
        this.SelectedEMail.Aktiv = value;
      }
    }
    #endregion

    public event PropertyChangedEventHandler PropertyChanged;

    [NotifyPropertyChangedInvocator]
    private void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
      this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    public MessageResult ShowMessage(string message)
    {
      // Without a work item no service can be looked up, so the default MessageResult is returned
      // and nothing is shown.
      if (this.WorkItem == null)
      {
        return default(MessageResult);
      }
      return this.WorkItem.Services.Get<IMessageManager>(true).Show<MessageResult>(message);
    }

  }
}
