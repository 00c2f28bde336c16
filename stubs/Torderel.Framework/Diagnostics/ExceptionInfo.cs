// Part of the replacement of the application framework Torderel.Framework: error dialog for unexpected exceptions.
using System;
using Torderel.Framework.Environment;
using Torderel.Framework.Messages;
using Torderel.Framework.WorkItemModel;

namespace Torderel.Framework.Diagnostics
{
    public static class ExceptionInfo
    {
        public static void ShowException(string caption, Exception exception)
        {
            Show(caption, exception, null);
        }

        // owner is the object that caught the exception (usually a work item, whose application names the caption);
        // extra text is shown above the message.
        public static void ShowException(object owner, Exception exception, string extra = null)
        {
            string caption = owner as string;
            try
            {
                if (owner is WorkItem workItem)
                    caption = workItem.RootWorkItem.Services.Get<IEnvironmentManager>(false)?.CurrentApplicationComponent?.Name;
            }
            catch (Exception)
            {
            }
            Show(caption ?? owner?.GetType().Name, exception, extra);
        }

        private static void Show(string caption, Exception exception, string extra)
        {
            try
            {
                Tracer.Error(caption, exception);
                string text = exception?.Message ?? "Unbekannter Fehler";
                if (!string.IsNullOrEmpty(extra))
                    text = extra + System.Environment.NewLine + text;
                MessageForm.ShowModal(caption ?? "", text, "OK", "Error", false, exception?.ToString(), null);
            }
            catch (Exception failure)
            {
                // No screen: the exception goes to the error stream instead of the dialog.
                try
                {
                    Console.Error.WriteLine("{0}: {1}{2}({3})", caption, exception, System.Environment.NewLine, failure.Message);
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
