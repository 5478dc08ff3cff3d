using System;
using System.Linq;
using System.Text;
using Newtonsoft.Json.Linq;
using SharedProjectQuamemex.Pages;
using Xamarin.Forms;

namespace SharedProjectQuamemex.Helpers
{
    /// <summary>
    /// Roles of the logged-in user, as the server put them into the "role" claim of the
    /// (JWT) auth token. A token without roles, or no token, has none.
    /// </summary>
    public static class AuthHelper
    {
        public static bool SelectedUserHasRole(string role)
        {
            try
            {
                string token = ((AppBase)Application.Current)?.AppWidthDataBaseNotGeneric?.SelectedUser?.AuthToken;
                string[] parts = token?.Split('.');
                if (parts == null || parts.Length < 2)
                {
                    return false;
                }
                string body = parts[1].Replace('-', '+').Replace('_', '/');
                body = body.PadRight(body.Length + (4 - body.Length % 4) % 4, '=');
                JToken roles = JObject.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(body)))["role"];
                return roles != null && (roles.Type == JTokenType.Array ? roles.Values<string>().Contains(role) : (string)roles == role);
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
