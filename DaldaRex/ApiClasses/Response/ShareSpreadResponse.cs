/*
 * Reply carrying one SpreadModel in Spreads along with status strings; Spreads stays null when the
 * key is absent.
 */
using DaldaRex.Models;
using DaldaRex.Resources;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace DaldaRex.ApiClasses.Response
{
    public class ShareSpreadResponse
    {
        public string ResponseCode { get; set; }

        public string ResponseMessage { get; set; }

        public SpreadModel Spreads { get; set; }
    }
}
