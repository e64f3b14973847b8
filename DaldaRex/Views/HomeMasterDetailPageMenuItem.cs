/*
 * Holds one menu entry's display data, target type, icon, a count and two visibility flags;
 * setters that call the inherited OnPropertyChanged announce each assignment to observers.
 */
using DaldaRex.CommonHelper;

namespace DaldaRex.Views
{
    public class HomeMasterDetailPageMenuItem : ObservableObject
    {
        private string name;
        private string title;
        private int inviteCount;
        private bool isVisibleInviteCount;
        private bool isVisibleVersionNo;
        public HomeMasterDetailPageMenuItem()
        {
        }
        public int Id { get; set; }
        public string Title
        {
            get => title; set
            {
                title = value;
                // OnPropertyChanged runs on every assignment, even when the new value equals the
                // old one.
                OnPropertyChanged(nameof(Title));
            }
        }
        public string Name
        {
            get => name; set
            {
                name = value;
                OnPropertyChanged(nameof(Name));
            }
        }
        /// <summary>
        /// Unlike the other properties, Id, TargetType and Icon are plain auto-properties that
        /// never call OnPropertyChanged, so later changes to them are not announced.
        /// </summary>
        public System.Type TargetType { get; set; }

        public string Icon { get; set; }
        /// <summary>
        /// InviteCount is stored as given with no range check, and nothing here links it to
        /// IsVisibleInviteCount, so callers set each one separately.
        /// </summary>
        public int InviteCount
        {
            get => inviteCount; set
            {
                inviteCount = value;
                OnPropertyChanged(nameof(InviteCount));
            }
        }
        public bool IsVisibleInviteCount
        {
            get { return isVisibleInviteCount; }
            set { isVisibleInviteCount = value; OnPropertyChanged(nameof(IsVisibleInviteCount)); }
        }

        public bool IsVisibleVersionNo
        {
            get { return isVisibleVersionNo; }
            set { isVisibleVersionNo = value; OnPropertyChanged(nameof(IsVisibleVersionNo)); }
        }
    }
}
