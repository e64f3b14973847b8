/*
 * Manages one SignalR hub connection kept in a static field that every SignalRService instance
 * shares. The static Start builds the connection from the API base address plus a hub path
 * resource and starts it. The instance methods then stop that connection or invoke named hub
 * methods with discussion messages, direct messages, flags and invitations. Start must run before
 * any other method, because they all use the shared field. Each send method reports a failure
 * through Utility.GlobalError instead of throwing it to the caller.
 */
using DaldaRex.ApiClasses.Concreate;
using DaldaRex.ApiClasses.Request;
using DaldaRex.CommonHelper;
using DaldaRex.Models;
using DaldaRex.Resources;
using Microsoft.AspNetCore.SignalR.Client;
using System;
using System.Threading.Tasks;

namespace DaldaRex.Services
{
    public class SignalRService
    {
        /// <summary>
        /// Each call to Start replaces this field, so every instance switches to the newest
        /// connection.
        /// </summary>
        public static HubConnection hubConnection;
        public static async Task<HubConnection> Start()
        {
            try
            {
                hubConnection = new HubConnectionBuilder()
                               .WithUrl(ApiURL.BaseIPAddress + Resource.SignalRText)
                               .Build();
                await hubConnection.StartAsync();
                return hubConnection;
            }
            catch (Exception ex)
            {
                // If starting fails, the connection is stopped and still returned, so the caller
                // gets a connection object rather than an exception.
                await hubConnection.StopAsync();
                Utility.GlobalError(ex);
                return hubConnection;
            }
        }
        public async Task Disconnect()
        {
            await hubConnection.StopAsync();
        }

        public async Task SendMessage(DiscussionMessageSignalRModel discussionMessageSignalRModel)
        {
            try
            {
                // The hub method name comes from a resource entry and must match a method on the
                // server hub. Exceptions are reported here and not rethrown.
                await hubConnection.InvokeAsync(Resource.SendMessageTest, discussionMessageSignalRModel);
            }
            catch (Exception ex)
            {
                Utility.GlobalError(ex);
            }
        }


        public async Task SendMyMessage(MessageSignalRModel messageSignalRModel)
        {
            try
            {
                await hubConnection.InvokeAsync(Resource.SendMyMessageTest, messageSignalRModel);
            }
            catch (Exception ex)
            {
                Utility.GlobalError(ex);
            }
        }

        public async Task SendFlag(DiscussionFlagRequest discussionFlag)
        {
            try
            {
                await hubConnection.InvokeAsync(Resource.SendFlagText, discussionFlag);
            }
            catch (Exception ex)
            {
                Utility.GlobalError(ex);
            }
        }
        public async Task SendChatFlag(ChatFlagRequest chatFlagRequest)
        {
            try
            {
                await hubConnection.InvokeAsync(Resource.SendChatFlagText, chatFlagRequest);
            }
            catch (Exception ex)
            {
                Utility.GlobalError(ex);
            }
        }

        public async Task SendDiscussionInvites(InviteDiscussionSignalRModel inviteDiscussionSignalR)
        {
            try
            {
                await hubConnection.InvokeAsync(Resource.SendDiscussionInviteText, inviteDiscussionSignalR);
            }
            catch (Exception ex)
            {
                Utility.GlobalError(ex);
            }
        }
    }
}
