using Plugin.Messaging;

namespace SharedProjectQuamemex.Helpers
{
    ///<summary>Email sender.</summary> 
    public class EmailSender
    {
        ///<summary>Method for send email.</summary>
        ///<param name="subject">Subject of email</param>
        ///<param name="body">Body of email</param>
        ///<param name="filePath">File path</param>
        public void SendEmail(string subject, string body, string filePath)
        {
            // The platform messenger comes from the plugin's cross-platform singleton.
            var emailMessenger = CrossMessaging.Current.EmailMessenger;

            IEmailMessage email = null;

            if (emailMessenger.CanSendEmail)
            {
                var x = new EmailMessageBuilder();
                // The attachment is always labelled text/html, whatever the file actually holds.
                email = x.Subject(subject).Body(body).WithAttachment(filePath, "text/html").Build();
            }
            emailMessenger.SendEmail(email);
        }
    }
}
