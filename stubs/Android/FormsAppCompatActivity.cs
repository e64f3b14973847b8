// Stand-in for Xamarin.Forms.Platform.Android's FormsAppCompatActivity: the Forms app's lifecycle, modal stack, page appearing and alerts.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : global::Android.App.Activity
    {
        enum State { None, Create, Start, Restart, Resume, Pause, Stop, Destroy }

        readonly List<Page> modals = new List<Page>();
        readonly List<Dialog> dialogs = new List<Dialog>();
        List<Page> shown = new List<Page>();
        Page lastMainPage;
        State previous, current;

        public static int TabLayoutResource { get; set; }
        public static int ToolbarResource { get; set; }

        internal Application App { get; private set; }

        internal IReadOnlyList<Page> Modals => modals;

        internal Dialog OpenDialog
        {
            get { lock (dialogs) return dialogs.FirstOrDefault(); }
        }

        protected override void OnCreate(global::Android.OS.Bundle savedInstanceState) => Move(State.Create);

        protected override void OnStart() => Move(State.Start);

        protected override void OnRestart() => Move(State.Restart);

        protected override void OnResume() => Move(State.Resume);

        protected override void OnPause() => Move(State.Pause);

        protected override void OnStop() => Move(State.Stop);

        protected override void OnDestroy()
        {
            Move(State.Destroy);
            Show(new List<Page>());
            MessagingCenter.Unsubscribe<Page, AlertArguments>(this, Page.AlertSignalName);
            MessagingCenter.Unsubscribe<Page, ActionSheetArguments>(this, Page.ActionSheetSignalName);
        }

        /// <summary>
        /// Results are dropped in this stub, while Xamarin.Forms hands them to the callbacks
        /// registered in its ActivityResultCallbackRegistry.
        /// </summary>
        protected override void OnActivityResult(int requestCode, global::Android.App.Result resultCode, global::Android.Content.Intent data) { }

        protected void LoadApplication(Application application)
        {
            App = application ?? throw new ArgumentNullException(nameof(application));
            application.NavigationProxy.Inner = new ModalNavigation(this);
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (page, args) => Open(new Dialog(args)));
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(this, Page.ActionSheetSignalName, (page, args) => Open(new Dialog(args)));
        }

        void Move(State state)
        {
            previous = current;
            current = state;
            if (App == null)
                return;
            if (previous == State.Create && current == State.Start)
                App.SendStart();
            else if (previous == State.Restart && current == State.Start)
                App.SendResume();
            else if (previous == State.Pause && current == State.Stop)
                App.SendSleep();
        }

        void Open(Dialog dialog)
        {
            lock (dialogs)
                dialogs.Add(dialog);
        }

        internal void Answer(Dialog dialog, string button)
        {
            lock (dialogs)
                dialogs.Remove(dialog);
            dialog.Answer(button);
        }

        // Back: an open dialog is dismissed, else an open drawer closes, else the top page may handle it, else a modal page is popped, else the app closes.
        internal override bool OnBackPressed()
        {
            var dialog = OpenDialog;
            if (dialog != null)
            {
                Answer(dialog, null);
                return true;
            }
            var pages = new List<Page>();
            Collect(modals.LastOrDefault() ?? App?.MainPage, pages);
            var drawer = pages.OfType<MasterDetailPage>().LastOrDefault(p => p.IsPresented);
            if (drawer != null)
            {
                drawer.IsPresented = false;
                return true;
            }
            if (pages.Count > 0 && pages[0].SendBackButtonPressed())
                return true;
            if (modals.Count > 0)
            {
                App.NavigationProxy.PopModalAsync();
                return true;
            }
            global::Android.Host.Phone.Current.Finish();
            return false;
        }

        // After each piece of main-thread work: pages newly on screen appear, pages gone disappear.
        internal void SyncPages()
        {
            if (!Resumed || App == null)
                return;
            if (App.MainPage != lastMainPage)
            {
                if (lastMainPage != null)
                    modals.Clear();
                lastMainPage = App.MainPage;
            }
            var now = new List<Page>();
            Collect(modals.LastOrDefault() ?? App.MainPage, now);
            Show(now);
        }

        void Show(List<Page> now)
        {
            var gone = shown.Where(p => !now.Contains(p)).Reverse().ToList();
            var added = now.Where(p => !shown.Contains(p)).ToList();
            shown = now;
            foreach (var page in gone)
                page.SendDisappearing();
            foreach (var page in added)
            {
                page.IsPlatformEnabled = true;
                page.SendAppearing();
            }
        }

        internal static void Collect(Page page, List<Page> pages)
        {
            if (page == null)
                return;
            pages.Add(page);
            switch (page)
            {
                case MasterDetailPage masterDetail:
                    Collect(masterDetail.Detail, pages);
                    if (masterDetail.IsPresented)
                        Collect(masterDetail.Master, pages);
                    break;
                case IPageContainer<Page> container:
                    Collect(container.CurrentPage, pages);
                    break;
            }
        }

        sealed class ModalNavigation : INavigation
        {
            const string NotGlobal = "is not supported globally on Android, please use a NavigationPage.";
            readonly FormsAppCompatActivity owner;

            internal ModalNavigation(FormsAppCompatActivity owner) => this.owner = owner;

            public IReadOnlyList<Page> ModalStack => owner.modals;

            public IReadOnlyList<Page> NavigationStack => new List<Page>();

            public Task PushModalAsync(Page page) => PushModalAsync(page, true);

            /// <summary>
            /// The animated flag is ignored and the page is only added to the list, so the task is
            /// done at once and the page appears at the next SyncPages, while Xamarin.Forms
            /// presents the modal page and awaits that before the task completes.
            /// </summary>
            public Task PushModalAsync(Page page, bool animated)
            {
                owner.modals.Add(page);
                return Task.CompletedTask;
            }

            public Task<Page> PopModalAsync() => PopModalAsync(true);

            public Task<Page> PopModalAsync(bool animated)
            {
                if (owner.modals.Count == 0)
                    throw new InvalidOperationException("PopModalAsync failed because the modal stack is empty");
                var page = owner.modals[owner.modals.Count - 1];
                owner.modals.RemoveAt(owner.modals.Count - 1);
                return Task.FromResult(page);
            }

            public void InsertPageBefore(Page page, Page before) => throw new InvalidOperationException("InsertPageBefore " + NotGlobal);

            public Task<Page> PopAsync() => PopAsync(true);

            public Task<Page> PopAsync(bool animated) => throw new InvalidOperationException("PopAsync " + NotGlobal);

            public Task PopToRootAsync() => PopToRootAsync(true);

            public Task PopToRootAsync(bool animated) => throw new InvalidOperationException("PopToRootAsync " + NotGlobal);

            public Task PushAsync(Page page) => PushAsync(page, true);

            public Task PushAsync(Page page, bool animated) => throw new InvalidOperationException("PushAsync " + NotGlobal);

            public void RemovePage(Page page) => throw new InvalidOperationException("RemovePage " + NotGlobal);
        }
    }

    // An open alert or action sheet: its title, message and buttons, and how a button (null: dismissed) answers it.
    sealed class Dialog
    {
        internal readonly string Title, Message, Cancel;
        internal readonly bool IsSheet;
        internal readonly List<string> Buttons;
        internal readonly Action<string> Answer;

        internal Dialog(AlertArguments args)
        {
            Title = args.Title;
            Message = args.Message;
            Cancel = args.Cancel;
            Buttons = new[] { args.Accept, args.Cancel }.Where(b => b != null).ToList();
            Answer = button => args.SetResult(button != null && button == args.Accept);
        }

        internal Dialog(ActionSheetArguments args)
        {
            Title = args.Title;
            Cancel = args.Cancel;
            Buttons = new[] { args.Destruction }.Concat(args.Buttons ?? Enumerable.Empty<string>()).Append(args.Cancel).Where(b => b != null).ToList();
            Answer = args.SetResult;
            IsSheet = true;
        }
    }
}
