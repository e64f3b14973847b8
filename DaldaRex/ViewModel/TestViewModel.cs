/*
 * Loads one test's questions from the server for the signed-in user and shows them one at a time.
 * Each question appears in one of three layouts: a two-answer grid, a four-answer grid or a
 * scrolling answer list, with an error state for any other shape. GetQuestionAnswerById must fill
 * testQAResponse and count before DisplayQAByIndex, EditCommand or SkipQuestionAnswer can move
 * through it. The position in the test is kept in the static TestView.iCount. A chosen answer is
 * saved in the local test-summary store through InsertUpdateTestSummary. When the index passes the
 * last question, SubmitTestSummaryDetails posts the answered entries and opens the completion
 * view. The remaining commands handle sharing to Facebook or Twitter, copying a share link, image
 * pop-ups and navigation.
 */
using DaldaRex.ApiClasses.Concreate;
using DaldaRex.ApiClasses.Response;
using DaldaRex.CommonHelper;
using DaldaRex.Models;
using DaldaRex.Repository;
using DaldaRex.Resources;
using DaldaRex.Views;
using Newtonsoft.Json;
using Plugin.FacebookClient;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace DaldaRex.ViewModel
{
    /// <summary>
    /// TestView ViewModel 
    /// </summary>
    public class TestViewModel : BaseTestViewModel
    {
        #region Private Members

        /// <summary>
        /// Used once, in the constructor, to read the stored sign-in record that supplies the user
        /// id and token.
        /// </summary>
        private ISignInRepository signInRepository;
        /// <summary>
        /// Shared API client taken from ServiceApi.Instance. It carries every GET and POST this
        /// view model makes.
        /// </summary>
        private ServiceApi serviceApi;
        /// <summary>
        /// Local store of per-question answers. InsertUpdateTestSummary writes to it,
        /// SubmitTestSummaryDetails reads it and DropTestSummary empties it after a successful
        /// submit.
        /// </summary>
        private ITestSumRepository testSumRepository;
        /// <summary>
        /// All questions of the current test, in server order; indexes into this list match
        /// TestView.iCount.
        /// </summary>
        public List<TestQAResponse> testQAResponse;
        /// <summary>
        /// Number of loaded questions. A question is shown only while count is greater than
        /// TestView.iCount; otherwise the test is submitted.
        /// </summary>
        public int count;
        /// <summary>
        /// Display offset for question numbers. GetQuestionAnswerById resets it to 0 and sets it to
        /// 1 once questions arrive, so index 2 is labelled "3.".
        /// </summary>
        public static int number;
        /// <summary>
        /// True only when the stored sign-in record has a non-empty token. It is passed with every
        /// request so the client knows whether to send the token.
        /// </summary>
        private bool isHeader;
        /// <summary>
        /// Sign-in record read in the constructor; its Id is part of the question URL and the share
        /// URL.
        /// </summary>
        private SignInUser signInfo;

        /// <summary>
        /// Selected the Question answer Id
        /// </summary>
        public static int SelectQuesAnsId;
        /// <summary>
        /// Scratch holder for the check-mark image of the list answer being built in the loops
        /// below.
        /// </summary>
        private string checkImage;
        /// <summary>
        /// Stays empty when the user has no token, in which case isHeader also stays false.
        /// </summary>
        private string token = string.Empty;
        #endregion

        #region public Members
        /// <summary>
        /// EditCommand for List Answer
        /// </summary>
        public Command<TestQuestionAnsModel> EditCommand { get; set; }
        #endregion

        #region Public Constructor
        /// <summary>
        /// TestViewModel
        /// </summary>
        public TestViewModel()
        {
            // The order matters here. EditCommand is created first so the view can bind to it. The
            // repositories and signInfo must exist before GetQuestionAnswerById runs, because that
            // method reads signInfo.Id.
            try
            {
                this.TapAnswerNavigateCommand();
                serviceApi = ServiceApi.Instance;
                this.IsToggled = true;
                this.IsVisibleError = false;

                signInRepository = new SignInRepository();
                testSumRepository = new TestSumRepository();
                testQAResponse = new List<TestQAResponse>();
                GetAnswerList = new ObservableCollection<TestQuestionAnsModel>();
                TestQAModel = new TestQAModel();
                this.HeaderLogo = Constants.HEADERLOGO;
                // If the stored record is null, the next line throws and the catch below reports
                // the error, so no questions are requested.
                this.signInfo = signInRepository.GetSignInDetail();
                if (!string.IsNullOrEmpty(signInfo.Token))
                {
                    token = signInfo.Token;
                    isHeader = true;
                }
                // The returned task is not awaited, so the constructor returns before the
                // questions arrive and IsBusy marks the load in progress.
                GetQuestionAnswerById(TestView.DefId, token, isHeader);

            }
            catch (Exception ex)
            {
                Utility.GlobalError(ex);
            }
        }
        #endregion

        #region Commands
        private Command backCommand;
        /// <summary>
        /// Created lazily and reused. It closes the modal page only when the network is reachable;
        /// otherwise it shows the no-connection alert and leaves the page open.
        /// </summary>
        public Command BackCommand
        {
            get
            {
                return backCommand ?? (backCommand = new Command(async () =>
                {
                    try
                    {
                        if (DaldaRex.CommonHelper.Utility.IsNetworkAvailablity())
                        {
                            await Application.Current.MainPage.Navigation.PopModalAsync();
                        }
                        else
                        {
                            await Application.Current.MainPage.DisplayAlert(DaldaRex.Resources.Resource.ALERT, DaldaRex.Resources.Resource.NO_CONNECTION, DaldaRex.Resources.Resource.CANCEL);
                        }
                    }
                    catch (Exception ex)
                    {
                        Utility.GlobalError(ex);
                    }

                }));
            }
        }
        #endregion

        #region Method

        /// <summary>
        /// GetQuestionAnswerById - Get Question Answers for testview
        /// </summary>
        /// <returns>Task</returns>
        public async Task GetQuestionAnswerById(int id, string token, bool isHeader)
        {
            // Loads every question of test id for the signed-in user, then fills the first
            // question into the bound properties. It uses the same branching as DisplayQAByIndex
            // but does not clear earlier check marks first. IsBusy is cleared on both the success
            // and the exception path.
            try
            {
                GC.Collect();
                this.IsBusy = true;
                number = 0;
                // The URL is the API base, then the user id, a slash and the test id. For user 7
                // and test 12 it ends in "7/12".
                var requestUrl = ApiURL.GetQuestionAnswerbyId + this.signInfo.Id + "/" + id;

                string response = await serviceApi.GetRequest(requestUrl, isHeader, token);
                // A null or malformed response makes deserialization or the property access below
                // throw, which sends control to the catch block.
                TestResponse responses = JsonConvert.DeserializeObject<TestResponse>(response);
                if (responses.TestQuestionModels != null && responses.TestQuestionModels.Count > 0)
                {
                    // Runs only when at least one question exists, so number becomes 1 and the
                    // first label reads "1.".
                    number = number + 1;
                    testQAResponse = responses.TestQuestionModels;
                    // IsSkip is set to false if any answer of any question already has IsAnswer
                    // true. EditCommand then stops writing new summaries for the whole test.
                    foreach (var test in testQAResponse)
                    {
                        foreach (var answer in test.TestQaLists)
                        {
                            if (answer.IsAnswer == true)
                                IsSkip = false;
                        }
                    }
                    // Fixes the upper bound used by EditCommand and SkipQuestionAnswer. With 3
                    // questions, indexes 1 and 2 are shown and the move past index 2 submits.
                    count = testQAResponse.Count;
                    TestQAModel.Id = testQAResponse[0].Id;
                    // Publishes the current question id statically so EditCommand can store it as
                    // QId.
                    SelectQuesAnsId = TestQAModel.Id;
                    QuestionName = number.ToString() + "." + testQAResponse[0].TQuestion;
                    // A logo containing the no-image URL is treated the same as a missing logo,
                    // and the question image is hidden.
                    if (!string.IsNullOrEmpty(testQAResponse[0].Logo))
                    {
                        if (testQAResponse[0].Logo.Contains(Constants.NoImageURL))
                            IsImageVisible = false;
                        else
                        {
                            TestQuestionLogo = testQAResponse[0].Logo;
                            IsImageVisible = true;
                        }
                    }
                    else
                        IsImageVisible = false;
                    // The layout is chosen by both answer count and type. A Binary question needs
                    // exactly 2 answers and a Quatro question exactly 4. Anything else falls
                    // through to the type-1 list check and, failing that, to the error state.
                    if (testQAResponse[0].TestQaLists.Count == 2 && testQAResponse[0].QuestionType == (int)CommonHelper.QuestionType.Binary)
                    {

                        AnsGridVisiable = true;
                        AnsListVisible = false;
                        QuatroAnsGridVisiable = false;
                        IsSwipeBinaryImageVisible = true;
                        IsSwipeQuatroImageVisible = false;
                        SwipeImage = Constants.BINARYSWIPE;
                        this.QuestionType = testQAResponse[0].QuestionType;
                        // Answer ids go into TestQAModel, while text and logo go into the bound
                        // properties. The text is prefixed with the localized ONE or TWO label.
                        TestQAModel.AnswerIdOne = testQAResponse[0].TestQaLists[0].Id;
                        AnswerTextOne = Resource.ONE + testQAResponse[0].TestQaLists[0].TextAnswer;
                        AnswerLogoOne = testQAResponse[0].TestQaLists[0].Logo;

                        TestQAModel.AnswerIdTwo = testQAResponse[0].TestQaLists[1].Id;
                        AnswerTextTwo = Resource.TWO + testQAResponse[0].TestQaLists[1].TextAnswer;
                        AnswerLogoTwo = testQAResponse[0].TestQaLists[1].Logo;
                        // A check mark is shown only for answers already flagged IsAnswer. Those
                        // not flagged leave their check image unchanged.
                        if (testQAResponse[0].TestQaLists[0].IsAnswer == true)
                            CheckFisrtImage = Constants.CHECKMARK;
                        if (testQAResponse[0].TestQaLists[1].IsAnswer == true)
                            CheckSecImage = Constants.CHECKMARK;
                    }
                    else if (testQAResponse[0].TestQaLists.Count == 4 && testQAResponse[0].QuestionType == (int)CommonHelper.QuestionType.Quatro)
                    {

                        // The four-answer layout shows its own swipe hint. SwipeImage is not set
                        // here, so it keeps whatever value it already had.
                        AnsGridVisiable = false;
                        AnsListVisible = false;
                        QuatroAnsGridVisiable = true;
                        IsSwipeBinaryImageVisible = false;
                        IsSwipeQuatroImageVisible = true;
                        this.QuestionType = testQAResponse[0].QuestionType;
                        TestQAModel.AnswerIdOne = testQAResponse[0].TestQaLists[0].Id;
                        AnswerTextOne = Resource.ONE+testQAResponse[0].TestQaLists[0].TextAnswer;
                        AnswerLogoOne = testQAResponse[0].TestQaLists[0].Logo;

                        TestQAModel.AnswerIdTwo = testQAResponse[0].TestQaLists[1].Id;
                        AnswerTextTwo = Resource.TWO+testQAResponse[0].TestQaLists[1].TextAnswer;
                        AnswerLogoTwo = testQAResponse[0].TestQaLists[1].Logo;

                        TestQAModel.AnswerIdThird = testQAResponse[0].TestQaLists[2].Id;
                        AnswerTextThird = Resource.THREE+testQAResponse[0].TestQaLists[2].TextAnswer;
                        AnswerLogoThird = testQAResponse[0].TestQaLists[2].Logo;

                        TestQAModel.AnswerIdFour = testQAResponse[0].TestQaLists[3].Id;
                        AnswerTextFour = Resource.FOUR+testQAResponse[0].TestQaLists[3].TextAnswer;
                        AnswerLogoFour = testQAResponse[0].TestQaLists[3].Logo;

                        if (testQAResponse[0].TestQaLists[0].IsAnswer == true)
                            CheckFisrtImage = Constants.CHECKMARK;
                        if (testQAResponse[0].TestQaLists[1].IsAnswer == true)
                            CheckSecImage = Constants.CHECKMARK;
                        if (testQAResponse[0].TestQaLists[2].IsAnswer == true)
                            CheckThirdImage = Constants.CHECKMARK;
                        if (testQAResponse[0].TestQaLists[3].IsAnswer == true)
                            CheckFourImage = Constants.CHECKMARK;
                    }
                    else if (testQAResponse[0].QuestionType == 1)
                    {
                        // Type 1 uses the list layout, which takes any number of answers,
                        // including zero.
                        AnsGridVisiable = false;
                        AnsListVisible = true;
                        QuatroAnsGridVisiable = false;
                        IsSwipeBinaryImageVisible = false;
                        IsSwipeQuatroImageVisible = false;
                        // A new collection is assigned rather than the old one cleared, so the
                        // bound list gets the new instance through its property.
                        GetAnswerList = new ObservableCollection<TestQuestionAnsModel>();
                        // Answers are labelled from 1 in list order. The second answer "Yes"
                        // becomes "A2. Yes".
                        int i = 1;
                        foreach (var answerList in testQAResponse[0].TestQaLists)
                        {
                            // The check image is null for an unanswered item, so only answered
                            // rows show a mark.
                            checkImage = CheckAnswer(answerList.IsAnswer);
                            GetAnswerList.Add(new TestQuestionAnsModel
                            {
                                Id = answerList.Id,
                                IsAnswer = answerList.IsAnswer,
                                Logo = answerList.Logo,
                                TDefQId = answerList.TDefQId,
                                TextACode = answerList.TextACode,
                                TextAnswer = "A" + i.ToString() + ". " + answerList.TextAnswer,
                                AnswerImageCommand = TapAnswerImageCommand,
                                CheckAnswerImage = checkImage

                            });

                            i++;
                        }
                    }
                    else
                    {
                        // The question shape matched no layout, so all answer areas are hidden and
                        // the message is shown. IsSkip is cleared as well.
                        NoAnsErrorMsg = DaldaRex.Resources.Resource.NO_ANSWER_FOR_QUESTION;
                        NoAnsErrorMsgVisible = true;
                        AnsGridVisiable = false;
                        AnsListVisible = false;
                        QuatroAnsGridVisiable = false;
                        IsSwipeBinaryImageVisible = false;
                        IsSwipeQuatroImageVisible = false;
                        SwipeImage = null;
                        IsSkip = false;
                    }
                }
                else
                {
                    // The server returned no questions. The message goes into the question title,
                    // and count and number keep their earlier values.
                    QuestionName = DaldaRex.Resources.Resource.NO_ANSWER_AVAILABLE;
                    NoAnsErrorMsgVisible = false;
                    AnsGridVisiable = false;
                    AnsListVisible = false;
                    QuatroAnsGridVisiable = false;
                    IsSwipeBinaryImageVisible = false;
                    IsSwipeQuatroImageVisible = false;
                    SwipeImage = null;
                    IsSkip = false;
                }
                this.IsBusy = false;
            }
            catch (Exception ex)
            {
                this.IsBusy = false;
                Utility.GlobalError(ex);
            }
        }

        /// <summary>
        /// Shows the question at index in testQAResponse, with the same layout rules as
        /// GetQuestionAnswerById. The caller must make sure index is below count. An index out of
        /// range throws inside the method and is reported by its catch block, and the bound
        /// properties stay partly updated.
        /// </summary>
        public async Task DisplayQAByIndex(int index)
        {
            try
            {
                // All four check marks are cleared first, so a mark from the previous question
                // never carries over to this one.
                CheckFisrtImage = string.Empty;
                CheckSecImage = string.Empty;
                CheckThirdImage = string.Empty;
                CheckFourImage = string.Empty;
                NoAnsErrorMsgVisible = false;

                TestQAModel.Id = testQAResponse[index].Id;
                TestViewModel.SelectQuesAnsId = TestQAModel.Id;
                // The label adds the base offset to the index: with number 1 and index 3 it shows
                // "4.".
                QuestionName = (number + index).ToString() + "." + testQAResponse[index].TQuestion;

                if (!string.IsNullOrEmpty(testQAResponse[index].Logo))
                {
                    if (testQAResponse[index].Logo.Contains(DaldaRex.CommonHelper.Constants.NoImageURL))
                        IsImageVisible = false;
                    else
                    {
                        TestQuestionLogo = testQAResponse[index].Logo;
                        IsImageVisible = true;
                    }
                }
                else
                    IsImageVisible = false;
                // Same order of checks as the first load: a 2-answer Binary, then a 4-answer
                // Quatro, then type 1 as a list, otherwise the error state.
                if ((testQAResponse[index].TestQaLists.Count == 2 && testQAResponse[index].QuestionType == (int)CommonHelper.QuestionType.Binary))
                {
                    AnsGridVisiable = true;
                    AnsListVisible = false;
                    QuatroAnsGridVisiable = false;
                    IsSwipeQuatroImageVisible = false;
                    IsSwipeBinaryImageVisible = true;
                    SwipeImage = DaldaRex.CommonHelper.Constants.BINARYSWIPE;
                    this.QuestionType = testQAResponse[index].QuestionType;

                    TestQAModel.AnswerIdOne = testQAResponse[index].TestQaLists[0].Id;
                    AnswerTextOne = DaldaRex.Resources.Resource.ONE + testQAResponse[index].TestQaLists[0].TextAnswer;
                    AnswerLogoOne = testQAResponse[index].TestQaLists[0].Logo;

                    TestQAModel.AnswerIdTwo = testQAResponse[index].TestQaLists[1].Id;
                    AnswerTextTwo = DaldaRex.Resources.Resource.TWO + testQAResponse[index].TestQaLists[1].TextAnswer;
                    AnswerLogoTwo = testQAResponse[index].TestQaLists[1].Logo;
                    if (testQAResponse[index].TestQaLists[0].IsAnswer == true)
                        CheckFisrtImage = DaldaRex.CommonHelper.Constants.CHECKMARK;
                    if (testQAResponse[index].TestQaLists[1].IsAnswer == true)
                        CheckSecImage = DaldaRex.CommonHelper.Constants.CHECKMARK;
                }
                else if ((testQAResponse[index].TestQaLists.Count == 4 && testQAResponse[index].QuestionType == (int)CommonHelper.QuestionType.Quatro))
                {

                    // Unlike the binary branch, this one does not set SwipeImage.
                    AnsGridVisiable = false;
                    AnsListVisible = false;
                    QuatroAnsGridVisiable = true;
                    IsSwipeBinaryImageVisible = false;
                    IsSwipeQuatroImageVisible = true;
                   

                    this.QuestionType = testQAResponse[index].QuestionType;
                    TestQAModel.AnswerIdOne = testQAResponse[index].TestQaLists[0].Id;
                    AnswerTextOne = DaldaRex.Resources.Resource.ONE + testQAResponse[index].TestQaLists[0].TextAnswer;
                    AnswerLogoOne = testQAResponse[index].TestQaLists[0].Logo;

                    TestQAModel.AnswerIdTwo = testQAResponse[index].TestQaLists[1].Id;
                    AnswerTextTwo = DaldaRex.Resources.Resource.TWO + testQAResponse[index].TestQaLists[1].TextAnswer;
                    AnswerLogoTwo = testQAResponse[index].TestQaLists[1].Logo;

                    TestQAModel.AnswerIdThird = testQAResponse[index].TestQaLists[2].Id;
                    AnswerTextThird = DaldaRex.Resources.Resource.THREE + testQAResponse[index].TestQaLists[2].TextAnswer;
                    AnswerLogoThird = testQAResponse[index].TestQaLists[2].Logo;

                    TestQAModel.AnswerIdFour = testQAResponse[index].TestQaLists[3].Id;
                    AnswerTextFour = DaldaRex.Resources.Resource.FOUR + testQAResponse[index].TestQaLists[3].TextAnswer;
                    AnswerLogoFour = testQAResponse[index].TestQaLists[3].Logo;
                    if (testQAResponse[index].TestQaLists[0].IsAnswer == true)
                        CheckFisrtImage = DaldaRex.CommonHelper.Constants.CHECKMARK;
                    if (testQAResponse[index].TestQaLists[1].IsAnswer == true)
                        CheckSecImage = DaldaRex.CommonHelper.Constants.CHECKMARK;
                    if (testQAResponse[index].TestQaLists[2].IsAnswer == true)
                        CheckThirdImage = DaldaRex.CommonHelper.Constants.CHECKMARK;
                    if (testQAResponse[index].TestQaLists[3].IsAnswer == true)
                        CheckFourImage = DaldaRex.CommonHelper.Constants.CHECKMARK;
                }
                else if (testQAResponse[index].QuestionType == 1)
                {
                    AnsGridVisiable = false;
                    AnsListVisible = true;
                    QuatroAnsGridVisiable = false;
                    IsSwipeBinaryImageVisible = false;
                    IsSwipeQuatroImageVisible = false;
                    // Waits 50 ms before the answer list is replaced.
                    await Task.Delay(50);
                    GetAnswerList = new ObservableCollection<TestQuestionAnsModel>();
                    int i = 1;
                    foreach (var answerList in testQAResponse[index].TestQaLists)
                    {
                        checkImage = CheckAnswer(answerList.IsAnswer);
                        GetAnswerList.Add(new TestQuestionAnsModel
                        {
                            Id = answerList.Id,
                            IsAnswer = answerList.IsAnswer,
                            Logo = answerList.Logo,
                            TDefQId = answerList.TDefQId,
                            TextACode = answerList.TextACode,
                            TextAnswer = "A" + i.ToString() + ". " + answerList.TextAnswer,
                            AnswerImageCommand = TapAnswerImageCommand,
                            CheckAnswerImage = checkImage

                        });

                        i++;
                    }

                }
                else
                {
                    // Unlike the first load, this error branch leaves IsSkip unchanged.
                    NoAnsErrorMsg = DaldaRex.Resources.Resource.NO_ANSWER_FOR_QUESTION;
                    NoAnsErrorMsgVisible = true;
                    AnsGridVisiable = false;
                    AnsListVisible = false;
                    QuatroAnsGridVisiable = false;
                    IsSwipeBinaryImageVisible = false;
                    IsSwipeQuatroImageVisible = false;
                    SwipeImage = null;

                }
            }
            catch (Exception ex)
            {
                Utility.GlobalError(ex);
                
            }
        }

        /// <summary>
        /// Upserts one answer into the local summary store, keyed by question id. A new QId is
        /// inserted and an existing one is updated, so each question keeps one entry. Only the
        /// first entry that matches is looked up. Errors from the repository are reported and not
        /// rethrown.
        /// </summary>
        public void InsertUpdateTestSummary(TestSummaryDetails testSummaryDetails)
        {
            try
            {
                var sumDetails = testSumRepository.GetTestSummary();
                // Find returns null when no stored entry has the same QId.
                TestSummaryDetails details = sumDetails.Find((TestSummaryDetails x) => x.QId == testSummaryDetails.QId);
                if (details == null)
                {
                    testSumRepository.InsertTestSummary(testSummaryDetails);
                }
                else
                {
                    testSumRepository.UpdateTestSummary(testSummaryDetails);
                }
            }
            catch (Exception ex)
            {
                Utility.GlobalError(ex);
            }
        }

        /// <summary>
        /// Posts every locally stored answer marked IsAnswer for the current test, then clears the
        /// store and opens the completion view. IsBusy stays true for the whole call and is reset
        /// on success, on a server failure and on exception.
        /// </summary>
        public async Task SubmitTestSummaryDetails()
        {
            try
            {
                this.IsBusy = true;
                await Task.Delay(TimeSpan.FromSeconds(0.2));
                List<TestSummaryModel> list = new List<TestSummaryModel>();
                List<TestSummaryDetails> testSummaryDetails = testSumRepository.GetTestSummary();
                // When the store returns null the list stays empty, and an empty JSON array is
                // still posted.
                if (testSummaryDetails!=null)
                {
                    foreach (var item in testSummaryDetails)
                    {
                        // Entries not marked IsAnswer are left out of the payload.
                        if (item.IsAnswer == true)
                        {
                            list.Add(new TestSummaryModel
                            {
                                UserId = item.UserId,
                                QId = item.QId,
                                AnsId = item.AnsId,
                                DateTime = item.DateTime,
                                TDefId = TestView.DefId,
                                IsAttended = item.IsAnswer
                            });
                        }
                    }
                }
                // Each entry is tagged with TestView.DefId, so all submitted answers belong to the
                // test currently shown.
                string request = JsonConvert.SerializeObject(list);
                // PostRequest takes the body, the URL, the token and then the header flag, which
                // is a different order from GetRequest.
                string response = await serviceApi.PostRequest(request, ApiURL.InsertTestSummary, token, isHeader);
                ApiClasses.Response.Responses responses = JsonConvert.DeserializeObject<ApiClasses.Response.Responses>(response);
                // Success is judged by the response code matching the localized SUCCESS_CODE.
                if (responses.ResponseCode == Resource.SUCCESS_CODE)
                {
                    // The store is dropped before navigation, so a later test starts with no old
                    // answers.
                    testSumRepository.DropTestSummary();
                    await Application.Current.MainPage.Navigation.PushModalAsync(new TestCompletionView(TestView.DefId));
                }
                else
                {
                    // On failure the server's own message is shown and the local answers are kept.
                    await Application.Current.MainPage.DisplayAlert(Resource.ALERT, responses.ResponseMessage, Resource.CANCEL);
                }
                this.IsBusy = false;
            }
            catch (Exception ex)
            {
                Utility.GlobalError(ex);
                this.IsBusy = false;
            }
        }
        #endregion

        #region Commands

        private Command shareHideCommand;
        public Command ShareHideCommand
        {

            get
            {
                // The getter builds a new Command on each read, without caching. Running it only
                // hides the share panel.
                return this.shareHideCommand = new Command(() =>
                {
                    IsVisibleShare = false;
                });
            }
        }

        private Command shareCommand;
        public Command ShareCommand
        {
            get
            {
                // Opens the share panel and clears SpreadText. An empty SpreadText makes
                // SpreadCommand and CopyLinkCommand fetch the server's spread text.
                return this.shareCommand ??(this.shareCommand = new Command(() =>
                {
                    IsVisibleShare = true;
                    SpreadText = string.Empty;
                    
                }));
            }
        }

        /// <summary>
        /// Shared the spread text and url to social networks(Facebook and twitter)
        /// </summary>
        private Command spreadCommand;
        /// <summary>
        /// The getter builds a new Command on each read. IsProcessStart stops a second tap from
        /// starting another share while one is running, and the finally block always resets it.
        /// </summary>
        public Command SpreadCommand
        {
            get
            {
                return this.spreadCommand = new Command(async () =>
                {
                    try
                    {
                        if (DaldaRex.CommonHelper.Utility.IsNetworkAvailablity())
                        {
                            if (!IsProcessStart)
                            {
                                IsProcessStart = true;
                                string spreadtext = string.Empty;
                                // Text that is empty or only whitespace is replaced by the spread
                                // text from the server. If that fetch fails, spreadtext becomes
                                // null.
                                if (string.IsNullOrEmpty(SpreadText.Trim()))
                                {
                                    var spreads = await GetSpreads(TestView.DefId);
                                    spreadtext = spreads?.SpreadText;
                                }
                                else
                                    spreadtext = SpreadText;

                                // The share link is built from the user id, the test id and the
                                // sign-in token. Uri throws if the returned string is not an
                                // absolute URI, and the catch below reports it.
                                Uri urlToShare = new Uri(await GetFacebookShareUrl(signInfo.Id,TestView.DefId, true, signInfo.Token));
                                // The switch values are compared case-insensitively with the
                                // localized on text. Facebook is checked first, so when both
                                // switches are on only Facebook is used.
                                if (FacebookSwitch.ToLower() == DaldaRex.Resources.Resource.SwitchOnText.ToLower())
                                {
                                    var content = new FacebookShareLinkContent(spreadtext, urlToShare, null, null, null, null);
                                    await CrossFacebookClient.Current.ShareAsync(content);
                                    IsVisibleShare = false;
                                }
                                else if (TwitterSwitch.ToLower() == DaldaRex.Resources.Resource.SwitchOnText.ToLower())
                                {
                                    // The Twitter share goes through the platform's registered
                                    // ITwitterShare service.
                                    await DependencyService.Get<DaldaRex.CommonHelper.ITwitterShare>().ShareContentOnSocialSites(DaldaRex.Resources.Resource.TwitterSetPackage, spreadtext, urlToShare);
                                    IsVisibleShare = false;
                                }
                                IsProcessStart = false;
                            }
                        }
                        else
                        {
                            IsProcessStart = false;
                            await Application.Current.MainPage.DisplayAlert(Resource.ALERT, Resource.NO_CONNECTION, Resource.CANCEL);
                        }
                    }
                    catch (Exception ex)
                    {
                        Utility.GlobalError(ex);
                    }
                    finally
                    {
                        // This runs on success, on the no-network path and after an exception, so
                        // the next tap is never blocked.
                        IsProcessStart = false;
                    }

                });
            }
        }

        /// <summary>
        /// Get Spread by def id and set the url for shared social networks urls with spreadtext
        /// </summary>
        public async Task<SpreadModel> GetSpreads(int defId)
        {
            SpreadModel spreads = null;
            try
            {
                // The URL is the spreads base with the test id appended; isHeader decides whether
                // signInfo.Token is sent.
                var requestUrl = ApiURL.GetSpreads + defId;
                string response = await serviceApi.GetRequest(requestUrl, isHeader, signInfo.Token);
                if (response != null)
                {
                    ShareSpreadResponse shareSpreadResponse = JsonConvert.DeserializeObject<ShareSpreadResponse>(response);
                    // Spreads is returned only on the success code. Any other code or a null
                    // response returns null.
                    if (shareSpreadResponse.ResponseCode == Resource.SUCCESS_CODE)
                    {
                        spreads = shareSpreadResponse.Spreads;                       
                        // The text is also stored in ConsoleSpreadText, which CopyLinkCommand
                        // reads after awaiting this method.
                        ConsoleSpreadText = spreads.SpreadText;
                    }
                }
                return spreads;
            }
            catch (Exception ex)
            {
                Utility.GlobalError(ex);
                // On any exception the error is reported and null is returned, so callers must
                // allow for a null result.
                return null;
            }
        }

        private Command gridCommand;
        public Command GridCommand
        {
            get
            {
                // The getter builds a new Command on each read. It hides the error panel and then
                // closes the modal page, without a network check.
                return this.gridCommand = new Command(async () =>
                {
                    IsVisibleError = false;
                    await Application.Current.MainPage.Navigation.PopModalAsync();
                });
            }
        }

        /// <summary>
        /// Copy Url command for copying url in clipboard
        /// </summary>
        public Command CopyLinkCommand
        {
            get
            {
                // A new command is built on every read. It copies "text url" to the clipboard, for
                // example "Try this" plus a space and the share link. The copy service is
                // optional, so with none registered nothing is copied.
                return new Command(async () =>
                {
                    if (DaldaRex.CommonHelper.Utility.IsNetworkAvailablity())
                    {
                        string copyUrl = string.Empty;
                        string uriResponse = await GetFacebookShareUrl(signInfo.Id, TestView.DefId, true, signInfo.Token);
                        // Unlike SpreadCommand there is no Trim here, so whitespace-only text is
                        // copied as is.
                        if (string.IsNullOrEmpty(SpreadText))
                        {
                            // The result is not used directly. The fetch fills ConsoleSpreadText,
                            // which the next line reads; on failure the old value is used.
                            await GetSpreads(TestView.DefId);
                            copyUrl = this.ConsoleSpreadText +" "+ uriResponse;
                        }
                        else
                            copyUrl = SpreadText + " " + uriResponse;

                        DependencyService.Get<ICopyLinkService>()?.CopyToLink(copyUrl);
                    }
                    else
                    {
                        await Application.Current.MainPage.DisplayAlert(Resource.ALERT, Resource.NO_CONNECTION, Resource.CANCEL);
                    }
                });

            }
        }

        private Command homeCommand;
        public Command HomeCommand
        {
            get
            {
                // Replaces the whole MainPage with the menu page, so the modal stack is dropped,
                // not popped.
                return homeCommand ?? (homeCommand = new Command(async () =>
                {
                    if (DaldaRex.CommonHelper.Utility.IsNetworkAvailablity())
                    {
                        Application.Current.MainPage = new MenuMaster();
                    }
                    else
                    {
                        await Application.Current.MainPage.DisplayAlert(Resource.ALERT, Resource.NO_CONNECTION, Resource.CANCEL);
                    }
                }));
            }
        }

        private Command skipCommand;
        public Command SkipCommand
        {
            get
            {
                // Created lazily and reused. It moves past the current question without recording
                // an answer.
                return skipCommand ?? (skipCommand = new Command(() =>
                {
                    this.SkipQuestionAnswer();
                }));
            }
        }

       
        /// <summary>
        /// Advances TestView.iCount by one. It shows the next question while any remain and submits
        /// the test otherwise. With count 3 and iCount going from 2 to 3, it submits.
        /// </summary>
        public void SkipQuestionAnswer()
        {
            try
            {
                TestView.iCount++;
                if (count > TestView.iCount)
                {
                     // These calls are not awaited. DisplayQAByIndex and SubmitTestSummaryDetails
                     // handle their own exceptions, so this catch block does not see them.
                     this.DisplayQAByIndex(TestView.iCount);
                }
                else
                {
                    this.SubmitTestSummaryDetails();
                }
                

            }
            catch (Exception ex)
            {
              Utility.GlobalError(ex);
            }
        }

        private Command imageCommand;
        public Command ImageCommand
        {
            get
            {
                // Opens the full-size question image pop-up; CloseCommand below hides it.
                return this.imageCommand ?? (this.imageCommand = new Command(() =>
                {
                    try
                    {
                        IsImageFullViewPopup = true;
                    }
                    catch (Exception ex)
                    {
                        Utility.GlobalError(ex);
                    }
                }));
            }
        }

        private Command closeCommand;
        public Command CloseCommand
        {
            get
            {
                return this.closeCommand ?? (this.closeCommand = new Command(() =>
                {
                    try
                    {
                        IsImageFullViewPopup = false;
                    }
                    catch (Exception ex)
                    {
                        Utility.GlobalError(ex);
                    }
                }));
            }
        }

      

        private Command tapAnswerImageCommand;
        public Command TapAnswerImageCommand
        {
            get
            {
                return this.tapAnswerImageCommand ?? (this.tapAnswerImageCommand = new Command((e) =>
                {
                    try
                    {
                        // The parameter must be a TestQuestionAnsModel, as set in each list row's
                        // AnswerImageCommand. Any other value is ignored.
                        TestQuestionAnsModel testQuestionAnsModel = e as TestQuestionAnsModel;
                        if (testQuestionAnsModel != null)
                        {
                            AnswerLogoImage = testQuestionAnsModel.Logo;
                            IsAnswerView = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        Utility.GlobalError(ex);
                    }
                }));
            }
        }

        private Command tapCloseAnswerImageCommand;
        public Command TapCloseAnswerImageCommand
        {
            get
            {
                // Closes the answer image pop-up opened by TapAnswerImageCommand.
                return this.tapCloseAnswerImageCommand ?? (this.tapCloseAnswerImageCommand = new Command(() =>
                {
                    try
                    {
                        IsAnswerView = false;
                    }
                    catch (Exception ex)
                    {
                        Utility.GlobalError(ex);
                    }
                }));
            }
        }

        /// <summary>
        /// Builds EditCommand, which handles a tapped answer. When the answer is not already
        /// flagged and IsSkip is true, it records the answer for the current question. It then
        /// moves to the next question or submits the test. IsProcessStart keeps taps from
        /// overlapping while a move is in progress.
        /// </summary>
        public void TapAnswerNavigateCommand()
        {
            EditCommand = new Command<TestQuestionAnsModel>(async item =>
            {
                try
                {
                    if (!IsProcessStart)
                    {
                        IsProcessStart = true;
                        if (item != null)
                        {
                            TestSummaryDetails testSummaryDetails = new TestSummaryDetails();
                            // Nothing is recorded when the tapped answer is already flagged, or
                            // when IsSkip is false. IsSkip is false when the test already had
                            // answers at load time.
                            if (item.IsAnswer == false && IsSkip == true)
                            {
                                // QId comes from the static SelectQuesAnsId, which the last
                                // displayed question set, not from the tapped item.
                                testSummaryDetails.QId = TestViewModel.SelectQuesAnsId;
                                testSummaryDetails.AnsId = item.Id;
                                testSummaryDetails.UserId = signInfo.Id;
                                testSummaryDetails.DateTime = DateTime.Now.ToString(Resource.yyyymmdd);
                                testSummaryDetails.IsAnswer = true;
                                this.InsertUpdateTestSummary(testSummaryDetails);
                            }
                            // The index advances even when nothing was recorded, so the user
                            // always moves forward.
                            TestView.iCount++;

                            // With count 3, an index of 1 or 2 shows that question and an index of
                            // 3 submits.
                            if (count > DaldaRex.Views.TestView.iCount)
                            {
                              
                                 await this.DisplayQAByIndex(DaldaRex.Views.TestView.iCount);
                            }
                            else
                            {
                              await this.SubmitTestSummaryDetails();
                            }
                            IsProcessStart = false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Utility.GlobalError(ex);
                    IsProcessStart = false;
                }
                
            });
        }

        /// <summary>
        /// Maps the answered flag to a list-row image: the check mark when true and null otherwise,
        /// so no mark is drawn.
        /// </summary>
        public string CheckAnswer(bool isAnswer)
        {
            try
            {
                if (isAnswer)
                    return Constants.CHECKMARK;
                else
                    return null;
            }
            catch (Exception ex)
            {
                Utility.GlobalError(ex);
                return null;
            }
        }

        private Command tapQuatroAnswerImageCommand;
        public Command TapQuatroAnswerImageCommand
        {
            get
            {
                // The command parameter is expected to be the image path string. Any other type
                // sets the image to null, and the pop-up still opens.
                return this.tapQuatroAnswerImageCommand ?? (this.tapQuatroAnswerImageCommand = new Command((e) =>
                {
                    try
                    {
                        QuatroAnswerLogoImage = e as string;
                        IsQuatroAnswerView = true;
                    }
                    catch (Exception ex)
                    {
                        Utility.GlobalError(ex);
                    }
                }));
            }
        }

        private Command tapCloseQuatroAnswerImageCommand;
        public Command TapCloseQuatroAnswerImageCommand
        {
            get
            {
                // Hides the four-answer image pop-up opened by TapQuatroAnswerImageCommand.
                return this.tapCloseQuatroAnswerImageCommand ?? (this.tapCloseQuatroAnswerImageCommand = new Command(() =>
                {
                    try
                    {
                        IsQuatroAnswerView = false;
                    }
                    catch (Exception ex)
                    {
                        Utility.GlobalError(ex);
                    }
                }));
            }
        }
        #endregion
    }
}
