using DaldaRex.CommonHelper;

namespace DaldaRex.Models
{
    /// <summary>
    /// One answer option for a test question, bound to a view. Id, TDefQId, TextACode,
    /// CheckAnswerImage and the two commands raise PropertyChanged through ObservableObject
    /// whenever they are set, even to the same value. TextAnswer, Logo and IsAnswer are plain
    /// properties, so changing them after binding does not update the view.
    /// </summary>
    public class TestQuestionAnsModel:ObservableObject
    {
        private int id;
        public int Id {
            get
                {
                return id;
            }
            set
            {
                id = value;
                // The string must match the property name exactly, or bound views will not update.
                OnPropertyChanged("Id");
            }
        }

        private int tDefQId;
        public int TDefQId
        {
            get
            {
                return tDefQId;
            }
            set
            {
                tDefQId = value;
                OnPropertyChanged("TDefQId");
            }
        }

        private string textACode;
        public string TextACode
        {
            get
            {
                return textACode;
            }
            set
            {
                textACode = value;
                OnPropertyChanged("TextACode");
            }
        }
        public string TextAnswer { get; set; }

        public string Logo { get; set; }

        public bool IsAnswer { get; set; }

        private string checkAnswerImage;
        public string CheckAnswerImage
        {
            get
            {
                return this.checkAnswerImage;
            }
            set
            {
                this.checkAnswerImage = value;
                this.OnPropertyChanged("CheckAnswerImage");
            }
        }

        /// <summary>
        /// Because the commands notify when set, a view bound before they are assigned still picks
        /// them up.
        /// </summary>
        private Xamarin.Forms.Command answerImageCommand;
        public Xamarin.Forms.Command AnswerImageCommand
        {
            get
            {
                return this.answerImageCommand;
            }
            set
            {
                this.answerImageCommand = value;
                this.OnPropertyChanged("AnswerImageCommand");
            }
        }

        private Xamarin.Forms.Command answerNavigateCommand;
        public Xamarin.Forms.Command AnswerNavigateCommand
        {
            get
            {
                return this.answerNavigateCommand;
            }
            set
            {
                this.answerNavigateCommand = value;
                this.OnPropertyChanged("AnswerNavigateCommand");
            }
        }

    }
}
