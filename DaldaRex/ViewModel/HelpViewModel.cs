/*
 * Supplies the help screen's header logo and the signed-in user's profile picture, plus two
 * commands: one opens the app menu, and the other opens a mail link to the enquiry address.
 */
using System;
using DaldaRex.CommonHelper;
using DaldaRex.Repository;
using DaldaRex.Resources;
using Xamarin.Forms;

namespace DaldaRex.ViewModel
{
    /// <summary>
    /// Backs HelpView: the header and the contact mail link.
    /// </summary>
    public class HelpViewModel : BaseViewModel
    {
        private ImageSource userPicture;
        private string headerLogo;
        Command cmdMenu;
        Command openMail;

        public HelpViewModel()
        {
            HeaderLogo = Constants.HEADERLOGO;
            // The null-conditional lets this screen be built without a stored sign-in record;
            // ProfileImage then receives null.
            var profileImg = new SignInRepository().GetSignInDetail()?.ProfileImg;
            UserPicture = Utility.ProfileImage(profileImg);
        }

        public ImageSource UserPicture
        {
            get { return userPicture; }
            set { userPicture = value; OnPropertyChanged("UserPicture"); }
        }

        public string HeaderLogo
        {
            get { return headerLogo; }
            set { headerLogo = value; OnPropertyChanged("HeaderLogo"); }
        }

        public Command CommandOnMenu
        {
            get
            {
                return cmdMenu ?? (cmdMenu = new Command(() =>
                {
                    try
                    {
                        Utility.PresentMenu();
                    }
                    catch (Exception ex)
                    {
                        Utility.GlobalError(ex);
                    }
                }));
            }
        }

        public Command OpenMail
        {
            // The mailto URI is built from the resource address each time the command runs, and
            // Device.OpenUri hands it to the platform's mail handler.
            get { return openMail ?? (openMail = new Command(() => Device.OpenUri(new Uri("mailto:" + Resource.EnquiryEmailId)))); }
        }
    }
}
