using System;
using DaldaRex.CommonHelper;
using DaldaRex.Models;
using DaldaRex.Repository;
using DaldaRex.Resources;
using DaldaRex.ViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DaldaRex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TestView : ContentPage
    {
        public static int DefId;
        public static int iCount;
        readonly int defId;
        int leftAt;

        public TestView(int defId)
        {
            // Both are read by the view model that InitializeComponent creates.
            DefId = this.defId = defId;
            iCount = 0;
            InitializeComponent();
        }

        /// <summary>
        /// A test page opened over this one sets the statics for its own test, so they are set back
        /// when this page shows again.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            DefId = defId;
            iCount = leftAt;
            TestViewModel.SelectQuesAnsId = tVM.TestQAModel.Id;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            leftAt = iCount;
        }

        /// <summary>
        /// A binary or quatro answer tap (parameter 1 to 4): stored like EditCommand stores a list answer, then next or submit.
        /// </summary>
        void Answer_Tapped(object sender, EventArgs e)
        {
            try
            {
                if (!tVM.IsProcessStart)
                {
                    tVM.IsProcessStart = true;
                    if (tVM.IsSkip)
                    {
                        int[] answerIds = { tVM.TestQAModel.AnswerIdOne, tVM.TestQAModel.AnswerIdTwo, tVM.TestQAModel.AnswerIdThird, tVM.TestQAModel.AnswerIdFour };
                        tVM.InsertUpdateTestSummary(new TestSummaryDetails
                        {
                            QId = TestViewModel.SelectQuesAnsId,
                            AnsId = answerIds[Convert.ToInt32(((TappedEventArgs)e).Parameter) - 1],
                            UserId = new SignInRepository().GetSignInDetail().Id,
                            DateTime = DateTime.Now.ToString(Resource.yyyymmdd),
                            IsAnswer = true
                        });
                    }
                    iCount++;
                    if (tVM.count > iCount)
                    {
                        tVM.DisplayQAByIndex(iCount);
                    }
                    else
                    {
                        tVM.SubmitTestSummaryDetails();
                    }
                    tVM.IsProcessStart = false;
                }
            }
            catch (Exception ex)
            {
                Utility.GlobalError(ex);
                tVM.IsProcessStart = false;
            }
        }
    }
}
