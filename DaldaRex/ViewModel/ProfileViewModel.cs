/*
 * Runs a profile-editing screen: it reads the stored sign-in record, loads the user's profile from
 * the service and fills the bindable fields and a gender picker index. A new picture can come from
 * the camera, or from a gallery picker whose bytes arrive through the static Utility.GetImageByte
 * event. Either way the picture is kept as a base64 string in imageBase64 and shown through
 * ProfilePic. Saving checks the required fields and the network, posts the edited profile, and on
 * success replaces the stored sign-in record so the menu sees the new name and picture. Saving
 * reads identifiers from the loaded response, so it relies on a successful load first.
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
using Plugin.Media;
using Plugin.Media.Abstractions;
using System;
using System.IO;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace DaldaRex.ViewModel
{
    public class ProfileViewModel : BaseUserProfileViewModel
    {
        ServiceApi serviceApi;
        /// <summary>
        /// Holds the last successful profile load; UpdateUserDetails reads MobUserId, Dob and
        /// CreatedOn from it.
        /// </summary>
        UserResponse userResponse;
        /// <summary>
        /// Stays empty, with isHeader false, unless the stored sign-in record carries a token; both
        /// are then passed to the profile request.
        /// </summary>
        string token = string.Empty;
        bool isHeader;
        /// <summary>
        /// Holds the picture sent on save: base64 from the camera or gallery, or the raw ProfileImg
        /// string from the load, which may be a URL rather than base64.
        /// </summary>
        string imageBase64;
        ISignInRepository signInRepository;
        SignInUser signInfo;
        public ProfileViewModel()
        {
            serviceApi = ServiceApi.Instance;
            signInRepository = new SignInRepository();
            HeaderLogo = Constants.HEADERLOGO;
            // The returned record is dereferenced right away, so the repository must return a
            // non-null record here.
            signInfo = signInRepository.GetSignInDetail();
            if (!string.IsNullOrEmpty(signInfo.Token))
            {
                token = signInfo.Token;
                isHeader = true;
            }
            // The list order matters: the gender switch in GetUserProfile sets CurSelectIndex 0 to
            // 3 by position, matching Male, Female, Transgender, Other here.
            GenderList = new System.Collections.Generic.List<GenderModel>
            {
                new GenderModel{ Key=1,Name=Resource.GENDER_MALE},
                 new GenderModel{ Key=2,Name= Resource.GENDER_FEMALE},
                  new GenderModel{ Key=3,Name= Resource.GENDER_TRANSGENDER},
                   new GenderModel{ Key=4,Name= Resource.GENDER_OTHER}
            };
            // GetUserProfile is async void, so the constructor returns before the profile arrives
            // and the fields fill in later.
            GetUserProfile(signInfo.Id, token, isHeader);
            IsSelectProfilePopup = false;
            // Bytes handed to Utility.GetImageByte, such as a gallery pick, reach this instance
            // through Utility_GetImageByte.
            Utility.GetImageByte += Utility_GetImageByte;
        }
        private void Utility_GetImageByte(byte[] imageData)
        {
            try
            {
                // A null byte array is ignored and leaves the current picture unchanged.
                if (imageData != null)
                {
                    imageBase64 = Convert.ToBase64String(imageData);
                    // The stream factory reads the imageBase64 field each time a stream is
                    // requested, not a copy taken at this point.
                    ProfilePic = ImageSource.FromStream(() => new MemoryStream(Convert.FromBase64String(imageBase64)));
                }
            }
            catch (Exception ex)
            {
                Utility.GlobalError(ex);
            }
        }
        #region Command
        Command cmdMenu, backCommand;
        public Command takePhotos, saveCommand;
        Command homeCommand;
        Command takePhotoFromGallery, selectProfileImageCommamd;
        /// <summary>
        /// On Menu icon click xamarin command
        /// </summary>
        public Command CommandOnMenu
        {
            get
            {
                if (cmdMenu == null)
                {
                    cmdMenu = new Command(() =>
                    {
                        try
                        {
                            Utility.PresentMenu();
                        }
                        catch (Exception ex)
                        {
                            Utility.GlobalError(ex);
                        }
                    });
                }
                return cmdMenu;
            }
        }
        /// <summary>
        /// On Back command
        /// </summary>
        public Command BackCommand
        {
            get
            {
                if (backCommand == null)
                {
                    // Goes back by replacing the application's root page with a new MenuMaster,
                    // and only when the network check passes.
                    backCommand = new Command(async () =>
                    {
                        try
                        {
                            if (Utility.IsNetworkAvailablity())
                            {
                                Application.Current.MainPage = new MenuMaster();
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
                }
                return backCommand;
            }
        }
        /// <summary>
        /// Get details of the User
        /// </summary>
        public async void GetUserProfile(string id, string token, bool isHeader)
        {
            try
            {
                // Both loading flags are cleared in the finally block, so they are hidden even
                // when the request or parsing throws.
                IsVisibleLoadPopup = true;
                IsVisibleLoadRing = true;
                await Task.Delay(TimeSpan.FromSeconds(0.2));
                // The id is appended directly to the endpoint, so id "42" gives the GetMyProfile
                // value followed by "42".
                string serviceUrl = ApiURL.GetMyProfile + id;
                var response = await serviceApi.GetRequest(serviceUrl, isHeader, token);
                userResponse = JsonConvert.DeserializeObject<UserResponse>(response);
                // A null result skips both branches, so no field or error message changes and the
                // user sees only the loader close.
                if (userResponse != null)
                {
                    if (userResponse.Responses.ResponseCode == Resource.SUCCESS_CODE)
                    {
                        FirstName = userResponse.FirstName;
                        LastName = userResponse.LastName;
                        EmailId = userResponse.Email;
                        PhoneNo = userResponse.PhoneNo;
                        Address = userResponse.Address;
                        ZipCode = userResponse.ZipCode;
                        Dob = userResponse.Dob;
                        // Matching is exact and case-sensitive; any other value, such as "male",
                        // leaves CurSelectIndex as it was. Only the index is set here, not Gender.
                        switch (userResponse.Gender)
                        {
                            case "Male":
                                CurSelectIndex = 0;
                                break;
                            case "Female":
                                CurSelectIndex = 1;
                                break;
                            case "Transgender":
                                CurSelectIndex = 2;
                                break;
                            case "Other":
                                CurSelectIndex = 3;
                                break;
                        }
                        // Keeping the server's string means that saving without picking a new
                        // picture sends the same value back.
                        imageBase64 = userResponse.ProfileImg;
                        GetProfileImage(userResponse.ProfileImg);
                    }
                    else
                    {
                        // The text colour is not set on this path, so the message keeps whatever
                        // colour ErrorMsgTxtColor last had.
                        ErrorMsg = userResponse.Responses.ResponseMessage;
                        IsVisibleErrorMsg = true;
                    }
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
        }
        public GenderModel SelectedGender
        {
            // Write-only: a null selection is ignored, and otherwise Gender takes the model's
            // Name, the resource text that UpdateUserDetails later sends.
            set
            {
                if (value != null)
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
        /// Capture the images from camera
        /// </summary>
        public Command TakePhotos
        {
            get
            {
                // Unlike the other commands, this getter builds a new Command on every read
                // instead of caching it in the field.
                takePhotos = new Command(() =>
                {
                    // OpenCamera is async void, so the chooser popup closes straight away without
                    // waiting for the photo.
                    OpenCamera();
                    IsSelectProfilePopup = false;
                });
                return takePhotos;
            }
        }
        /// <summary>
        ///  Open the Camera to take picture
        /// </summary>
        async void OpenCamera()
        {
            try
            {

                // Both the camera and photo capture must be supported; otherwise the user gets an
                // alert and nothing changes.
                if (!CrossMedia.Current.IsCameraAvailable || !CrossMedia.Current.IsTakePhotoSupported)
                {
                    await Application.Current.MainPage.DisplayAlert(Resource.ALERT, Resource.NO_AVAILABLE_CAMEAR, Resource.Ok);
                    return;
                }
                var file = await CrossMedia.Current.TakePhotoAsync(new StoreCameraMediaOptions
                {
                    CompressionQuality = 10,
                    CustomPhotoSize = 25,
                    PhotoSize = PhotoSize.Small,
                    MaxWidthHeight = 100,
                    DefaultCamera = CameraDevice.Front
                });
                // A null file means no photo was returned, for example when the user cancels, and
                // the current picture is kept.
                if (file == null)
                {
                    return;
                }
                var stream = file.GetStream();
                // The buffer is sized from the stream length and filled by a single read, then
                // turned into base64 the same way as gallery bytes.
                var byteData = new byte[stream.Length];
                await stream.ReadAsync(byteData, 0, (int)stream.Length);
                imageBase64 = Convert.ToBase64String(byteData);
                ProfilePic = ImageSource.FromStream(() => new MemoryStream(Convert.FromBase64String(imageBase64)));
            }
            catch (Exception ex)
            {
                Utility.GlobalError(ex);
            }
        }

        /// <summary>
        /// Save update profile details
        /// </summary>
        public Command SaveCommand
        {
            get
            {
                if (saveCommand == null)
                {
                    // Validation runs before the network check, so an invalid form shows its field
                    // flag even when offline; the offline alert is not awaited.
                    saveCommand = new Command(() =>
                    {
                        if (FieldValidation())
                        {
                            if (Utility.IsNetworkAvailablity())
                            {
                                // Runs without being awaited; the command returns while the update
                                // is still in progress.
                                UpdateUserDetails();
                            }
                            else
                            {
                                Application.Current.MainPage.DisplayAlert(Resource.ALERT, Resource.NO_CONNECTION, Resource.CANCEL);
                            }
                        }
                    });
                }
                return saveCommand;
            }
        }

        #endregion
        /// <summary>
        /// Update the profile details
        /// </summary>
        public async void UpdateUserDetails()
        {
            try
            {
                IsVisibleLoadPopup = true;
                IsVisibleLoadRing = true;
                await Task.Delay(TimeSpan.FromSeconds(0.2));
                // MobUserId, Dob and CreatedOn come from the loaded response, not from the
                // bindable fields; if the load failed, userResponse is null and the exception goes
                // to Utility.GlobalError.
                var editRequest = JsonConvert.SerializeObject(new MyProfileModel
                {
                    MobUserId = userResponse.MobUserId,
                    FirstName = FirstName,
                    LastName = LastName,
                    Dob = userResponse.Dob,
                    Gender = Gender,
                    EmailId = EmailId,
                    PhoneNo = PhoneNo,
                    Address = Address,
                    ZipCode = ZipCode,
                    ProfileImg = imageBase64,
                    ProfileType = Resource.MANUAL_TYPE,
                    CreatedOn = userResponse.CreatedOn,
                    ModifiedOn = DateTime.Now
                });
                // The update is always sent with the token and true, unlike the load, which passes
                // isHeader.
                var updateResponse = await serviceApi.PostRequest(editRequest, ApiURL.UpdateProfile, token, true);
                var result = JsonConvert.DeserializeObject<Responses>(updateResponse);
                if (result != null)
                {
                    if (result.ResponseCode == Resource.SUCCESS_CODE)
                    {
                        /*Update new profile image in menu*/
                        SignInUser signInUser = new SignInUser
                        {
                            Id = signInfo.Id,
                            FirstName = FirstName,
                            LastName = LastName,
                            PhoneNo = signInfo.PhoneNo,
                            Token = signInfo.Token,
                            ProfileImg = imageBase64
                        };
                        // Deleting before inserting keeps a single sign-in row; if the insert
                        // fails after the delete, no record remains.
                        signInRepository.DeleteSignInTable();
                        signInRepository.InsertSignInDetail(signInUser);
                        ErrorMsg = result.ResponseMessage;

                        // Green marks success and red marks failure; both reuse ErrorMsg to show
                        // the server's message.
                        ErrorMsgTxtColor = Color.FromHex(Resource.GREEN_COLOR);
                        IsVisibleErrorMsg = true;
                    }
                    else
                    {
                        ErrorMsg = result.ResponseMessage;
                        ErrorMsgTxtColor = Color.FromHex(Resource.RED_COLOR);
                        IsVisibleErrorMsg = true;

                    }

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
        }
        /// <summary>
        /// Validate the fields
        /// </summary>
        private bool FieldValidation()
        {
            // Checks stop at the first failure, so only one flag is raised per call: with both
            // names blank, only IsVisibleFName is set.
            if (string.IsNullOrWhiteSpace(FirstName))
            {
                IsVisibleFName = true;
                return false;
            }
            if (string.IsNullOrWhiteSpace(LastName))
            {
                IsVisibleLName = true;
                return false;
            }
            // Gender uses IsNullOrEmpty, so a whitespace-only value passes, while the names and
            // zip code must contain non-whitespace text.
            if (string.IsNullOrEmpty(Gender))
            {
                IsVisibleGender = true;
                return false;
            }
            if (string.IsNullOrWhiteSpace(ZipCode))
            {
                IsVisibleZipErrorMsg = true;
                return false;
            }
            // Only the zip flag is cleared on success; the name and gender flags are not reset in
            // this method.
            IsVisibleZipErrorMsg = false;
            return true;
        }

        /// <summary>
        /// Navigate to dashboard
        /// </summary>
        public Command HomeCommand
        {
            get
            {
                if (homeCommand == null)
                {
                    // Same navigation as BackCommand, but the offline case shows its message
                    // through Utility.ConnectDisplayAlert.
                    homeCommand = new Command(() =>
                    {
                        if (Utility.IsNetworkAvailablity())
                        {
                            Application.Current.MainPage = new MenuMaster();
                        }
                        else
                        {
                            Utility.ConnectDisplayAlert(Resource.NO_CONNECTION);
                        }
                    });
                }
                return homeCommand;
            }
        }

        /// <summary>
        /// Select image from gallery service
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
                            // The popup closes before the picker opens. The picker's result is
                            // discarded here; a picked image reaches this view model only through
                            // the Utility.GetImageByte handler.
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
        /// Select Profile image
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
                            // Each call toggles the picture-source popup between shown and hidden.
                            if (!IsSelectProfilePopup)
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

        /// <summary>
        /// Get profile image to display image
        /// </summary>
        public void GetProfileImage(string profileImage)
        {
            try
            {
                // An empty or null value shows the default profile image.
                if (!string.IsNullOrEmpty(profileImage))
                {
                    //Check it is an image Url, not a base64 image
                    if (profileImage.Contains("UploadProfiles"))
                    {
                        //Check its default image 
                        if (profileImage == Constants.NoProfileURL)
                        {
                            ProfilePic = Constants.DEFAULTPROFILE;
                        }
                        else
                        {
                            ProfilePic = profileImage;
                        }
                    }
                    else
                    {
                        // Everything else is treated as base64 image data; a decoding failure is
                        // caught and passed to Utility.GlobalError.
                        ProfilePic = Utility.ConvertBase64toImage(profileImage);

                    }
                }
                else
                {
                    ProfilePic = Constants.DEFAULTPROFILE;
                }

            }
            catch (Exception ex)
            {
                Utility.GlobalError(ex);
            }
        }
    }
}
