/*
 * Holds the bindable state for the sign-in screens. This covers the credentials entered, the
 * forgotten-password and reset inputs with their one-time codes, a guest date of birth, the
 * remember-me and terms checkboxes, and an error text and visibility flag for most inputs. It
 * extends BaseViewModel and has no methods. Every property stores its value and raises a change
 * event under a string name matching the property. An error text and its flag are separate
 * properties, so a caller sets both to show a message and clears the flag to hide it. Nothing here
 * validates or links the values.
 */
using System;
using DaldaRex.Models;
using DaldaRex.Repository;

using System;
using DaldaRex.CommonHelper;
using DaldaRex.Models;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace DaldaRex.ViewModel
{
    public class BaseLoginViewModel : BaseViewModel
    {

        private bool isBusy;

        private string emailId;
        private string forgotErrorMsg;
        private string signErrorMsg;

        private bool isVisibleErrorMsg;
        private string emailErrorMsg;

        private bool isVisibleEmailId;
        private string passwordErrorMsg;

        private bool isVisiblePassword;
        private bool isVisibleforgotPopup;
        private bool isVisibleresetPopup;

        private bool isVisibleloadPopup;
        private bool isVisibleRing;

        private bool isVisibleErrorForgot;
        private string oTPSentMsg;

        private bool isVisibleOTPCode;
        private bool isVisibleResetPassword;
        private bool isVisibleResetConfPassword;

        private string oTPCodeErrorMsg;
        private string resetPasswordErrorMsg;
        private string resetConfPasswordErrorMsg;

        private bool isRememberMe;

        private bool isVisibleGuestPopup;

        private string checkUnCheckImg;

        /// <summary>
        /// Holds default(DateTime), the lowest DateTime value, until GuestDob is assigned. An
        /// unpicked date therefore reads as that value rather than as null.
        /// </summary>
        private DateTime guestDob;
        private string dobErrorMsg;
        private bool isVisibleDOB;
        private string headerLogo;

        private string termsconditionErrorMsg;


        private string userId;
        /// <summary>
        /// Stored as a string and raised as "UserId"; nothing in this class sets or reads it.
        /// </summary>
        public string UserId
        {
            get => userId;
            set
            {
                userId = value;
                OnPropertyChanged("UserId");
            }
        }

        private bool isvisibletermscondition;

        private bool isChecked;


        private string password;

        private string foregotmailId;
        private string otp;
        private string otpCode;
        private string resetPassword;
        private string resetConfPassword;

        /// <summary>
        /// Kept exactly as entered, with no trimming or checks in this class.
        /// </summary>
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
        /// A plain flag that only raises its event. IsVisibleLoadPopup and IsVisibleLoadRing are
        /// separate flags with no link to it, so showing a loader means setting whichever one the
        /// view binds to.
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


        public string SignErrorMsg
        {
            get => signErrorMsg;
            set
            {
                signErrorMsg = value;
                OnPropertyChanged("SignErrorMsg");
            }
        }

        public bool IsVisibleErrorMsg
        {
            get => isVisibleErrorMsg;
            set
            {
                isVisibleErrorMsg = value;
                OnPropertyChanged("IsVisibleErrorMsg");
            }
        }

        /// <summary>
        /// EmailErrorMsg holds the text and IsVisibleEmailId decides whether it shows. The two are
        /// set independently, so clearing the text does not hide the label and setting it does not
        /// show it.
        /// </summary>
        public string EmailErrorMsg
        {
            get => emailErrorMsg;
            set
            {
                emailErrorMsg = value;
                OnPropertyChanged("EmailErrorMsg");
            }
        }
        public bool IsVisibleEmailId
        {
            get => isVisibleEmailId;
            set
            {
                isVisibleEmailId = value;
                OnPropertyChanged("IsVisibleEmailId");
            }
        }

        /// <summary>
        /// Same pairing as the email message: PasswordErrorMsg is the text and IsVisiblePassword
        /// the flag.
        /// </summary>
        public string PasswordErrorMsg
        {
            get => passwordErrorMsg;
            set
            {
                passwordErrorMsg = value;
                OnPropertyChanged("PasswordErrorMsg");
            }
        }

        public bool IsVisiblePassword
        {
            get => isVisiblePassword;
            set
            {
                isVisiblePassword = value;
                OnPropertyChanged("IsVisiblePassword");
            }
        }

        /// <summary>
        /// The forgot and reset popups have independent flags. Nothing here hides one when the
        /// other opens, so switching between them means setting both.
        /// </summary>
        public bool IsVisibleForgotPopup
        {
            get => isVisibleforgotPopup;
            set
            {
                isVisibleforgotPopup = value;
                OnPropertyChanged("IsVisibleForgotPopup");
            }
        }

        public bool IsVisibleResetPopup
        {
            get => isVisibleresetPopup;
            set
            {
                isVisibleresetPopup = value;
                OnPropertyChanged("IsVisibleResetPopup");
            }
        }

        /// <summary>
        /// IsVisibleLoadPopup and IsVisibleLoadRing are two separate flags. A caller that shows a
        /// loading overlay with a ring sets both and later clears both.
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


        public bool IsVisibleGuestPopup
        {
            get { return isVisibleGuestPopup; }
            set
            {
                isVisibleGuestPopup = value;
                OnPropertyChanged("IsVisibleGuestPopup");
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

        public string EmailId
        {
            get => emailId;
            set
            {
                emailId = value;
                OnPropertyChanged("EmailId");
            }
        }


        /// <summary>
        /// IsVisibleErrorForgot is the flag paired with ForgotErrorMsg below; as elsewhere, the
        /// text and the flag do not update each other.
        /// </summary>
        public bool IsVisibleErrorForgot
        {
            get => isVisibleErrorForgot;
            set
            {
                isVisibleErrorForgot = value;
                OnPropertyChanged("IsVisibleErrorForgot");
            }
        }

        public string ForgotErrorMsg
        {
            get => forgotErrorMsg;
            set
            {
                forgotErrorMsg = value;
                OnPropertyChanged("ForgotErrorMsg");
            }
        }

        /// <summary>
        /// Backed by the field foregotmailId and kept apart from EmailId, so an address typed in
        /// the forgot popup does not change the sign-in field.
        /// </summary>
        public string ForgotEmailId
        {
            get => foregotmailId;
            set
            {
                foregotmailId = value;
                OnPropertyChanged("ForgotEmailId");
            }
        }

        /// <summary>
        /// OTP and OTPCode are two independent strings. Nothing in this class compares them or
        /// copies one into the other.
        /// </summary>
        public string OTP
        {
            get => otp;
            set
            {
                otp = value;
                OnPropertyChanged("OTP");
            }
        }

        /// <summary>
        /// A text value only; no visibility flag accompanies it in this class.
        /// </summary>
        public string OTPSentMsg
        {
            get => oTPSentMsg;
            set
            {
                oTPSentMsg = value;
                OnPropertyChanged("OTPSentMsg");
            }
        }

        public string OTPCode
        {
            get => otpCode;
            set
            {
                otpCode = value;
                OnPropertyChanged("OTPCode");
            }
        }

        /// <summary>
        /// ResetPassword and ResetConfPassword each have their own error text and flag. Whether the
        /// two match is not checked here.
        /// </summary>
        public string ResetPassword
        {
            get => resetPassword;
            set
            {
                resetPassword = value;
                OnPropertyChanged("ResetPassword");
            }
        }

        public string ResetConfPassword
        {
            get => resetConfPassword;
            set
            {
                resetConfPassword = value;
                OnPropertyChanged("ResetConfPassword");
            }
        }

        /// <summary>
        /// These three flags pair with OTPCodeErrorMsg, ResetPasswordErrorMsg and
        /// ResetConfPasswordErrorMsg in the same order. Each flag is set on its own.
        /// </summary>
        public bool IsVisibleOTPCode
        {
            get => isVisibleOTPCode;
            set
            {
                isVisibleOTPCode = value;
                OnPropertyChanged("IsVisibleOTPCode");
            }
        }

        public bool IsVisibleResetPassword
        {
            get => isVisibleResetPassword;
            set
            {
                isVisibleResetPassword = value;
                OnPropertyChanged("IsVisibleResetPassword");
            }
        }


        public bool IsVisibleResetConfPassword
        {
            get => isVisibleResetConfPassword;
            set
            {
                isVisibleResetConfPassword = value;
                OnPropertyChanged("IsVisibleResetConfPassword");
            }
        }


        public string OTPCodeErrorMsg
        {
            get => oTPCodeErrorMsg;
            set
            {
                oTPCodeErrorMsg = value;
                OnPropertyChanged("OTPCodeErrorMsg");
            }
        }

        public string ResetPasswordErrorMsg
        {
            get => resetPasswordErrorMsg;
            set
            {
                resetPasswordErrorMsg = value;
                OnPropertyChanged("ResetPasswordErrorMsg");
            }
        }

        public string ResetConfPasswordErrorMsg
        {
            get => resetConfPasswordErrorMsg;
            set
            {
                resetConfPasswordErrorMsg = value;
                OnPropertyChanged("ResetConfPasswordErrorMsg");
            }
        }


        /// <summary>
        /// The event name uses the property's spelling, IsRememmberMe, so bindings must use that
        /// spelling too; the backing field is isRememberMe.
        /// </summary>
        public bool IsRememmberMe
        {
            get => isRememberMe;
            set
            {
                isRememberMe = value;
                OnPropertyChanged("IsRememmberMe");
            }
        }

        /// <summary>
        /// A string held next to the remember-me flag. The two are independent, so changing
        /// IsRememmberMe does not swap this image by itself.
        /// </summary>
        public string CheckUnCheckImg
        {
            get => checkUnCheckImg;
            set
            {
                checkUnCheckImg = value;
                OnPropertyChanged("CheckUnCheckImg");
            }
        }

        public DateTime GuestDob
        {
            get { return guestDob; }
            set
            {
                guestDob = value;
                OnPropertyChanged("GuestDob");
            }
        }

        /// <summary>
        /// DOBErrorMsg and IsVisibleDOB form the error pair for GuestDob.
        /// </summary>
        public string DOBErrorMsg
        {
            get { return dobErrorMsg; }
            set
            {
                dobErrorMsg = value;
                OnPropertyChanged("DOBErrorMsg");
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


        /// <summary>
        /// Null until assigned; this class has no constructor that sets it.
        /// </summary>
        public string HeaderLogo
        {
            get => headerLogo;
            set
            {
                headerLogo = value;
                OnPropertyChanged("HeaderLogo");
            }
        }


        /// <summary>
        /// TermsConditionErrorMsg and IsVisibleTermsCondition form the error pair for the terms
        /// checkbox.
        /// </summary>
        public string TermsConditionErrorMsg
        {
            get => termsconditionErrorMsg;
            set
            {
                termsconditionErrorMsg = value;
                OnPropertyChanged("TermsConditionErrorMsg");
            }
        }

        public bool IsVisibleTermsCondition
        {
            get => isvisibletermscondition;
            set
            {
                isvisibletermscondition = value;
                OnPropertyChanged("IsVisibleTermsCondition");
            }
        }

        /// <summary>
        /// Independent of IsVisibleTermsCondition and IsRememmberMe; setting it changes neither.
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



    }
}
