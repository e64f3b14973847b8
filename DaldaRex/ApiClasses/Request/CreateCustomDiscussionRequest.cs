/*
 * Request body holding a discussion name, the SignId and the InviteUserModel list, sent together.
 */
using System.Collections.Generic;

namespace DaldaRex.ApiClasses.Request
{
    public class CreateCustomDiscussionRequest
    {
        public string DiscussionName { get; set; }

        public string SignId { get; set; }

        public List<InviteUserModel> InviteUserModels { get; set; }
    }
}
