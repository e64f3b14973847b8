/*
 * Adds the social-share part of the shared view-model base: three switch strings for Slyde,
 * Facebook and Twitter, a command that toggles them, a process flag, and a call that fetches a
 * Facebook share link from the web service. After the command handles a matching value, at most
 * one switch holds Resource.SwitchOnText, and ResetSwitch turns all three off.
 * BaseSubCatViewModel, BaseTestCompletionViewModel and BaseTestViewModel derive from this class,
 * so each instance keeps its own switch state.
 */
using System;
using System.Threading.Tasks;
using DaldaRex.ApiClasses.Concreate;
using DaldaRex.ApiClasses.Response;
using DaldaRex.CommonHelper;
using DaldaRex.Resources;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace DaldaRex.ViewModel
{
    public partial class BaseViewModel : ObservableObject
    {
        /// <summary>
        /// Used by GetFacebookShareUrl for the request. Being readonly, it can only be assigned in
        /// a constructor or initializer.
        /// </summary>
        private readonly ServiceApi serviceApi;
        private string facebookSwitch;
        private string twitterSwitch;
        private string slydeSwitch;
        private Command cmdToggle;
        private bool isProcessStart;


        #region ImageToggle
        public string FacebookSwitch
        {
            get { return facebookSwitch; }
            set
            {
                facebookSwitch = value;
                OnPropertyChanged("FacebookSwitch");
            }
        }

        public string TwitterSwitch
        {
            get { return twitterSwitch; }
            set
            {
                twitterSwitch = value;
                OnPropertyChanged("TwitterSwitch");
            }
        }

        public string SlydeSwitch
        {
            get { return slydeSwitch; }
            set
            {
                slydeSwitch = value;
                OnPropertyChanged("SlydeSwitch");
            }
        }

        /// <summary>
        /// Requests ApiURL.GetFacebookShareUrl + userId + "/" + Id; for example, userId "u7" and Id
        /// 42 append "u7/42" to the base. The returned URL is used only when ResponseCode equals
        /// Resource.SUCCESS_CODE. A null response or any other code yields an empty string, and any
        /// exception, including a body that deserializes to null, yields null. Callers therefore
        /// get a URL, an empty string or null.
        /// </summary>
        public async Task<string> GetFacebookShareUrl(string userId, int Id, bool isHeader, string token)
        {
            var fbUrl = string.Empty;
            try
            {
                string strResponse = await serviceApi.GetRequest(ApiURL.GetFacebookShareUrl + userId + "/" + Id.ToString(), isHeader, token);
                if (strResponse != null)
                {
                    FacebookUriResponse facebookUriResponse = JsonConvert.DeserializeObject<FacebookUriResponse>(strResponse);
                    if (facebookUriResponse.ResponseCode == Resource.SUCCESS_CODE)
                    {
                        fbUrl = facebookUriResponse.URL;
                    }
                }
                return fbUrl;
            }
            catch (Exception ex)
            {
                // Only the stack trace is printed, and the exception is not rethrown.
                System.Console.WriteLine(ex.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// Built on first read and cached in cmdToggle, so every later read returns the same
        /// Command instance.
        /// </summary>
        public Command CommandOnToggle
        {
            get
            {
                if (cmdToggle == null)
                {
                    cmdToggle = new Command((object eventNo) =>
                    {
                        // Convert.ToInt32 accepts an int or a numeric string, but a non-numeric
                        // string throws FormatException inside the command. Numbers that match
                        // none of the three cases leave the switches as they are.
                        switch (Convert.ToInt32(eventNo))
                        {
                            case (int)SocialShare.Slyde:
                                // Tapping a switch that is already on turns all three off;
                                // otherwise that switch turns on and the other two turn off.
                                // Example: with Facebook on, tapping Twitter gives Slyde off,
                                // Facebook off, Twitter on, and tapping Twitter again turns all
                                // three off.
                                if (SlydeSwitch == Resource.SwitchOnText)
                                {
                                    ResetSwitch();
                                }
                                else
                                {
                                    SlydeSwitch = Resource.SwitchOnText;
                                    FacebookSwitch = Resource.SwitchOffText;
                                    TwitterSwitch = Resource.SwitchOffText;
                                }
                                break;
                            case (int)SocialShare.Facebook:
                                if (FacebookSwitch == Resource.SwitchOnText)
                                {
                                    ResetSwitch();
                                }
                                else
                                {
                                    SlydeSwitch = Resource.SwitchOffText;
                                    FacebookSwitch = Resource.SwitchOnText;
                                    TwitterSwitch = Resource.SwitchOffText;
                                }
                                break;
                            case (int)SocialShare.Twitter:
                                if (TwitterSwitch == Resource.SwitchOnText)
                                {
                                    ResetSwitch();
                                }
                                else
                                {
                                    SlydeSwitch = Resource.SwitchOffText;
                                    FacebookSwitch = Resource.SwitchOffText;
                                    TwitterSwitch = Resource.SwitchOnText;
                                }
                                break;
                        }
                    });
                }
                return cmdToggle;
            }
        }

        public bool IsProcessStart
        {
            get { return isProcessStart; }
            set
            {
                isProcessStart = value;
                OnPropertyChanged("IsProcessStart");
            }
        }

        /// <summary>
        /// Each assignment raises its own notification, so listeners see three separate changes,
        /// Facebook first.
        /// </summary>
        public void ResetSwitch()
        {
            FacebookSwitch = Resource.SwitchOffText;
            TwitterSwitch = Resource.SwitchOffText;
            SlydeSwitch = Resource.SwitchOffText;
        }
        #endregion
    }
}
