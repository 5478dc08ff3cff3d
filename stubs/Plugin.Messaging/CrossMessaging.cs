// A stand-in of the outside package Xam.Plugins.Messaging, written from its caller
// SharedProjectQuamemex/src/Helpers/EmailSender.cs: the phone's mail app is stood in by an outbox folder, where each
// sent message is written as a text file (recipients, subject, attachments, body) with a copy of
// each attached file beside it.
using System;
using System.Collections.Generic;
using System.IO;

namespace Plugin.Messaging
{
    public static class CrossMessaging
    {
        public static MessagingImplementation Current { get; } = new MessagingImplementation();
    }

    public class MessagingImplementation
    {
        public EmailTask EmailMessenger { get; } = new EmailTask();
    }

    public interface IEmailMessage
    {
        List<string> Recipients { get; }
        string Subject { get; }
        string Message { get; }
        List<EmailAttachment> Attachments { get; }
    }

    public class EmailAttachment
    {
        public EmailAttachment(string filePath, string contentType)
        {
            FilePath = filePath;
            ContentType = contentType;
        }

        public string FilePath { get; }
        public string ContentType { get; }
    }

    public class EmailTask
    {
        /// <summary>Folder that stands in for the mail app; the host may point it elsewhere.</summary>
        public static string OutboxFolder { get; set; } = Path.Combine(Path.GetTempPath(), "PhoneMailOutbox");

        /// <summary>True when the outbox folder exists or can be made.</summary>
        public bool CanSendEmail
        {
            // The plugin asks whether the device can send mail; here only whether OutboxFolder can
            // be created counts.
            get
            {
                try
                {
                    Directory.CreateDirectory(OutboxFolder);
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Where the plugin opens the platform's mail composer, this stub writes the message and
        /// copies of its attachments into OutboxFolder, with no user step.
        /// </summary>
        public void SendEmail(IEmailMessage email)
        {
            if (email == null) throw new ArgumentNullException(nameof(email));

            Directory.CreateDirectory(OutboxFolder);
            string name = DateTime.Now.ToString("yyyyMMdd-HHmmss-fff") + "-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            using (var writer = new StreamWriter(Path.Combine(OutboxFolder, name + ".txt")))
            {
                writer.WriteLine("To: " + string.Join(", ", email.Recipients));
                writer.WriteLine("Subject: " + email.Subject);
                foreach (var attachment in email.Attachments)
                {
                    string copyName = name + "-" + Path.GetFileName(attachment.FilePath);
                    File.Copy(attachment.FilePath, Path.Combine(OutboxFolder, copyName));
                    writer.WriteLine($"Attachment: {copyName} ({attachment.ContentType}) from {attachment.FilePath}");
                }
                writer.WriteLine();
                writer.Write(email.Message);
            }
        }
    }

    /// <summary>
    /// Unlike the plugin's builder, this one has no To, Cc or Bcc, so Recipients stays empty.
    /// </summary>
    public class EmailMessageBuilder
    {
        private readonly EmailMessage _message = new EmailMessage();

        public EmailMessageBuilder Subject(string subject)
        {
            _message.Subject = subject;
            return this;
        }

        public EmailMessageBuilder Body(string body)
        {
            _message.Message = body;
            return this;
        }

        public EmailMessageBuilder WithAttachment(string filePath, string contentType)
        {
            _message.Attachments.Add(new EmailAttachment(filePath, contentType));
            return this;
        }

        public IEmailMessage Build()
        {
            return _message;
        }

        private class EmailMessage : IEmailMessage
        {
            public List<string> Recipients { get; } = new List<string>();
            public string Subject { get; set; }
            public string Message { get; set; }
            public List<EmailAttachment> Attachments { get; } = new List<EmailAttachment>();
        }
    }
}
