using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Torderel.Framework.ApplicationModel;
using Torderel.Framework.WorkItemModel;

namespace Torderel.SolvaVel.Tests.Jobs.Programs
{
    /// <summary>
    /// Starts the launcher or the Verwaltung as its command does: the program's Main, run on the UI thread while
    /// the test plays the user. The shell work item picks the program's content by the entry assembly, which a
    /// test run has none of and which is set once per application domain (by its first ExecuteAssembly), so each
    /// program runs in an application domain of its own over the application folder; the test's steps (a static
    /// method) run there too.
    /// </summary>
    public static class Programs
    {
        public const string Launcher = "Torderel.SolvaVel.Laucher";
        public const string Verwaltung = "Torderel.SolvaVel.Verwaltung";

        /// <summary>Runs <paramref name="steps"/> in <paramref name="program"/>'s domain; a failure there fails the test.</summary>
        public static void Run(string program, CrossAppDomainDelegate steps)
        {
            // A domain per start, as a process per start (an unloaded domain takes Mono down: it stays).
            string folder = ApplicationBase<WorkItem>.ApplicationFolder;
            AppDomain domain = AppDomain.CreateDomain(program, null, new AppDomainSetup
            {
                ApplicationBase = folder,
                ConfigurationFile = Path.Combine(folder, program + ".exe.config"),
            });
            domain.SetData("program", program);
            domain.SetData("steps", steps);
            domain.DoCallBack(Steps);
            if (domain.GetData("error") is string error)
                throw new Exception(error);
        }

        // In the program's domain: the test's steps; what fails there is handed back as text.
        private static void Steps()
        {
            AppDomain domain = AppDomain.CurrentDomain;
            domain.SetData("error", null);
            try
            {
                ((CrossAppDomainDelegate)domain.GetData("steps"))();
            }
            catch (Exception e)
            {
                domain.SetData("error", e.ToString());
            }
            foreach (Microsoft.Office.Interop.Excel.Application excel in Microsoft.Office.Interop.Excel.Application.Running.ToList())
                excel.Quit();
        }

        /// <summary>In the program's domain: starts the program and lets <paramref name="user"/> act on its windows.</summary>
        public static void Start(Action<User> user)
        {
            string program = (string)AppDomain.CurrentDomain.GetData("program");
            Ui.Run(() =>
            {
                AppDomain.CurrentDomain.ExecuteAssembly(Path.Combine(ApplicationBase<WorkItem>.ApplicationFolder, program + ".exe"));
                // As the program's process ends: the Verwaltung's single-instance mutex is let go.
                if (System.Threading.Mutex.TryOpenExisting(program, out System.Threading.Mutex mutex))
                    using (mutex)
                        mutex.ReleaseMutex();
            }, user);
        }

        /// <summary>Waits for the program's shell, answers the release notes' question with No and returns the shell.</summary>
        public static Form Shell(this User user)
        {
            Form shell = user.Wait("ShellForm");
            user.Answer("No");
            return user.Activate(shell);
        }

        /// <summary>
        /// Brings the window to the front as the user's click on it does (its buttons act only then), once the dialog
        /// over it has ended (Mono enables the window again as it ends).
        /// </summary>
        public static Form Activate(this User user, Form form)
        {
            if (!System.Threading.SpinWait.SpinUntil(() => user.On(form, () => form.Enabled), 10000))
                throw new TimeoutException("The dialog over " + form.Text + " did not end: " + User.Describe());
            user.On(form, () => { form.Activate(); return 0; });
            return form;
        }

        /// <summary>Chooses the shell's menu entry of the action, without waiting for the dialog it opens.</summary>
        public static void Menu(this User user, Form shell, string action) => user.Activate(shell).BeginInvoke((MethodInvoker)(() =>
            shell.MainMenuStrip.Items.OfType<ToolStripMenuItem>().SelectMany(g => g.DropDownItems.OfType<ToolStripMenuItem>()).Single(i => i.Name == action).PerformClick()));
    }
}
