/*
 * Decides on each start whether to show the program news. It reads the settings and the install
 * date and version, then opens the news action when needed. It records that the news was read only
 * when the user answers No to the follow-up message.
 */
using System;
using Torderel.Framework.ActionModel;
using Torderel.Framework.Messages;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.WorkItemModel;
using Torderel.SolvaVel.Interface;

namespace Torderel.SolvaVel.Workflow
{
  public class NeuerungenWorkItem : UIWorkItem
  {
    private ISettingsService settingService;
    private Settings settings;
    private IEnvironmentService environmentService;
    private string installDate;
    private string installedVersion;

    protected override void OnRunStarted()
    {
      this.environmentService = this.Services.Get<IEnvironmentService>(true);
      this.settingService = this.Services.Get<ISettingsService>(true);
      this.settings = this.settingService.ReadSettings();
      this.installDate = this.environmentService.GetInstallDate();
      // Empty install data falls back to fixed strings, so the comparison in NeuerungenAnzeigen
      // has values to parse and format.
      if (string.IsNullOrEmpty(this.installDate))
        this.installDate = "01.01.1970";
      this.installedVersion = this.environmentService.GetInstalledVersion();
      if (string.IsNullOrEmpty(this.installedVersion))
        this.installedVersion = "V.1.0";
      if (!this.NeuerungenAnzeigen())
        return;
      IActionManager actionManager = this.Services.Get<IActionManager>(true);
      actionManager.UpdateActionTargetRoutes();
      actionManager.GetAction("Help.NewsProgram")?.Execute();
      // Any answer other than No leaves NeuerungenAnzeigen true, so the news opens again on the
      // next start.
      if (this.Services.Get<IMessageManager>(true).Show<MessageResult>("KB10013") != MessageResult.No)
        return;
      this.settings.NeuerungenLetzteVersion = string.Format("V.{0}", (object) this.installedVersion);
      this.settings.NeuerungenLeseDatum = this.installDate;
      this.settings.NeuerungenAnzeigen = false;
      this.settingService.WriteSettings(this.settings);
    }

    private bool NeuerungenAnzeigen()
    {
      // A pending flag wins outright. Otherwise the news is skipped only when the stored version
      // equals "V." followed by the installed version, and the stored read date, parsed with the
      // current culture, is not earlier than the install date. Any other case sets the flag and
      // saves it before returning true, so the news stays pending until it is confirmed.
      if (this.settings.NeuerungenAnzeigen)
        return true;
      string leseDatum = this.settings.NeuerungenLeseDatum;
      if (string.IsNullOrEmpty(leseDatum))
        leseDatum = "01.01.1900";
      string letzteVersion = this.settings.NeuerungenLetzteVersion;
      if (string.IsNullOrEmpty(letzteVersion))
        letzteVersion = "V.0.9";
      if (string.Format("V.{0}", (object) this.installedVersion) == letzteVersion && Convert.ToDateTime(leseDatum) >= Convert.ToDateTime(this.installDate))
        return false;
      this.settings.NeuerungenAnzeigen = true;
      this.settingService.WriteSettings(this.settings);
      return true;
    }
  }
}
