/*
 * Runs a single check when started: it asks the environment service whether the element
 * "HookCairo.Connect" is disabled and, only if it is, shows message KB10017 through the message
 * manager. Otherwise it does nothing.
 */
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.ServiceModel;
using Torderel.SolvaVel.Interface;
using Torderel.Framework.Messages;

namespace Torderel.SolvaVel.Workflow
{
    internal class CheckDisabledElementsWorkItem: UIWorkItem
    {
        protected override void OnRunStarted()
        {
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                var environmentService = Services.Get<IEnvironmentService>(true);
                if (environmentService.IsElementDisabled("HookCairo.Connect"))
                {
                    Services.Get<IMessageManager>(true).Show<MessageResult>("KB10017");
                }
            }
        }
    }
}
