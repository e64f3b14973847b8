/*
 * Numeric codes for share targets and notification kinds, numbered from 1 rather than 0.
 */
namespace DaldaRex.CommonHelper
{
    public enum SocialShare
    {
        Slyde = 1,
        Facebook = 2,
        Twitter = 3
    }

    public enum NotificationType
    {
        MessageNotification = 1,
        DiscussionNotification = 2
    }

}
