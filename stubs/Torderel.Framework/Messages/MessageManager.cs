// Part of the replacement of the application framework Torderel.Framework: catalogued messages shown to the user.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Environment;
using Torderel.Framework.EventModel;
using Torderel.Framework.WorkItemModel;

namespace Torderel.Framework.Messages
{
    // Values equal those of System.Windows.Forms.DialogResult.
    public enum MessageResult
    {
        None,
        OK,
        Cancel,
        Abort,
        Retry,
        Ignore,
        Yes,
        No
    }

    public interface IMessageObject
    {
        string Id { get; }

        string Text { get; }

        bool CanBeTurnedOff { get; set; }

        bool IsTurnedOff { get; }
    }

    public interface IMessageCollection : IEnumerable<IMessageObject>
    {
        int Count { get; }

        void Add(IMessageObject message);
    }

    public interface IMessageManager
    {
        TResult Show<TResult>(string messageId, params object[] args);

        TResult Show<TResult>(WorkItem owner, string messageId, params object[] args);

        TResult Show<TResult>(IMessageObject message);

        TResult Show<TResult>(IMessageCollection messages, string title);

        void Show(string messageId, params object[] args);

        void Show(WorkItem owner, string messageId, params object[] args);

        void Show(IMessageObject message);

        void Show(IMessageCollection messages, string title);

        IMessageObject GetMessageObject(string messageId);

        IMessageCollection CreateMessageCollection();
    }

    internal sealed class MessageManager : IMessageManager
    {
        private readonly WorkItem root;
        private readonly string catalogFile;
        private Dictionary<string, MessageObject> catalog;

        public MessageManager(WorkItem root, string catalogFile)
        {
            this.root = root;
            this.catalogFile = catalogFile;
        }

        public TResult Show<TResult>(string messageId, params object[] args) => Convert<TResult>(ShowMessage(null, Find(messageId), messageId, args));

        public TResult Show<TResult>(WorkItem owner, string messageId, params object[] args) => Convert<TResult>(ShowMessage(owner, Find(messageId), messageId, args));

        public TResult Show<TResult>(IMessageObject message) => Convert<TResult>(ShowMessage(null, message as MessageObject, message?.Id, null));

        public TResult Show<TResult>(IMessageCollection messages, string title) => Convert<TResult>(ShowCollection(messages, title));

        public void Show(string messageId, params object[] args) => ShowMessage(null, Find(messageId), messageId, args);

        public void Show(WorkItem owner, string messageId, params object[] args) => ShowMessage(owner, Find(messageId), messageId, args);

        public void Show(IMessageObject message) => ShowMessage(null, message as MessageObject, message?.Id, null);

        public void Show(IMessageCollection messages, string title) => ShowCollection(messages, title);

        public IMessageObject GetMessageObject(string messageId)
        {
            MessageObject template = Find(messageId);
            return template == null ? null : new MessageObject(template.Id, template.Text, template.Buttons, template.Icon);
        }

        public IMessageCollection CreateMessageCollection() => new MessageCollection();

        private static TResult Convert<TResult>(MessageResult result)
        {
            if (typeof(TResult) == typeof(MessageResult))
                return (TResult)(object)result;
            if (typeof(TResult).IsEnum && Enum.IsDefined(typeof(TResult), result.ToString()))
                return (TResult)Enum.Parse(typeof(TResult), result.ToString());
            return default(TResult);
        }

        private MessageResult ShowMessage(WorkItem owner, MessageObject message, string messageId, object[] args)
        {
            string text = message?.Text ?? messageId ?? "";
            // A caller may pass fewer arguments than the text has placeholders: the rest stay empty.
            int needed = System.Text.RegularExpressions.Regex.Matches(text, @"\{(\d+)").Cast<System.Text.RegularExpressions.Match>()
                .Select(m => int.Parse(m.Groups[1].Value) + 1).DefaultIfEmpty(0).Max();
            if (needed > (args?.Length ?? 0))
                args = (args ?? new object[0]).Concat(Enumerable.Repeat<object>("", needed - (args?.Length ?? 0))).ToArray();
            if (args != null && args.Length > 0)
            {
                try
                {
                    text = string.Format(CultureInfo.CurrentCulture, text, args);
                }
                catch (FormatException)
                {
                    text += System.Environment.NewLine + string.Join(System.Environment.NewLine, args);
                }
            }
            Tracer.Information("Messages", "{0}: {1}", messageId, text);
            MessageResult result = MessageResult.None;
            (owner ?? root).Dispatch(ThreadOption.UserInterface, () =>
                result = MessageForm.ShowModal(Caption, text, message?.Buttons, message?.Icon, message != null && message.CanBeTurnedOff, null, FindOwner(owner),
                    turnedOff => { if (message != null) message.IsTurnedOff = turnedOff; }));
            return result;
        }

        private MessageResult ShowCollection(IMessageCollection messages, string title)
        {
            var texts = (messages ?? new MessageCollection()).Where(m => m != null).Select(m => m.Text).ToList();
            string icon = messages?.OfType<MessageObject>().Select(m => m.Icon).FirstOrDefault();
            MessageResult result = MessageResult.None;
            root.Dispatch(ThreadOption.UserInterface, () =>
                result = MessageForm.ShowModal(title ?? Caption, string.Join(System.Environment.NewLine + System.Environment.NewLine, texts), "OK", icon, false, null, null));
            return result;
        }

        private string Caption
        {
            get
            {
                try
                {
                    return root.Services.Get<IEnvironmentManager>(false)?.CurrentApplicationComponent?.Name ?? "";
                }
                catch (Exception)
                {
                    return "";
                }
            }
        }

        // A visible form held by the owner work item or one of its parents becomes the dialog's owner.
        private static IWin32Window FindOwner(WorkItem owner)
        {
            for (WorkItem current = owner; current != null; current = current.Parent)
            {
                Form form = current.Items.OfType<Form>().LastOrDefault(f => f.Visible && !f.IsDisposed);
                if (form != null)
                    return form;
            }
            return null;
        }

        private MessageObject Find(string messageId)
        {
            if (catalog == null)
                catalog = Load(catalogFile);
            MessageObject message;
            return messageId != null && catalog.TryGetValue(messageId, out message) ? message : null;
        }

        private static Dictionary<string, MessageObject> Load(string file)
        {
            var messages = new Dictionary<string, MessageObject>(StringComparer.OrdinalIgnoreCase);
            try
            {
                if (!File.Exists(file))
                {
                    Tracer.Error("Messages", "Message catalogue {0} not found.", file);
                    return messages;
                }
                foreach (XElement element in XDocument.Load(file).Root.Elements("Message"))
                {
                    string id = (string)element.Attribute("Id");
                    if (id != null)
                        messages[id] = new MessageObject(id, element.Value.Trim(), (string)element.Attribute("Buttons"), (string)element.Attribute("Icon"));
                }
            }
            catch (Exception ex)
            {
                Tracer.Error("Messages", ex, "Message catalogue " + file + " could not be read.");
            }
            return messages;
        }

        private sealed class MessageObject : IMessageObject
        {
            public MessageObject(string id, string text, string buttons, string icon)
            {
                Id = id;
                Text = text;
                Buttons = buttons;
                Icon = icon;
            }

            public string Id { get; }

            public string Text { get; }

            public string Buttons { get; }

            public string Icon { get; }

            public bool CanBeTurnedOff { get; set; }

            public bool IsTurnedOff { get; set; }
        }

        private sealed class MessageCollection : IMessageCollection
        {
            private readonly List<IMessageObject> items = new List<IMessageObject>();

            public int Count => items.Count;

            public void Add(IMessageObject message)
            {
                if (message != null)
                    items.Add(message);
            }

            public IEnumerator<IMessageObject> GetEnumerator() => items.GetEnumerator();

            IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        }
    }
}
