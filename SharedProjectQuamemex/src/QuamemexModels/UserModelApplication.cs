using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.Models;
using TelmeNo.Contract.Responses;
using WebModels.Dtos.Requests;
using WebModels.Models;

namespace SharedProjectQuamemex.QuamemexModels
{
    /// <summary>
    /// A user account as the app keeps it: the login data, the devices and other users the
    /// server lists for it, and the validation flags of the registration form.
    /// </summary>
    public class UserModelApplication : ModelBase
    {
        public UserModelApplication()
        {
            AnotherUsers = new ObservablePropertySerialized<UserModelApplication>(() => _anotherUsersSerialized, s => _anotherUsersSerialized = s);
        }

        public UserModelApplication(UserData userData) : this()
        {
            Id = userData.Id;
            Login = userData.Login;
            Country = userData.Country;
            PhoneNumber = userData.PhoneNumber;
        }

        private int _id;

        public override int Id
        {
            get => _id;
            set => Set(ref _id, value);
        }

        private string _login;

        public string Login
        {
            get => _login;
            set => Set(ref _login, value);
        }

        private string _password;

        public string Password
        {
            get => _password;
            set => Set(ref _password, value);
        }

        private string _country;

        public string Country
        {
            get => _country;
            set => Set(ref _country, value);
        }

        private string _phoneNumber;

        public string PhoneNumber
        {
            get => _phoneNumber;
            set => Set(ref _phoneNumber, value);
        }

        private string _authToken;

        public string AuthToken
        {
            get => _authToken;
            set => Set(ref _authToken, value);
        }

        private bool _isLoggedIn;

        public bool IsLoggedIn
        {
            get => _isLoggedIn;
            set => Set(ref _isLoggedIn, value);
        }

        private bool _isAdmin;

        /// <summary>
        /// True when the user is the admin of the selected device.
        /// </summary>
        public bool IsAdmin
        {
            get => _isAdmin;
            set => Set(ref _isAdmin, value);
        }

        private List<DeviceModelBase> _usersDevices = new List<DeviceModelBase>();

        public List<DeviceModelBase> UsersDevices
        {
            get => _usersDevices;
            set
            {
                Set(ref _usersDevices, value);
                RaisePropertyChanged(nameof(UsersDevicesCount));
            }
        }

        public int UsersDevicesCount => UsersDevices?.Count ?? 0;

        private string _anotherUsersSerialized;

        /// <summary>
        /// The other users of the selected device.
        /// </summary>
        [JsonIgnore]
        public ObservablePropertySerialized<UserModelApplication> AnotherUsers { get; }

        private List<FcmData> _fcmDatas = new List<FcmData>();

        /// <summary>
        /// Never null: a null value is stored as an empty list.
        /// </summary>
        public List<FcmData> FcmDatas
        {
            get => _fcmDatas;
            set => Set(ref _fcmDatas, value ?? new List<FcmData>());
        }

        private bool _isLoginError;

        public bool IsLoginError
        {
            get => _isLoginError;
            set => Set(ref _isLoginError, value);
        }

        private bool _isPasswordError;

        public bool IsPasswordError
        {
            get => _isPasswordError;
            set => Set(ref _isPasswordError, value);
        }

        private bool _isPhoneNumberError;

        public bool IsPhoneNumberError
        {
            get => _isPhoneNumberError;
            set => Set(ref _isPhoneNumberError, value);
        }

        private bool _isCountryError;

        public bool IsCountryError
        {
            get => _isCountryError;
            set => Set(ref _isCountryError, value);
        }

        /// <summary>
        /// Copies the account and its login state; the other users are loaded separately.
        /// </summary>
        public void CopyTo(UserModelApplication another)
        {
            another.Id = Id;
            another.Login = Login;
            another.Password = Password;
            another.Country = Country;
            another.PhoneNumber = PhoneNumber;
            another.AuthToken = AuthToken;
            another.IsLoggedIn = IsLoggedIn;
            another.IsAdmin = IsAdmin;
            another.UsersDevices = new List<DeviceModelBase>(UsersDevices);
            another.FcmDatas = new List<FcmData>(FcmDatas);
        }

        /// <summary>
        /// Empties the form for a new user.
        /// </summary>
        public void ClearValues()
        {
            Id = 0;
            Login = null;
            Password = null;
            Country = null;
            PhoneNumber = null;
            AuthToken = null;
            IsLoggedIn = false;
            IsAdmin = false;
            UsersDevices = new List<DeviceModelBase>();
            FcmDatas = new List<FcmData>();
            IsLoginError = false;
            IsPasswordError = false;
            IsPhoneNumberError = false;
            IsCountryError = false;
        }

        /// <summary>
        /// Sets the error flag of each field the server would refuse: the login must be an e-mail
        /// address and the password at least 8 characters (as in the contract), the country must be
        /// chosen and a given phone number may hold only digits, spaces and a leading '+'.
        /// </summary>
        public bool Validate(RegisterUserRequest request)
        {
            IsLoginError = string.IsNullOrWhiteSpace(request.Login) || !new EmailAddressAttribute().IsValid(request.Login);
            IsPasswordError = request.Password == null || request.Password.Length < 8;
            IsCountryError = string.IsNullOrWhiteSpace(request.Country);
            IsPhoneNumberError = !string.IsNullOrEmpty(request.PhoneNumber) &&
                                 !System.Text.RegularExpressions.Regex.IsMatch(request.PhoneNumber, @"^\+?[0-9 ]+$");

            return !IsLoginError && !IsPasswordError && !IsCountryError && !IsPhoneNumberError;
        }

        /// <summary>
        /// Takes the account data of a login reply.
        /// </summary>
        public void LoadFromUserData(AuthenticationResponse response)
        {
            Id = response.Id;
            Login = response.Login;
            AuthToken = response.AuthToken;
            Country = response.Country;
            PhoneNumber = response.PhoneNumber;
            FcmDatas = response.FcmDatas;
        }
    }
}
