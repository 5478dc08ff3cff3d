/*
 * An extra email recipient with an Id, convertible to and from the UserEmail web model.
 */
using System.Collections.Generic;
using System.Linq;
using WebModels;

namespace SharedProjectQuamemex.Data
{
    public class SendEmailAlsoToModel : ModelWithIdGetter
    {
        private string _email;

        public SendEmailAlsoToModel():base()
        {
        }

        /// <summary>
        /// A new entry gets an Id one above the highest in otherEmails (1 when it is null or empty)
        /// and an empty email.
        /// </summary>
        public SendEmailAlsoToModel(List<SendEmailAlsoToModel> otherEmails)
        {
            Id = GetNextId(otherEmails?.Cast<ModelWithIdGetter>().ToList());
            Email = "";
        }

        public string Email
        {
            get { return _email; }
            set
            {
                Set(ref _email, value);
            }
        }

        public sealed override int Id { get; set; }

        public UserEmail GetUserEmail(int userId)
        {
            // Carries this Email and the given user id into the web model.
            return new UserEmail() {Email = Email, UserId = userId};
        }
        /// <summary>
        /// Takes Email and Id from the server record instead of generating an Id. A null userEmail
        /// leaves Id 0 and Email null.
        /// </summary>
        public SendEmailAlsoToModel(UserEmail userEmail, List<SendEmailAlsoToModel> otherEmails)
        {
            if (userEmail != null)
            {
                Email = userEmail.Email;
                Id = userEmail.Id;
            }
        }

        /// <summary>
        /// Returns a separate instance with the same Id and Email.
        /// </summary>
        public SendEmailAlsoToModel Clone(List<SendEmailAlsoToModel> otherEmails)
        {
            return new SendEmailAlsoToModel()
            {
                Id = this.Id,
                Email = this.Email
            };
        }
    }
}
