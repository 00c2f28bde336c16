/*
 * Runs as a UI work item that asks the environment service whether FilePath is an unsafe data
 * path. It stores the returned flag in Result when the run starts.
 */
using Torderel.Framework.PresentationModel;
using Torderel.SolvaVel.Interface;

namespace Torderel.SolvaVel.Server.Workflow.Steps
{
  internal class CheckUnsafePathWorkItem : UIWorkItem
  {
    public string FilePath
    {
      get;
      set;
    }

    public bool Result
    {
      get;
      set;
    }

    public string MessageText
    {
      get;
      set;
    }

    protected override void OnRunStarted()
    {
      var environmentService = Services.Get<IEnvironmentService>(true);
      var messageTextKey = "ShowMsg_UnsafePath_OnSafe";
      // The message key and the code KB10010 are fixed, so FilePath is the only input that changes
      // between runs.
      Result = environmentService.CheckUnsafeDatenpfad(FilePath, messageTextKey, "KB10010", this);
    }
  }
}
