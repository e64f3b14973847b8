/*
 * Data shapes for tests. TestDefModel maps a test definition from camelCase JSON through
 * Newtonsoft attributes and carries three extra display fields that have no attribute. TestQAModel
 * holds one question with up to four answers, each given as an id, text and logo.
 */
using Newtonsoft.Json;

namespace DaldaRex.Models
{
   public class TestDefModel
    {
        /// <summary>
        /// Without JsonProperty, Newtonsoft still fills these from JSON keys that match the
        /// property name, ignoring case.
        /// </summary>
        public string TopTest { get; set; }

        public string Icon { get; set; }

        public string NavIcon { get; set; }

        [JsonProperty(PropertyName = "id")]
        public int Id { get; set; }

        [JsonProperty(PropertyName = "subCatId")]
        public int SubCatId { get; set; }

        [JsonProperty(PropertyName = "testName")]
        public string TestName { get; set; }

        [JsonProperty(PropertyName = "testCode")]
        public string TestCode { get; set; }

        [JsonProperty(PropertyName = "logoName")]
        public string LogoName { get; set; }

        [JsonProperty(PropertyName = "favEnable")]
        public int FavEnable { get; set; }
    }

    public class TestQAModel
    {
        public int Id { get; set; }

        public string QuestionName { get; set; }

        public int AnswerIdOne { get; set; }

        public string AnswerTextOne { get; set; }

        public string AnswerLogoOne { get; set; }

        public int AnswerIdTwo { get; set; }

        public string AnswerTextTwo { get; set; }

        public string AnswerLogoTwo { get; set; }

        /// <summary>
        /// The answer slots use the suffixes One, Two, Third and Four, and are not declared in slot
        /// order.
        /// </summary>
        public int AnswerIdThird { get; set; }

        public int AnswerIdFour { get; set; }

        public string AnswerTextThird { get; set; }

        public string AnswerLogoThird { get; set; }

        public string AnswerTextFour { get; set; }

        public string AnswerLogoFour { get; set; }
    }
}
