/*
 * Holds a status and a list of BlockUserModel entries; no attributes rename anything, so the
 * property names serve as the JSON keys.
 */
using System.Collections.Generic;
using DaldaRex.Models;

namespace DaldaRex.ApiClasses.Response
{
    public class BlockUsersResponse
    {
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public List<BlockUserModel> blockUserModels { get; set; }
    }
}
