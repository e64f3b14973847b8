/*
 * Holds the bindable state for a discussion thread. This covers its title and picture, the
 * messages, the text being typed, the ids of the message and response in hand, a block flag, a
 * user list and a loading-view flag. It derives from ObservableObject and has no logic. Every
 * setter raises a change event named by a string that matches the property.
 */
using DaldaRex.CommonHelper;
using DaldaRex.Models;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace DaldaRex.ViewModel
{
    public class BaseMyDiscussionViewModel : ObservableObject
    {

        private ImageSource userPicture;
        private string titleName;

        /// <summary>
        /// Messages has no initializer here, so it is null until assigned and a view bound to it
        /// shows nothing before then.
        /// </summary>
        private ObservableCollection<MessageModel> messages;
        private string textToSend;
        private string signId;

        private bool isObjectionableContent;

        /// <summary>
        /// Both ids are longs that start at 0. Nothing here tells an unset id from a real id of 0.
        /// </summary>
        private long messageId;
        private long responseId;

        /// <summary>
        /// Only stores the flag and raises its event; blocking itself happens wherever this flag is
        /// read.
        /// </summary>
        private bool isBlockUser;

        /// <summary>
        /// Null until assigned; replacing it raises UserLists, and item changes are reported by
        /// ObservableCollection.
        /// </summary>
        private ObservableCollection<UserListModel> userLists;
        public string TitleName
        {
            get { return titleName; }
            set
            {
                titleName = value;
                OnPropertyChanged("TitleName");
            }
        }

        public ImageSource UserPicture
        {
            get { return userPicture; }
            set
            {
                userPicture = value;
                OnPropertyChanged("UserPicture");
            }
        }

        public ObservableCollection<MessageModel> Messages
        {
            get => messages;
            set
            {
                messages = value;
                OnPropertyChanged("Messages");
            }
        }

        public string TextToSend
        {
            get => textToSend;
            set
            {
                textToSend = value;
                OnPropertyChanged("TextToSend");
            }
        }

        public string SignId
        {
            get => signId;
            set
            {
                signId = value;
                OnPropertyChanged("SignId");
            }
        }

        public bool IsObjectionableContent
        {
            get => isObjectionableContent;
            set
            {
                isObjectionableContent = value;
                OnPropertyChanged("IsObjectionableContent");
            }
        }

        public long MessageId
        {
            get => messageId;
            set
            {
                messageId = value;
                OnPropertyChanged("MessageId");
            }
        }

        public long ResponseId
        {
            get => responseId;
            set
            {
                responseId = value;
                OnPropertyChanged("ResponseId");
            }
        }

        public bool IsBlockUser
        {
            get => isBlockUser;
            set
            {
                isBlockUser = value;
                OnPropertyChanged("IsBlockUser");
            }
        }

        public ObservableCollection<UserListModel> UserLists
        {
            get => userLists;
            set
            {
                userLists = value;
                OnPropertyChanged("UserLists");
            }
        }


        private bool isVisibleLoadingView;
        public bool IsVisibleLoadingView
        {
            get { return isVisibleLoadingView; }
            set
            {
                isVisibleLoadingView = value;
                OnPropertyChanged("IsVisibleLoadingView");
            }
        }

    }
}
