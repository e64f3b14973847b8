/*
 * Holds the bindable state for the test-taking screen: share and error flags, check images, and
 * the current question with its answers for several layouts (answer grids, swipe views and an
 * answer list). Most properties keep their own field. The question and answer texts and logos,
 * however, read and write straight through to the TestQAModel instance, so that model must be
 * assigned before any of them is touched. Every setter raises change notification under the
 * property's own name on each assignment. IsSkip starts true, and every other flag starts false.
 */
using DaldaRex.Models;
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace DaldaRex.ViewModel
{
	/// <summary>
	/// Inherits the share switches and CommandOnToggle from BaseViewModel.
	/// </summary>
	public class BaseTestViewModel : BaseViewModel
	{
        #region GetCategoryList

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

        private int did;
        public int DefId
        {
            get { return did; }
            set
            {
                did = value;
                OnPropertyChanged("DefId");
            }
        }

        private bool isVisibleError;
        public bool IsVisibleError
        {
            get { return isVisibleError; }
            set
            {
                isVisibleError = value;
                OnPropertyChanged("IsVisibleError");
            }
        }

        private string errorMessage;
        public string ErrorMessage
        {
            get { return errorMessage; }
            set {
                errorMessage = value;
                OnPropertyChanged("ErrorMessage");
            }
        }

        /// <summary>
        /// Notification uses the property's own spelling, "CheckFisrtImage", and a binding path
        /// must match it exactly.
        /// </summary>
        private string checkFirstImage;
        public string CheckFisrtImage
        {
            get { return checkFirstImage; }
            set {
                checkFirstImage = value;
                OnPropertyChanged("CheckFisrtImage");
            }
        }

        private string checkSecImage;
        public string CheckSecImage
        {
            get { return checkSecImage; }
            set {
                checkSecImage = value;
                OnPropertyChanged("CheckSecImage");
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
        private string consolespreadText;
        public string ConsoleSpreadText
        {
            get { return consolespreadText; }
            set {
                consolespreadText = value;
                OnPropertyChanged("ConsoleSpreadText");
            }
        }
        #endregion

        #region GetTestQA
        /// <summary>
        /// Backing model for the pass-through properties below. Assigning it raises only
        /// "TestQAModel", so views bound to QuestionName, AnswerTextOne and the other pass-through
        /// properties are not told to re-read unless their own names are raised as well.
        /// </summary>
        private TestQAModel testQAModel;
        public TestQAModel TestQAModel
        {
            get { return testQAModel; }
            set
            {
                testQAModel = value;
                OnPropertyChanged("TestQAModel");
            }
        }
        /// <summary>
        /// Reads and writes testQAModel directly, so both get and set throw NullReferenceException
        /// while testQAModel is null. Setting stores the text on the model itself, which means any
        /// other holder of that same model sees the change.
        /// </summary>
        public string QuestionName
        {
            get { return testQAModel.QuestionName; }
            set
            {
                testQAModel.QuestionName = value;
                OnPropertyChanged("QuestionName");
            }
        }
        /// <summary>
        /// Same pass-through pattern as QuestionName, here for the first answer's text.
        /// AnswerLogoOne, AnswerTextTwo and AnswerLogoTwo follow it too.
        /// </summary>
        public string AnswerTextOne
        {
            get { return testQAModel.AnswerTextOne; }
            set
            {
                testQAModel.AnswerTextOne = value;
                OnPropertyChanged("AnswerTextOne");
            }
        }

        public string AnswerLogoOne
        {
            get { return testQAModel.AnswerLogoOne; }
            set
            {
                testQAModel.AnswerLogoOne = value;
                OnPropertyChanged("AnswerLogoOne");
            }
        }

        public string AnswerTextTwo
        {
            get { return testQAModel.AnswerTextTwo; }
            set
            {
                testQAModel.AnswerTextTwo = value;
                OnPropertyChanged("AnswerTextTwo");
            }
        }

        public string AnswerLogoTwo
        {
            get { return testQAModel.AnswerLogoTwo; }
            set
            {
                testQAModel.AnswerLogoTwo = value;
                OnPropertyChanged("AnswerLogoTwo");
            }
        }

		/// <summary>
		/// Starts true; it is the only flag in this class with a non-default initial value.
		/// </summary>
		private bool isSkip=true;
		public bool IsSkip
		{
			get { return isSkip; }
			set
			{
				isSkip = value;
				OnPropertyChanged("IsSkip");
			}
		}

        /// <summary>
        /// The backing field is public, so writing noAnsErrorMsg directly changes the value without
        /// raising NoAnsErrorMsg and leaves bound text stale. The same holds for every other public
        /// backing field in this class, which should be assigned through their properties.
        /// </summary>
        public string noAnsErrorMsg;
        public string NoAnsErrorMsg
        {
			get { return noAnsErrorMsg; }
			set
			{
				noAnsErrorMsg = value;
				OnPropertyChanged("NoAnsErrorMsg");
			}
        }

        public bool noAnsErrorMsgVisible ;
        public bool NoAnsErrorMsgVisible
        {
			get { return noAnsErrorMsgVisible; }
			set
			{
				noAnsErrorMsgVisible = value;
				OnPropertyChanged("NoAnsErrorMsgVisible");
			}
        }

        public string noQuesErrorMsg;
        public string NoQuesErrorMsg
        {
            get { return noQuesErrorMsg; }
            set
            {
                noQuesErrorMsg = value;
                OnPropertyChanged("NoQuesErrorMsg");
            }
        }

		public bool noQuesErrorMsgVisiable;
		public bool NoQuesErrorMsgVisiable
		{
			get { return noQuesErrorMsgVisiable; }
			set
			{
				noQuesErrorMsgVisiable = value;
				OnPropertyChanged("NoQuesErrorMsgVisiable");
			}
		}

        /// <summary>
        /// Independent of QuatroAnsGridVisiable and AnsListVisible further down. Making one grid or
        /// list visible hides none of the others, so each flag is switched on its own.
        /// </summary>
        public bool ansGridVisiable;
        public bool AnsGridVisiable
        {
			get { return ansGridVisiable; }
			set
			{
				ansGridVisiable = value;
				OnPropertyChanged("AnsGridVisiable");
			}
        }
		/// <summary>
		/// IsBusy is a plain flag. None of the setters here read it or change other state from it.
		/// </summary>
		private bool isBusy;
		public bool IsBusy
		{
			get { return isBusy; }
			set
			{
				isBusy = value;
				OnPropertyChanged("IsBusy");
			}
		}

		private string testQuestionLogo;
		public string TestQuestionLogo
		{
			get { return testQuestionLogo; }
			set
			{
				testQuestionLogo = value;
				OnPropertyChanged("TestQuestionLogo");
			}
		}

		private bool isImageFullViewPopup;
		public bool IsImageFullViewPopup
		{
			get { return isImageFullViewPopup; }
			set
			{
				isImageFullViewPopup = value;
				OnPropertyChanged("IsImageFullViewPopup");
			}
		}

		private bool isImageVisible;
		public bool IsImageVisible
		{
			get { return isImageVisible; }
			set
			{
				isImageVisible = value;
				OnPropertyChanged("IsImageVisible");
			}
		}
		#endregion

		#region GetTestQA For Binary/Quatro/Yesno QuestionType with Quado/Hexa ans

		/// <summary>
		/// Plain strings like CheckFisrtImage and CheckSecImage. No code here derives them from the
		/// answer properties, so they change only when assigned.
		/// </summary>
		private string checkThirdImage;
		public string CheckThirdImage
		{
			get { return checkThirdImage; }
			set
			{
				checkThirdImage = value;
				OnPropertyChanged("CheckThirdImage");
			}
		}

		private string checkFourImage;
		public string CheckFourImage
		{
			get { return checkFourImage; }
			set
			{
				checkFourImage = value;
				OnPropertyChanged("CheckFourImage");
			}
		}

		/// <summary>
		/// Pass-through to testQAModel like the other answer properties, so it throws while no
		/// model is assigned. AnswerTextFour, AnswerLogoFour and AnswerLogoThird behave the same
		/// way.
		/// </summary>
		public string AnswerTextThird
		{
			get { return testQAModel.AnswerTextThird; }
			set
			{
				testQAModel.AnswerTextThird = value;
				OnPropertyChanged("AnswerTextThird");
			}
		}

		public string AnswerTextFour
		{
			get { return testQAModel.AnswerTextFour; }
			set
			{
				testQAModel.AnswerTextFour = value;
				OnPropertyChanged("AnswerTextFour");
			}
		}
		public string AnswerLogoFour
		{
			get { return testQAModel.AnswerLogoFour; }
			set
			{
				testQAModel.AnswerLogoFour = value;
				OnPropertyChanged("AnswerLogoFour");
			}
		}

		public string AnswerLogoThird
		{
			get { return testQAModel.AnswerLogoThird; }
			set
			{
				testQAModel.AnswerLogoThird = value;
				OnPropertyChanged("AnswerLogoThird");
			}
		}
		
		#endregion

		#region GetTestQA for SW/Camera-UploadImage/Video
		/// <summary>
		/// Stored with no range check, so any int is kept and announced.
		/// </summary>
		private int questionType;
		public int QuestionType
		{
			get { return questionType; }
			set
			{
				questionType = value;
				OnPropertyChanged("QuestionType");
			}
		}

		private string swipeImage;
		public string SwipeImage
		{
			get { return swipeImage; }
			set
			{
				swipeImage = value;
				OnPropertyChanged("SwipeImage");
			}
		}
		/// <summary>
		/// The property is named GetAnswerList and notifies under that name. Replacing the
		/// collection raises it, while adding to the existing ObservableCollection raises
		/// collection-change events instead.
		/// </summary>
		private ObservableCollection<TestQuestionAnsModel> getAnswerList;
		public ObservableCollection<TestQuestionAnsModel> GetAnswerList
		{
            get { return getAnswerList; }
            set
            {
                getAnswerList = value;
                OnPropertyChanged("GetAnswerList");
            }
		}

		private bool isAnswerView;
		public bool IsAnswerView
		{
			get { return isAnswerView; }
			set
			{
				isAnswerView = value;
				OnPropertyChanged("IsAnswerView");
			}
		}

		/// <summary>
		/// A separate field, not read from testQAModel, so assigning a new model leaves this image
		/// unchanged; QuatroAnswerLogoImage below works the same way.
		/// </summary>
		private string answerLogoImage;
		public string AnswerLogoImage
		{
			get { return answerLogoImage; }
			set
			{
				answerLogoImage = value;
				OnPropertyChanged("AnswerLogoImage");
			}
		}

		/// <summary>
		/// This flag and IsSwipeQuatroImageVisible are independent, so both can be true at once
		/// unless one is cleared explicitly.
		/// </summary>
		private bool isSwipeBinaryImageVisible;
		public bool IsSwipeBinaryImageVisible
		{
			get { return isSwipeBinaryImageVisible; }
			set
			{
				isSwipeBinaryImageVisible = value;
				OnPropertyChanged("IsSwipeBinaryImageVisible");
			}
		}

        public bool ansListVisible;
        public bool AnsListVisible
        {
			get { return ansListVisible; }
			set
			{
				ansListVisible = value;
				OnPropertyChanged("AnsListVisible");
			}
        }

        private bool isSwipeQuatroImageVisible;
        public bool IsSwipeQuatroImageVisible
        {
			get { return isSwipeQuatroImageVisible; }
			set
			{
				isSwipeQuatroImageVisible = value;
				OnPropertyChanged("IsSwipeQuatroImageVisible");
			}
        }

        public bool quatroAnsGridVisiable;
        public bool QuatroAnsGridVisiable
        {
			get { return quatroAnsGridVisiable; }
			set
			{
				quatroAnsGridVisiable = value;
				OnPropertyChanged("QuatroAnsGridVisiable");
			}
        }

		private string quatroAnswerLogoImage;
		public string QuatroAnswerLogoImage
		{
			get { return quatroAnswerLogoImage; }
			set
			{
				quatroAnswerLogoImage = value;
				OnPropertyChanged("QuatroAnswerLogoImage");
			}
		}

		/// <summary>
		/// Separate from IsAnswerView; the two answer-view flags are not kept in step by anything
		/// here.
		/// </summary>
		private bool isQuatroAnswerView;
		public bool IsQuatroAnswerView
		{
			get { return isQuatroAnswerView; }
			set
			{
				isQuatroAnswerView = value;
				OnPropertyChanged("IsQuatroAnswerView");
			}
		}
		
		#endregion
	}
}
