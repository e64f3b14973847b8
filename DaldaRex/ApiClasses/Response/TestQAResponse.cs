/*
 * Question data for a test: each TestQAResponse is one question with its code, logo and
 * QuestionType number, and it owns its answer options in TestQaLists. TestQuestionAns maps
 * camel-case keys explicitly, and IsAnswer is false when its key is missing.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace DaldaRex.ApiClasses.Response
{
    public class TestQAResponse
    {
        public int Id { get; set; }
        public int TDefId { get; set; }
        public string TQuestion { get; set; }
        public string TCode { get; set; }
        public string Logo { get; set; }
        public int QuestionType { get; set; }
        /// <summary>
        /// Null when a question arrives without an options key.
        /// </summary>
        public List<TestQuestionAns> TestQaLists { get; set; }
    }

    public class TestQuestionAns
    {
        [JsonProperty(PropertyName = "id")]
        public int Id { get; set; }
        [JsonProperty(PropertyName = "tDefQId")]
        public int TDefQId { get; set; }
        [JsonProperty(PropertyName = "textACode")]
        public string TextACode { get; set; }
        [JsonProperty(PropertyName = "textAnswer")]
        public string TextAnswer { get; set; }
        [JsonProperty(PropertyName = "logo")]
        public string Logo { get; set; }
        [JsonProperty(PropertyName = "isAnswer")]
        public bool IsAnswer { get; set; }
    }
}
