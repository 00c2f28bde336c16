// Replacement of the e-mail provider plug-in Torderel.Framework.BasisdiensteEMailProvider (MAPI): Send writes the
// message with its recipients, subject, text and attachments as a MIME .eml file into the outbox folder
// $TORDEREL_CONFIGDB/Outbox, else <ApplicationData>/Torderel/Outbox.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Mail;
using Torderel.Framework.BasisdiensteEMailConfig;
using Torderel.Framework.PlugInModel;

namespace Torderel.Framework.BasisdiensteEMailConfig
{
    public enum ContentConfidentialityState { Confidential }

    public enum EMailTransmissionType { AutomaticSend }
}

namespace Torderel.Framework.BasisdiensteEMailProvider
{
    public interface IBasisdiensteEMailProvider
    {
        IMapiEMail CreateMapiEMail();
    }

    public interface IMapiEMail
    {
        bool hiddenFlag { get; set; }
        string Subject { get; set; }
        string Text { get; set; }
        void AddTo(string recipients);
        void AddCc(string recipients);
        void AddAttachment(string path, ContentConfidentialityState state, bool deleteAfterSend);
        void Send(MapiWayData wayData);
    }

    public sealed class MapiWayData
    {
        public EMailTransmissionType MapiTransmissionType { get; set; }
    }

    [Service(typeof(IBasisdiensteEMailProvider))]
    public sealed class BasisdiensteEMailProvider : IBasisdiensteEMailProvider
    {
        public IMapiEMail CreateMapiEMail() => new MapiEMail();
    }

    internal sealed class MapiEMail : IMapiEMail
    {
        private readonly MailMessage message = new MailMessage();
        private readonly List<string> deleteAfterSend = new List<string>();

        // Whether a mail program would show the message before sending; an .eml file is written either way.
        public bool hiddenFlag { get; set; }
        public string Subject { get; set; }
        public string Text { get; set; }

        public void AddTo(string recipients) => Add(message.To, recipients);

        public void AddCc(string recipients) => Add(message.CC, recipients);

        public void AddAttachment(string path, ContentConfidentialityState state, bool deleteAfterSend)
        {
            message.Attachments.Add(new Attachment(path));
            // RFC 2156 marks the message as confidential as a whole.
            message.Headers["Sensitivity"] = "Company-Confidential";
            if (deleteAfterSend)
            {
                this.deleteAfterSend.Add(path);
            }
        }

        public void Send(MapiWayData wayData)
        {
            string outbox = System.Environment.GetEnvironmentVariable("TORDEREL_CONFIGDB");
            outbox = string.IsNullOrEmpty(outbox)
                ? Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), "Torderel", "Outbox")
                : Path.Combine(outbox, "Outbox");
            Directory.CreateDirectory(outbox);
            message.From = new MailAddress($"{System.Environment.UserName}@{System.Environment.MachineName}");
            message.Subject = Subject;
            message.Body = Text;
            using (var client = new SmtpClient { DeliveryMethod = SmtpDeliveryMethod.SpecifiedPickupDirectory, PickupDirectoryLocation = outbox })
            {
                client.Send(message);
            }
            message.Dispose();
            deleteAfterSend.ForEach(File.Delete);
        }

        // Several addresses may be given in one string, separated by ';' or ','.
        private static void Add(MailAddressCollection addresses, string recipients)
        {
            foreach (string address in recipients.Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                addresses.Add(address.Trim());
            }
        }
    }
}
