/*
 * Runs one discussion thread. It loads the thread's messages with their responses, posts new
 * messages or responses, toggles flags and user blocks through the API, and mirrors other users'
 * posts and flags that arrive over SignalR. The thread is keyed by the category, sub-category,
 * TDefId and custom discussion ids of the DiscussionTitleModel passed to the constructor, which
 * also readies the shared hub connection and starts the first load. The inherited MessageId and
 * ResponseId carry the message being answered from RespondCommand into PostMessage and are reset
 * to 0 after each post.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DaldaRex.ApiClasses.Concreate;
using DaldaRex.ApiClasses.Request;
using DaldaRex.ApiClasses.Response;
using DaldaRex.CommonHelper;
using DaldaRex.Models;
using DaldaRex.Repository;
using DaldaRex.Resources;
using DaldaRex.Services;
using DaldaRex.Views;
using DaldaRex.Views.Partials;
using Microsoft.AspNetCore.SignalR.Client;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace DaldaRex.ViewModel
{
    /// <summary>
    /// Backs MyDiscussionView: one discussion thread with its responses, posting, flags, blocks and live updates.
    /// </summary>
    public class MyDiscussionViewModel : BaseMyDiscussionViewModel
    {
        #region "Variables"
        ServiceApi serviceApi;
        SignInUser signInfo;
        /// <summary>
        /// Kept for the constructor's single read of the stored sign-in record.
        /// </summary>
        ISignInRepository signInRepository;
        /// <summary>
        /// Instance used only to send messages and flags; incoming events are registered on the
        /// static SignalRService.hubConnection instead.
        /// </summary>
        SignalRService signalRService;
        /// <summary>
        /// The thread key: its four ids build the load and post requests and filter incoming
        /// SignalR messages.
        /// </summary>
        DiscussionTitleModel discussion;
        /// <summary>
        /// Collects every registration made by SubscribeHub, so UnsubscribeHub can dispose both
        /// callbacks together.
        /// </summary>
        List<IDisposable> hubHandlers = new List<IDisposable>();
        bool isHeader;
        string token = string.Empty;
        #endregion

        public MyDiscussionViewModel(DiscussionTitleModel title)
        {
            serviceApi = ServiceApi.Instance;
            signalRService = new SignalRService();
            signInRepository = new SignInRepository();
            signInfo = signInRepository.GetSignInDetail();
            // An empty token leaves isHeader false and token empty for every request except the
            // block request, which reads signInfo.Token directly.
            if (!string.IsNullOrEmpty(signInfo.Token))
            {
                token = signInfo.Token;
                isHeader = true;
            }
            discussion = title;
            TitleName = title.Title;
            // SignId marks the user's own rows, for example by colour and by hiding the block
            // command, and it tags outgoing posts and flags.
            SignId = signInfo.Id;
            // An empty collection is set first so the view has something to bind to while the
            // asynchronous load runs; a successful load replaces it.
            Messages = new ObservableCollection<MessageModel>();
            if (SignalRService.hubConnection != null)
            {
                if (SignalRService.hubConnection.State != HubConnectionState.Connected)
                {
                    Utility.OpenSingalRConnection();
                }
            }
            else
            {
                SignalRService.Start();
            }
            // Not awaited, because it is async void: the constructor returns while the request is
            // still in flight.
            GetDiscussionMessages();
        }

        #region "Properties"
        private string respondName;
        public string RespondName
        {
            get { return respondName; }
            set
            {
                respondName = value;
                OnPropertyChanged("RespondName");
            }
        }

        /// <summary>
        /// True while reply mode is on, that is while MessageId holds the parent message being
        /// answered.
        /// </summary>
        private bool isVisibleRespond;
        public bool IsVisibleRespond
        {
            get { return isVisibleRespond; }
            set
            {
                isVisibleRespond = value;
                OnPropertyChanged("IsVisibleRespond");
            }
        }
        #endregion

        #region "Hub"
        public void SubscribeHub()
        {
            // Both callbacks hop to the UI thread because they change the bound Messages
            // collection and row properties.
            hubHandlers.Add(SignalRService.hubConnection.On<DiscussionMessageSignalRModel>(Resource.ReceiveMessageText, m => Device.BeginInvokeOnMainThread(() => ReceiveMessage(m))));
            hubHandlers.Add(SignalRService.hubConnection.On<DiscussionFlagRequest>(Resource.ReceiveFlagText, f => Device.BeginInvokeOnMainThread(() => ReceiveFlag(f))));
        }

        public void UnsubscribeHub()
        {
            // Disposing and then clearing the list lets SubscribeHub be called again without stale
            // registrations.
            hubHandlers.ForEach(h => h.Dispose());
            hubHandlers.Clear();
        }

        void ReceiveMessage(DiscussionMessageSignalRModel model)
        {
            try
            {
                var request = model.DiscussionMessageRequest;
                // This user's own events are skipped because PostMessage already added them
                // locally. Events whose four ids differ from this thread's are skipped as well.
                if (request.UserId == SignId || request.CatId != discussion.CatId || request.SubCatId != discussion.SubCatId
                    || request.TDefId != discussion.TDefId || request.CustomDiscussionId != discussion.CustomDicussionId)
                {
                    return;
                }
                if (request.IsRespond)
                {
                    // A response is attached only when its parent message is present here and no
                    // response with the same ResponseId exists yet, so a repeated event adds
                    // nothing.
                    var message = Messages.FirstOrDefault(o => o.MsgId == model.MessageId);
                    if (message != null && !message.MessageResponds.Any(o => o.Id == model.ResponseId))
                    {
                        // Received rows start unflagged and carry this device's current time
                        // rather than a server time.
                        AddRespond(message, NewRespond(model.ResponseId, model.MessageId, request.UserId, model.FullName, request.Message, false, DateTime.Now));
                    }
                }
                else if (!Messages.Any(o => o.MsgId == model.MessageId))
                {
                    // A new top-level message is appended at the end only if no row with that
                    // MessageId exists, which deduplicates repeated events.
                    Messages.Add(NewMessage(new DiscussionModel { Id = model.MessageId, UserId = request.UserId, FullName = model.FullName, Message = request.Message, CreatedDate = DateTime.Now }));
                }
            }
            catch (Exception ex)
            {
                Utility.GlobalError(ex);
            }
        }

        /// <summary>
        /// A message flag, with IsRespond false, matches a message by MsgId. A response flag, with
        /// IsRespond true, carries the response's own id in MsgId, as MarkFlag sends it. It is
        /// therefore matched against every message's responses. Events from this user are not
        /// filtered out, and they re-apply the text already set locally.
        /// </summary>
        void ReceiveFlag(DiscussionFlagRequest flag)
        {
            foreach (var message in Messages)
            {
                if (!flag.IsRespond && message.MsgId == flag.MsgId)
                {
                    message.MessageFlag = flag.Flag ? Resource.FlagText : Resource.UnFlagText;
                }
                foreach (var respond in message.MessageResponds.Where(o => flag.IsRespond && o.Id == flag.MsgId))
                {
                    respond.ResponseFlag = flag.Flag ? Resource.FlagText : Resource.UnFlagText;
                }
            }
        }
        #endregion

        #region "Rows"
        /// <summary>
        /// Builds one display row from a loaded, received or locally posted DiscussionModel, then
        /// adds each of its responses through AddRespond so every response also gets its
        /// RespondView.
        /// </summary>
        MessageModel NewMessage(DiscussionModel item)
        {
            // Name colour separates the signed-in user's rows from others'. Time is the date in
            // the Resource.MMddyy format, a space, then the short time for the current culture.
            // BlockMessageCommand is null on the user's own rows, so they have no block action.
            var message = new MessageModel
            {
                MsgId = item.Id,
                User = item.UserId,
                Name = item.FullName,
                NameColor = Color.FromHex(item.UserId == SignId ? Resource.SignUserNameColor : Resource.UnSignUserNameColor),
                MessageBackgroundColor = Color.FromHex(Resource.MessageBackgroundColor),
                Text = item.Message,
                Time = item.CreatedDate.ToString(Resource.MMddyy) + " " + item.CreatedDate.ToShortTimeString(),
                MessageFlag = item.Flag ? Resource.FlagText : Resource.UnFlagText,
                MarkUserId = item.MarkUserId,
                BlockMessageImage = Resource.UnBlockImage,
                MessageResponds = new List<MessageRespond>(),
                RespondStack = new StackLayout { Spacing = 2 },
                RespondCommand = RespondCommand,
                ExpandCommand = ExpandCommand,
                CollapseCommand = CollapseCommand,
                EllipsisCommand = EllipsisCommand,
                FlagMessageCommand = FlagMessageCommand,
                BlockMessageCommand = item.UserId == SignId ? null : BlockMessageCommand
            };
            // A null response list is treated as empty.
            foreach (var respond in item.discussionRespondModels ?? new List<MessageRespondModel>())
            {
                AddRespond(message, NewRespond(respond.Id, respond.MsgId, respond.UserId, respond.FullName, respond.Message, respond.Flag, respond.CreatedDate));
            }
            // AddRespond opens the response area for each response, so the row is reset to
            // collapsed here. With at least one response only the Expand control shows; with none,
            // neither control shows.
            message.IsRespondMessageShowHide = false;
            message.IsCollapse = false;
            message.IsExpand = message.MessageResponds.Count > 0;
            return message;
        }

        /// <summary>
        /// One builder for loaded, received and posted responses: the caller supplies the flag and
        /// the time, while colour and block rules follow the same user-id test as NewMessage.
        /// </summary>
        MessageRespond NewRespond(long id, long msgId, string userId, string name, string text, bool flag, DateTime time)
        {
            return new MessageRespond
            {
                Id = id,
                MsgId = msgId,
                User = userId,
                Name = name,
                NameColor = Color.FromHex(userId == SignId ? Resource.SignUserNameColor : Resource.UnSignUserNameColor),
                RespondBackgroundColor = Color.FromHex(Resource.RespondBackgroundColor),
                Text = text,
                Time = time.ToString(Resource.MMddyy) + " " + time.ToShortTimeString(),
                ResponseFlag = flag ? Resource.FlagText : Resource.UnFlagText,
                BlockRespondImage = Resource.UnBlockImage,
                EllipsisRespondCommand = EllipsisRespondCommand,
                ResponseFlagCommand = ResponseFlagCommand,
                BlockRespondCommand = userId == SignId ? null : BlockRespondCommand
            };
        }

        /// <summary>
        /// Adds the response to both the data list and the row's RespondStack of views, keeping the
        /// two in step, then opens the response area so the new response is visible.
        /// </summary>
        void AddRespond(MessageModel message, MessageRespond respond)
        {
            message.MessageResponds.Add(respond);
            message.RespondStack.Children.Add(new RespondView(respond));
            message.IsRespondMessageShowHide = true;
            message.IsExpand = false;
            message.IsCollapse = true;
        }
        #endregion

        #region "Methods"
        /// <summary>
        /// async void and started from the constructor; the loading view is hidden in finally on
        /// every path.
        /// </summary>
        public async void GetDiscussionMessages()
        {
            try
            {
                IsVisibleLoadingView = true;
                // The endpoint is followed by CatId, SubCatId, TDefId, CustomDicussionId and
                // SignId, each joined by Resource.Slash; for example, ids 1, 2, 3, 4 and user id
                // u5 add 1, 2, 3, 4 and u5 in that order.
                var url = ApiURL.GetDiscussionMessage + discussion.CatId + Resource.Slash + discussion.SubCatId + Resource.Slash + discussion.TDefId
                    + Resource.Slash + discussion.CustomDicussionId + Resource.Slash + SignId;
                var response = await serviceApi.GetRequest(url, isHeader, token);
                if (response != null)
                {
                    var result = JsonConvert.DeserializeObject<DiscussionMessageResponse>(response);
                    if (result.ResponseCode == Resource.SUCCESS_CODE)
                    {
                        // On success the whole collection is replaced by the server's list; a null
                        // reply or non-success code keeps the current collection.
                        Messages = new ObservableCollection<MessageModel>(result.DiscussionModels.Select(NewMessage));
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.GlobalError(ex);
            }
            finally
            {
                IsVisibleLoadingView = false;
            }
        }

        /// <summary>
        /// True only when a reply exists and reports IsBlock. RespondCommand passes the message
        /// author first and the signed-in user second, while the ellipsis commands pass the
        /// signed-in user first.
        /// </summary>
        async System.Threading.Tasks.Task<bool> IsBlocked(string signId, string otherId)
        {
            var response = await serviceApi.GetRequest(ApiURL.GetDiscussionBlockFlag + signId + Resource.Slash + otherId, isHeader, token);
            return response != null && JsonConvert.DeserializeObject<BlockUserDiscussionResponse>(response).IsBlock;
        }

        /// <summary>
        /// A non-zero MessageId, set by RespondCommand, turns the post into a response to that
        /// message; with MessageId 0 it is a new top-level message.
        /// </summary>
        async System.Threading.Tasks.Task PostMessage(string text)
        {
            var request = new DiscussionMessageRequest
            {
                UserId = SignId,
                CatId = discussion.CatId,
                SubCatId = discussion.SubCatId,
                TDefId = discussion.TDefId,
                CustomDiscussionId = discussion.CustomDicussionId,
                Message = text,
                IsRespond = MessageId > 0,
                MsgId = MessageId
            };
            string data;
            if (request.IsRespond)
            {
                // Responses go to a separate endpoint with their own request shape, while the full
                // DiscussionMessageRequest is still kept for the broadcast below.
                var respond = new DiscussionRespondRequest { MsgId = MessageId, RepondedUserId = SignId, RespondedMessage = text, IsRespond = true };
                data = await serviceApi.PostRequest(JsonConvert.SerializeObject(respond), ApiURL.InsertMyDiscussionResponse, token, isHeader);
            }
            else
            {
                data = await serviceApi.PostRequest(JsonConvert.SerializeObject(request), ApiURL.InsertMyDiscussionMessage, token, isHeader);
            }
            // A null reply returns quietly, leaving TextToSend and reply mode in place so the same
            // post can be sent again.
            if (data == null)
            {
                return;
            }
            var response = JsonConvert.DeserializeObject<Responses>(data);
            if (response.ResponseCode != Resource.SUCCESS_CODE)
            {
                await Application.Current.MainPage.DisplayAlert(Resource.ALERT, response.ResponseMessage, Resource.CANCEL);
                return;
            }
            // Trim removes the extra space when one name part is empty; a first name with an empty
            // last name gives just the first name.
            var fullName = (signInfo.FirstName + " " + signInfo.LastName).Trim();
            if (request.IsRespond)
            {
                // The server's new response id is stored so the broadcast carries it and receivers
                // can drop duplicates by that id.
                ResponseId = response.ResponseId;
                // The parent is found by MessageId among the loaded messages and receives the
                // response through AddRespond.
                var message = Messages.FirstOrDefault(o => o.MsgId == MessageId);
                AddRespond(message, NewRespond(ResponseId, MessageId, SignId, fullName, text, false, DateTime.Now));
            }
            else
            {
                // MessageId temporarily holds the new message's id so the broadcast carries it; it
                // is reset to 0 a few lines later.
                MessageId = response.MessageId;
                Messages.Add(NewMessage(new DiscussionModel { Id = MessageId, UserId = SignId, FullName = fullName, Message = text, CreatedDate = DateTime.Now }));
            }
            TextToSend = string.Empty;
            // Broadcast only after the local row exists; ReceiveMessage on this device ignores the
            // echo because its UserId equals SignId.
            await signalRService.SendMessage(new DiscussionMessageSignalRModel { FullName = fullName, MessageId = MessageId, ResponseId = ResponseId, DiscussionMessageRequest = request });
            // Resetting both ids and hiding the reply banner ends reply mode, so the next send is
            // a top-level message.
            MessageId = 0;
            ResponseId = 0;
            IsVisibleRespond = false;
        }

        /// <summary>
        /// Returns true only after the server accepts the flag, and only then is the change
        /// broadcast. The caller updates the row's text and MarkUserId itself.
        /// </summary>
        async System.Threading.Tasks.Task<bool> MarkFlag(long msgId, bool flag, bool isRespond)
        {
            var request = new DiscussionFlagRequest { MsgId = msgId, Flag = flag, SignId = SignId, IsRespond = isRespond };
            // The same request shape goes to one of two endpoints, chosen by whether a response or
            // a message is being flagged.
            var data = await serviceApi.PostRequest(JsonConvert.SerializeObject(request), isRespond ? ApiURL.MarkResponseFlag : ApiURL.MarkDiscussionFlag, token, isHeader);
            if (data == null)
            {
                return false;
            }
            var response = JsonConvert.DeserializeObject<Responses>(data);
            if (response.ResponseCode != Resource.SUCCESS_CODE)
            {
                await Application.Current.MainPage.DisplayAlert(Resource.ALERT, response.ResponseMessage, Resource.CANCEL);
                return false;
            }
            await signalRService.SendFlag(request);
            return true;
        }

        async System.Threading.Tasks.Task MarkBlockUser(string userId, string name, bool block)
        {
            // The prompt joins the block or unblock text, the user's name and a question mark;
            // answering No stops before any request is sent.
            var ans = await Application.Current.MainPage.DisplayAlert(Resource.ALERT, (block ? Resource.BLOCKUSERMSG : Resource.UNBLOCKUSERMSG) + name + Resource.QUESTIONMARK, Resource.YES, Resource.No);
            if (!ans)
            {
                return;
            }
            var blockRequest = new RestrictRequest { SignUserId = SignId, ReceiverUserId = userId, Block = block };
            // This request always sends the stored token with the header flag set to true, rather
            // than using isHeader.
            var data = await serviceApi.PostRequest(JsonConvert.SerializeObject(blockRequest), ApiURL.MarkRestrictedUser, signInfo.Token, true);
            if (data == null)
            {
                return;
            }
            var response = JsonConvert.DeserializeObject<Responses>(data);
            if (response.ResponseCode != Resource.SUCCESS_CODE)
            {
                await Application.Current.MainPage.DisplayAlert(Resource.ALERT, response.ResponseMessage, Resource.CANCEL);
                return;
            }
            // Only after the server confirms are the block state and icon of every row by that
            // user updated.
            SetBlockImages(userId, block);
        }

        /// <summary>
        /// Marks every message and response written by userId as blocked or unblocked, and closes
        /// the ellipsis menu on every row, including rows by other users.
        /// </summary>
        void SetBlockImages(string userId, bool block)
        {
            foreach (var message in Messages)
            {
                if (message.User == userId)
                {
                    message.IsBlockMessage = block;
                    message.BlockMessageImage = block ? Resource.BlockedImage : Resource.UnBlockImage;
                }
                message.IsVisibleEllipsis = false;
                foreach (var respond in message.MessageResponds)
                {
                    if (respond.User == userId)
                    {
                        respond.IsBlockRespond = block;
                        respond.BlockRespondImage = block ? Resource.BlockedImage : Resource.UnBlockImage;
                    }
                    respond.IsVisibleEllipsis = false;
                }
            }
        }
        #endregion

        #region "Commands"
        private Command backCommand;
        public Command BackCommand
        {
            get
            {
                if (backCommand == null)
                {
                    backCommand = new Command(async () =>
                    {
                        try
                        {
                            if (Utility.IsNetworkAvailablity())
                            {
                                // Back needs connectivity; offline it only shows an alert and the
                                // thread stays open.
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
                    });
                }
                return backCommand;
            }
        }

        private Command homeCommand;
        public Command HomeCommand
        {
            get
            {
                if (homeCommand == null)
                {
                    homeCommand = new Command(async () =>
                    {
                        if (Utility.IsNetworkAvailablity())
                        {
                            // Replaces the whole application root with MenuMaster, which discards
                            // the modal stack instead of popping it.
                            Application.Current.MainPage = new MenuMaster();
                        }
                        else
                        {
                            await Application.Current.MainPage.DisplayAlert(Resource.ALERT, Resource.NO_CONNECTION, Resource.CANCEL);
                        }
                    });
                }
                return homeCommand;
            }
        }

        private Command sendCommand;
        public Command SendCommand
        {
            get
            {
                if (sendCommand == null)
                {
                    sendCommand = new Command(async () =>
                    {
                        try
                        {
                            // Blank or whitespace-only text sends nothing; otherwise the trimmed
                            // text is posted.
                            if (string.IsNullOrWhiteSpace(TextToSend))
                            {
                                return;
                            }
                            if (Utility.IsNetworkAvailablity())
                            {
                                // The loading view is hidden in finally, whether the post
                                // succeeds, returns early or throws.
                                IsVisibleLoadingView = true;
                                await PostMessage(TextToSend.Trim());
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
                        finally
                        {
                            IsVisibleLoadingView = false;
                        }
                    });
                }
                return sendCommand;
            }
        }

        private Command respondCommand;
        public Command RespondCommand
        {
            get
            {
                if (respondCommand == null)
                {
                    respondCommand = new Command(async (object sender) =>
                    {
                        try
                        {
                            // Replying to another user's message first asks whether they have
                            // blocked the signed-in user. A blocked result shows
                            // Resource.ErrorMsgInput and leaves reply mode off. Replying to one's
                            // own message skips that check.
                            var message = sender as MessageModel;
                            if (!Utility.IsNetworkAvailablity())
                            {
                                await Application.Current.MainPage.DisplayAlert(Resource.ALERT, Resource.NO_CONNECTION, Resource.CANCEL);
                            }
                            else if (message.User != SignId && await IsBlocked(message.User, SignId))
                            {
                                await Application.Current.MainPage.DisplayAlert(Resource.ALERT, Resource.ErrorMsgInput, Resource.CANCEL);
                            }
                            else
                            {
                                // MessageId holds the parent id until PostMessage or
                                // CancelRespondCommand resets it to 0.
                                MessageId = message.MsgId;
                                RespondName = Constants.ReplyText + " " + message.Name;
                                IsVisibleRespond = true;
                            }
                        }
                        catch (Exception ex)
                        {
                            Utility.GlobalError(ex);
                        }
                    });
                }
                return respondCommand;
            }
        }

        private Command cancelRespondCommand;
        public Command CancelRespondCommand
        {
            get
            {
                return cancelRespondCommand ?? (cancelRespondCommand = new Command(() =>
                {
                    // Clearing MessageId makes the next send a top-level message again.
                    MessageId = 0;
                    IsVisibleRespond = false;
                }));
            }
        }

        private Command expandCommand;
        public Command ExpandCommand
        {
            get
            {
                return expandCommand ?? (expandCommand = new Command((object sender) =>
                {
                    var message = sender as MessageModel;
                    // After this, IsCollapse is true and IsExpand false, matching the now-visible
                    // responses.
                    message.IsRespondMessageShowHide = true;
                    message.IsExpand = false;
                    message.IsCollapse = true;
                }));
            }
        }

        private Command collapseCommand;
        public Command CollapseCommand
        {
            get
            {
                return collapseCommand ?? (collapseCommand = new Command((object sender) =>
                {
                    var message = sender as MessageModel;
                    // The reverse of ExpandCommand: responses are hidden and only the Expand
                    // control shows.
                    message.IsRespondMessageShowHide = false;
                    message.IsCollapse = false;
                    message.IsExpand = true;
                }));
            }
        }

        private Command ellipsisCommand;
        public Command EllipsisCommand
        {
            get
            {
                if (ellipsisCommand == null)
                {
                    ellipsisCommand = new Command(async (object sender) =>
                    {
                        try
                        {
                            var message = sender as MessageModel;
                            // The menu toggles first. When it opens on another user's row and the
                            // network is up, the block state is fetched and applied to all of that
                            // user's rows.
                            message.IsVisibleEllipsis = !message.IsVisibleEllipsis;
                            if (message.IsVisibleEllipsis && message.User != SignId && Utility.IsNetworkAvailablity())
                            {
                                SetBlockImages(message.User, await IsBlocked(SignId, message.User));
                                // SetBlockImages closes every ellipsis menu, including this one,
                                // so it is reopened here.
                                message.IsVisibleEllipsis = true;
                            }
                        }
                        catch (Exception ex)
                        {
                            Utility.GlobalError(ex);
                        }
                    });
                }
                return ellipsisCommand;
            }
        }

        private Command ellipsisRespondCommand;
        public Command EllipsisRespondCommand
        {
            get
            {
                if (ellipsisRespondCommand == null)
                {
                    ellipsisRespondCommand = new Command(async (object sender) =>
                    {
                        try
                        {
                            var respond = sender as MessageRespond;
                            // Same toggle-then-fetch sequence as EllipsisCommand, applied to a
                            // single response row.
                            respond.IsVisibleEllipsis = !respond.IsVisibleEllipsis;
                            if (respond.IsVisibleEllipsis && respond.User != SignId && Utility.IsNetworkAvailablity())
                            {
                                SetBlockImages(respond.User, await IsBlocked(SignId, respond.User));
                                // Reopens this response's menu, which SetBlockImages just closed
                                // along with all the others.
                                respond.IsVisibleEllipsis = true;
                            }
                        }
                        catch (Exception ex)
                        {
                            Utility.GlobalError(ex);
                        }
                    });
                }
                return ellipsisRespondCommand;
            }
        }

        private Command flagMessageCommand;
        public Command FlagMessageCommand
        {
            get
            {
                if (flagMessageCommand == null)
                {
                    flagMessageCommand = new Command(async (object sender) =>
                    {
                        try
                        {
                            var message = sender as MessageModel;
                            if (!Utility.IsNetworkAvailablity())
                            {
                                await Application.Current.MainPage.DisplayAlert(Resource.ALERT, Resource.NO_CONNECTION, Resource.CANCEL);
                                return;
                            }
                            // The new state is the opposite of the current text: a row showing
                            // FlagText is unflagged, and any other text is flagged.
                            var flag = message.MessageFlag != Resource.FlagText;
                            if (await MarkFlag(message.MsgId, flag, false))
                            {
                                message.MessageFlag = flag ? Resource.FlagText : Resource.UnFlagText;
                                // MarkUserId records who flagged the message and is cleared on
                                // unflag; the menu closes after the change.
                                message.MarkUserId = flag ? SignId : null;
                                message.IsVisibleEllipsis = false;
                            }
                        }
                        catch (Exception ex)
                        {
                            Utility.GlobalError(ex);
                        }
                    });
                }
                return flagMessageCommand;
            }
        }

        private Command responseFlagCommand;
        public Command ResponseFlagCommand
        {
            get
            {
                if (responseFlagCommand == null)
                {
                    responseFlagCommand = new Command(async (object sender) =>
                    {
                        try
                        {
                            var respond = sender as MessageRespond;
                            if (!Utility.IsNetworkAvailablity())
                            {
                                await Application.Current.MainPage.DisplayAlert(Resource.ALERT, Resource.NO_CONNECTION, Resource.CANCEL);
                                return;
                            }
                            // Same toggle rule as for messages, decided from the response's
                            // current flag text.
                            var flag = respond.ResponseFlag != Resource.FlagText;
                            if (await MarkFlag(respond.Id, flag, true))
                            {
                                respond.ResponseFlag = flag ? Resource.FlagText : Resource.UnFlagText;
                                respond.MarkUserId = flag ? SignId : null;
                                respond.IsVisibleEllipsis = false;
                            }
                        }
                        catch (Exception ex)
                        {
                            Utility.GlobalError(ex);
                        }
                    });
                }
                return responseFlagCommand;
            }
        }

        private Command blockMessageCommand;
        public Command BlockMessageCommand
        {
            get
            {
                if (blockMessageCommand == null)
                {
                    blockMessageCommand = new Command(async (object sender) =>
                    {
                        try
                        {
                            var message = sender as MessageModel;
                            if (Utility.IsNetworkAvailablity())
                            {
                                // The requested block state is the inverse of the row's current
                                // IsBlockMessage, so the same command both blocks and unblocks.
                                await MarkBlockUser(message.User, message.Name, !message.IsBlockMessage);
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
                    });
                }
                return blockMessageCommand;
            }
        }

        private Command blockRespondCommand;
        public Command BlockRespondCommand
        {
            get
            {
                if (blockRespondCommand == null)
                {
                    blockRespondCommand = new Command(async (object sender) =>
                    {
                        try
                        {
                            var respond = sender as MessageRespond;
                            if (Utility.IsNetworkAvailablity())
                            {
                                // The response's author and name drive the confirmation, and the
                                // inverse of IsBlockRespond is requested.
                                await MarkBlockUser(respond.User, respond.Name, !respond.IsBlockRespond);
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
                    });
                }
                return blockRespondCommand;
            }
        }
        #endregion
    }
}
