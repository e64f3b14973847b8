// Stand-in for the app's REST back end and SignalR hub (replaces the real server; in-memory data)
using System.Text.Json;
using Microsoft.AspNetCore.SignalR;

namespace DaldaRex.ApiServer;

public class ChatHub : Hub
{
    public Task SendMessage(JsonElement m) => Clients.All.SendAsync("ReceiveMessage", m);
    public Task SendMyMessage(JsonElement m) => Clients.All.SendAsync("ReceiveMyMessage", m);
    public Task SendFlag(JsonElement m) => Clients.All.SendAsync("ReceiveFlag", m);
    public Task SendChatFlag(JsonElement m) => Clients.All.SendAsync("ReceiveChatFlag", m);
    public Task SendDiscussionInvite(JsonElement m) => Clients.All.SendAsync("ReceiveDiscussionInvite", m);
}
