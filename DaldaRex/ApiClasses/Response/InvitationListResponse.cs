/*
 * Invitation list reply; the code and message bind by property name, and the list binds to the
 * "invitationListModels" key.
 */
using System.Collections.Generic;
using DaldaRex.Models;
using Newtonsoft.Json;

namespace DaldaRex.ApiClasses.Response
{
    public class InvitationListResponse
    {
        public string ResponseCode { get; set; }

        public string ResponseMessage { get; set; }
        [JsonProperty(PropertyName ="invitationListModels")]
        public List<InvitationListModel> InvitationListModels { get; set; }
    }
}
