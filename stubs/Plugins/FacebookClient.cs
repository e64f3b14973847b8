// Stand-in for Plugin.FacebookClient's share service: records and shows the shared quote and link.
using System;
using System.Threading.Tasks;

namespace Plugin.FacebookClient
{
    public enum FacebookActionStatus { Canceled, Unauthorized, Completed, Error }

    public class FacebookShareLinkContent
    {
        /// <summary>
        /// Drops hashtag, placeId, peopleIds and reference, unlike the plugin.
        /// </summary>
        public FacebookShareLinkContent(string quote, Uri contentLink, string hashtag = null, string placeId = null,
            string[] peopleIds = null, string reference = null)
        {
            Quote = quote;
            ContentLink = contentLink;
        }

        public string Quote { get; }
        public Uri ContentLink { get; }
    }

    public class FacebookClient
    {
        public FacebookShareLinkContent LastShared { get; private set; }

        /// <summary>
        /// Completes at once without the plugin's share dialog.
        /// </summary>
        public Task<FacebookActionStatus> ShareAsync(FacebookShareLinkContent content)
        {
            LastShared = content;
            Console.WriteLine($"Facebook share: {content.Quote} {content.ContentLink}");
            return Task.FromResult(FacebookActionStatus.Completed);
        }
    }

    public static class CrossFacebookClient
    {
        public static FacebookClient Current { get; } = new FacebookClient();
    }
}
