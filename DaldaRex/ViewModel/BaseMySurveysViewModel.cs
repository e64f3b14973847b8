/*
 * Bindable state for a surveys list: the user's picture, the surveys collection, the header logo,
 * an answer visibility flag and two error flags. It extends BaseViewModel, and each setter raises
 * a change event under the property name.
 */
using System.Collections.ObjectModel;
using DaldaRex.Models;
using Xamarin.Forms;

namespace DaldaRex.ViewModel
{
    public class BaseMySurveysViewModel : BaseViewModel
    {

        private ImageSource userPicture;

        private bool isVisibleAnswer;

        /// <summary>
        /// Null until assigned, so a bound list shows nothing until a caller supplies a collection.
        /// </summary>
        private ObservableCollection<MySurveysModel> mySurveysLists;

        /// <summary>
        /// ErrorMsg is a bool here, so a binding reads it as a flag and not as text. It is set
        /// independently of IsVisibleError.
        /// </summary>
        private bool errorMsg;
        private string headerLogo;
        private bool isVisibleError;

        public ImageSource UserPicture
        {
            get { return userPicture; }
            set
            {
                userPicture = value;
                OnPropertyChanged("UserPicture");
            }
        }


        public bool IsVisibleAnswer
        {
            get => isVisibleAnswer;
            set
            {
                isVisibleAnswer = value;
                OnPropertyChanged("IsVisibleAnswer");
            }
        }


        public bool IsVisibleError
        {
            get => isVisibleError;
            set
            {
                isVisibleError = value;
                OnPropertyChanged("IsVisibleError");
            }
        }

        public ObservableCollection<MySurveysModel> SurveysLists
        {
            get => mySurveysLists;
            set
            {
                mySurveysLists = value;
                OnPropertyChanged("SurveysLists");
            }
        }
        public bool ErrorMsg
        {
            get => errorMsg;
            set
            {
                errorMsg = value;
                OnPropertyChanged("ErrorMsg");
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
