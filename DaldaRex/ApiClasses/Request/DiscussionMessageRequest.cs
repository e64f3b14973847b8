/*
 * Request body carrying a discussion message's ids (user, category, subcategory, TDefId, custom
 * discussion, MsgId), its text, and the IsRespond and Flag markers.
 */
namespace DaldaRex.ApiClasses.Request
{
    public class DiscussionMessageRequest
    {
        public long Id { get; set; }

        public string UserId { get; set; }

        public int CatId { get; set; }

        public int SubCatId { get; set; }

        public int TDefId { get; set; }

        public int CustomDiscussionId { get; set; }

        public string Message { get; set; }

        public bool IsRespond { get; set; }

        public long MsgId { get; set; }

        public bool Flag { get; set; }
    }
}
