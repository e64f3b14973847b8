/*
 * Runs the login screen: sign-in by email or phone number, a remember-me checkbox, a
 * forgot-password flow driven by a one-time code, and guest account creation. Each command is a
 * property that builds a new Command; the command sets message and visibility properties inherited
 * from BaseLoginViewModel, which the view binds to. A successful sign-in goes through SignInAuth,
 * which posts to the server. The response is copied into a SignInUser that replaces the stored
 * sign-in row, device information and a notification token are sent, and MainPage becomes
 * MenuMaster. The forgot flow stores the email, code and time locally in SendCommand, and
 * SubmitCommand later checks against that row. Guest creation registers a random ten-digit name
 * and then signs in with it.
 */
using DaldaRex.ApiClasses.Concreate;
using DaldaRex.ApiClasses.Request;
using DaldaRex.ApiClasses.Response;
using DaldaRex.CommonHelper;
using DaldaRex.Models;
using DaldaRex.Repository;
using DaldaRex.Resources;
using DaldaRex.Views;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace DaldaRex.ViewModel
{
    /// <summary>
    /// Properties such as UserId, Password and the IsVisible… flags are not declared here, so they
    /// come from BaseLoginViewModel; this class adds the repositories, the service client and the
    /// command logic that drive them.
    /// </summary>
    public class LoginViewModel : BaseLoginViewModel
    {
        /// <summary>
        /// Local stores: signInRepository keeps the signed-in user, rememberMeRepository keeps
        /// saved credentials, and forgotPasswordRepository keeps the pending reset code with its
        /// email and creation time.
        /// </summary>
        readonly ISignInRepository signInRepository;
        readonly IRememberMeRepository rememberMeRepository;
        readonly IForgotPasswordRepository forgotPasswordRepository;
        /// <summary>
        /// Shared service client taken from ServiceApi.Instance; every server call in this class
        /// goes through its PostRequest.
        /// </summary>
        readonly ServiceApi serviceApi;
        /// <summary>
        /// Backing fields for the command properties; each getter replaces its field with a new
        /// Command on every read.
        /// </summary>
        Command signinCommand;
        Command signupCommand;
        Command forgotCommand;
        Command sendCommand;
        Command cancelCommand;
        Command submitCommand;
        Command guestPopCommand;
        Command createGuestCommand;
        Command closeCommand;
        Command checkCommand;
        public Command termsConditionCommand;

        /// <summary>
        /// Saved credentials are restored only when the remember-me flag in application properties
        /// is true and the stored row has both a non-empty user id and a non-empty password;
        /// otherwise the checkbox stays unchecked and the fields stay empty.
        /// </summary>
        public LoginViewModel()
        {
            serviceApi = ServiceApi.Instance;
            signInRepository = new SignInRepository();
            rememberMeRepository = new RememberMeRepository();
            forgotPasswordRepository = new ForgotPasswordRepository();
            CheckUnCheckImg = Constants.UNCHECK;
            // GuestDob starts at the current moment, so the guest date picker opens on today until
            // the user changes it.
            GuestDob = DateTime.Now;
            HeaderLogo = Constants.HEADERLOGO;
            IsProcessStart = false;
            // ContainsKey is checked first because the Properties indexer is read only when the
            // key exists; the stored object is then converted to bool.
            if (Application.Current.Properties.ContainsKey(Resource.ISREMBE) && Convert.ToBoolean(Application.Current.Properties[Resource.ISREMBE]))
            {
                var remember = rememberMeRepository.GetRememberMeData();
                if (remember != null && !string.IsNullOrEmpty(remember.UserId) && !string.IsNullOrEmpty(remember.Password))
                {
                    IsRememmberMe = true;
                    CheckUnCheckImg = Constants.CHECK;
                    UserId = remember.UserId;
                    Password = remember.Password;
                }
            }
        }

        /// <summary>
        /// Sign-in flow: check connectivity, validate the fields, call SignInAuth, and on a success
        /// code persist the user and switch to the main menu. Failure codes leave the page in place
        /// with the message that SignInAuth set.
        /// </summary>
        public Command SignInCommand
        {
            get
            {
                signinCommand = new Command(async () =>
                {
                    if (Utility.IsNetworkAvailablity())
                    {
                        // Hides any earlier server message before a new attempt; SignInAuth shows
                        // it again if the server reports a failure.
                        IsVisibleErrorMsg = false;
                        if (ValidateSignIn())
                        {
                            try
                            {
                                // SignInAuth returns null when an exception occurred, so the null
                                // check stops the success path from running on a failed call.
                                var user = await SignInAuth(UserId, Password);
                                if (user != null && user.ResponseStatus.ResponseCode == Resource.SUCCESS_CODE)
                                {
                                    SignInUser signInDetail = new SignInUser
                                    {
                                        Id = user.Id,
                                        FirstName = user.FirstName,
                                        LastName = user.LastName,
                                        PhoneNo = user.PhoneNo,
                                        Token = user.Token,
                                        ProfileImg = user.ProfileImg,
                                    };
                                    // The remember-me row follows the checkbox at the moment of a
                                    // successful sign-in: it is rewritten with the credentials
                                    // just used, or removed when the box is unchecked.
                                    if (IsRememmberMe)
                                    {
                                        RememberMe rememberMe = new RememberMe
                                        {
                                            UserId = UserId,
                                            Password = Password
                                        };
                                        // Deleting before inserting means the saved credentials
                                        // replace earlier ones rather than sitting beside them.
                                        rememberMeRepository.DeleteRememberMe();
                                        rememberMeRepository.InsertRememberMeData(rememberMe);
                                    }
                                    else
                                    {
                                        rememberMeRepository.DeleteRememberMe();
                                    }
                                    // The sign-in table is cleared first so the newly signed-in
                                    // user replaces any earlier one.
                                    signInRepository.DeleteSignInTable();
                                    signInRepository.InsertSignInDetail(signInDetail);

                                    DependencyService.Get<IGetDeviceInformation>().GetDeviceInformation();
                                    // InsertNotificationToken is async void and is not awaited, so
                                    // navigation below happens without waiting for the token call.
                                    InsertNotificationToken(signInDetail.Id, signInDetail.Token);
                                    Utility.IsLoggedIn = true;
                                    // Replacing MainPage instead of pushing a page drops the login
                                    // page from the navigation stack.
                                    Application.Current.MainPage = new MenuMaster();
                                }
                            }
                            catch (Exception ex)
                            {
                                Utility.GlobalError(ex);
                            }
                        }
                    }
                    else
                    {
                        await Application.Current.MainPage.DisplayAlert(Resource.ALERT, Resource.NO_CONNECTION, Resource.CANCEL);
                    }
                });
                return signinCommand;
            }
        }

        /// <summary>
        /// Opens registration modally, online only. IsProcessStart blocks a second tap from pushing
        /// another page while the push is being awaited.
        /// </summary>
        public Command SignUpCommand
        {
            get
            {
                signupCommand = new Command(async () =>
                {
                    try
                    {
                        if (Utility.IsNetworkAvailablity())
                        {
                            if (IsProcessStart == false)
                            {
                                IsProcessStart = true;
                                await Application.Current.MainPage.Navigation.PushModalAsync(new RegistrationView());
                                // The flag is cleared once PushModalAsync completes, which is when
                                // the modal is shown, not when it closes.
                                IsProcessStart = false;
                            }
                        }
                        else
                        {
                            await Application.Current.MainPage.DisplayAlert(Resource.ALERT, Resource.NO_CONNECTION, Resource.CANCEL);
                            IsProcessStart = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Resetting the flag on failure keeps the button usable after an
                        // exception.
                        IsProcessStart = false;
                        Utility.GlobalError(ex);
                    }
                });
                return signupCommand;
            }
        }

        /// <summary>
        /// Checks run in order and return at the first failure, so only one message shows at a
        /// time. A user id containing "@" is checked as an email; anything else is checked as a
        /// phone number, so "john" fails with the invalid phone message.
        /// </summary>
        bool ValidateSignIn()
        {
            try
            {
                if (string.IsNullOrWhiteSpace(UserId))
                {
                    EmailErrorMsg = Resource.EMAIL_MOB_REQUIRED;
                    IsVisibleEmailId = true;
                    return false;
                }
                if (!string.IsNullOrWhiteSpace(UserId))
                {
                    if (UserId.Contains("@"))
                    {
                        if (!Utility.IsValidEmail(UserId.Trim()))
                        {
                            EmailErrorMsg = Resource.EMAIL_CORRECT_FORMAT;
                            IsVisibleEmailId = true;
                            return false;
                        }
                    }
                    else
                    {
                        if (!Utility.IsPhoneNumber(UserId.Trim()))
                        {
                            EmailErrorMsg = Resource.INVALID_PHONENO;
                            IsVisibleEmailId = true;
                            return false;
                        }
                    }
                }
                if (string.IsNullOrWhiteSpace(Password))
                {
                    PasswordErrorMsg = Resource.PASSWORD_REQUIRED;
                    IsVisiblePassword = true;
                    return false;
                }
                // Length is checked on the trimmed password, while SignInAuth receives Password as
                // entered.
                if (!string.IsNullOrWhiteSpace(Password) && !Utility.IsLenghtPassword(Password.Trim()))
                {
                    PasswordErrorMsg = Resource.PASSWORD_CHARACTERS;
                    IsVisiblePassword = true;
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                Utility.GlobalError(ex);
                return false;
            }
        }

        /// <summary>
        /// Serializes the user id, password and DeviceId, shows the loader, and posts to the
        /// sign-in endpoint. The parsed response is returned for the caller to check; an exception
        /// yields null. The finally block hides the loader on every path.
        /// </summary>
        async Task<LoginResponse> SignInAuth(string userid, string password)
        {
            try
            {
                LoginRequest loginRequest = new LoginRequest
                {
                    UserId = userid,
                    Password = password,
                    DeviceId = Constants.DEVICEID
                };
                var signInJson = JsonConvert.SerializeObject(loginRequest);

                IsVisibleLoadPopup = true;
                IsVisibleLoadRing = true;
                // The short pause gives the UI a chance to draw the loading overlay before the
                // request starts.
                await Task.Delay(TimeSpan.FromSeconds(0.2));
                var json = JsonConvert.DeserializeObject<LoginResponse>(await serviceApi.PostRequest(signInJson, ApiURL.UserSignIn, string.Empty, false));
                // Both the no-record code and RESPONSE_CODE surface the server's message in the
                // sign-in error area; other non-success codes are returned without a message here.
                // If deserialization yields null, this access throws and the catch turns that into
                // a null result.
                if (json.ResponseStatus.ResponseCode == Resource.NO_RECORD_CODE || json.ResponseStatus.ResponseCode == Resource.RESPONSE_CODE)
                {
                    IsVisibleErrorMsg = true;
                    SignErrorMsg = json.ResponseStatus.ResponseMessage;
                }
                return json;
            }
            catch (Exception ex)
            {
                Utility.GlobalError(ex);
                return null;
            }
            finally
            {
                IsVisibleLoadPopup = false;
                IsVisibleLoadRing = false;
            }
        }

        /// <summary>
        /// Clears the previous email and message before opening the forgot popup, so each attempt
        /// starts blank.
        /// </summary>
        public Command ForgotCommand
        {
            get
            {
                forgotCommand = new Command(() =>
                {
                    ForgotErrorMsg = string.Empty;
                    ForgotEmailId = string.Empty;
                    IsVisibleForgotPopup = true;
                });
                return forgotCommand;
            }
        }

        /// <summary>
        /// Validates the email, clears the reset popup's messages, shows the loader, then creates a
        /// code and hands it to ForgotPassword. That call is async void and not awaited, so the
        /// loader stays on until ForgotPassword's finally block hides it.
        /// </summary>
        public Command SendCommand
        {
            get
            {
                sendCommand = new Command(async () =>
                {
                    try
                    {
                        if (Utility.IsNetworkAvailablity())
                        {
                            if (ValidateForgotPwd())
                            {                             
                                OTPCodeErrorMsg = string.Empty;
                                ResetPasswordErrorMsg = string.Empty;
                                ResetConfPasswordErrorMsg = string.Empty;
                                IsVisibleLoadPopup = true;
                                IsVisibleLoadRing = true;

                                var otp = GenerateRandomOTP();
                                if (otp != null && ForgotEmailId != null)
                                {
                                    ForgotPassword(ForgotEmailId.Trim(), otp);
                                }
                            }
                        }
                        else
                        {
                            await Application.Current.MainPage.DisplayAlert(Resource.ALERT, Resource.NO_CONNECTION, Resource.CANCEL);
                        }
                    }
                    catch (Exception ex)
                    {
                        Utility.GlobalError(ex);
                    }
                });
                return sendCommand;
            }
        }

        /// <summary>
        /// Hides both the forgot and reset popups; the stored reset row is left as it is.
        /// </summary>
        public Command CancelCommand
        {
            get
            {
                cancelCommand = new Command(() =>
                {
                    IsVisibleForgotPopup = false;
                    IsVisibleResetPopup = false;
                });
                return cancelCommand;
            }
        }

        /// <summary>
        /// Reads four bytes from a cryptographic generator as an unsigned integer and takes it
        /// modulo 999999, giving 0 to 999998. For example, a value of 1000000 gives 1. The result
        /// fits in int, so the cast cannot overflow, and it is formatted with the pattern in
        /// Resource.RANDOM_CODE.
        /// </summary>
        string GenerateRandomOTP()
        {
            byte[] bytes = new byte[4];
            using (var rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(bytes);
            }
            int pass = (int)(BitConverter.ToUInt32(bytes, 0) % 999999);
            return pass.ToString(Resource.RANDOM_CODE);
        }

        /// <summary>
        /// Only an email is accepted here, unlike sign-in, which also accepts a phone number; the
        /// email is trimmed before the format check.
        /// </summary>
        bool ValidateForgotPwd()
        {
            if (string.IsNullOrWhiteSpace(ForgotEmailId))
            {
                ForgotErrorMsg = Resource.EMAIL_REQUIRED;
                IsVisibleErrorForgot = true;
                return false;
            }
            if (!Utility.IsValidEmail(ForgotEmailId.Trim()))
            {
                ForgotErrorMsg = Resource.EMAIL_CORRECT_FORMAT;
                IsVisibleErrorForgot = true;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Posts the email and code. On a success code it moves from the forgot popup to the reset
        /// popup and stores email, code and the current time, replacing any earlier row, for
        /// ValidateResetPwd. A failure code shows the server message, a null response shows the
        /// no-connection message, and an exception goes to the global handler and an alert.
        /// </summary>
        async void ForgotPassword(string emailId, string otp)
        {
            try
            {
                try
                {
                    ForgotPwdRequest forgot = new ForgotPwdRequest
                    {
                        EmailId = emailId,
                        OTP = otp
                    };
                    var forgotJson = JsonConvert.SerializeObject(forgot);

                    var json = JsonConvert.DeserializeObject<Responses>(await serviceApi.PostRequest(forgotJson, ApiURL.ForgotPassword, string.Empty, false));
                    if (json != null)
                    {
                        if (json.ResponseCode == Resource.SUCCESS_CODE)
                        {
                            OTPSentMsg = json.ResponseMessage;
                            // Clearing the bound field is harmless for the stored row, which uses
                            // the emailId parameter captured before the call.
                            ForgotEmailId = string.Empty;

                            IsVisibleLoadPopup = false;
                            IsVisibleLoadRing = false;

                            IsVisibleForgotPopup = false;
                            IsVisibleResetPopup = true;

                            ForgotPwd forgotInfo = new ForgotPwd()
                            {
                                EmailId = emailId,
                                Otp = otp,
                                Datetime = DateTime.Now
                            };
                            // Delete then insert leaves the newest code as the one GetForgotInfo
                            // returns.
                            forgotPasswordRepository.DeleteForgotPassword();
                            forgotPasswordRepository.InsertForgotInfo(forgotInfo);
                            // The reset fields are cleared so the reset popup opens empty for the
                            // new code.
                            OTPCode = string.Empty;
                            ResetPassword = string.Empty;
                            ResetConfPassword = string.Empty;
                        }
                        else
                        {
                            ForgotErrorMsg = json.ResponseMessage;
                        }
                    }
                    else
                    {
                        ForgotErrorMsg = Resource.NO_CONNECTION;
                    }
                }
                catch (Exception ex)
                {
                    Utility.GlobalError(ex);
                    await Application.Current.MainPage.DisplayAlert(Resource.ALERT, ex.Message, Resource.CANCEL);
                }
            }
            finally
            {
                IsVisibleLoadPopup = false;
                // Runs on every path, so the forgot error area is shown after success too; on
                // success ForgotErrorMsg is left as it was.
                IsVisibleErrorForgot = true;
                IsVisibleLoadRing = false;
            }
        }

        /// <summary>
        /// Checks the entered code against the stored row first, then the new password, then the
        /// confirmation, returning at the first failure. A matching code must also pass
        /// Utility.IsValidHours against the stored creation time, or it is reported as expired.
        /// </summary>
        bool ValidateResetPwd()
        {
            if (string.IsNullOrWhiteSpace(OTPCode))
            {
                OTPCodeErrorMsg = Resource.OTP_REQUIRED;
                IsVisibleOTPCode = true;
                return false;
            }
            if (!string.IsNullOrWhiteSpace(OTPCode))
            {
                var user = forgotPasswordRepository.GetForgotInfo();
                // Plain string equality: the code must match the stored one exactly, including any
                // leading zeros the format produced and with no surrounding spaces.
                if (user.Otp == OTPCode)
                {
                    if (!Utility.IsValidHours(DateTime.Now, user.Datetime))
                    {
                        OTPCodeErrorMsg = Resource.OTP_EXPIRED;
                        IsVisibleOTPCode = true;
                        return false;
                    }
                }
                else
                {
                    OTPCodeErrorMsg = Resource.OTP_ENTER;
                    IsVisibleOTPCode = true;
                    return false;
                }
            }
            if (string.IsNullOrWhiteSpace(ResetPassword))
            {
                ResetPasswordErrorMsg = Resource.PASSWORD_REQUIRED;
                IsVisibleResetPassword = true;
                return false;
            }
            if (!string.IsNullOrWhiteSpace(ResetPassword) && !Utility.IsLenghtPassword(ResetPassword.Trim()))
            {
                ResetPasswordErrorMsg = Resource.PASSWORD_CHARACTERS;
                IsVisibleResetPassword = true;
                return false;
            }
            if (string.IsNullOrWhiteSpace(ResetConfPassword))
            {
                ResetConfPasswordErrorMsg = Resource.CONPASSWORD_REQUIRED;
                IsVisibleResetConfPassword = true;
                return false;
            }
            if (!string.IsNullOrWhiteSpace(ResetPassword) && !string.IsNullOrWhiteSpace(ResetConfPassword))
            {
                // Both passwords are compared after trimming, so "abc123 " and "abc123" count as
                // equal, and the comparison is ordinal, so case matters.
                if (string.CompareOrdinal(ResetPassword.Trim(), ResetConfPassword.Trim()) != 0)
                {
                    ResetConfPasswordErrorMsg = Resource.PASSWORD_COMPARE;
                    IsVisibleResetConfPassword = true;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// After validation it shows the loader, pauses half a second, reads the stored email and
        /// starts ResetPasswordAuth. That call is async void and not awaited, so the loader and
        /// reset popup close right away, and OTPSentMsg changes later when the server answers.
        /// </summary>
        public Command SubmitCommand
        {
            get
            {
                submitCommand = new Command(async () =>
                {
                    if (Utility.IsNetworkAvailablity())
                    {
                        if (ValidateResetPwd())
                        {
                            IsVisibleLoadPopup = true;
                            IsVisibleLoadRing = true;
                            await Task.Delay(TimeSpan.FromSeconds(0.5));

                            var user = forgotPasswordRepository.GetForgotInfo();

                            ResetPasswordAuth(user.EmailId, ResetPassword);

                            IsVisibleLoadPopup = false;
                            IsVisibleLoadRing = false;
                            IsVisibleResetPopup = false;
                        }
                    }
                    else
                    {
                        await Application.Current.MainPage.DisplayAlert(Resource.ALERT, Resource.NO_CONNECTION, Resource.CANCEL);
                    }
                });
                return submitCommand;
            }
        }

        /// <summary>
        /// Posts the trimmed email, the code as entered and the trimmed new password. On a success
        /// code the stored reset row is deleted, so the same code no longer matches locally; either
        /// way the server's message goes to OTPSentMsg.
        /// </summary>
        async void ResetPasswordAuth(string emailid, string password)
        {
            try
            {
                ResetPwdModel forgot = new ResetPwdModel
                {
                    EmailId = emailid.Trim(),
                    OTP = OTPCode,
                    Password = password.Trim()
                };
                var forgotJson = JsonConvert.SerializeObject(forgot);

                var json = JsonConvert.DeserializeObject<Responses>(await serviceApi.PostRequest(forgotJson, ApiURL.ResetPassword, string.Empty, false));
                if (json != null)
                {
                    if (json.ResponseCode == Resource.SUCCESS_CODE)
                    {
                        OTPSentMsg = json.ResponseMessage;
                        forgotPasswordRepository.DeleteForgotPassword();
                    }
                    else
                    {
                        OTPSentMsg = json.ResponseMessage;
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.GlobalError(ex);
            }
        }

        /// <summary>
        /// Same success path as SignInCommand but for a given id and password, and it does not set
        /// Utility.IsLoggedIn. The remember-me row is rebuilt from the bound UserId and Password,
        /// not from the parameters.
        /// </summary>
        async void RememberMeAuth(string userid, string password)
        {
            try
            {
                var user = await SignInAuth(userid, password);
                if (user != null && user.ResponseStatus.ResponseCode == Resource.SUCCESS_CODE)
                {
                    SignInUser signInDetail = new SignInUser
                    {
                        Id = user.Id,
                        FirstName = user.FirstName,
                        LastName = user.LastName,
                        PhoneNo = user.PhoneNo,
                        Token = user.Token,
                        ProfileImg = user.ProfileImg,
                    };
                    if (IsRememmberMe)
                    {
                        RememberMe rememberMe = new RememberMe
                        {
                            UserId = UserId,
                            Password = Password
                        };
                        rememberMeRepository.DeleteRememberMe();
                        rememberMeRepository.InsertRememberMeData(rememberMe);
                    }
                    else
                    {
                        rememberMeRepository.DeleteRememberMe();
                    }
                    signInRepository.DeleteSignInTable();
                    signInRepository.InsertSignInDetail(signInDetail);

                    DependencyService.Get<IGetDeviceInformation>().GetDeviceInformation();
                    InsertNotificationToken(signInDetail.Id, signInDetail.Token);
                    Application.Current.MainPage = new MenuMaster();
                }
            }
            catch (Exception ex)
            {
                Utility.GlobalError(ex);
            }
        }

        /// <summary>
        /// Builds ten decimal digits one at a time, each 0 to 9, so leading zeros are possible, as
        /// in "0483920175". The string serves as the guest's phone number and login id, and a null
        /// return on exception is handled by CreateGuestCommand.
        /// </summary>
        public string RandomUserName()
        {
            try
            {
                Random random = new Random();
                int length = 10;
                String passes = string.Empty;

                for (int i = 0; i < length; i++)
                {
                    passes += random.Next(10).ToString();
                }
                return passes;
            }
            catch (Exception ex)
            {
                Utility.GlobalError(ex);
                return null;
            }
        }

        /// <summary>
        /// Clears any earlier date-of-birth message before showing the guest popup.
        /// </summary>
        public Command GuestPopCommand
        {
            get
            {
                guestPopCommand = new Command(() =>
                {
                    DOBErrorMsg = string.Empty;                    
                    IsVisibleGuestPopup = true;
                });
                return guestPopCommand;
            }
        }

        /// <summary>
        /// Asks for a best-accuracy location with a ten-second timeout and reverse-geocodes it,
        /// taking the first placemark's postal code. It returns an empty string when there is no
        /// location, no placemark, no postal code, or any exception, so guest creation goes on
        /// without a zip code.
        /// </summary>
        async Task<string> GetZipCode()
        {
            string zipcode = string.Empty;
            try
            {
                var request = new GeolocationRequest(GeolocationAccuracy.Best, TimeSpan.FromSeconds(10));
                var location = await Geolocation.GetLocationAsync(request);
                if (location != null)
                {
                    IEnumerable<Placemark> placemarks = await Geocoding.GetPlacemarksAsync(location.Latitude, location.Longitude);
                    Placemark placemark = placemarks?.FirstOrDefault();
                    if (placemark != null)
                    {
                        zipcode = placemark.PostalCode ?? string.Empty;
                        return zipcode;
                    }
                }
                return zipcode;
            }
            catch (FeatureNotSupportedException fnsEx)
            {
                // Platform errors such as unsupported or disabled location, or a denied
                // permission, are shown as the sign-in message rather than stopping guest
                // creation.
                SignErrorMsg = fnsEx.Message;
                return zipcode;
            }
            catch (FeatureNotEnabledException fneEx)
            {
                SignErrorMsg = fneEx.Message;
                return zipcode;
            }
            catch (PermissionException pEx)
            {
                SignErrorMsg = pEx.Message;
                return zipcode;
            }
            catch (Exception ex)
            {
                Utility.GlobalError(ex);
                return zipcode;
            }
            finally
            {
                // Runs on every path, including success, so the sign-in error area is shown with
                // whatever SignErrorMsg holds.
                IsVisibleErrorMsg = true;
            }
        }

        /// <summary>
        /// Guest flow: require a valid age and an accepted terms box, then hide the popup, show the
        /// loader, look up a zip code, register a random user name and sign in with the shared
        /// guest password. Unlike normal sign-in, the remember-me row is not touched. The finally
        /// block hides the loader on every exit, including the early returns.
        /// </summary>
        public Command CreateGuestCommand
        {
            get
            {
                createGuestCommand = new Command(async () =>
                {
                    try
                    {
                        // GuestDob is passed as text, formatted by ToString in the current
                        // culture.
                        if (!Utility.IsValidAge(GuestDob.ToString()))
                        {
                            DOBErrorMsg = Resource.AGE_MINIMUM_18;
                            IsVisibleDOB = true;
                            return;
                        }

                        if(!IsChecked)
                        {
                            TermsConditionErrorMsg = Resource.AcceptTermsOfUse;
                            IsVisibleTermsCondition = true;
                            return;
                        }

                        IsVisibleGuestPopup = false;
                        IsVisibleLoadPopup = true;
                        IsVisibleLoadRing = true;
                        var zipcode = await GetZipCode();

                        var userName = RandomUserName();
                        if (userName != null)
                        {
                            // Sign-in is tried only after registration reports a success code; a
                            // failed registration has already set its own message.
                            if (await SignUpGuestUser(userName,zipcode))
                            {
                                var user = await SignInAuth(userName, Resource.GUEST_PASSWORD);
                                if (user != null && user.ResponseStatus.ResponseCode == Resource.SUCCESS_CODE)
                                {

                                    SignInUser signInDetail = new SignInUser
                                    {
                                        Id = user.Id,
                                        FirstName = user.FirstName,
                                        LastName = user.LastName,
                                        PhoneNo = user.PhoneNo,
                                        Token = user.Token,
                                        ProfileImg = user.ProfileImg,
                                    };                                   

                                    signInRepository.DeleteSignInTable();
                                    signInRepository.InsertSignInDetail(signInDetail);

                                    DependencyService.Get<IGetDeviceInformation>().GetDeviceInformation();
                                    InsertNotificationToken(signInDetail.Id, signInDetail.Token);
                                    Utility.IsLoggedIn = true;
                                    Application.Current.MainPage = new MenuMaster();
                                }
                            }
                        }
                        else
                        {
                            SignErrorMsg = Resource.UNABLE_CREATE_USERNAME;
                            IsVisibleErrorMsg = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        Utility.GlobalError(ex);
                    }
                    finally
                    {
                        IsVisibleLoadPopup = false;
                        IsVisibleLoadRing = false;
                    }
                });
                return createGuestCommand;
            }
        }

        /// <summary>
        /// Registers a guest whose first name is Resource.GUEST plus the last four digits of the
        /// user name, so "0483920175" gives a suffix of "0175". The user name also becomes the
        /// phone number, and the password is the shared guest password. Returns true only for a
        /// success code; any other code shows the server's message, and an exception returns false.
        /// </summary>
        public async Task<bool> SignUpGuestUser(string userName, string zipcode)
        {
            bool isSuccess = false;
            try
            {
                // Substring needs at least four characters; RandomUserName always supplies ten.
                var lastFourDigits = userName.Substring(userName.Length - 4);
                RegistrationModel register = new RegistrationModel
                {
                    FirstName = Resource.GUEST + lastFourDigits,
                    LastName = string.Empty,
                    Dob = GuestDob,
                    Gender = string.Empty,
                    EmailId = string.Empty,
                    PhoneNo = userName,
                    Password = Resource.GUEST_PASSWORD,
                    Address = string.Empty,
                    ZipCode = zipcode,
                    ProfileImg = Resource.ImageBase64,
                    ProfileType = Resource.GUEST_TYPE,                  
                    DeviceId = Constants.DEVICEID
                };
                var registerJson = JsonConvert.SerializeObject(register);
                var json = JsonConvert.DeserializeObject<Responses>(await serviceApi.PostRequest(registerJson, ApiURL.UserRegistration, string.Empty, false));

                if (json.ResponseCode == Resource.SUCCESS_CODE)
                {
                    isSuccess = true;
                }
                else
                {
                    SignErrorMsg = json.ResponseMessage;
                    IsVisibleErrorMsg = true;
                }             
                return isSuccess;
            }
            catch (Exception ex)
            {
                Utility.GlobalError(ex);
                return isSuccess;
            }
        }

        /// <summary>
        /// Hides the guest popup without resetting its fields or messages.
        /// </summary>
        public Command CloseCommand
        {
            get
            {
                closeCommand = new Command(() =>
                {
                    IsVisibleGuestPopup = false;
                });
                return closeCommand;
            }
        }

        /// <summary>
        /// Registers the device's push token for the user. The request body carries
        /// Utility.FCMToken, while the sign-in token parameter is passed to PostRequest separately
        /// with the flag set to true, unlike the other calls here. Only the no-record code produces
        /// an alert; other responses are ignored, and exceptions go to the global handler.
        /// </summary>
        public async void InsertNotificationToken(string userId, string token)
        {
            try
            {
                PushNotificationTokenRequest request = new PushNotificationTokenRequest
                {
                    UserId = userId,
                    Token = Utility.FCMToken,
                };
                var requestJson = JsonConvert.SerializeObject(request);
                var json = await serviceApi.PostRequest(requestJson, ApiURL.InsertNotificationToken, token, true);
                if (json != null)
                {
                    var response = JsonConvert.DeserializeObject<Responses>(json);
                    if (response.ResponseCode == Resource.NO_RECORD_CODE)
                    {
                        await Application.Current.MainPage.DisplayAlert(Resource.ALERT, response.ResponseMessage, Resource.Ok);
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.GlobalError(ex);
            }
        }

        /// <summary>
        /// Toggles the checkbox image, IsRememmberMe and the stored flag together. The constructor
        /// reads that flag on the next launch. Unchecking does not delete saved credentials itself;
        /// the next successful sign-in removes them. SavePropertiesAsync is started but not
        /// awaited.
        /// </summary>
        public Command CheckCommand
        {
            get
            {
                checkCommand = new Command(() =>
                {
                    if (IsRememmberMe)
                    {
                        CheckUnCheckImg = Constants.UNCHECK;
                        IsRememmberMe = false;
                        Application.Current.Properties[Resource.ISREMBE] = false;
                        Application.Current.SavePropertiesAsync();
                    }
                    else
                    {
                        CheckUnCheckImg = Constants.CHECK;
                        IsRememmberMe = true;
                        Application.Current.Properties[Resource.ISREMBE] = true;
                        Application.Current.SavePropertiesAsync();
                    }
                });
                return checkCommand;
            }
        }

        /// <summary>
        /// Opens the terms page modally, guarded by the same IsProcessStart flag as SignUpCommand,
        /// so while either push is in progress a tap on the other is ignored. The flag is reset on
        /// success and on exception.
        /// </summary>
        public Command TermsConditionCommand
        {
            get
            {
                termsConditionCommand = new Command(async () =>
                {
                    try
                    {
                        if (IsProcessStart == false)
                        {
                            IsProcessStart = true;

                            await Application.Current.MainPage.Navigation.PushModalAsync(new TermsConditionView("https://company.example/terms-of-use/"));
                            IsProcessStart = false;
                        }
                    }
                    catch (Exception e)
                    {
                        IsProcessStart = false;
                        Utility.GlobalError(e);
                    }
                });
                return termsConditionCommand;
            }
        }
    }
}
