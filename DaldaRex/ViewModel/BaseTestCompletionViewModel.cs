/*
 * Holds the bindable state for a test-completion screen: the completion model, its subcategory and
 * test-definition collections, the user picture, the header logo, and sharing texts and toggles.
 * Each notifying property writes its private field and then raises change notification under its
 * own name on every assignment. topTestModels is a plain auto-property and raises none.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using DaldaRex.Models;
using Xamarin.Forms;

namespace DaldaRex.ViewModel
{
    /// <summary>
    /// Inherits the Facebook, Twitter and Slyde switch strings and CommandOnToggle from
    /// BaseViewModel.
    /// </summary>
    public class BaseTestCompletionViewModel : BaseViewModel
    {
        private TestCompletionModel testCompletionModel;

        /// <summary>
        /// A List rather than an ObservableCollection, and without notification. Neither replacing
        /// it nor adding items tells a bound view to refresh.
        /// </summary>
        public List<TestDefModel> topTestModels { get; set; }

        /// <summary>
        /// Replacing the model raises only TestCompletionModel. Bindings whose path goes through
        /// this property re-evaluate their members from that one notification.
        /// </summary>
        public TestCompletionModel TestCompletionModel
        {
            get { return testCompletionModel; }
            set {
                testCompletionModel = value;
                OnPropertyChanged("TestCompletionModel");
            }
        }

        private ImageSource userPicture;
        public ImageSource UserPicture
        {
            get { return userPicture; }
            set
            {
                userPicture = value;
                OnPropertyChanged("UserPicture");
            }
        }

        private bool isVisibleShare;
        public bool IsVisibleShare
        {
            get { return isVisibleShare; }
            set
            {
                isVisibleShare = value;
                OnPropertyChanged("IsVisibleShare");
            }
        }

        private bool isToggled;
        public bool IsToggled
        {
            get { return isToggled; }
            set
            {
                isToggled = value;
                OnPropertyChanged("IsToggled");
            }
        }

        private string spreadText;
        public string SpreadText
        {
            get { return spreadText; }
            set
            {
                spreadText = value;
                OnPropertyChanged("SpreadText");
            }
        }

        private string headerLogo;
        public string HeaderLogo
        {
            get { return headerLogo; }
            set
            {
                headerLogo = value;
                OnPropertyChanged("HeaderLogo");
            }
        }

        private string consolespreadText;
        public string ConsoleSpreadText
        {
            get { return consolespreadText; }
            set
            {
                consolespreadText = value;
                OnPropertyChanged("ConsoleSpreadText");
            }
        }

        /// <summary>
        /// Replacing either collection raises its property name. Item changes on an existing
        /// ObservableCollection raise that collection's own change events.
        /// </summary>
        private ObservableCollection<TestCompletionSubCatModel> testCompletionSubCats;
        public ObservableCollection<TestCompletionSubCatModel> TestCompletionSubCats
        {
			get { return testCompletionSubCats; }
            set
            {
                testCompletionSubCats = value;
                OnPropertyChanged("TestCompletionSubCats");
            }
        }

        private ObservableCollection<TestCompletionTestDefModel> testCompletionTestDefs;
        public ObservableCollection<TestCompletionTestDefModel> TestCompletionTestDefs
        {
			get { return testCompletionTestDefs; }
            set
            {
                testCompletionTestDefs = value;
                OnPropertyChanged("TestCompletionTestDefs");
            }
        }

        /// <summary>
        /// Plain flag with no link to the TwitterSwitch string in BaseViewModel.
        /// </summary>
        private bool isTwitterToggled;
        public bool IsTwitterToggled
        {
            get { return isTwitterToggled; }
            set
            {
                isTwitterToggled = value;
                OnPropertyChanged("IsTwitterToggled");
            }
        }
    }
}
