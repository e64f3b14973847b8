/*
 * Holds the bindable state of a registration form. This covers name, date of birth, gender, email,
 * phone, passwords, address and zip code, plus a gender list and profile image. It also holds
 * per-field error texts, visibility flags, and popup and progress flags. It derives from
 * ObservableObject and has no methods and no constructor. Each setter stores the value and raises
 * a change event named by a string matching the property. No value is validated or cross-checked
 * here, and callers set each error text and its flag independently.
 */
using DaldaRex.CommonHelper;
using DaldaRex.Models;
using System;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace DaldaRex.ViewModel
{
    public class BaseRegistrationViewModel : ObservableObject
    {

        /// <summary>
        /// Null until assigned, so a gender picker bound to GenderLists has no items until a caller
        /// supplies them.
        /// </summary>
        private ObservableCollection<GenderModel> genderLists;

        private string confPassword;
        private bool isBusy;
        private ImageSource image;

        private string fName;
        private string lName;
        /// <summary>
        /// Holds default(DateTime), the lowest DateTime value, until DOB is assigned, so an
        /// unpicked date reads as that value.
        /// </summary>
        private DateTime dob;
        private string gender;
        private string emailid;
        private string phoneno;
        private string password;
        private string address;
        private string zipCode;

        private bool isVisibleFName;
        private bool isVisibleLName;

      
        private bool isVisibleGender;

        private bool isVisibleEmail;

        private bool isVisiblePhoneno;
        private string phonenoErrorMsg;

        private bool isVisiblePassword;
        private string errorMsg;


        private bool isVisibleErrorMsg;

        private bool isVisibleDOB;
        private string dobErrorMsg;

        private string emailErrorMsg;
        private string passwordErrorMsg;
        private string confPasswordErrorMsg;
        private string zipcodeErrorMsg;
        private string termsconditionErrorMsg;

        private bool isVisibleConfPwdErrorMsg;

        private bool isVisibleZipCode;
        private bool isvisibletermscondition;

        /// <summary>
        /// IsVisibleLoadPopup and IsVisibleLoadRing are separate flags with no link to IsBusy or
        /// IsProcessStart, so each one a view binds to is set on its own.
        /// </summary>
        private bool isVisibleloadPopup;
        private bool isVisibleRing;

        private bool isChecked;


        public bool IsVisibleLoadPopup
        {
            get { return isVisibleloadPopup; }
            set
            {
                isVisibleloadPopup = value;
                OnPropertyChanged("IsVisibleLoadPopup");
            }
        }

        public bool IsVisibleLoadRing
        {
            get { return isVisibleRing; }
            set
            {
                isVisibleRing = value;
                OnPropertyChanged("IsVisibleLoadRing");
            }
        }

        /// <summary>
        /// Stored as entered with no trimming. IsVisibleFName and IsVisibleLName have no matching
        /// text property in this class.
        /// </summary>
        public string FName
        {
            get { return fName; }
            set
            {
                fName = value;
                OnPropertyChanged("FName");
            }
        }

        public string LName
        {
            get { return lName; }
            set
            {
                lName = value;
                OnPropertyChanged("LName");
            }
        }

        public DateTime DOB
        {
            get => dob;
            set
            {
                dob = value;
                OnPropertyChanged("DOB");
            }
        }

        public string Gender
        {
            get => gender;
            set
            {
                gender = value;
                OnPropertyChanged("Gender");
            }
        }

        /// <summary>
        /// The property and its event both use the spelling Emailid, so bindings must match it. Its
        /// error text is EmailErrorMsg and its flag IsVisibleEmail.
        /// </summary>
        public string Emailid
        {
            get => emailid;
            set
            {
                emailid = value;
                OnPropertyChanged("Emailid");
            }
        }

        /// <summary>
        /// Kept as a string, so leading zeros and symbols survive. Its error text and flag are
        /// PhonenoErrorMsg and IsVisiblePhoneno.
        /// </summary>
        public string Phoneno
        {
            get => phoneno;
            set
            {
                phoneno = value;
                OnPropertyChanged("Phoneno");
            }
        }

        public string Password
        {
            get => password;
            set
            {
                password = value;
                OnPropertyChanged("Password");
            }
        }

        /// <summary>
        /// Backed by confPassword and raised as "ConPassword". Whether it equals Password is not
        /// checked here, and its error pair is ConfPasswordErrorMsg with IsVisibleConfPwdErrorMsg.
        /// </summary>
        public string ConPassword
        {
            get => confPassword;
            set
            {
                confPassword = value;
                OnPropertyChanged("ConPassword");
            }
        }

        /// <summary>
        /// Address has no error text or flag in this class; ZipCode pairs with ZipcodeErrorMsg and
        /// IsVisibleZipCode.
        /// </summary>
        public string Address
        {
            get => address;
            set
            {
                address = value;
                OnPropertyChanged("Address");
            }
        }

        public string ZipCode
        {
            get => zipCode;
            set
            {
                zipCode = value;
                OnPropertyChanged("ZipCode");
            }
        }

        public ObservableCollection<GenderModel> GenderLists
        {
            get => genderLists;
            set
            {
                genderLists = value;
                OnPropertyChanged("GenderLists");
            }
        }

        /// <summary>
        /// A plain flag, independent of IsProcessStart and the two loading flags.
        /// </summary>
        public bool IsBusy
        {
            get => isBusy;
            set
            {
                isBusy = value;
                OnPropertyChanged("IsBusy");
            }
        }

        /// <summary>
        /// Null until assigned; setting it raises "Image", so a bound image view refreshes.
        /// </summary>
        public ImageSource Image
        {
            get => image;
            set
            {
                image = value;
                OnPropertyChanged("Image");
            }
        }

        public bool IsVisibleFName
        {
            get { return isVisibleFName; }
            set
            {
                isVisibleFName = value;
                OnPropertyChanged("IsVisibleFName");
            }
        }
        public bool IsVisibleLName
        {
            get { return isVisibleLName; }
            set
            {
                isVisibleLName = value;
                OnPropertyChanged("IsVisibleLName");
            }
        }

        public bool IsVisibleDOB
        {
            get { return isVisibleDOB; }
            set
            {
                isVisibleDOB = value;
                OnPropertyChanged("IsVisibleDOB");
            }
        }
        public string DOBErrorMsg
        {
            get { return dobErrorMsg; }
            set
            {
                dobErrorMsg = value;
                OnPropertyChanged("DOBErrorMsg");
            }
        }
        /// <summary>
        /// IsVisibleGender has no matching text property here; the message a view shows beside it
        /// comes from its own binding.
        /// </summary>
        public bool IsVisibleGender
        {
            get { return isVisibleGender; }
            set
            {
                isVisibleGender = value;
                OnPropertyChanged("IsVisibleGender");
            }
        }
        public bool IsVisibleEmail
        {
            get { return isVisibleEmail; }
            set
            {
                isVisibleEmail = value;
                OnPropertyChanged("IsVisibleEmail");
            }
        }
        public bool IsVisiblePhoneno
        {
            get { return isVisiblePhoneno; }
            set
            {
                isVisiblePhoneno = value;
                OnPropertyChanged("IsVisiblePhoneno");
            }
        }

        public string PhonenoErrorMsg
        {
            get => phonenoErrorMsg;
            set
            {
                phonenoErrorMsg = value;
                OnPropertyChanged("PhonenoErrorMsg");
            }
        }
        public bool IsVisiblePassword
        {
            get { return isVisiblePassword; }
            set
            {
                isVisiblePassword = value;
                OnPropertyChanged("IsVisiblePassword");
            }
        }

        /// <summary>
        /// IsVisibleErrorMsg and ErrorMsg form the form-wide error pair. ErrorMsgTxtColor sets the
        /// colour of that text and must be assigned separately.
        /// </summary>
        public bool IsVisibleErrorMsg
        {
            get { return isVisibleErrorMsg; }
            set
            {
                isVisibleErrorMsg = value;
                OnPropertyChanged("IsVisibleErrorMsg");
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
        public string EmailErrorMsg
        {
            get => emailErrorMsg;
            set
            {
                emailErrorMsg = value;
                OnPropertyChanged("EmailErrorMsg");
            }
        }

        public string PasswordErrorMsg
        {
            get => passwordErrorMsg;
            set
            {
                passwordErrorMsg = value;
                OnPropertyChanged("PasswordErrorMsg");
            }
        }

        public string ConfPasswordErrorMsg
        {
            get => confPasswordErrorMsg;
            set
            {
                confPasswordErrorMsg = value;
                OnPropertyChanged("ConfPasswordErrorMsg");
            }
        }



        /// <summary>
        /// This flag is the only visibility flag for ConfPasswordErrorMsg; setting the text alone
        /// does not show it.
        /// </summary>
        public bool IsVisibleConfPwdErrorMsg
        {
            get { return isVisibleConfPwdErrorMsg; }
            set
            {
                isVisibleConfPwdErrorMsg = value;
                OnPropertyChanged("IsVisibleConfPwdErrorMsg");
            }
        }




        private Color errorMsgTxtColor;
        /// <summary>
        /// Color is a struct, so this is never null. It holds the struct default until a caller
        /// assigns a colour.
        /// </summary>
        public Color ErrorMsgTxtColor
        {
            get { return errorMsgTxtColor; }
            set
            {
                errorMsgTxtColor = value;
                OnPropertyChanged("ErrorMsgTxtColor");
            }
        }

        public bool IsVisibleZipCode
        {
            get { return isVisibleZipCode; }
            set
            {
                isVisibleZipCode = value;
                OnPropertyChanged("IsVisibleZipCode");
            }
        }


        /// <summary>
        /// IsVisibleTermsCondition and TermsConditionErrorMsg form the error pair for the terms
        /// checkbox. Neither changes when IsChecked changes.
        /// </summary>
        public bool IsVisibleTermsCondition
        {
            get => isvisibletermscondition;
            set
            {
                isvisibletermscondition = value;
                OnPropertyChanged("IsVisibleTermsCondition");
            }
        }

        public string ZipcodeErrorMsg
        {
            get => zipcodeErrorMsg;
            set
            {
                zipcodeErrorMsg = value;
                OnPropertyChanged("ZipcodeErrorMsg");
            }
        }

        public string TermsConditionErrorMsg
        {
            get => termsconditionErrorMsg;
            set
            {
                termsconditionErrorMsg = value;
                OnPropertyChanged("TermsConditionErrorMsg");
            }
        }

        /// <summary>
        /// A separate flag; setting it does not clear or show the terms error.
        /// </summary>
        public bool IsChecked
        {
            get { return isChecked; }
            set
            {
                isChecked = value;
                OnPropertyChanged("IsChecked");
            }
        }



        /// <summary>
        /// Starts false, the same as the bool default. Setting it only raises "IsProcessStart" and
        /// affects no other flag.
        /// </summary>
        private bool isProcessStart = false;
        public bool IsProcessStart
        {
            get => isProcessStart;
            set
            {
                isProcessStart = value;
                OnPropertyChanged("IsProcessStart");
            }
        }


        /// <summary>
        /// Starts false. Showing or hiding the profile-picture popup is done only by setting this
        /// flag, which changes nothing else.
        /// </summary>
        private bool isSelectProfilePopup = false;
        public bool IsSelectProfilePopup
        {
            get => isSelectProfilePopup;
            set
            {
                isSelectProfilePopup = value;
                OnPropertyChanged("IsSelectProfilePopup");
            }
        }
    }
}
