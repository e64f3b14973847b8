/*
 * Holds the bindable state shared by the category dashboard pages: the category and
 * test-definition lists, the user picture and header logo, the share popup's text and visibility,
 * the loading indicators and the toggle flags. Every setter stores the value and then raises
 * OnPropertyChanged with the property's own name, so bound views refresh on each assignment.
 * Assigning a new collection raises the notification. Items added to an existing
 * ObservableCollection are reported by the collection itself.
 */
using DaldaRex.Models;
using Xamarin.Forms;

namespace DaldaRex.ViewModel
{
    public class BaseCategoriesViewModel : BaseViewModel
    {
        private System.Collections.ObjectModel.ObservableCollection<DaldaRex.Models.CategoriesListModel> categoriesListModels;
        private System.Collections.ObjectModel.ObservableCollection<DaldaRex.Models.TestDefListModel> testDefs;
        private Xamarin.Forms.ImageSource userPicture;
        private string headerLogo;
        private bool isVisibleShare;
        private bool isToggled;
        private string consolespreadText;
        private string spreadText;
        private int did;
        private bool isVisibleloadPopup;
        private bool isVisibleRing;
        private bool isBusy;
        private bool isTwitterToggled;

        /// <summary>
        /// Setting this replaces the whole list and notifies bindings. A derived view model can
        /// instead add items to the existing instance.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<DaldaRex.Models.CategoriesListModel> CategoryList
        {
            get {
                return categoriesListModels;
            }
            set{
                categoriesListModels = value;
                OnPropertyChanged("CategoryList");
            }
        }
        public bool IsBusy
        {
            get { return isBusy; }
            set { isBusy = value;OnPropertyChanged("IsBusy"); }
        }
        public System.Collections.ObjectModel.ObservableCollection<DaldaRex.Models.TestDefListModel> TestDefs
        {
            get { return testDefs; }
            set { testDefs = value; OnPropertyChanged("TestDefs"); }
        }

        public ImageSource UserPicture {
            get { return userPicture; }
            set { userPicture = value;OnPropertyChanged("UserPicture"); } }

        public bool IsVisibleShare
        {
            get { return isVisibleShare; }
            set { isVisibleShare = value; OnPropertyChanged("IsVisibleShare"); }
        }
                
        /// <summary>
        /// ConsoleSpreadText holds spread text fetched from the server, while SpreadText below
        /// holds the text set through the view. Keeping them apart lets an empty SpreadText fall
        /// back to the fetched text.
        /// </summary>
        public string ConsoleSpreadText {
            get { return consolespreadText; }
            set { consolespreadText = value;OnPropertyChanged("ConsoleSpreadText"); } 
        }
        public string SpreadText {
            get { return spreadText; }
            set { spreadText = value;OnPropertyChanged("SpreadText"); }
        }
        /// <summary>
        /// The value is stored in the field named did. The notification string must stay "DefId" to
        /// match the property name that bindings use.
        /// </summary>
        public int DefId {
            get { return did; }
            set { did = value;OnPropertyChanged("DefId"); }
        }
        public bool IsVisibleLoadPopup {
            get { return isVisibleloadPopup; }
            set { isVisibleloadPopup = value;OnPropertyChanged("IsVisibleLoadPopup"); }
        }
        public bool IsVisibleLoadRing
        {
            get { return isVisibleRing; }
            set { isVisibleRing = value; OnPropertyChanged("IsVisibleLoadRing"); }
        }       
        public string HeaderLogo
        {
            get { return headerLogo; }
            set { headerLogo = value; OnPropertyChanged("HeaderLogo"); }
        }
        public bool IsToggled
        {
            get { return isToggled; }
            set { isToggled = value; OnPropertyChanged("IsToggled"); }
        }
        /// <summary>
        /// IsToggled and IsTwitterToggled are independent flags, and each raises its own
        /// notification.
        /// </summary>
        public bool IsTwitterToggled
        {
            get { return isTwitterToggled; }
            set { isTwitterToggled = value; OnPropertyChanged("IsTwitterToggled"); }
        }
    }
}
