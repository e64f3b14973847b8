/*
 * Runs one-to-one chat with the user stored in ChatView.searchUser. The constructor reads the
 * sign-in record, publishes the partner's id to Utility.UserResponseId, then starts three async
 * loads: the partner's profile, the message history (which also marks messages read), and the hub
 * handlers. Every message goes through ToMessage and AddMessage, and AddMessage raises the static
 * ScrollChatToEnd. Outgoing messages and flags are first posted to the server and are sent over
 * the hub only on success. Incoming hub traffic is accepted only while this chat is the open one.
 * The hub handler registrations are static, so they belong to the most recently built instance.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using DaldaRex.ApiClasses.Concreate;
using DaldaRex.ApiClasses.Request;
using DaldaRex.ApiClasses.Response;
using DaldaRex.CommonHelper;
using DaldaRex.Models;
using DaldaRex.Repository;
using DaldaRex.Resources;
using DaldaRex.Services;
using DaldaRex.Views;
using Microsoft.AspNetCore.SignalR.Client;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace DaldaRex.ViewModel
{
    /// <summary>
    /// Backs ChatView: the chat with ChatView.searchUser, sent through the server and the hub and
    /// received live, with report and block.
    /// </summary>
    public class ChatsViewModel : BaseChatsViewModel
    {
        public delegate void ScrollChatToEndDelegate(MessageModel messageModel);
        /// <summary>
        /// Static, so a subscriber hears messages added by any ChatsViewModel instance. AddMessage
        /// raises it with the message that was just added.
        /// </summary>
        public static event ScrollChatToEndDelegate ScrollChatToEnd;

        #region "Variables"
        ServiceApi serviceApi;
        SignInUser signInfo;
        /// <summary>
        /// Used only for sending. Receiving goes through the static SignalRService.hubConnection.
        /// </summary>
        SignalRService signalRService = new SignalRService();
        SearchUserModel chatUser;
        bool isHeader;
        string token = string.Empty;
        // The hub handlers of the open chat; a newer chat replaces them.
        static IDisposable receiveMyMessage, receiveChatFlag;
        #endregion

        #region "Constructor."
        public ChatsViewModel()
        {
            serviceApi = ServiceApi.Instance;
            signInfo = new SignInRepository().GetSignInDetail();
            // With no stored token, token stays empty and isHeader stays false, so requests are
            // sent without the authorisation header.
            if (!string.IsNullOrEmpty(signInfo.Token))
            {
                token = signInfo.Token;
                isHeader = true;
            }
            SignId = signInfo.Id;
            // chatUser must be set before the loaders below run, since each of them reads
            // chatUser.MobUserId.
            chatUser = ChatView.searchUser;
            // Published so the hub handler can check that this partner's chat is still the one on
            // screen.
            Utility.UserResponseId = chatUser.MobUserId;
            // Provisional name and picture from the search result. GetChatUserPro replaces them
            // when the server answers successfully.
            ChatUserName = chatUser.FirstName + " " + chatUser.LastName;
            ChatUserPro = chatUser.ProfileImg;
            IsVisibleInput = true;
            // The three loaders are async void and are not awaited. They overlap, and their
            // exceptions reach only Utility.GlobalError.
            GetChatUserPro();
            GetUserChat();
            ConnectHub();
        }
        #endregion

        /// <summary>
        /// Builds a display message. Example: 5 March 14:07 formats as "Mar 05, 02:07 PM" in an
        /// English culture. The name colour depends on whether the sender is SignId. Each message
        /// carries this view model's commands so its row can trigger ellipsis, flag and block.
        /// </summary>
        MessageModel ToMessage(long chatId, string text, string user, string name, DateTime time, bool flag, bool read)
        {
            return new MessageModel
            {
                ChatId = chatId, Text = text, User = user, Name = name, Time = time.ToString("MMM dd, hh:mm tt"),
                NameColor = Color.FromHex(user == SignId ? Resource.SignUserNameColor : Resource.UnSignUserNameColor),
                MessageBackgroundColor = Color.FromHex(Resource.MessageBackgroundColor),
                FlagChatReport = flag, ChatFlagImage = flag ? Resource.FlagText : Resource.UnFlagText,
                ReadUnReadImage = read ? Constants.READ : Constants.UNREAD,
                EllipsisCommand = EllipsisCommand, FlagChatCommand = FlagChatCommand, BlockCommand = BlockCommand
            };
        }

        /// <summary>
        /// The single point for adding messages, so the view is told to scroll after every add,
        /// including each history item.
        /// </summary>
        void AddMessage(MessageModel message)
        {
            Messages.Add(message);
            ScrollChatToEnd?.Invoke(message);
        }

        /// <summary>
        /// Any response code other than SUCCESS_CODE keeps the provisional name and picture. Only
        /// the server's picture is passed through Utility.ProfileImage.
        /// </summary>
        async void GetChatUserPro()
        {
            try
            {
                var response = await serviceApi.GetRequest(ApiURL.GetChatUserPro + chatUser.MobUserId, isHeader, token);
                var result = JsonConvert.DeserializeObject<UserChatProResponse>(response);
                if (result.ResponseCode == Resource.SUCCESS_CODE)
                {
                    ChatUserName = result.userChatProfile.FirstName + " " + result.userChatProfile.LastName;
                    ChatUserPro = Utility.ProfileImage(result.userChatProfile.ProfileImg);
                }
            }
            catch (Exception ex)
            {
                Utility.GlobalError(ex);
            }
        }

        async void GetUserChat()
        {
            try
            {
                IsVisibleLoadPopup = true;
                // The history URL is the signed-in id, a slash, then the partner's id.
                var response = await serviceApi.GetRequest(ApiURL.GetUserChat + SignId + Resource.Slash + chatUser.MobUserId, isHeader, token);
                var result = JsonConvert.DeserializeObject<ChatResponse>(response);
                // A blocked chat shows ErrorMsgInput instead of the input bar.
                IsVisibleInput = !result.BlockFlag;
                // The block state is applied whatever the response code is, before the success
                // check.
                IsErrorMsgInput = result.BlockFlag;
                if (result.ResponseCode == Resource.SUCCESS_CODE)
                {
                    // Messages are appended in the order the server returns them.
                    foreach (var item in result.ChatModels)
                    {
                        AddMessage(ToMessage(item.ChatId, item.ChatText, item.SenderId, item.FullName, item.ChatTime, item.FlagReport, item.ReadUnRead));
                    }
                    // Recomputed over all messages: true when at least one message is flagged.
                    IsObjectionableContent = Messages.Any(x => x.FlagChatReport);
                    // Messages are marked read only after a successful history load.
                    await MarkReadUnRead();
                }
            }
            catch (Exception ex)
            {
                Utility.GlobalError(ex);
            }
            finally
            {
                IsVisibleLoadPopup = false;
            }
        }

        /// <summary>
        /// Tells the server that messages from the partner (SenderId) to the signed-in user
        /// (ReceiveId) are read. On success it refreshes the menu's unread count. Exceptions
        /// propagate to the caller.
        /// </summary>
        async Task MarkReadUnRead()
        {
            var requestData = JsonConvert.SerializeObject(new ReadUnReadModel { SenderId = chatUser.MobUserId, ReceiveId = SignId });
            var result = JsonConvert.DeserializeObject<ReadUnReadResponse>(await serviceApi.PostRequest(requestData, ApiURL.MarkReadUnRead, token, isHeader));
            if (result.ResponseCode == Resource.SUCCESS_CODE)
            {
                Utility.GetMenuMessageCount();
            }
        }

        /// <summary>
        /// Makes sure the shared hub connection exists, then replaces the static handlers. If Start
        /// throws, no handlers are registered and the error goes to GlobalError.
        /// </summary>
        async void ConnectHub()
        {
            try
            {
                if (SignalRService.hubConnection == null)
                {
                    await SignalRService.Start();
                }
                else if (SignalRService.hubConnection.State != HubConnectionState.Connected)
                {
                    Utility.OpenSingalRConnection();
                }
                // Disposing the earlier registrations first keeps a single handler pair alive, so
                // an earlier chat's instance stops receiving.
                receiveMyMessage?.Dispose();
                receiveChatFlag?.Dispose();
                receiveMyMessage = SignalRService.hubConnection.On<MessageSignalRModel>(Resource.ReceiveMyMessageText, message =>
                {
                    var chat = message.ChatRequestModel;
                    // Only while this chat is open (ChatView clears UserResponseId when it goes).
                    if (chat.RequestId == Utility.UserResponseId && chat.RequestId == chatUser.MobUserId && chat.ResponseId == SignId)
                    {
                        // Hub callbacks arrive off the UI thread, so Messages is changed on the
                        // main thread.
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            try
                            {
                                // The local receive time is used, and the message starts unflagged
                                // and unread.
                                AddMessage(ToMessage(message.ChatId, chat.Text, chat.RequestId, message.FullName, DateTime.Now, false, false));
                                // The chat is open, so the new message is marked read at once.
                                await MarkReadUnRead();
                            }
                            catch (Exception ex)
                            {
                                Utility.GlobalError(ex);
                            }
                        });
                    }
                });
                // Ignores flags for messages that are not loaded. It also ignores flags raised by
                // this user, which FlagChatCommand has already applied locally.
                receiveChatFlag = SignalRService.hubConnection.On<ChatFlagRequest>(Resource.ReceiveChatFlagText, flag =>
                {
                    var message = Messages.FirstOrDefault(x => x.ChatId == flag.ChatId);
                    if (message != null && flag.SignId != SignId)
                    {
                        Device.BeginInvokeOnMainThread(() => ShowFlag(message, flag.Flag));
                    }
                });
            }
            catch (Exception ex)
            {
                Utility.GlobalError(ex);
            }
        }

        /// <summary>
        /// Updates one message's flag state and icon, then the page-wide objectionable-content
        /// indicator.
        /// </summary>
        void ShowFlag(MessageModel message, bool flag)
        {
            message.FlagChatReport = flag;
            message.ChatFlagImage = flag ? Resource.FlagText : Resource.UnFlagText;
            IsObjectionableContent = Messages.Any(x => x.FlagChatReport);
        }

        /// <summary>
        /// Shared POST helper. It serialises the request, parses a Responses, and shows the
        /// server's message in an alert on any non-success code. The response is returned either
        /// way, so callers check ResponseCode only to choose the success path.
        /// </summary>
        async Task<Responses> Post(object request, string url)
        {
            var data = await serviceApi.PostRequest(JsonConvert.SerializeObject(request), url, token, isHeader);
            var response = JsonConvert.DeserializeObject<Responses>(data);
            if (response.ResponseCode != Resource.SUCCESS_CODE)
            {
                await Application.Current.MainPage.DisplayAlert(Resource.ALERT, response.ResponseMessage, Resource.CANCEL);
            }
            return response;
        }

        #region "Commands"
        public Command HomeCommand
        {
            get
            {
                // Created on first get and cached, so every binding shares one Command. The other
                // commands follow the same pattern.
                return homeCommand ?? (homeCommand = new Command(async () =>
                {
                    if (Utility.IsNetworkAvailablity())
                    {
                        App.HomeNavigation();
                    }
                    else
                    {
                        await Application.Current.MainPage.DisplayAlert(Resource.ALERT, Resource.NO_CONNECTION, Resource.CANCEL);
                    }
                }));
            }
        }

        public Command BackCommand
        {
            get
            {
                return backCommand ?? (backCommand = new Command(async () =>
                {
                    try
                    {
                        if (Utility.IsNetworkAvailablity())
                        {
                            // Closes the modal chat page only when a network is available.
                            await Application.Current.MainPage.Navigation.PopModalAsync();
                        }
                        else
                        {
                            await Application.Current.MainPage.DisplayAlert(Resource.ALERT, Resource.NO_CONNECTION, Resource.CANCEL);
                        }
                    }
                    catch (Exception ex)
                    {
                        Utility.GlobalError(ex);
                    }
                }));
            }
        }

        public Command MenubarCommand
        {
            get
            {
                // Toggles the menu popup without any server call.
                return menubarCommand ?? (menubarCommand = new Command(() => IsMenuBarPopup = !IsMenuBarPopup));
            }
        }

        public Command SendCommand
        {
            get
            {
                return sendCommand ?? (sendCommand = new Command(async () =>
                {
                    try
                    {
                        // Blank or whitespace-only text sends nothing and shows no alert.
                        if (string.IsNullOrWhiteSpace(TextToSend))
                            return;
                        if (!Utility.IsNetworkAvailablity())
                        {
                            await Application.Current.MainPage.DisplayAlert(Resource.ALERT, Resource.NO_CONNECTION, Resource.CANCEL);
                            return;
                        }
                        // The same request object is later sent over the hub, so the receiver's
                        // handler checks its RequestId and ResponseId.
                        var request = new ChatRequest { RequestId = SignId, ResponseId = chatUser.MobUserId, IsEnable = true, Text = TextToSend, ReadUnRead = false };
                        var response = await Post(request, ApiURL.GroupChat);
                        if (response.ResponseCode == Resource.SUCCESS_CODE)
                        {
                            var name = signInfo.FirstName + " " + signInfo.LastName;
                            // The text is cleared only after the server accepts it, so a failed
                            // send keeps what was typed.
                            TextToSend = string.Empty;
                            // The server's ChatId is used, so later flag updates can find this
                            // message.
                            AddMessage(ToMessage(response.ChatId, request.Text, SignId, name, DateTime.Now, false, false));
                            // The hub send comes after the local add. If it throws, the message is
                            // already shown and the error goes to GlobalError.
                            await signalRService.SendMyMessage(new MessageSignalRModel { FullName = name, ChatId = response.ChatId, ChatRequestModel = request });
                        }
                        else if (response.BlockFlag)
                        {
                            // Post has already shown the server's message. The input bar is then
                            // replaced by the blocked notice.
                            IsVisibleInput = false;
                            IsErrorMsgInput = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        Utility.GlobalError(ex);
                    }
                }));
            }
        }

        public Command EllipsisCommand
        {
            get
            {
                // The parameter must be the MessageModel whose option menu is toggled.
                return ellipsisCommand ?? (ellipsisCommand = new Command((object sender) =>
                {
                    var message = sender as MessageModel;
                    message.IsVisibleEllipsis = !message.IsVisibleEllipsis;
                }));
            }
        }

        public Command FlagChatCommand
        {
            get
            {
                return flagChatCommand ?? (flagChatCommand = new Command(async (object sender) =>
                {
                    try
                    {
                        var message = sender as MessageModel;
                        message.IsVisibleEllipsis = false;
                        // Asks for the opposite of the current flag state, so the same command
                        // both flags and unflags.
                        var request = new ChatFlagRequest { ChatId = message.ChatId, Flag = !message.FlagChatReport, SignId = SignId };
                        if ((await Post(request, ApiURL.MarkChatFlag)).ResponseCode == Resource.SUCCESS_CODE)
                        {
                            // The local state and the hub broadcast change only after the server
                            // accepts.
                            ShowFlag(message, request.Flag);
                            // The broadcast carries SignId, so this user's own flag handler skips
                            // it.
                            await signalRService.SendChatFlag(request);
                        }
                    }
                    catch (Exception ex)
                    {
                        Utility.GlobalError(ex);
                    }
                }));
            }
        }

        /// <summary>
        /// The menu's Block and a message's Block: after confirmation the user is blocked and the
        /// input bar gives way to ErrorMsgInput.
        /// </summary>
        public Command BlockCommand
        {
            get
            {
                return blockCommand ?? (blockCommand = new Command(async (object sender) =>
                {
                    try
                    {
                        IsMenuBarPopup = false;
                        // The menu passes no MessageModel, so only a call from a message row
                        // closes that row's options.
                        if (sender is MessageModel message)
                            message.IsVisibleEllipsis = false;
                        var ans = await Application.Current.MainPage.DisplayAlert(Resource.ALERT, Resource.BLOCKUSERMSG + ChatUserName + Resource.QUESTIONMARK, Resource.YES, Resource.No);
                        // Declining skips the request. On a server failure, Post shows the alert
                        // and the input bar stays as it is.
                        if (ans && (await Post(new RestrictRequest { SignUserId = SignId, ReceiverUserId = chatUser.MobUserId, Block = true }, ApiURL.MarkRestrictedUser)).ResponseCode == Resource.SUCCESS_CODE)
                        {
                            IsVisibleInput = false;
                            IsErrorMsgInput = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        Utility.GlobalError(ex);
                    }
                }));
            }
        }
        #endregion

        #region PRIVATE FIELDS
        /// <summary>
        /// Backing caches for the commands, filled on first access.
        /// </summary>
        private Command homeCommand;
        private Command backCommand;
        private Command menubarCommand;
        private Command sendCommand;
        private Command ellipsisCommand;
        private Command flagChatCommand;
        private Command blockCommand;
        #endregion
    }
}
