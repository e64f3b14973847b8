/*
 * Test reply holding status strings and the question list under "testQuestionModels"; each
 * question carries its own answer options.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace DaldaRex.ApiClasses.Response
{
    public class TestResponse
    {
        public string ResponseCode { get; set; }
        public string ResponseMessage { get; set; }
        [JsonProperty(PropertyName = "testQuestionModels")]
        public List<TestQAResponse> TestQuestionModels { get; set; }
    }
}
