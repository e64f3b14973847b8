using System.Collections.ObjectModel;
using DaldaRex.Models;
using DaldaRex.Repository;
using DaldaRex.CommonHelper;
using Xamarin.Forms;

namespace DaldaRex.ViewModel
{
    /// <summary>
    /// Screen state for the favourites list. FavoritesList starts null, and replacing it raises a
    /// change event.
    /// </summary>
    public class BaseMyFavsViewModel : ObservableObject
    {

        private ObservableCollection<MyFavsModel> favsLists;
        /// <summary>
        /// A public field, not a property, so assigning it raises no change event. Nothing in this
        /// class sets it, so it stays null until a caller does.
        /// </summary>
        public ISignInRepository signInRepository;

        private ImageSource userPicture;

        private bool isVisiblepopup;

        private bool isBusy;

        private string errorMsg;

        private bool errorMsgIsVisible;
        private string goTO;

        private string headerLogo;
        public bool IsVisiblePopup
        {
            get => isVisiblepopup;
            set
            {
                isVisiblepopup = value;
                OnPropertyChanged("IsVisiblePopup");
            }
        }

        /// <summary>
        /// Backed by goTO. The notification text "GOTO" must match the property name for bindings
        /// to refresh.
        /// </summary>
        public string GOTO
        {
            get { return goTO; }
            set
            {
                goTO = value;
                OnPropertyChanged("GOTO");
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
        /// The property name differs from its backing field, favsLists.
        /// </summary>
        public ObservableCollection<MyFavsModel> FavoritesList
        {
            get => favsLists;
            set
            {
                favsLists = value;
                OnPropertyChanged("FavoritesList");
            }
        }

        public bool IsBusy
        {
            get => isBusy;
            set
            {
                isBusy = value;
                OnPropertyChanged("IsBusy");
            }
        }

        public string ErrorMsg
        {
            get => errorMsg;
            set
            {
                errorMsg = value;
                OnPropertyChanged("ErrorMsg");
            }
        }

        public bool ErrorMsgIsVisible
        {
            get { return errorMsgIsVisible; }
            set
            {
                errorMsgIsVisible = value;
                OnPropertyChanged("ErrorMsgIsVisible");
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

    }
}
