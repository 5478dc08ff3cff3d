// Stands in for the phone a person holds: starts an App on the phone platform stand-in, lays its
// pages out at a phone's size, and does what a finger and the back key would do (tap, type, pick,
// touch, drag, back). Tests call it in-process; Program reads the same
// commands from standard input. Every action runs on the main thread and waits for it to go idle.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace PhoneHost
{
    /// <summary>A command that cannot be done on the screen as it is (nothing shows the text...).</summary>
    public class PhoneCommandException : InvalidOperationException
    {
        public PhoneCommandException(string message) : base(message)
        {
        }
    }

    public partial class Phone
    {
        public const double ScreenWidth = 411, ScreenHeight = 823, Scaling = 2.625;

        private static readonly BindablePropertyKey IsFocusedPropertyKey = (BindablePropertyKey)typeof(VisualElement)
            .GetField("IsFocusedPropertyKey", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).GetValue(null);

        private Page _shownPage;

        private Phone()
        {
        }

        public Application App { get; private set; }

        public MainThread MainThread => PhonePlatform.MainThread;

        /// <summary>Where the phone tells of app errors, notifications and such; null for silence.</summary>
        public TextWriter Log { get; set; }

        /// <summary>
        /// Sets the platform up (once a process), registers the platform services, creates the App
        /// on the main thread, starts it and lays its main page out at the phone's size.
        /// </summary>
        public static Phone Start(Func<Application> createApp, TextWriter log = null)
        {
            PhonePlatform.Init(ScreenWidth, ScreenHeight, Scaling);
            var phone = new Phone { Log = log };
            phone.MainThread.Failed += phone.OnFailed;
            phone.RegisterServices();
            phone.MainThread.Invoke(() =>
            {
                phone.App = createApp();
                phone.App.DescendantAdded += (s, e) => PhonePlatform.SetPlatformEnabled(e.Element);
                phone.App.PropertyChanged += (s, e) =>
                {
                    if (e.PropertyName == nameof(Application.MainPage))
                    {
                        phone.MainThread.Enqueue(phone.LayoutPages);
                    }
                };
                phone.App.ModalPushed += (s, e) => phone.MainThread.Enqueue(phone.LayoutPages);
                phone.App.ModalPopped += (s, e) => phone.MainThread.Enqueue(phone.LayoutPages);
            });
            phone.MainThread.Enqueue(phone.App.SendStart);
            phone.MainThread.Enqueue(phone.LayoutPages);
            phone.WaitIdle();
            return phone;
        }

        // The platform services that the apps' code asks DependencyService for (PhoneServices.cs).
        partial void RegisterServices();

        private void OnFailed(Exception e)
        {
            Log?.WriteLine("! app error: " + e);
        }

        /// <summary>Waits until the main thread has had nothing to do for a while (animations done, posts run).</summary>
        public bool WaitIdle(int quietMs = 100, int timeoutMs = 10000) =>
            MainThread.WaitIdle(TimeSpan.FromMilliseconds(quietMs), TimeSpan.FromMilliseconds(timeoutMs));

        public T Run<T>(Func<T> func) => MainThread.Invoke(func);

        public void Run(Action action) => MainThread.Invoke(action);

        /// <summary>The screen as text, once the main thread is idle.</summary>
        public string Screen()
        {
            WaitIdle();
            return ReadScreen();
        }

        // The screens read since the last user action began (the display's too): a wait sees a toast that came and went.
        private readonly List<string> _screensRead = new List<string>();

        /// <summary>The screen as text now, without waiting.</summary>
        public string ReadScreen()
        {
            return Run(() =>
            {
                LayoutPages();
                string screen = ScreenReader.Print(App);
                lock (_screensRead)
                {
                    _screensRead.Add(screen);
                }
                return screen;
            });
        }

        // A user action begins (on the main thread, so that no screen read before it counts).
        private void ForgetScreensRead()
        {
            lock (_screensRead)
            {
                _screensRead.Clear();
            }
        }

        /// <summary>
        /// Waits until the screen shows the text or showed it since the last user action (or, gone, no longer shows it), or a notification shows it that came after those an
        /// earlier wait saw (for work that ends off the main thread: network, devices, location).
        /// </summary>
        public bool WaitFor(string text, int timeoutMs = 30000, bool gone = false)
        {
            DateTime end = DateTime.UtcNow.AddMilliseconds(timeoutMs);
            while (true)
            {
                WaitIdle(100, Math.Max(0, Math.Min(1000, (int)(end - DateTime.UtcNow).TotalMilliseconds)));
                bool shows = ReadScreen().IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0;
                lock (_screensRead)
                {
                    shows |= !gone && _screensRead.Any(x => x.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0);
                }
                if (gone ? !shows : shows || NewNotificationShows(text))
                {
                    return true;
                }
                if (DateTime.UtcNow >= end)
                {
                    return false;
                }
                System.Threading.Thread.Sleep(50);
            }
        }

        // The notifications up to the last one a wait saw are behind the user.
        private int _notificationsSeen;

        private bool NewNotificationShows(string text)
        {
            lock (Notifications)
            {
                for (int i = _notificationsSeen; i < Notifications.Count; i++)
                {
                    if ((Notifications[i].Title + ": " + Notifications[i].Message).IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        _notificationsSeen = i + 1;
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Taps the view showing the text (the last on the screen when several do, as the one drawn
        /// on top; one that takes taps before a plain label of the same text): a button clicks,
        /// else the nearest tap recognizer from the view up runs, else a list row is tapped.
        /// </summary>
        public void Tap(string text)
        {
            Act(() =>
            {
                List<ScreenItem> shown = ScreenReader.Read(App).Where(i => i.Text != null).ToList();
                ScreenItem item = Match(shown, i => i.Text, text);
                // Of the views showing that same text, one that a tap does something on (a button
                // under a page title of its text) is the one a finger goes for.
                item = shown.LastOrDefault(i => i.Text == item?.Text && (i.Element is Button || ScreenReader.IsTappable(i.Element))) ?? item;
                if (item == null)
                {
                    throw new PhoneCommandException("no view shows '" + text + "'");
                }
                TapElement(item.Element, text);
            });
        }

        /// <summary>Types the text into an entry, given by its number on the screen or by its placeholder (or text).</summary>
        public void Type(string entry, string text)
        {
            Act(() =>
            {
                List<ScreenItem> entries = ScreenReader.Read(App).Where(i => i.Kind == "Entry").ToList();
                ScreenItem item = int.TryParse(entry, out int index)
                    ? entries.FirstOrDefault(i => i.Index == index)
                    : Match(entries, i => ((Entry)i.Element).Placeholder, entry)
                      ?? Match(entries.Where(i => i.Text != null), i => i.Text, entry);
                if (item == null)
                {
                    throw new PhoneCommandException("no entry '" + entry + "'");
                }
                var view = (InputView)item.Element;
                if (IsDisabled(view) || view.IsReadOnly)
                {
                    throw new PhoneCommandException("entry '" + entry + "' is read-only");
                }
                view.SetValue(IsFocusedPropertyKey, true);
                view.Text = view.MaxLength >= 0 && text.Length > view.MaxLength ? text.Substring(0, view.MaxLength) : text;
                view.SetValue(IsFocusedPropertyKey, false);
            });
        }

        /// <summary>Picks the item (its text, or a date for a date picker) in the picker given by its number.</summary>
        public void Pick(int index, string value)
        {
            Act(() =>
            {
                ScreenItem item = ScreenReader.Read(App).FirstOrDefault(i => i.Kind == "Picker" && i.Index == index)
                    ?? throw new PhoneCommandException("no picker " + index);
                switch (item.Element)
                {
                    case Picker picker:
                        string chosen = Match(picker.Items, s => s, value) ?? throw new PhoneCommandException("picker " + index + " has no '" + value + "'");
                        picker.SelectedIndex = picker.Items.IndexOf(chosen);
                        break;
                    case DatePicker date:
                        date.Date = DateTime.Parse(value, CultureInfo.InvariantCulture);
                        break;
                }
            });
        }

        /// <summary>
        /// A finger on a drawn control (given by its number on the screen) at X, Y (fractions of its
        /// width and height): down, tap, up, as the platform's gesture renderer reports them.
        /// </summary>
        public void Touch(int index, double x, double y)
        {
            Act(() =>
            {
                (SharedProjectQuamemex.SkiasVisuals.ViewGestures gestures, double width, double height) = Gestures(index);
                gestures.OnTouchBegan(x * width, y * height);
                gestures.OnTap(x * width, y * height);
                gestures.OnTouchEnded();
            });
        }

        /// <summary>A finger drawn over a drawn control from X1, Y1 to X2, Y2 (fractions of its size).</summary>
        public void Drag(int index, double x1, double y1, double x2, double y2)
        {
            Act(() =>
            {
                (SharedProjectQuamemex.SkiasVisuals.ViewGestures gestures, double width, double height) = Gestures(index);
                gestures.OnTouchBegan(x1 * width, y1 * height);
                gestures.OnDrag((x2 - x1) * width, (y2 - y1) * height);
                gestures.OnTouchEnded();
                gestures.OnElementIteractionEnded();
            });
        }

        // The touch-handling view around the drawn control number N, with its size in the screen's
        // pixels (touch positions come in pixels on Android).
        private (SharedProjectQuamemex.SkiasVisuals.ViewGestures, double, double) Gestures(int index)
        {
            ScreenItem item = ScreenReader.Read(App).FirstOrDefault(i => i.Kind == "Other" && i.Index == index)
                ?? throw new PhoneCommandException("no drawn control " + index);
            Element at = item.Element;
            while (at != null && !(at is SharedProjectQuamemex.SkiasVisuals.ViewGestures))
            {
                at = at.Parent;
            }
            if (!(at is SharedProjectQuamemex.SkiasVisuals.ViewGestures gestures))
            {
                throw new PhoneCommandException("drawn control " + index + " takes no touches");
            }
            var canvas = (VisualElement)item.Element;
            return (gestures, canvas.Width * Scaling, canvas.Height * Scaling);
        }

        private static double Fraction(string text) => double.Parse(text, CultureInfo.InvariantCulture);

        /// <summary>
        /// The back key: the top modal page or the page handles it; when nothing does, Android
        /// would leave the app (the app goes on here).
        /// </summary>
        public void Back()
        {
            Act(() =>
            {
                IReadOnlyList<Page> modals = App.MainPage.Navigation.ModalStack;
                if (modals.Count > 0)
                {
                    if (!modals[modals.Count - 1].SendBackButtonPressed())
                    {
                        App.MainPage.Navigation.PopModalAsync();
                    }
                    return;
                }
                if (!App.MainPage.SendBackButtonPressed())
                {
                    Log?.WriteLine("(back: Android leaves the app here)");
                }
            });
        }

        /// <summary>
        /// Runs one typed command: tap TEXT, type ENTRY TEXT (ENTRY: number or "placeholder"),
        /// pick N ITEM, touch N X Y, drag N X1 Y1 X2 Y2, back, position LAT LON (the phone moves there),
        /// file PATH (the file the file picker gives, in the phone's storage), sleep MS, screen, wait
        /// TEXT (until the screen shows it), gone TEXT (until it does not). Returns the screen for "screen", else "" or "! why not".
        /// </summary>
        public string Execute(string line)
        {
            line = (line ?? "").Trim();
            int space = line.IndexOf(' ');
            string command = space < 0 ? line : line.Substring(0, space);
            string rest = space < 0 ? "" : line.Substring(space + 1).Trim();
            try
            {
                switch (command)
                {
                    case "screen":
                        return Screen();
                    case "tap":
                        Tap(Unquote(rest));
                        return "";
                    case "type":
                        string entry = FirstWord(ref rest);
                        Type(entry, Unquote(rest));
                        return "";
                    case "pick":
                        int index = int.Parse(FirstWord(ref rest));
                        Pick(index, Unquote(rest));
                        return "";
                    case "touch":
                        string[] at = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                        Touch(int.Parse(at[0]), Fraction(at[1]), Fraction(at[2]));
                        return "";
                    case "drag":
                        string[] path = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                        Drag(int.Parse(path[0]), Fraction(path[1]), Fraction(path[2]), Fraction(path[3]), Fraction(path[4]));
                        return "";
                    case "back":
                        Back();
                        return "";
                    case "file":
                        // The file the user picks when the app opens the file picker (in the phone's storage).
                        FileToPick = Path.Combine(DataFolder, Unquote(rest));
                        return "";
                    case "position":
                        string[] position = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                        Run(ForgetScreensRead);
                        SetPosition(Fraction(position[0]), Fraction(position[1]));
                        return "";
                    case "sleep": // the user waits a while (for the app's delayed sends, timers and the device)
                        System.Threading.Thread.Sleep(int.Parse(rest));
                        WaitIdle();
                        return "";
                    case "wait":
                        return WaitFor(Unquote(rest)) ? "" : "! the screen does not show '" + Unquote(rest) + "'";
                    case "gone": // until work the screen shows as busy is done
                        return WaitFor(Unquote(rest), gone: true) ? "" : "! the screen still shows '" + Unquote(rest) + "'";
                    case "":
                        return "";
                    default:
                        return "! commands: tap TEXT | type ENTRY TEXT | pick N ITEM | touch N X Y | drag N X1 Y1 X2 Y2 | sleep MS | back | position LAT LON | file PATH | screen | wait TEXT | gone TEXT | quit";
                }
            }
            catch (Exception e) when (e is PhoneCommandException || e is FormatException)
            {
                return "! " + e.Message;
            }
            catch (Exception e)
            {
                return "! app error: " + e.Message;
            }
        }

        private static string FirstWord(ref string rest)
        {
            string word;
            if (rest.StartsWith("\""))
            {
                int end = rest.IndexOf('"', 1);
                word = end < 0 ? rest.Substring(1) : rest.Substring(1, end - 1);
                rest = end < 0 ? "" : rest.Substring(end + 1).Trim();
                return word;
            }
            int space = rest.IndexOf(' ');
            word = space < 0 ? rest : rest.Substring(0, space);
            rest = space < 0 ? "" : rest.Substring(space + 1).Trim();
            return word;
        }

        private static string Unquote(string text) =>
            text.Length >= 2 && text.StartsWith("\"") && text.EndsWith("\"") ? text.Substring(1, text.Length - 2) : text;

        // Runs a user action on the main thread once it is idle, and waits until its effects are done.
        private void Act(Action action)
        {
            WaitIdle();
            try
            {
                Run(() =>
                {
                    ForgetScreensRead();
                    action();
                });
            }
            catch (Exception e) when (!(e is PhoneCommandException))
            {
                OnFailed(e);
                throw;
            }
            WaitIdle();
        }

        /// <summary>The last of the candidates whose text is the given text: exactly, else ignoring case, else containing it.</summary>
        private static T Match<T>(IEnumerable<T> candidates, Func<T, string> textOf, string text) where T : class
        {
            List<T> list = candidates.ToList();
            string wanted = text.Trim();
            return list.LastOrDefault(c => textOf(c)?.Trim() == wanted)
                ?? list.LastOrDefault(c => string.Equals(textOf(c)?.Trim(), wanted, StringComparison.OrdinalIgnoreCase))
                ?? list.LastOrDefault(c => textOf(c)?.IndexOf(wanted, StringComparison.OrdinalIgnoreCase) >= 0);
        }

        /// <summary>A view is disabled when it or a layout around it is (a phone passes no touch into a disabled layout).</summary>
        internal static bool IsDisabled(Element element)
        {
            for (Element at = element; at != null && !(at is Page); at = at.Parent)
            {
                if (at is VisualElement visual && !visual.IsEnabled)
                {
                    return true;
                }
            }
            return false;
        }

        private static void TapElement(Element element, string text)
        {
            if (IsDisabled(element))
            {
                throw new PhoneCommandException("'" + text + "' is disabled");
            }
            for (Element at = element; at != null && !(at is Page); at = at.Parent)
            {
                if (at is Button button)
                {
                    var controller = (IButtonController)button;
                    controller.SendPressed();
                    controller.SendReleased();
                    controller.SendClicked();
                    return;
                }
                if (at is View view)
                {
                    List<TapGestureRecognizer> taps = view.GestureRecognizers.OfType<TapGestureRecognizer>().Where(t => t.NumberOfTapsRequired <= 1).ToList();
                    if (taps.Count > 0)
                    {
                        taps.ForEach(t => t.SendTapped(view));
                        return;
                    }
                }
                if (at is Cell cell && cell.Parent is ListView list)
                {
                    var cells = ((ITemplatedItemsView<Cell>)list).TemplatedItems;
                    for (int i = 0; i < cells.Count; i++)
                    {
                        if (cells[i] == cell)
                        {
                            list.NotifyRowTapped(i, cell);
                            return;
                        }
                    }
                }
            }
            throw new PhoneCommandException("a tap on '" + text + "' does nothing");
        }

        // What the platform does on each frame: every page it shows fills the screen, and the one
        // on top has appeared (the one it replaced has disappeared).
        private void LayoutPages()
        {
            if (App?.MainPage == null)
            {
                return;
            }
            var screen = new Rectangle(0, 0, ScreenWidth, ScreenHeight);
            List<Page> pages = new[] { App.MainPage }.Concat(App.MainPage.Navigation.ModalStack).ToList();
            foreach (Page page in pages)
            {
                EnableAll(page);
                if (page.Bounds != screen)
                {
                    page.Layout(screen);
                }
            }
            if (_shownPage != pages[pages.Count - 1])
            {
                ((IPageController)_shownPage)?.SendDisappearing();
                _shownPage = pages[pages.Count - 1];
                ((IPageController)_shownPage).SendAppearing();
            }
        }

        private static void EnableAll(Element element)
        {
            PhonePlatform.SetPlatformEnabled(element);
            foreach (Element child in ((IElementController)element).LogicalChildren)
            {
                EnableAll(child);
            }
        }
    }
}
