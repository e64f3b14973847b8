/*
 * Holds the bindable state of a chat screen: the messages shown, a queue of held-back messages,
 * scroll and pending-count indicators, the text being typed, the other user's name and picture,
 * and popup, input and loading flags. It derives from ObservableObject and has no logic of its
 * own. Each property setter stores the value and raises a change event so bound views refresh. The
 * event fires on every assignment, even when the new value equals the old one. Commands and
 * collections are filled in by subclasses or by the code that owns the view.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using DaldaRex.CommonHelper;
using DaldaRex.Models;
using Xamarin.Forms;

namespace DaldaRex.ViewModel
{
    public class BaseChatsViewModel : ObservableObject
    {

        /// <summary>
        /// Created with the instance, so it is never null unless something assigns null. It is an
        /// auto-property, so replacing the queue raises no change event. Enqueue and dequeue on
        /// this instance rather than swapping it.
        /// </summary>
        public Queue<MessageModel> DelayedMessages { get; set; } = new Queue<MessageModel>();

        /// <summary>
        /// Also created up front, and replacing it raises no change event. A view bound to Messages
        /// would keep showing the old collection if a new one were assigned. Adding and removing
        /// items on this collection is reported by ObservableCollection itself.
        /// </summary>
        public ObservableCollection<MessageModel> Messages { get; set; } = new ObservableCollection<MessageModel>();

        public bool ShowScrollTap
        {
            get => showScrollTap;
            set
            {
                showScrollTap = value;
                // Called with no name, so the property name comes from the base class overload.
                // Later setters pass the name as a string instead, and that string must match the
                // property name exactly for bindings to update.
                OnPropertyChanged();
            }
        }

        public bool LastMessageVisible
        {
            get => lastMessageVisible;
            set
            {
                lastMessageVisible = value;
                OnPropertyChanged();
            }
        }

        public int PendingMessageCount
        {
            get => pendingMessageCount;
            set
            {
                pendingMessageCount = value;
                OnPropertyChanged();
            }
        }

        public string TextToSend
        {
            get => textToSend;
            set
            {
                textToSend = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Both commands are null until something assigns them, and assigning them raises no change
        /// event. They have to be in place before the view binds, or the view never sees them.
        /// </summary>
        public ICommand MessageAppearingCommand { get; set; }
        public ICommand MessageDisappearingCommand { get; set; }
        public ImageSource ChatUserPro
        {
            get { return chatUserPro; }
            set
            {
                chatUserPro = value;
                OnPropertyChanged("ChatUserPro");
            }
        }

        public string ChatUserName
        {
            get { return chatUserName; }
            set
            {
                chatUserName = value;
                OnPropertyChanged("ChatUserName");
            }
        }

        private string chatUserName;
        private ImageSource chatUserPro;
        private bool showScrollTap;
        private bool lastMessageVisible;
        private int pendingMessageCount;
        private string textToSend;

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

        private bool isMenuBarPopup;
        public bool IsMenuBarPopup
        {
            get { return isMenuBarPopup; }
            set
            {
                isMenuBarPopup = value;
                OnPropertyChanged("IsMenuBarPopup");
            }
        }

        private bool isVisibleInput;
        public bool IsVisibleInput
        {
            get { return isVisibleInput; }
            set
            {
                isVisibleInput = value;
                OnPropertyChanged("IsVisibleInput");
            }
        }

        private bool isErrorMsgInput;
        public bool IsErrorMsgInput
        {
            get { return isErrorMsgInput; }
            set
            {
                isErrorMsgInput = value;
                OnPropertyChanged("IsErrorMsgInput");
            }
        }



        /// <summary>
        /// Starts at 0, the long default, until a caller sets it; nothing in this class checks or
        /// uses the value.
        /// </summary>
        private long chatId;
        public long ChatId
        {
            get => chatId;
            set
            {
                chatId = value;
                OnPropertyChanged("ChatId");
            }
        }

        private string signId;
        public string SignId
        {
            get => signId;
            set
            {
                signId = value;
                OnPropertyChanged("SignId");
            }
        }


        private bool isObjectionableContent;
        public bool IsObjectionableContent
        {
            get => isObjectionableContent;
            set
            {
                isObjectionableContent = value;
                OnPropertyChanged("IsObjectionableContent");
            }
        }

        /// <summary>
        /// Leaves every value at its default: the two collections come from their initializers,
        /// strings and the ImageSource are null, flags are false and ChatId is 0.
        /// </summary>
        public BaseChatsViewModel()
        {
        }

    }
}
