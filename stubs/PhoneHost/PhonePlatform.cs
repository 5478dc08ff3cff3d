// Stands in for the phone's platform (Xamarin.Forms.Platform.Android): the main (UI) thread,
// timers, the animation ticker, text sizes and the screen metrics of a phone, so that a
// Xamarin.Forms Application runs and lays out here without renderers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace PhoneHost
{
    /// <summary>
    /// The UI thread: one dedicated thread that runs the posted work in order. It is also the
    /// thread's SynchronizationContext, so an await on it comes back to it, as on the phone.
    /// </summary>
    public sealed class MainThread : SynchronizationContext
    {
        private readonly Queue<Action> _queue = new Queue<Action>();
        private readonly object _lock = new object();
        private readonly Thread _thread;
        private bool _busy;
        private DateTime _lastWork = DateTime.UtcNow;

        /// <summary>Raised (on the main thread) with an exception that posted work let out; on a phone the app would crash.</summary>
        public event Action<Exception> Failed;

        /// <summary>Counts the work items run so far.</summary>
        public long WorkDone { get; private set; }

        public MainThread()
        {
            _thread = new Thread(Loop) { IsBackground = true, Name = "phone main thread" };
            _thread.Start();
        }

        public bool IsCurrent => Thread.CurrentThread == _thread;

        public void Enqueue(Action action)
        {
            lock (_lock)
            {
                _queue.Enqueue(action);
                Monitor.PulseAll(_lock);
            }
        }

        public override void Post(SendOrPostCallback d, object state) => Enqueue(() => d(state));

        public override void Send(SendOrPostCallback d, object state) => Invoke(() => { d(state); return 0; });

        public override SynchronizationContext CreateCopy() => this;

        /// <summary>Runs the function on the main thread and waits for its result.</summary>
        public T Invoke<T>(Func<T> func)
        {
            if (IsCurrent)
            {
                return func();
            }
            var done = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
            Enqueue(() =>
            {
                try
                {
                    done.SetResult(func());
                }
                catch (Exception e)
                {
                    done.SetException(e);
                }
            });
            return done.Task.GetAwaiter().GetResult();
        }

        public void Invoke(Action action) => Invoke(() => { action(); return 0; });

        /// <summary>
        /// Waits until nothing has run on the main thread for the quiet time (the queue is empty
        /// and no work is running); false when the timeout comes first, or at once on the main thread.
        /// </summary>
        public bool WaitIdle(TimeSpan quiet, TimeSpan timeout)
        {
            if (IsCurrent)
            {
                return false;
            }
            DateTime end = DateTime.UtcNow + timeout;
            lock (_lock)
            {
                while (true)
                {
                    DateTime now = DateTime.UtcNow;
                    if (_queue.Count == 0 && !_busy && now - _lastWork >= quiet)
                    {
                        return true;
                    }
                    if (now >= end)
                    {
                        return false;
                    }
                    TimeSpan wait = _queue.Count == 0 && !_busy ? _lastWork + quiet - now : quiet;
                    if (wait > end - now)
                    {
                        wait = end - now;
                    }
                    Monitor.Wait(_lock, wait < TimeSpan.FromMilliseconds(1) ? TimeSpan.FromMilliseconds(1) : wait);
                }
            }
        }

        private void Loop()
        {
            SetSynchronizationContext(this);
            while (true)
            {
                Action action;
                lock (_lock)
                {
                    while (_queue.Count == 0)
                    {
                        Monitor.Wait(_lock);
                    }
                    action = _queue.Dequeue();
                    _busy = true;
                }
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    Failed?.Invoke(e);
                }
                finally
                {
                    lock (_lock)
                    {
                        _busy = false;
                        _lastWork = DateTime.UtcNow;
                        WorkDone++;
                        Monitor.PulseAll(_lock);
                    }
                }
            }
        }
    }

    /// <summary>The platform services that Xamarin.Forms asks of Android, answered for a phone here.</summary>
    public class PhonePlatformServices : IPlatformServices
    {
        private readonly MainThread _mainThread;
        private readonly HashSet<Timer> _timers = new HashSet<Timer>();

        public PhonePlatformServices(MainThread mainThread)
        {
            _mainThread = mainThread;
        }

        public bool IsInvokeRequired => !_mainThread.IsCurrent;

        public string RuntimePlatform => Device.Android;

        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public void BeginInvokeOnMainThread(Action action) => _mainThread.Enqueue(action);

        public Ticker CreateTicker() => new PhoneTicker(_mainThread);

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public string GetHash(string input) => GetMD5Hash(input);

        public string GetMD5Hash(string input)
        {
            using (var md5 = MD5.Create())
            {
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(input)).Select(b => b.ToString("x2")));
            }
        }

        // Android's text sizes (sp) for the named sizes.
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: return 14;
                case NamedSize.Medium: return 17;
                case NamedSize.Large: return 22;
                case NamedSize.Body: return 16;
                case NamedSize.Caption: return 12;
                case NamedSize.Header: return 96;
                case NamedSize.Subtitle: return 16;
                case NamedSize.Title: return 24;
                default:
                    return typeof(Entry).IsAssignableFrom(targetElementType) ? 18 : 14;
            }
        }

        public Color GetNamedColor(string name) => Color.Default;

        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => new HttpClient().GetStreamAsync(uri);

        // Only the image cache of the renderers uses it, and there are no renderers here.
        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException("no isolated storage on the phone stand-in");

        // The apps open no links and do not quit through the platform.
        public void OpenUriAction(Uri uri)
        {
        }

        public void QuitApplication()
        {
        }

        /// <summary>Android's Handler timer: the callback runs on the main thread, again after each interval while it returns true.</summary>
        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            timer = new Timer(_ => _mainThread.Enqueue(() =>
            {
                if (callback())
                {
                    timer.Change(interval, Timeout.InfiniteTimeSpan);
                }
                else
                {
                    lock (_timers)
                    {
                        _timers.Remove(timer);
                    }
                    timer.Dispose();
                }
            }));
            lock (_timers)
            {
                _timers.Add(timer);
            }
            timer.Change(interval, Timeout.InfiniteTimeSpan);
        }

        /// <summary>
        /// The size a native control would want: text measured at about 0.55 em a character and
        /// 1.3 em a line, wrapped to the width given; controls get Android's usual sizes.
        /// </summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
        {
            switch (view)
            {
                case Label label:
                    return TextSize(label.Text ?? label.FormattedText?.ToString(), label.FontSize, widthConstraint, 0, 0);
                case Button button:
                    SizeRequest b = TextSize(button.Text, button.FontSize, widthConstraint - 32, 32, 28);
                    return new SizeRequest(new Size(Math.Max(88, b.Request.Width), Math.Max(48, b.Request.Height)));
                case Entry entry:
                    return FieldSize(string.IsNullOrEmpty(entry.Text) ? entry.Placeholder : entry.Text, entry.FontSize, widthConstraint);
                case Picker picker:
                    return FieldSize(picker.SelectedItem?.ToString() ?? picker.Title, picker.FontSize, widthConstraint);
                case DatePicker datePicker:
                    return FieldSize(datePicker.Date.ToString(datePicker.Format), datePicker.FontSize, widthConstraint);
                case ActivityIndicator _:
                    return new SizeRequest(new Size(48, 48));
                case Image _:
                    return new SizeRequest(new Size(24, 24));
                default:
                    return new SizeRequest(new Size(Finite(widthConstraint, 40), Finite(heightConstraint, 40)));
            }
        }

        private static double Finite(double value, double otherwise) => double.IsInfinity(value) || double.IsNaN(value) ? otherwise : value;

        private static SizeRequest FieldSize(string text, double fontSize, double widthConstraint)
        {
            SizeRequest t = TextSize(text, fontSize, double.PositiveInfinity, 8, 0);
            double width = Math.Min(Math.Max(t.Request.Width, 40), Finite(widthConstraint, double.MaxValue));
            return new SizeRequest(new Size(width, fontSize * 1.3 + 22), new Size(40, fontSize * 1.3 + 22));
        }

        private static SizeRequest TextSize(string text, double fontSize, double widthConstraint, double padWidth, double padHeight)
        {
            if (fontSize <= 0)
            {
                fontSize = 14;
            }
            double charWidth = fontSize * 0.55, lineHeight = fontSize * 1.3;
            double maxWidth = double.IsInfinity(widthConstraint) || widthConstraint <= 0 ? double.MaxValue : widthConstraint;
            double width = 0;
            int lines = 0;
            foreach (string line in (text ?? "").Split('\n'))
            {
                double lineWidth = line.Length * charWidth;
                int wrapped = Math.Max(1, (int)Math.Ceiling(lineWidth / maxWidth));
                lines += wrapped;
                width = Math.Max(width, Math.Min(lineWidth, maxWidth));
            }
            if (string.IsNullOrEmpty(text))
            {
                width = 0;
            }
            return new SizeRequest(new Size(Math.Ceiling(width) + padWidth, lines * lineHeight + padHeight),
                new Size(Math.Min(width, charWidth) + padWidth, lineHeight + padHeight));
        }
    }

    /// <summary>Android's frame clock: ticks every 16 ms on the main thread while animations run.</summary>
    public class PhoneTicker : Ticker
    {
        private readonly MainThread _mainThread;
        private Timer _timer;
        private int _tickPending;

        public PhoneTicker(MainThread mainThread)
        {
            _mainThread = mainThread;
        }

        protected override void EnableTimer()
        {
            _timer?.Dispose();
            _timer = new Timer(_ =>
            {
                if (Interlocked.Exchange(ref _tickPending, 1) == 0)
                {
                    _mainThread.Enqueue(() =>
                    {
                        _tickPending = 0;
                        SendSignals();
                    });
                }
            }, null, 16, 16);
        }

        protected override void DisableTimer()
        {
            _timer?.Dispose();
            _timer = null;
        }
    }

    /// <summary>A phone of 411 x 823 units at 2.625 pixels a unit (1080 x 2160 pixels), upright.</summary>
    public class PhoneDeviceInfo : DeviceInfo
    {
        public PhoneDeviceInfo(double width, double height, double scaling)
        {
            ScaledScreenSize = new Size(width, height);
            ScalingFactor = scaling;
            PixelScreenSize = new Size(width * scaling, height * scaling);
            CurrentOrientation = DeviceOrientation.Portrait;
        }

        public override Size PixelScreenSize { get; }

        public override Size ScaledScreenSize { get; }

        public override double ScalingFactor { get; }
    }

    /// <summary>The system resources Android gives an Application: the Device.Styles text styles.</summary>
    public class PhoneSystemResources : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources()
        {
            var resources = new ResourceDictionary();
            resources[Device.Styles.TitleStyleKey] = TextStyle(24);
            resources[Device.Styles.SubtitleStyleKey] = TextStyle(16);
            resources[Device.Styles.BodyStyleKey] = TextStyle(14);
            resources[Device.Styles.CaptionStyleKey] = TextStyle(12);
            resources[Device.Styles.ListItemTextStyleKey] = TextStyle(16);
            resources[Device.Styles.ListItemDetailTextStyleKey] = TextStyle(14);
            return resources;
        }

        private static Style TextStyle(double fontSize)
        {
            var style = new Style(typeof(Label));
            style.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = fontSize });
            return style;
        }
    }

    /// <summary>Sets Xamarin.Forms up on this machine as Forms.Init does on the phone (once a process).</summary>
    public static class PhonePlatform
    {
        private static readonly PropertyInfo IsPlatformEnabledProperty =
            typeof(VisualElement).GetProperty("IsPlatformEnabled", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

        public static MainThread MainThread { get; private set; }

        public static PhonePlatformServices Services { get; private set; }

        /// <summary>A phone; a desktop (the apps' Windows build) offers the module's set-up over USB too.</summary>
        public static TargetIdiom Idiom { get; set; } = TargetIdiom.Phone;

        public static void Init(double width, double height, double scaling)
        {
            if (MainThread != null)
            {
                return;
            }
            MainThread = new MainThread();
            Services = new PhonePlatformServices(MainThread);
            Device.PlatformServices = Services;
            Device.Info = new PhoneDeviceInfo(width, height, scaling);
            Device.SetIdiom(Idiom);
            Device.SetFlags(new List<string>());
            DependencyService.Register<ISystemResourcesProvider, PhoneSystemResources>();
        }

        /// <summary>
        /// What a renderer does for each element it shows: marks it as shown by the platform, which
        /// Xamarin.Forms layouts wait for before they measure and arrange their children.
        /// </summary>
        public static void SetPlatformEnabled(Element element)
        {
            if (element is VisualElement visual && !visual.IsPlatformEnabled)
            {
                IsPlatformEnabledProperty.SetValue(visual, true);
            }
        }
    }
}
