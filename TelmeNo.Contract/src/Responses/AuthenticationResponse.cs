/*
 * Returns an account's id, login, country, phone number, auth token and FCM data list. The full
 * constructor fills every property.
 */
using System.Collections.Generic;

using WebModels.Models;

namespace TelmeNo.Contract.Responses
{
    public class AuthenticationResponse
    {
        public AuthenticationResponse()
        {

        }

        public AuthenticationResponse(int id, string email, string country, string phoneNumber, string token,
            List<FcmData> fcmDatas)
        {
            this.Id = id;
            // The email argument is stored as Login, and no separate email property exists.
            this.Login = email;
            this.Country = country;
            this.PhoneNumber = phoneNumber;
            this.AuthToken = token;
            // This keeps the caller's list reference itself, so later changes to that list show up
            // here.
            this.FcmDatas = fcmDatas;
        }

        public int Id { get; set; }
        public string Login { get; set; }
        public string AuthToken { get; set; }
        public string Country { get; set; }
        public string PhoneNumber { get; set; }

        public List<FcmData> FcmDatas { get; set; }
    }
}
