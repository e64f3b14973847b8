/*
 * One chat-list row with the latest text, sender and receiver ids, name, picture string, time and
 * count. ProfileImg stays a raw string, and Utility.ProfileImage turns such a value into an image.
 */
using System;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace DaldaRex.ApiClasses.Response
{
    public class ChatHistory
    {
        public int MsgGroupId { get; set; }
        public string ChatText { get; set; }
        public string SenderId { get; set; }
        public string ReceiverId { get; set; }
        public string FullName { get; set; }
        public string ProfileImg { get; set; }
        public int FavEnable { get; set; }

        public DateTime ChatTime { get; set; }
        public int ChatCount { get; set; }
    }
}
