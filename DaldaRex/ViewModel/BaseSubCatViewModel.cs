/*
 * Holds the bindable state for a screen that shows one category with its subcategory list and its
 * test definitions, plus error texts, visibility flags, loading indicators and sharing toggles.
 * Every property except Id stores its value in a private field and then raises change notification
 * under its own name on every assignment, even when the value is unchanged. The class holds no
 * logic of its own, and the share switches and toggle command come from BaseViewModel.
 */
using DaldaRex.ApiClasses.Concreate;
using DaldaRex.ApiClasses.Response;
using DaldaRex.CommonHelper;
using DaldaRex.Models;
using Newtonsoft.Json;
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace DaldaRex.ViewModel
{
	public class BaseSubCatViewModel : BaseViewModel
	{
		/// <summary>
		/// Plain auto-property, so assigning it raises no change notification and a binding on Id
		/// will not refresh. ID further down is a separate notifying value with its own field.
		/// </summary>
		public int Id { get; set; }
		private string catName;
		public string CatName
		{
			get { return catName; }
			set {
				catName = value;
				OnPropertyChanged("CatName");
			}
		}

		private ImageSource catLogo;
		public ImageSource CatLogo
		{
			get { return catLogo; }
			set {
				catLogo = value;
				OnPropertyChanged("CatLogo");
			}
		}

		/// <summary>
		/// Replacing the collection raises SubCatgoriesLists. Adding or removing items on the
		/// existing ObservableCollection raises its own collection-change events instead.
		/// </summary>
		private ObservableCollection<SubCategoryList> subCatgoriesLists;
		public ObservableCollection<SubCategoryList> SubCatgoriesLists
		{
			get { return subCatgoriesLists; }
			set {
				subCatgoriesLists = value;
				OnPropertyChanged("SubCatgoriesLists");
			}
		}

		private bool isBusy;
		public bool IsBusy
		{
			get { return isBusy; }
			set {
				isBusy = value;
				OnPropertyChanged("IsBusy");
			}
		}

		/// <summary>
		/// Nothing in these setters couples the visibility flags. Turning an error flag on does not
		/// hide the matching list flag, so each flag is set explicitly.
		/// </summary>
		private bool isCatErrorVisible;
		public bool IsCatErrorVisible
		{
			get { return isCatErrorVisible; }
			set {
				isCatErrorVisible = value; 
				OnPropertyChanged("IsCatErrorVisible");
			}
		}

		private bool isTestErrorVisible;
		public bool IsTestErrorVisible
		{
			get { return isTestErrorVisible; }
			set {
				isTestErrorVisible = value;
				OnPropertyChanged("IsTestErrorVisible");
			}
		}

		private bool isCatListVisible;
		public bool IsCatListVisible
		{
			get { return isCatListVisible; }
			set {
				isCatListVisible = value;
				OnPropertyChanged("IsCatListVisible");
			}
		}

		private bool isTestListVisible;
		public bool IsTestListVisible
		{
			get { return isTestListVisible; }
			set {
				isTestListVisible = value;
				OnPropertyChanged("IsTestListVisible");
			}
		}

		private string testErrorMsg;
		public string TestErrorMsg
		{
			get { return testErrorMsg; }
			set {
				testErrorMsg = value;
				OnPropertyChanged("TestErrorMsg");
			}
		}

		private string catErrorMsg;
		public string CatErrorMsg
		{
			get { return catErrorMsg; }
			set {
				catErrorMsg = value;
				OnPropertyChanged("CatErrorMsg");
			}
		}

		/// <summary>
		/// Notifies as "ID" while Id above does not notify at all, so a binding path must use this
		/// exact casing to get updates.
		/// </summary>
		private int iD;
		public int ID
		{
			get { return iD; }
			set {
				iD = value;
				OnPropertyChanged("ID");
			}
		}

		private string subCatName;
		public string SubCatName
		{
			get { return subCatName; }
			set
			{
				subCatName = value;
				OnPropertyChanged("SubCatName");
			}
		}

		private string subCatLogo;
		public string SubCatLogo
		{
			get { return subCatLogo; }
			set {
				subCatLogo = value;
				OnPropertyChanged("SubCatLogo");
			}
		}

		private string headerLogo;
		public string HeaderLogo
		{
			get { return headerLogo; }
			set {
				headerLogo = value;
				OnPropertyChanged("HeaderLogo");
			}
		}

		/// <summary>
		/// The field is named tesDefinitions, but notification is raised as "TestDefinitions",
		/// which is the name a binding must use.
		/// </summary>
		private ObservableCollection<TestDefListModel> tesDefinitions;
		public ObservableCollection<TestDefListModel> TestDefinitions
		{
			get { return tesDefinitions; }
			set
			{
				tesDefinitions = value;
				OnPropertyChanged("TestDefinitions");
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
			set {
				spreadText = value;
				OnPropertyChanged("SpreadText");
			}
		}

		private int did;
		public int DefId
		{
			get { return did; }
			set {
				did = value;
				OnPropertyChanged("DefId");
			}
		}

		/// <summary>
		/// IsVisibleLoadPopup and IsVisibleLoadRing are independent flags, so showing one does not
		/// show the other.
		/// </summary>
		private bool isVisibleloadPopup;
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

		private string consolespreadText;
		public string ConsoleSpreadText
		{
			get { return consolespreadText; }
			set {
				consolespreadText = value;
				OnPropertyChanged("ConsoleSpreadText");
			}
		}

		/// <summary>
		/// IsTwitterToggled and IsToggled are plain booleans, separate from the TwitterSwitch
		/// string in BaseViewModel, so changing one leaves the other untouched.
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
