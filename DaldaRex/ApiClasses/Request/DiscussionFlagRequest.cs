/*
 * Request body for flagging a discussion message. Unlike its plain sibling request classes, it
 * derives from ObservableObject, so a bound view refreshes when IsRespond changes.
 */
namespace DaldaRex.ApiClasses.Request
{
    public class DiscussionFlagRequest: DaldaRex.CommonHelper.ObservableObject
    {
        public long MsgId { get; set; }
        public bool Flag { get; set; }
        public string SignId { get; set; }

        private bool isRespond;
        public bool IsRespond
        {
            get { return this.isRespond; }
            set {
                this.isRespond = value;
                OnPropertyChanged("IsRespond");
                 }
        }
    }
}
