/*
 * Menu discussion list reply; its lower-case property names serve directly as the JSON keys, with
 * no attributes.
 */
using System.Collections.Generic;
using DaldaRex.Models;
using Newtonsoft.Json;

namespace DaldaRex.ApiClasses.Response
{
    public class MenuDiscussionResponse
    {
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public List<MenuDiscussionModel> menuDiscussionModels { get; set; }
    }
}
