/*
 * Bindable subcategory item read from JSON. JsonProperty attributes map its lowercase JSON names,
 * and it also carries the Commands that a list cell binds to.
 */
using System;
using Newtonsoft.Json;
namespace DaldaRex.ApiClasses.Response
{
    public class SubCategoryList : DaldaRex.CommonHelper.ObservableObject
    {
        [JsonProperty(PropertyName = "id")]
        public int Id { get; set; }

        /// <summary>
        /// Typed as Object so that whatever JSON value arrives is accepted without conversion.
        /// </summary>
        [JsonProperty(PropertyName = "catId")]
        public Object CatId { get; set; }

        [JsonProperty(PropertyName = "subCatName")]
        public string SubCatName { get; set; }

        [JsonProperty(PropertyName = "subCatCode")]
        public Object SubCatCode { get; set; }

        [JsonProperty(PropertyName = "logoName")]
        public string LogoName { get; set; }

        /// <summary>
        /// The attribute sits on the private field, so Json.NET fills favIcon directly and the
        /// setter's OnPropertyChanged does not fire during deserialization. Later assignments
        /// through FavIcon do raise the notification.
        /// </summary>
        [JsonProperty(PropertyName = "favIcon")]
        private string favIcon;
        public string FavIcon
        {
            get
            {
                return this.favIcon;
            }
            set
            {
                this.favIcon = value;
                OnPropertyChanged("FavIcon");
            }
        }

        [JsonProperty(PropertyName = "isFlag")]
        public bool IsFlag { get; set; }

        public int FavEnable { get; set; }
        
        public Xamarin.Forms.Command SubCategoryCommand { get; set; }
        public Xamarin.Forms.Command SubCategoryDiscussionCommand { get; set; }
        public Xamarin.Forms.Command FavorateCommand { get; set; }
    }
}
