/*
 * Declares the commands shared by the app's view models as settable properties, and a constructor
 * that every instance runs. The constructor takes the ServiceApi singleton, sets the starting
 * switch texts and gives HomeCommand its only built-in action. Derived view models such as
 * SelectUserViewModel assign the other commands they use in their own constructors, for example
 * BackCommand, SearchCommand, FavoriteCommand and UserTapCommand.
 */
using DaldaRex.ApiClasses.Concreate;
using DaldaRex.CommonHelper;
using DaldaRex.Resources;
using DaldaRex.Services;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
namespace DaldaRex.ViewModel
{
    public partial class BaseViewModel
    {
        public ICommand OpenMenu { set; get; }
        public ICommand HomeCommand { get; set; }
        public ICommand HeaderSettingsCommand { get; set; }
        public ICommand SearchCommand { get; set; }
        public ICommand BackCommand { get; set; }
        public ICommand ListTapCommand { get; set; }
        public ICommand FavoriteCommand { get; set; }
        public ICommand SendMsgCommand { get; set; }
        public ICommand SwitchCommand { get; set; }
        public ICommand VoiceClickCommand { get; set; }
        public ICommand NavigateToFavoriteCommand { get; set; }
        public ICommand RefreshCommand { get; set; }
        public ICommand ShareDocument { get; set; }
        public ICommand SerachCommand { get; set; }
        public ICommand ShowNowDocCommand { get; set; }
        public ICommand DeleteDocCommand { get; set; }
        public ICommand CancelCommand { get; set; }
        public ICommand DontDelCommand { get; set; }
        public ICommand UploadCommand { get; set; }
        public ICommand MsgProfileCommand { get; set; }
        public ICommand HomePaigeCommands { get; set; }
        public ICommand UserTapCommand { get; set; }
        public ICommand WaiveRequestCommand { get; set; }
        public ICommand MinusRequestCommand { get; set; }
        public ICommand ShowSessionListCommand { get; set; }
        public ICommand AddDescriptionCommand { get; set; }
        /// <summary>
        /// Runs before any derived constructor, so a derived class may overwrite HomeCommand or the
        /// switch texts set here.
        /// </summary>
        public BaseViewModel()
        {
            serviceApi = ServiceApi.Instance;
            // Facebook and Twitter start off and Slyde starts on, using the resource texts rather
            // than booleans.
            FacebookSwitch = Resource.SwitchOffText;
            TwitterSwitch = Resource.SwitchOffText;
            SlydeSwitch = Resource.SwitchOnText;
            // The lambda ignores the Task from HomeCommand_Tapped; all the work happens in the
            // synchronous call to App.HomeNavigation.
            HomeCommand = new Command(() =>
            {
                HomeCommand_Tapped();
            });
        }
        private Task HomeCommand_Tapped()
        {
            App.HomeNavigation();
            return null;
        }
    }
}
