/*
 * Carries login credentials, with data annotations that a validator can check: UserName must be
 * present and look like an email address, and Password must be present with at least eight
 * characters.
 */
using System.ComponentModel.DataAnnotations;

namespace TelmeNo.Contract.Requests
{
    public class AuthenticationRequest
    {
        public AuthenticationRequest()
        {

        }

        public AuthenticationRequest(string userName, string password)
        {
            this.UserName = userName;
            this.Password = password;
        }

        [Required]
        [EmailAddress]
        [Display(Name = "Login")]
        public string UserName { get; set; }

        [Required]
        [MinLength(8)]
        [Display(Name = "Password")]
        public string Password { get; set; }
    }
}
