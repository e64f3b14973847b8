/*
 * Holds the bindable state for a messages list screen. This covers user search results, favourite
 * users, chat history, the user's picture, the header logo, menu and loading flags, and the text
 * style for chat entries. It extends BaseViewModel and declares no methods. Each setter stores its
 * value and raises a change event named after the property. The three collections start null and
 * are replaced whole, so a view shows nothing from them until a caller assigns a collection.
 */
using DaldaRex.CommonHelper;
using DaldaRex.Models;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace DaldaRex.ViewModel
{
    public class BaseMessagesViewModel : BaseViewModel
    {

        private ImageSource userPicture;
        private ObservableCollection<SearchUserModel> searchUserList;
        private ObservableCollection<SearchUserModel> favsUserList;
        private ObservableCollection<ChatHistoryModel> chatHistories;

        private string errorMsg;
        private string favErrorMsg;
        private bool favIsVisible;
        private bool isVisible;
        private bool isBusy;
        private bool isVisibleError;
        private string headerLogo;


        private bool isVisibleloadPopup;
        /// <summary>
        /// IsVisibleLoadPopup and IsVisibleLoadRing are separate flags and are not tied to IsBusy,
        /// so each one a view binds to is set on its own.
        /// </summary>
        public bool IsVisibleLoadPopup
        {
            get { return isVisibleloadPopup; }
            set
            {
                isVisibleloadPopup = value;
                OnPropertyChanged("IsVisibleLoadPopup");
            }
        }

        private bool isVisibleRing;
        public bool IsVisibleLoadRing
        {
            get { return isVisibleRing; }
            set
            {
                isVisibleRing = value;
                OnPropertyChanged("IsVisibleLoadRing");
            }
        }

        public ImageSource UserPicture
        {
            get { return userPicture; }
            set
            {
                userPicture = value;
                OnPropertyChanged("UserPicture");
            }
        }

        /// <summary>
        /// Assigning a new collection raises SearchUserList, and adding to the current one is
        /// reported by ObservableCollection itself, so both keep the view in step. The value is
        /// null until first assigned.
        /// </summary>
        public ObservableCollection<SearchUserModel> SearchUserList
        {
            get => searchUserList;
            set
            {
                searchUserList = value;
                OnPropertyChanged("SearchUserList");
            }
        }

        /// <summary>
        /// FavsUserList works the same way as SearchUserList: it is null until assigned and is
        /// re-announced when replaced.
        /// </summary>
        public ObservableCollection<SearchUserModel> FavsUserList
        {
            get => favsUserList;
            set
            {
                favsUserList = value;
                OnPropertyChanged("FavsUserList");
            }
        }


        /// <summary>
        /// ErrorMsg with IsVisible, and FavErrorMsg with FavIsVisible, form two text-and-flag
        /// pairs. Each text and its flag are set separately.
        /// </summary>
        public string ErrorMsg
        {
            get => errorMsg;
            set
            {
                errorMsg = value;
                OnPropertyChanged("ErrorMsg");
            }
        }

        public bool IsVisible
        {
            get => isVisible;
            set
            {
                isVisible = value;
                OnPropertyChanged("IsVisible");
            }
        }

        /// <summary>
        /// A plain flag with no link to the loading popup or ring flags above.
        /// </summary>
        public bool IsBusy
        {
            get { return isBusy; }
            set
            {
                isBusy = value;
                OnPropertyChanged("IsBusy");
            }
        }

        public string FavErrorMsg
        {
            get => favErrorMsg;
            set
            {
                favErrorMsg = value;
                OnPropertyChanged("FavErrorMsg");
            }
        }

        public bool FavIsVisible
        {
            get => favIsVisible;
            set
            {
                favIsVisible = value;
                OnPropertyChanged("FavIsVisible");
            }
        }

        /// <summary>
        /// Null until assigned, so a list bound to it stays empty until a caller supplies a
        /// collection.
        /// </summary>
        public ObservableCollection<ChatHistoryModel> ChatHistories
        {
            get => chatHistories;
            set
            {
                chatHistories = value;
                OnPropertyChanged("ChatHistories");
            }
        }

        /// <summary>
        /// A further flag, independent of ErrorMsg and IsVisible; setting one does not change the
        /// others.
        /// </summary>
        public bool IsVisibleError
        {
            get => isVisibleError;
            set
            {
                isVisibleError = value;
                OnPropertyChanged("IsVisibleError");
            }
        }



        public string HeaderLogo
        {
            get => headerLogo;
            set
            {
                headerLogo = value;
                OnPropertyChanged("HeaderLogo");
            }
        }


        private bool isMenuBarPopup;
        public bool IsMenuBarPopup
        {
            get { return isMenuBarPopup; }
            set
            {
                isMenuBarPopup = value;
                OnPropertyChanged("IsMenuBarPopup");
            }
        }

        /// <summary>
        /// ChatTextAttribute and ChatTextColor are plain strings handed to bindings. Nothing here
        /// checks that they hold values a view or converter can read.
        /// </summary>
        private string chatTextAttribute;
        public string ChatTextAttribute
        {
            get => chatTextAttribute;
            set
            {
                chatTextAttribute = value;
                OnPropertyChanged("ChatTextAttribute");
            }
        }

        private string chatTextColor;
        public string ChatTextColor
        {
            get => chatTextColor;
            set
            {
                chatTextColor = value;
                OnPropertyChanged("ChatTextColor");
            }
        }

    }
}
