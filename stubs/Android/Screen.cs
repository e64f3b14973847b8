// Stand-in for the phone's display and touch: a text view of the top page with its visible elements numbered, and the commands that act on them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

namespace Android.Host
{
    /// <summary>
    /// Turns the top page of the current activity into numbered text lines and carries out typed
    /// commands on them through the phone's UI thread. Build walks the page tree on each render and
    /// stores both the lines and a matching list of targets, so the numbers a command uses refer to
    /// the last render. Execute builds only when nothing has been rendered yet. An open dialog
    /// takes every command first, and exceptions the app throws during an action are recorded as
    /// crashes rather than passed on.
    /// </summary>
    public sealed class Screen
    {
        public const string Commands = "tap N|text, type N text, pick N index, date N yyyy-MM-dd, check N, back, menu, ok, cancel, <button text>, notification N, wait";

        readonly Phone phone;
        List<Target> targets;
        List<string> lines = new List<string>();

        internal Screen(Phone phone) => this.phone = phone;

        FormsAppCompatActivity Activity => phone.Activity is FormsAppCompatActivity activity && !activity.Finished ? activity : null;

        // The screen as it is now.
        public string Render() => phone.Ui.Invoke(Build);

        // Acts as a person would, waits until the app is quiet (at most 10 s), and returns the screen.
        public string Do(string command)
        {
            // A toast stays on this screen until the next command; on Android it disappears after
            // its short or long duration.
            lock (phone.Toasts)
                phone.Toasts.Clear();
            phone.Ui.Invoke(() => Execute(command.Trim()));
            phone.Ui.WaitQuiet();
            return Render();
        }

        public bool WaitFor(string text, int ms)
        {
            var end = Environment.TickCount64 + ms;
            while (true)
            {
                if (Render().Contains(text))
                    return true;
                if (Environment.TickCount64 > end)
                    return false;
                Thread.Sleep(100);
            }
        }

        // The number of the first element whose line holds the text, or -1.
        public int Find(string text)
        {
            Render();
            return FindInLines(text);
        }

        // A line naming the text in full ("text") wins over one that only contains it.
        int FindInLines(string text)
        {
            foreach (var wanted in new[] { $"\"{text}\"", text })
            {
                foreach (var line in lines)
                {
                    var match = Regex.Match(line, @"^\s*\[(\d+)\] (.*)$");
                    if (match.Success && match.Groups[2].Value.Contains(wanted, StringComparison.OrdinalIgnoreCase))
                        return int.Parse(match.Groups[1].Value);
                }
            }
            return -1;
        }

        sealed class Target
        {
            internal Element Element;
            internal Label Label;
            internal Span Span;
            internal ListView List;
            internal Cell Cell;
        }

        string Build()
        {
            var output = new List<string>();
            var found = new List<Target>();
            var activity = Activity;
            if (activity?.App == null)
            {
                output.Add("(no app on screen)");
            }
            else
            {
                var modal = activity.Modals.LastOrDefault();
                var pages = new List<Page>();
                var page = modal ?? activity.App.MainPage;
                while (page != null)
                {
                    pages.Add(page);
                    page = page switch
                    {
                        MasterDetailPage m => m.IsPresented ? m.Master : m.Detail,
                        IPageContainer<Page> c => c.CurrentPage,
                        _ => null,
                    };
                }
                output.Add($"== {string.Join(" > ", pages.Select(Name))}{(modal != null ? " (modal)" : "")} ==");
                if (pages.LastOrDefault() is ContentPage content && content.Content != null)
                    new Walker(output, found).Walk(content.Content, 0);
                var dialog = activity.OpenDialog;
                if (dialog != null)
                {
                    output.Add($"-- {(dialog.IsSheet ? "action sheet" : "alert")}: {dialog.Title}");
                    if (!string.IsNullOrEmpty(dialog.Message))
                        output.Add("   " + dialog.Message);
                    output.Add("   " + string.Concat(dialog.Buttons.Select(b => $"[{b}] ")).TrimEnd());
                }
            }
            lock (phone.Notifications)
            {
                if (phone.Notifications.Count > 0)
                    output.Add("-- notifications");
                for (var i = 0; i < phone.Notifications.Count; i++)
                    output.Add($"   ({i + 1}) {phone.Notifications[i].Notification.Title}: {phone.Notifications[i].Notification.Text}");
            }
            if (phone.Clipboard != null)
                output.Add($"-- clipboard: \"{phone.Clipboard}\"");
            lock (phone.OpenedUris)
                output.AddRange(phone.OpenedUris.Select(u => "-- opened: " + u));
            lock (phone.Toasts)
                output.AddRange(phone.Toasts.Select(t => "-- toast: " + t));
            lock (phone.Crashes)
                output.AddRange(phone.Crashes.Select(c => "-- crash: " + c));
            lines = output;
            targets = found;
            return string.Join("\n", output) + "\n";
        }

        static string Name(Page page) => string.IsNullOrEmpty(page.Title) ? page.GetType().Name : $"{page.GetType().Name} \"{page.Title}\"";

        sealed class Walker
        {
            readonly List<string> output;
            readonly List<Target> targets;

            internal Walker(List<string> output, List<Target> targets)
            {
                this.output = output;
                this.targets = targets;
            }

            void Add(int depth, string text, Target target)
            {
                targets.Add(target);
                output.Add($"{new string(' ', depth * 2)}[{targets.Count}] {text}");
            }

            internal void Walk(Element element, int depth)
            {
                // Only IsVisible hides an element here, and nothing is clipped by size or scroll
                // position. A command can therefore reach an element that a person would first
                // have to scroll to.
                if (element is VisualElement visual && !visual.IsVisible)
                    return;
                var line = Line(element);
                var tappable = HasTap(element);
                if (line == null && tappable)
                    line = element.GetType().Name;
                if (line != null)
                {
                    if (tappable)
                        line += " (tap)";
                    if (element is VisualElement v && !v.IsEnabled)
                        line += " (disabled)";
                    Add(depth, line, new Target { Element = element });
                }
                switch (element)
                {
                    case Label label when label.FormattedText != null:
                        foreach (var span in label.FormattedText.Spans.Where(s => s.GestureRecognizers.OfType<TapGestureRecognizer>().Any()))
                            Add(depth + 1, $"span \"{span.Text}\" (tap)", new Target { Label = label, Span = span });
                        break;
                    case ListView list:
                        Rows(list, depth + 1);
                        break;
                    case Layout _:
                        foreach (var child in element.LogicalChildren)
                            Walk(child, line != null ? depth + 1 : depth);
                        break;
                }
            }

            static string Line(Element element)
            {
                switch (element)
                {
                    case Label label:
                        var text = label.FormattedText != null ? string.Concat(label.FormattedText.Spans.Select(s => s.Text)) : label.Text;
                        return string.IsNullOrEmpty(text) ? null : $"\"{text}\"";
                    case Button button:
                        return $"button \"{button.Text}\"";
                    case ImageButton button:
                        return $"button {Source(button.Source)}";
                    case SearchBar search:
                        return $"search \"{search.Placeholder}\": \"{search.Text}\"";
                    case Entry entry:
                        return $"entry \"{entry.Placeholder}\": \"{(entry.IsPassword ? new string('*', entry.Text?.Length ?? 0) : entry.Text)}\"";
                    case Editor editor:
                        return $"editor \"{editor.Placeholder}\": \"{editor.Text}\"";
                    case Picker picker:
                        var selected = picker.SelectedIndex >= 0 && picker.SelectedIndex < picker.Items.Count ? picker.Items[picker.SelectedIndex] : "";
                        return $"picker \"{picker.Title}\": \"{selected}\" ({string.Join(" | ", picker.Items.Select((item, i) => $"{i}:{item}"))})";
                    case DatePicker date:
                        return $"date {date.Date:yyyy-MM-dd}";
                    case CheckBox check:
                        return $"checkbox [{(check.IsChecked ? "x" : " ")}]";
                    case Switch toggle:
                        return $"switch [{(toggle.IsToggled ? "on" : "off")}]";
                    case ActivityIndicator busy:
                        return busy.IsRunning ? "(busy)" : null;
                    case Image image:
                        return image.Source == null ? null : "image " + Source(image.Source);
                    case WebView web:
                        return "web " + web.Source switch
                        {
                            UrlWebViewSource url => url.Url,
                            HtmlWebViewSource html => Short(Regex.Replace(html.Html ?? "", "<[^>]*>", " ")),
                            _ => "",
                        };
                    case ListView _:
                        return "list";
                    default:
                        return null;
                }
            }

            static string Source(ImageSource source) => source switch
            {
                FileImageSource file => file.File,
                UriImageSource uri => uri.Uri?.ToString(),
                StreamImageSource _ => "(picture)",
                FontImageSource font => font.Glyph,
                null => "(none)",
                _ => source.GetType().Name,
            };

            static string Short(string text)
            {
                text = Regex.Replace(text, @"\s+", " ").Trim();
                return text.Length > 80 ? text.Substring(0, 80) + "..." : text;
            }

            void Rows(ListView list, int depth)
            {
                var controller = (IListViewController)list;
                if (controller.HeaderElement != null)
                    Walk(controller.HeaderElement, depth);
                var items = ((ITemplatedItemsView<Cell>)list).TemplatedItems;
                if (list.IsGroupingEnabled)
                {
                    for (var g = 0; g < items.Count; g++)
                    {
                        var group = items.GetGroup(g);
                        if (group.HeaderContent is ViewCell header)
                            Walk(header.View, depth);
                        else
                            output.Add($"{new string(' ', depth * 2)}group {group.Name}");
                        for (var i = 0; i < group.Count; i++)
                            Row(list, group[i], depth + 1);
                    }
                }
                else
                {
                    for (var i = 0; i < items.Count; i++)
                        Row(list, items[i], depth);
                }
                if (controller.FooterElement != null)
                    Walk(controller.FooterElement, depth);
            }

            void Row(ListView list, Cell cell, int depth)
            {
                var text = cell is TextCell t ? $"row \"{t.Text}\" \"{t.Detail}\"" : "row";
                if (!cell.IsEnabled)
                    text += " (disabled)";
                Add(depth, text, new Target { List = list, Cell = cell });
                if (cell is ViewCell view && view.View != null)
                    Walk(view.View, depth + 1);
            }
        }

        static bool HasTap(Element element) => element is View view && view.GestureRecognizers.OfType<TapGestureRecognizer>().Any();

        void Execute(string command)
        {
            var words = command.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            var verb = words.Length > 0 ? words[0].ToLowerInvariant() : "";
            var activity = Activity;
            var dialog = activity?.OpenDialog;
            if (dialog != null)
            {
                var button = verb == "ok" ? (dialog.IsSheet ? null : dialog.Buttons[0])
                    : verb == "cancel" ? dialog.Cancel
                    : dialog.Buttons.FirstOrDefault(b => string.Equals(b, verb == "tap" ? command.Substring(4).Trim() : command, StringComparison.OrdinalIgnoreCase));
                if (button == null && verb != "cancel" && verb != "back")
                    throw new ArgumentException($"an {(dialog.IsSheet ? "action sheet" : "alert")} is open: answer with {(dialog.IsSheet ? "" : "ok, ")}cancel or a button's text");
                Act(() => activity.Answer(dialog, button));
                return;
            }
            if (targets == null)
                Build();
            switch (verb)
            {
                case "":
                case "wait":
                    return;
                case "back":
                    if (activity == null)
                        throw new ArgumentException("no app on screen");
                    Act(() => activity.OnBackPressed());
                    return;
                case "menu":
                    var drawer = new List<Page>();
                    FormsAppCompatActivity.Collect(activity?.Modals.LastOrDefault() ?? activity?.App?.MainPage, drawer);
                    var master = drawer.OfType<MasterDetailPage>().LastOrDefault() ?? throw new ArgumentException("this page has no menu");
                    Act(() => master.IsPresented = !master.IsPresented);
                    return;
                case "notification":
                    phone.OpenNotification(Number(words));
                    return;
                case "tap":
                    if (words.Length < 2)
                        throw new ArgumentException("tap N or tap text");
                    var text = command.Substring(4).Trim();
                    var number = int.TryParse(text, out var n) ? n : FindInLines(text);
                    if (number < 0)
                        throw new ArgumentException($"nothing on screen reads \"{text}\"");
                    Tap(At(number));
                    return;
                case "type":
                    var input = At(Number(words)).Element as InputView ?? throw new ArgumentException("that is not a text field");
                    Type(input, words.Length > 2 ? words[2] : "");
                    return;
                case "pick":
                    var picker = At(Number(words)).Element as Picker ?? throw new ArgumentException("that is not a picker");
                    if (words.Length < 3 || !int.TryParse(words[2], out var index) || index < 0 || index >= picker.Items.Count)
                        throw new ArgumentException($"pick N index, index from 0 to {picker.Items.Count - 1}");
                    Enabled(picker);
                    // The index is set at once, whereas on a device the picker first opens a
                    // dialog that the person chooses from. The date command below works the same
                    // way.
                    Act(() => picker.SelectedIndex = index);
                    return;
                case "date":
                    var datePicker = At(Number(words)).Element as DatePicker ?? throw new ArgumentException("that is not a date picker");
                    if (words.Length < 3 || !DateTime.TryParseExact(words[2], "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var date))
                        throw new ArgumentException("date N yyyy-MM-dd");
                    Enabled(datePicker);
                    Act(() => datePicker.Date = date);
                    return;
                case "check":
                    var element = At(Number(words)).Element;
                    if (!(element is CheckBox) && !(element is Switch))
                        throw new ArgumentException("that is not a check box or switch");
                    Tap(At(Number(words)));
                    return;
                default:
                    throw new ArgumentException($"unknown command \"{command}\"; commands: {Commands}");
            }
        }

        static int Number(string[] words)
            => words.Length > 1 && int.TryParse(words[1], out var n) ? n : throw new ArgumentException($"{words[0]} needs a number");

        Target At(int number)
            => number >= 1 && number <= targets.Count ? targets[number - 1] : throw new ArgumentException($"no element {number} on screen");

        static void Enabled(VisualElement element)
        {
            // A disabled element makes the command fail with an error here; on a device a touch on
            // a disabled view simply does nothing.
            if (!element.IsEnabled)
                throw new ArgumentException("that element is disabled");
        }

        // App code that throws here would crash the phone's app; the screen shows it instead.
        void Act(Action action)
        {
            try { action(); }
            catch (Exception e) { phone.Crash(e); }
        }

        void Type(InputView input, string text)
        {
            Enabled(input);
            if (input.IsReadOnly)
                throw new ArgumentException("that field is read-only");
            if (input.MaxLength >= 0 && text.Length > input.MaxLength)
                text = text.Substring(0, input.MaxLength);
            var controller = (IElementController)input;
            Act(() =>
            {
                // The field gains focus for the typing and loses it right after, so both its focus
                // and unfocus handlers run within one command. On a device the field keeps focus
                // until another element takes it.
                controller.SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, true);
                input.Text = text;
                // A search bar here searches as soon as text is typed; on a device the search runs
                // only when the keyboard's search key is pressed.
                if (input is SearchBar search)
                    ((ISearchBarController)search).OnSearchButtonPressed();
                controller.SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, false);
            });
        }

        // A tap goes to the element, or up to the nearest one that takes taps: a button, a check box, a gesture, a list row.
        void Tap(Target target)
        {
            if (target.Span != null)
            {
                Enabled(target.Label);
                foreach (var gesture in target.Span.GestureRecognizers.OfType<TapGestureRecognizer>().ToList())
                    Act(() => gesture.SendTapped(target.Label));
                return;
            }
            if (target.Cell != null)
            {
                TapRow(target.List, target.Cell);
                return;
            }
            var spans = (target.Element as Label)?.FormattedText?.Spans.Where(s => s.GestureRecognizers.OfType<TapGestureRecognizer>().Any()).ToList();
            if (spans?.Count == 1 && !HasTap(target.Element))
            {
                Tap(new Target { Label = (Label)target.Element, Span = spans[0] });
                return;
            }
            for (var element = target.Element; element != null; element = element.Parent)
            {
                switch (element)
                {
                    case Button button:
                        Enabled(button);
                        Act(((IButtonController)button).SendClicked);
                        return;
                    case ImageButton imageButton:
                        Enabled(imageButton);
                        Act(((IButtonController)imageButton).SendClicked);
                        return;
                    case CheckBox check:
                        Enabled(check);
                        Act(() => check.IsChecked = !check.IsChecked);
                        return;
                    case Switch toggle:
                        Enabled(toggle);
                        Act(() => toggle.IsToggled = !toggle.IsToggled);
                        return;
                    case View view when HasTap(view):
                        Enabled(view);
                        foreach (var gesture in view.GestureRecognizers.OfType<TapGestureRecognizer>().ToList())
                            Act(() => gesture.SendTapped(view));
                        return;
                    case Cell cell when cell.Parent is ListView list:
                        TapRow(list, cell);
                        return;
                    case InputView _:
                    case Picker _:
                    case DatePicker _:
                        if (element == target.Element)
                            throw new ArgumentException("use type, pick or date for this element");
                        break;
                    case Page _:
                        throw new ArgumentException("that does not respond to a tap");
                }
            }
            throw new ArgumentException("that does not respond to a tap");
        }

        void TapRow(ListView list, Cell cell)
        {
            Enabled(list);
            if (!cell.IsEnabled)
                throw new ArgumentException("that row is disabled");
            var items = ((ITemplatedItemsView<Cell>)list).TemplatedItems;
            Act(() =>
            {
                if (list.IsGroupingEnabled)
                {
                    var (group, row) = items.GetGroupAndIndexOfItem(cell.BindingContext);
                    list.NotifyRowTapped(group, row, cell);
                }
                else
                {
                    list.NotifyRowTapped(items.IndexOf(cell), cell);
                }
            });
        }
    }
}
