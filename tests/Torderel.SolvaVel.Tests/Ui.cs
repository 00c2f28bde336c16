using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

namespace Torderel.SolvaVel.Tests
{
    /// <summary>
    /// Runs the program's part on one UI thread (as Excel's or the program's main thread would) while the test's own
    /// thread plays the user: it waits for the dialogs the program opens, fills their fields and presses their buttons.
    /// </summary>
    public static class Ui
    {
        private static readonly BlockingCollection<Action> Work = new BlockingCollection<Action>();

        static Ui()
        {
            var thread = new Thread(() =>
            {
                Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = new CultureInfo("de-DE");
                foreach (Action action in Work.GetConsumingEnumerable())
                    action();
            }) { IsBackground = true, Name = "UI" };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        /// <summary>Runs <paramref name="program"/> on the UI thread; <paramref name="user"/> acts meanwhile.</summary>
        public static T Run<T>(Func<T> program, Action<User> user = null)
        {
            T result = default(T);
            Exception error = null;
            var done = new ManualResetEventSlim();
            Work.Add(() =>
            {
                try { result = program(); }
                catch (Exception e) { error = e; }
                finally { done.Set(); }
            });
            try
            {
                user?.Invoke(new User(done));
                if (!done.Wait(TimeSpan.FromSeconds(user == null ? 60 : 180)))
                    throw new TimeoutException("The program did not finish; open: " + User.Describe());
            }
            finally
            {
                if (!done.IsSet)
                {
                    User.CloseAll();
                    done.Wait(TimeSpan.FromSeconds(30));
                }
            }
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
            return result;
        }

        public static void Run(Action program, Action<User> user = null) => Run<object>(() => { program(); return null; }, user);
    }

    /// <summary>What a user does with the open dialogs.</summary>
    public sealed class User
    {
        private readonly ManualResetEventSlim done;

        internal User(ManualResetEventSlim done)
        {
            this.done = done;
        }

        /// <summary>Waits for the visible form whose type name, name or caption is <paramref name="form"/>.</summary>
        public Form Wait(string form)
        {
            DateTime end = DateTime.Now.AddSeconds(60);
            while (DateTime.Now < end)
            {
                Form found = Forms().LastOrDefault(f => f.GetType().Name == form || f.Name == form || f.Text == form);
                if (found != null && found.IsHandleCreated && On(found, () => found.Visible && Loaded(found)))
                    return found;
                if (done.IsSet)
                    throw new InvalidOperationException($"The program ended without showing {form}.");
                Thread.Sleep(100);
            }
            throw new TimeoutException($"{form} did not open; open: {Describe()}");
        }

        /// <summary>Waits for a message and presses its button (OK, Yes, No, Cancel, …); returns the message text.</summary>
        public string Answer(string button = "OK")
        {
            Form message = Wait("MessageForm");
            string text = On(message, () => Find(message, "text").Text);
            Click(message, "button" + button);
            // A next message is looked for only once this one is gone.
            SpinWait.SpinUntil(() => message.IsDisposed || !message.Visible, TimeSpan.FromSeconds(10));
            return text;
        }

        public static T Find<T>(Control root, string name) where T : Control => (T)Find(root, name);

        public static Control Find(Control root, string name)
        {
            Control found = root.Controls.Find(name, true).FirstOrDefault()
                ?? All(root).FirstOrDefault(c => c.Text == name && (c is ButtonBase || c is Label));
            return found ?? throw new InvalidOperationException($"No control {name} in {root.Name}: "
                + string.Join(", ", All(root).Select(c => c.Name + "'" + c.Text + "'")));
        }

        /// <summary>Presses the button (or other control) with that name or text.</summary>
        public void Click(Control root, string name) => On(root, () =>
        {
            Control control = Find(root, name);
            if (control is Button button) button.PerformClick();
            else control.GetType().GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                ?.Invoke(control, new object[] { EventArgs.Empty });
            return 0;
        });

        /// <summary>Types <paramref name="text"/> into the field with that name and leaves it, as a user would.</summary>
        public void Type(Control root, string name, string text) => On(root, () =>
        {
            Control control = Find(root, name);
            control.Focus();
            control.Text = text;
            root.FindForm()?.Validate();
            return 0;
        });

        /// <summary>Does anything else on the UI thread, e.g. picking a list entry.</summary>
        public T On<T>(Control control, Func<T> action) => (T)control.Invoke(InUiCulture(action));

        /// <summary>Presses the button and goes on at once, for a button that opens a message or a modal dialog.</summary>
        public void Press(Control root, string name) => root.BeginInvoke(InUiCulture(() => { ((Button)Find(root, name)).PerformClick(); return 0; }));

        // Mono runs an invoked delegate in the caller's execution context, culture included: the UI's is set.
        private static Func<T> InUiCulture<T>(Func<T> action) => () =>
        {
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = new CultureInfo("de-DE");
            return action();
        };

        // Mono makes a form visible, and runs invoked calls, before its Load handler has filled it.
        private static bool Loaded(Form form) => !(typeof(Form).GetField("is_loaded",
            System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.GetValue(form) is false);

        internal static Form[] Forms()
        {
            try { return Application.OpenForms.Cast<Form>().ToArray(); }
            catch (InvalidOperationException) { return new Form[0]; }
        }

        internal static string Describe() => string.Join(", ", Forms().Select(f => f.GetType().Name + "'" + f.Text + "'"
            + (f.GetType().Name == "MessageForm" ? ": " + f.Controls.Find("text", true).FirstOrDefault()?.Text : "")));

        internal static void CloseAll()
        {
            foreach (Form form in Forms().AsEnumerable().Reverse())
                try { form.Invoke(new Action(form.Close)); } catch (Exception) { }
        }

        /// <summary>The controls below <paramref name="root"/>, at every depth.</summary>
        public static System.Collections.Generic.IEnumerable<Control> All(Control root) =>
            root.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
    }
}
