/*
 * Holds the bindable state for a user-profile form: name, email, phone, gender, address, zip code,
 * birth date, modification time and picture. Alongside these sit the gender choices, a selected
 * index, error messages with their colour, per-field visibility flags and loading indicators. Each
 * property stores its value in a field, which is public only for ErrorMsgTxtColor, and raises
 * change notification under its own name on every assignment. It derives from ObservableObject
 * directly rather than BaseViewModel, so it has no share switches or toggle command.
 */
using System;
using System.Collections.Generic;
using DaldaRex.CommonHelper;
using DaldaRex.Models;
using Xamarin.Forms;

namespace DaldaRex.ViewModel
{
    /// <summary>
    /// The setters do no validation or trimming. Any string, including null or empty, is stored
    /// exactly as given.
    /// </summary>
    public class BaseUserProfileViewModel : ObservableObject
    {
        #region Properties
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

        private string firstName;
        public string FirstName
        {
            get { return firstName; }
            set
            {
                firstName = value;
                OnPropertyChanged("FirstName");
            }
        }

        private string lastName;
        public string LastName
        {
            get { return lastName; }
            set
            {
                lastName = value;
                OnPropertyChanged("LastName");
            }
        }

        private string emailId;
        public string EmailId
        {
            get { return emailId; }
            set
            {
                emailId = value;
                OnPropertyChanged("EmailId");
            }
        }

        private string phoneNo;
        public string PhoneNo
        {
            get { return phoneNo; }
            set {
                phoneNo = value;
                OnPropertyChanged("PhoneNo");
            }
        }

        private string gender;
        public string Gender
        {
            get { return gender; }
            set
            {
                gender = value;
                OnPropertyChanged("Gender");
            }
        }

        private string address;
        public string Address
        {
            get { return address; }
            set
            {
                address = value;
                OnPropertyChanged("Address");
            }
        }

        private string zipCode;
        public string ZipCode
        {
            get { return zipCode; }
            set
            {
                zipCode = value;
                OnPropertyChanged("ZipCode");
            }
        }

        private ImageSource profilePic;
        public ImageSource ProfilePic
        {
            get { return profilePic; }
            set
            {
                profilePic = value;
                OnPropertyChanged("ProfilePic");
            }
        }

        /// <summary>
        /// A DateTime starts at DateTime.MinValue until assigned, so an unset birth date reads as
        /// year 1 rather than null. ModifiedOn below behaves the same way.
        /// </summary>
        private DateTime dob;
        public DateTime Dob
        {
            get { return dob; }
            set
            {
                dob = value;
                OnPropertyChanged("Dob");
            }
        }

        private DateTime modifiedOn;
        public DateTime ModifiedOn
        {
            get { return modifiedOn; }
            set
            {
                modifiedOn = value;
                OnPropertyChanged("ModifiedOn");
            }
        }

        /// <summary>
        /// A List, not an ObservableCollection. Adding or removing items raises nothing, so a bound
        /// view sees changes only when a whole new list is assigned.
        /// </summary>
        private List<GenderModel> genderLists;
        public List<GenderModel> GenderList
        {
            get { return genderLists; }
            set
            {
                genderLists = value;
                OnPropertyChanged("GenderList");
            }
        }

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

        private string errorMsg;
        public string ErrorMsg
        {
            get { return errorMsg; }
            set
            {
                errorMsg = value;
                OnPropertyChanged("ErrorMsg");
            }
        }

        /// <summary>
        /// IsVisibleErrorMsg and IsVisibleZipErrorMsg are separate flags, and this class has a
        /// single ErrorMsg string. Showing one flag does not hide the other.
        /// </summary>
        private bool isVisibleErrorMsg;
        public bool IsVisibleErrorMsg
        {
            get { return isVisibleErrorMsg; }
            set {
                isVisibleErrorMsg = value;
                OnPropertyChanged("IsVisibleErrorMsg");
            }
        }

        private bool isVisibleZipErrorMsg;
        public bool IsVisibleZipErrorMsg
        {
            get { return isVisibleZipErrorMsg; }
            set
            {
                isVisibleZipErrorMsg = value;
                OnPropertyChanged("IsVisibleZipErrorMsg");
            }
        }

        /// <summary>
        /// Starts at 0 and is stored with no range check. No code here links it to Gender or
        /// GenderList, so the values can disagree unless both are set.
        /// </summary>
        private int currentSelectedIndex;
        public int CurSelectIndex
        {
            get { return currentSelectedIndex; }
            set {
                currentSelectedIndex = value;
                OnPropertyChanged("CurSelectIndex");
            }
        }

        /// <summary>
        /// Public backing field, so assigning errorMsgTxtColor directly skips the ErrorMsgTxtColor
        /// notification.
        /// </summary>
        public Color errorMsgTxtColor;
        public Color ErrorMsgTxtColor
        {
            get { return errorMsgTxtColor; }
            set
            {
                errorMsgTxtColor = value;
                OnPropertyChanged("ErrorMsgTxtColor");
            }
        }

        /// <summary>
        /// The first-name, last-name and gender flags are independent. Nothing here sets them from
        /// the field values themselves.
        /// </summary>
        private bool isVisibleFName;
        public bool IsVisibleFName 
        {
            get { return isVisibleFName; }
            set 
            {
                isVisibleFName = value;
                OnPropertyChanged("IsVisibleFName");
            }
        }

        private bool isVisibleLName;
        public bool IsVisibleLName 
        {
            get { return isVisibleLName; }
            set 
            {
                isVisibleLName = value;
                OnPropertyChanged("IsVisibleLName");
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

		private bool isVisibleGender;
		public bool IsVisibleGender
		{
			get { return isVisibleGender; }
			set
			{
				isVisibleGender = value;
				OnPropertyChanged("IsVisibleGender");
			}
		}

		/// <summary>
		/// Plain flag, unrelated in this class to ProfilePic.
		/// </summary>
		private bool isSelectProfilePopup;
		public bool IsSelectProfilePopup
		{
			get { return isSelectProfilePopup; }
			set
			{
                isSelectProfilePopup = value;
                OnPropertyChanged("IsSelectProfilePopup");
			}
		}

        #endregion
    }
}
