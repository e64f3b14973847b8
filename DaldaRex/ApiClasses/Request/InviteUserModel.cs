/*
 * One invitation entry: category, subcategory, TDefId and custom discussion ids, plus
 * InvitationUserId and SignId.
 */
namespace DaldaRex.ApiClasses.Request
{
    public class InviteUserModel
    {
        public int CatId { get; set; }

        public int SubCatId { get; set; }

        public int TDefId { get; set; }

        public long CustomDiscussionId { get; set; }

        public string InvitationUserId { get; set; }

        public string SignId { get; set; }
    }
}
