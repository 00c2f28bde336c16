// Part of the replacement of the application framework Torderel.Framework: the host of the programs with a shell window.
using System;
using System.Linq;
using System.Windows.Forms;
using Torderel.Framework.ActionModel;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Windows.Forms;
using Torderel.Framework.WorkItemModel;

namespace Torderel.Framework.ApplicationModel
{
    /// <summary>
    /// Run() sets up the application (root work item, services, type catalogue), creates the shell window and
    /// the work item registered for IShellWorkItem, runs that work item with the shell, then runs the message
    /// loop until the shell is closed, and terminates the application.
    /// </summary>
    public abstract class ShellApplication<TWorkItem> : ApplicationBase<TWorkItem> where TWorkItem : WorkItem, new()
    {
        public void Run()
        {
            Application.EnableVisualStyles();
            InitializeApplication();
            try
            {
                var shellWorkItem = CreateShellWorkItem() ?? throw new InvalidOperationException("No work item is registered for IShellWorkItem.");
                Application.ThreadException += (s, e) => ExceptionInfo.ShowException(Application.ProductName, e.Exception);
                using (var shell = new ShellForm(RootWorkItem))
                {
                    var actions = RootWorkItem.Services.Get<IActionManager>(true);
                    shell.ActionSourceHost = actions.ActionSourceHosts.FirstOrDefault(h => ReferenceEquals(h.Host, shellWorkItem))
                        ?? actions.AddNewActionSourceHost("Shell", shellWorkItem);
                    shell.RaiseCreated();
                    shellWorkItem.Run(shell);
                    shell.BuildActions();
                    if (shell.CloseRequested)
                        shell.RaiseClosed();
                    else
                    {
                        // The loop ends once the shell is closed and the loop is idle again. Mono drops the quit
                        // that Application.Run(shell) posts to the shell's window when the window is gone first, and
                        // one that a nested message pump (as windows close) takes from the queue.
                        bool closed = false;
                        EventHandler quit = (s, e) => { if (closed) Application.ExitThread(); };
                        shell.FormClosed += (s, e) => closed = true;
                        Application.Idle += quit;
                        shell.Show();
                        shell.Activate();
                        Application.Run();
                        Application.Idle -= quit;
                    }
                }
            }
            finally
            {
                TerminateApplication();
            }
        }
    }
}
