using System;
using DaldaRex.Models;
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
        /// A binary or quatro answer tap (parameter 1 to 4) is handed to EditCommand as that answer.
        /// </summary>
        void Answer_Tapped(object sender, EventArgs e)
        {
            int[] answerIds = { tVM.TestQAModel.AnswerIdOne, tVM.TestQAModel.AnswerIdTwo, tVM.TestQAModel.AnswerIdThird, tVM.TestQAModel.AnswerIdFour };
            tVM.EditCommand.Execute(new TestQuestionAnsModel { Id = answerIds[Convert.ToInt32(((TappedEventArgs)e).Parameter) - 1] });
        }
    }
}
