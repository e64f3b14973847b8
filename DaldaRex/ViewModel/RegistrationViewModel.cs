/*
 * Drives a sign-up screen. It validates the profile fields bound from the base view model one at a
 * time, then posts them as JSON through the shared ServiceApi instance. The profile picture is
 * kept as a base64 string in one field. That field starts from a resource image and is replaced by
 * a camera shot or by bytes delivered through the static Utility.GetImageByte event. The same
 * string feeds both the Image preview and the request body. During construction the postal code is
 * looked up from the device location in the background, and commands toggle the photo-source
 * popup, open the terms page or close this modal page.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using DaldaRex.ApiClasses.Concreate;
using DaldaRex.ApiClasses.Response;
using DaldaRex.CommonHelper;
using DaldaRex.Models;
using DaldaRex.Resources;
using DaldaRex.Views;
using Newtonsoft.Json;
using Plugin.Media;
using Plugin.Media.Abstractions;
using Xamarin.Essentials;
using Xamarin.Forms;
using Constants = DaldaRex.CommonHelper.Constants;

namespace DaldaRex.ViewModel
{
    public class RegistrationViewModel : BaseRegistrationViewModel
    {
        /// <summary>
        /// Taken from ServiceApi.Instance in the constructor and used only by UserRegistration.
        /// </summary>
        ServiceApi serviceApi;
        /// <summary>
        /// Current profile image as base64. Every change is followed by rebuilding Image, and
        /// UserRegistration sends the value as ProfileImg, so preview and upload come from the same
        /// string.
        /// </summary>
        private string base64 = string.Empty;

        /// <summary>
        /// Backing fields for commands. Most getters build a new Command on every read and store it
        /// here; only takePhotoFromGallery and selectProfileImageCommamd are created once and
        /// reused.
        /// </summary>
        public Command signupCommand;
        public Command takePhotos;
        public Command signinCommand;
        public Command termsConditionCommand;
        private Command takePhotoFromGallery;
        private Command selectProfileImageCommamd;

        public RegistrationViewModel()
        {
            try
            {
                IsVisibleErrorMsg = false;
                serviceApi = ServiceApi.Instance;
                // DOB starts at the current date and time; ValidateRequiredField judges it later
                // with Utility.IsValidAge.
                DOB = DateTime.Now;
                base64 = Resource.ImageBase64;
                // The lambda reads the base64 field each time the stream is requested, not when
                // the source is built, so it decodes whatever value the field holds at that
                // moment.
                Image = ImageSource.FromStream(() => new MemoryStream(Convert.FromBase64String(base64)));
                // GetZipCode is async void: it runs until its first await and then returns, so the
                // constructor finishes while the location lookup is still pending and ZipCode may
                // be filled in later.
                GetZipCode();
                // Keys 1 to 4 only tell the entries apart; SelectedGender copies the Name, so the
                // text, not the key, is what gets validated and sent.
                GenderLists = new ObservableCollection<GenderModel>()
                {
                    new GenderModel(){Key=1,Name=Resource.GENDER_MALE},
                    new GenderModel(){Key=2,Name=Resource.GENDER_FEMALE},
                    new GenderModel(){Key=3,Name=Resource.GENDER_TRANSGENDER},
                    new GenderModel(){Key=4,Name=Resource.GENDER_OTHER},
                };
                // The subscription is on a static event, so Utility holds a reference to this
                // instance for as long as the handler stays attached.
                Utility.GetImageByte += Utility_GetImageByte;
            }
            catch (Exception ex)
            {
                Utility.GlobalError(ex);
            }
        }

        /// <summary>
        /// Receives raw image bytes through Utility.GetImageByte. A null array leaves the current
        /// image untouched; otherwise the bytes become the new base64 value and preview.
        /// </summary>
        private void Utility_GetImageByte(byte[] imageData)
        {
            try
            {
                if (imageData != null)
                {
                    base64 = Convert.ToBase64String(imageData);

                    Image = ImageSource.FromStream(() => new MemoryStream(Convert.FromBase64String(base64)));
                }
            }
            catch (Exception ex)
            {
                Utility.GlobalError(ex);
            }
        }

        /// <summary>
        /// Write-only property for the gender picker: a null selection is ignored, otherwise only
        /// the display name is stored in Gender.
        /// </summary>
        public GenderModel SelectedGender
        {
            set
            {
                if (null != value)
                {
                    try
                    {
                        Gender = value.Name;
                    }
                    catch (Exception ex)
                    {
                        Utility.GlobalError(ex);
                    }
                }
            }
        }
        /// <summary>
        /// Each read creates a fresh Command. A tap checks connectivity first, then validation, and
        /// starts UserRegistration without awaiting it; that method handles its own failures.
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
                            if (ValidateRequiredField())
                            {
                                UserRegistration();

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
                return signupCommand;
            }
        }

        /// <summary>
        /// Checks fields in a fixed order and stops at the first failure, setting that field's
        /// message and visibility flag, so each call raises at most one new error. Apart from the
        /// date check, this method sets flags but does not clear them. Example: with an empty first
        /// name and a malformed email it returns false with only IsVisibleFName set.
        /// </summary>
        public bool ValidateRequiredField()
        {
            try
            {

                if (string.IsNullOrWhiteSpace(FName))
                {
                    IsVisibleFName = true;
                    return false;
                }
                if (string.IsNullOrWhiteSpace(LName))
                {
                    IsVisibleLName = true;
                    return false;
                }
                // DateTime.ToString never returns an empty string, so this branch is always
                // entered and the age test always runs on the formatted date.
                if (!string.IsNullOrEmpty(DOB.ToString()))
                {
                    if (!Utility.IsValidAge(DOB.ToString()))
                    {
                        DOBErrorMsg = Resource.AGE_MINIMUM_18;
                        IsVisibleDOB = true;
                        return false;
                    }
                    IsVisibleDOB = false;

                }
                if (string.IsNullOrEmpty(Gender))
                {
                    IsVisibleGender = true;
                    return false;
                }
                if (string.IsNullOrWhiteSpace(Emailid))
                {
                    EmailErrorMsg = Resource.EMAIL_REQUIRED;
                    IsVisibleEmail = true;
                    return false;
                }
                // Blank input has already returned above, so this block only adds the format check
                // on the trimmed address.
                if (!string.IsNullOrWhiteSpace(Emailid))
                {
                    if (!Utility.IsValidEmail(Emailid.Trim()))
                    {
                        EmailErrorMsg = Resource.EMAIL_CORRECT_FORMAT;
                        IsVisibleEmail = true;
                        return false;
                    }
                }
                if (string.IsNullOrWhiteSpace(Phoneno))
                {
                    PhonenoErrorMsg = Resource.PHONE_REQUIRED;
                    IsVisiblePhoneno = true;
                    return false;
                }
                if (string.IsNullOrWhiteSpace(Password))
                {
                    PasswordErrorMsg = Resource.PASSWORD_REQUIRED;
                    IsVisiblePassword = true;
                    return false;
                }
                // Length is judged on the trimmed password, while the untrimmed Password is what
                // is compared with the confirmation and sent.
                if (!string.IsNullOrWhiteSpace(Password))
                {
                    if (!Utility.IsLenghtPassword(Password.Trim()))
                    {
                        PasswordErrorMsg = Resource.PASSWORD_CHARACTERS;
                        IsVisiblePassword = true;
                        return false;
                    }
                }
                if (string.IsNullOrWhiteSpace(ConPassword))
                {
                    ConfPasswordErrorMsg = Resource.CONPASSWORD_REQUIRED;
                    IsVisibleConfPwdErrorMsg = true;
                    return false;
                }
                if (!string.IsNullOrWhiteSpace(Password) && !string.IsNullOrWhiteSpace(ConPassword))
                {
                    // string.CompareOrdinal compares the characters exactly. A result of zero means
                    // the passwords match.
                    if (string.CompareOrdinal(Password, ConPassword) != 0)
                    {
                        ConfPasswordErrorMsg = Resource.PASSWORD_COMPARE;
                        IsVisibleConfPwdErrorMsg = true;
                        return false;
                    }
                }
                if (string.IsNullOrWhiteSpace(ZipCode))
                {
                    ZipcodeErrorMsg = Resource.ZIPCODE_REQUIRED;
                    IsVisibleZipCode = true;
                    return false;
                }
                // The terms check comes last, so its message appears only after every other field
                // has passed.
                if(!IsChecked)
                {
                    TermsConditionErrorMsg= Resource.AcceptTermsOfUse;
                    IsVisibleTermsCondition = true;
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
        /// Being async void, callers cannot await it or observe its exceptions; every failure ends
        /// in the catch below, which logs it and shows the exception message in an alert.
        /// </summary>
        public async void UserRegistration()
        {
            try
            {

                // Names, email and postal code are trimmed; phone, password and address go as
                // entered, and DeviceId comes from Constants.DEVICEID.
                RegistrationModel objRegistration = new RegistrationModel()
                {
                    FirstName = FName.Trim(),
                    LastName = LName.Trim(),
                    Dob = DOB,
                    Gender = Gender,
                    EmailId = Emailid.Trim(),
                    PhoneNo = Phoneno,
                    Password = Password,
                    Address = Address,
                    ZipCode = ZipCode.Trim(),
                    ProfileImg= base64,
                    ProfileType=Resource.MANUAL_TYPE,
                    DeviceId=Constants.DEVICEID
                };

                var param = JsonConvert.SerializeObject(objRegistration);
                IsVisibleLoadPopup =  true;
                IsVisibleLoadRing = true;
                // The loading flags are raised first and the request starts 200 ms later.
                await Task.Delay(TimeSpan.FromSeconds(.2));
                // POSTs the JSON body to ApiURL.UserRegistration, passing an empty string and
                // false through to PostRequest as given.
                var Result = await serviceApi.PostRequest(param, ApiURL.UserRegistration, string.Empty, false);
                var userRegistration = JsonConvert.DeserializeObject<Responses>(Result);
                // Success is decided only by comparing ResponseCode with Resource.SUCCESS_CODE.
                // Both branches show the server message, green on success and red otherwise, and
                // success also closes the modal page. A null result from deserialization throws on
                // this dereference and lands in the catch.
                if (userRegistration.ResponseCode == Resource.SUCCESS_CODE)
                {

                    ErrorMsg = userRegistration.ResponseMessage;
                    ErrorMsgTxtColor = Color.FromHex(Resource.GREEN_COLOR);
                    IsVisibleErrorMsg = true;
                    await Application.Current.MainPage.Navigation.PopModalAsync();
                }
                else
                {
                    ErrorMsg = userRegistration.ResponseMessage;
                    ErrorMsgTxtColor = Color.FromHex(Resource.RED_COLOR);
                    IsVisibleErrorMsg = true;

                }
                param = null;
            }
            catch (Exception ex)
            {
                Utility.GlobalError(ex);
                await Application.Current.MainPage.DisplayAlert(Resource.ALERT, ex.Message, Resource.CANCEL);
            }
            finally
            {
                // Runs on success, failure and exception alike, so the loading overlay is hidden
                // whenever this method ends.
                IsVisibleLoadPopup = false;
                IsVisibleLoadRing = false;
            }
        }

        /// <summary>
        /// Each read builds a new command. OpenCamera is async void, so the popup flag is cleared
        /// right after the camera work starts, not after the photo is taken.
        /// </summary>
        public Command TakePhotos
        {
            get
            {
                takePhotos = new Command(() =>
                {
                    OpenCamera();
                    IsSelectProfilePopup = false;

                });
                return takePhotos;
            }
        }
        private async void OpenCamera()
        {
            try
            {
                // Both checks must pass; otherwise an alert is shown and the current image is
                // kept.
                if (!CrossMedia.Current.IsCameraAvailable || !CrossMedia.Current.IsTakePhotoSupported)
                {
                    await Application.Current.MainPage.DisplayAlert(Resource.ALERT, Resource.NO_AVAILABLE_CAMEAR, Resource.Ok);
                    return;
                }

                // The options ask the plugin for a small, heavily compressed front-camera photo;
                // the resulting bytes become ProfileImg unchanged.
                MediaFile file = await CrossMedia.Current.TakePhotoAsync(new StoreCameraMediaOptions
                {
                    CompressionQuality = 10,
                    CustomPhotoSize = 25,
                    PhotoSize = PhotoSize.Small,
                    MaxWidthHeight = 100,
                    DefaultCamera = Plugin.Media.Abstractions.CameraDevice.Front
                });
                // No file means no photo came back, and the previous image stays in place.
                if (file == null)
                    return;
                Stream stream = file.GetStream();
                // The whole photo is read into a buffer sized from the stream length, then encoded
                // to base64.
                byte[] bytes = new byte[stream.Length];
                await stream.ReadAsync(bytes, 0, (int)stream.Length);

                base64 = Convert.ToBase64String(bytes);

                Image = ImageSource.FromStream(() => new MemoryStream(Convert.FromBase64String(base64)));
            }
            catch (Exception ex)
            {
                Utility.GlobalError(ex);

            }
        }
        /// <summary>
        /// Background lookup: a best-accuracy fix with a 10-second timeout, then reverse geocoding,
        /// keeping the postal code of the first placemark. A missing location or placemark leaves
        /// ZipCode as it was.
        /// </summary>
        private async void GetZipCode()
        {
            try
            {
                IsVisibleLoadPopup = true;
                IsVisibleLoadRing = true;
                var location = await Geolocation.GetLocationAsync(new GeolocationRequest(GeolocationAccuracy.Best,TimeSpan.FromSeconds(10)));

                if (location != null)
                {
                    var placemark = (await Geocoding.GetPlacemarksAsync(location.Latitude, location.Longitude))?.FirstOrDefault();

                    if (placemark != null)
                    {
                        ZipCode = placemark.PostalCode;

                    }
                }
            }
            catch (FeatureNotSupportedException fnsEx)
            {
                // An unsupported, disabled or denied location feature puts the platform's
                // exception message into the zip-code error text instead of going to the global
                // error handler.
                ZipcodeErrorMsg = fnsEx.Message;
                
            }
            catch (FeatureNotEnabledException fneEx)
            {
                ZipcodeErrorMsg = fneEx.Message;
                
            }
            catch (PermissionException pEx)
            {
                ZipcodeErrorMsg = pEx.Message;
                
            }
            catch (Exception ex)
            {
                Utility.GlobalError(ex);
            }
            finally
            {
                // IsVisibleZipCode is set on every path, including a successful lookup, and the
                // loading flags are cleared.
                IsVisibleZipCode = true;
                IsVisibleLoadPopup = false;
                IsVisibleLoadRing = false;
            }
        }

       
        /// <summary>
        /// Goes back by closing this modal page; the pop is not awaited.
        /// </summary>
        public Command SignInCommand
        {
            get
            {
                signinCommand = new Command(() =>
                {
                    Application.Current.MainPage.Navigation.PopModalAsync();
                });
                return signinCommand;
            }
        }
        public Command TermsConditionCommand
        {
            get
            {
                // A new command is built on each read, but IsProcessStart lives on the view model,
                // so the guard holds across those instances.
                termsConditionCommand = new Command(async () =>
                {
                    try
                    {
                        // IsProcessStart is reset once PushModalAsync has finished, so taps while the
                        // page is being pushed are ignored.
                        if (!IsProcessStart)
                        {
                            IsProcessStart = true;
                            await Application.Current.MainPage.Navigation.PushModalAsync(new TermsConditionView("https://terms.example/terms-of-use/"));
                            IsProcessStart = false;
                        }


                    }
                    catch (Exception ex)
                    {
                        // Reset here as well, so a failed push does not leave the command blocked.
                        IsProcessStart = false;
                        Utility.GlobalError(ex);
                    }
                });
                return termsConditionCommand;
            }
        }
        /// <summary>
        /// Built once and cached. The popup closes first, then the platform IPhotoPickerService is
        /// resolved and awaited; its result is discarded, so this class sees a picked image only
        /// through Utility_GetImageByte.
        /// </summary>
        public Command TakePhotoFromGallery
        {
            get
            {
                if (takePhotoFromGallery == null)
                {
                    takePhotoFromGallery = new Command(async () =>
                    {
                        try
                        {
                            IsSelectProfilePopup = false;
                            await DependencyService.Get<IPhotoPickerService>().GetImageStreamAsync();

                        }
                        catch (Exception ex)
                        {

                            Utility.GlobalError(ex);
                        }
                    });
                }
                return takePhotoFromGallery;
            }
        }
        /// <summary>
        /// Cached command that flips IsSelectProfilePopup, opening the photo-source choice when it
        /// is closed and closing it when it is open.
        /// </summary>
        public Command SelectProfileImageCommamd
        {
            get
            {
                if (selectProfileImageCommamd == null)
                {
                    selectProfileImageCommamd = new Command(() =>
                    {
                        try
                        {
                            if(!IsSelectProfilePopup)
                            {
                                IsSelectProfilePopup = true;
                                
                            }
                            else
                            {
                                IsSelectProfilePopup = false;
                                
                            }

                        }
                        catch (Exception ex)
                        {

                            Utility.GlobalError(ex);
                        }
                    });
                }
                return selectProfileImageCommamd;
            }
        }
    }
}
