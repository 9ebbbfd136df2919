// Stand-in for Xamarin.Forms' phone platform (Android or iOS), which can't run here: it sets Xamarin.Forms up,
// starts the app, opens links, shows alerts and taps controls from commands read on standard input.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using MediaManager;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace MisaNor.Host
{
    public class Phone : IPlatformServices, ISystemResourcesProvider
    {
        const string Commands = "commands: rotate, tap play|email|phone|fb|insta|twitter|youtube|www";

        readonly TextWriter output;
        readonly ISet<string> apps;
        Size size = new Size(360, 640);

        public Phone(TextWriter output, IEnumerable<string> apps)
        {
            this.output = output;
            this.apps = new HashSet<string>(apps);
        }

        public Page Page { get; private set; }

        public static void Main(string[] args)
        {
            var at = Array.IndexOf(args, "--apps");
            var phone = new Phone(Console.Out, at >= 0 && at + 1 < args.Length ? args[at + 1].Split(',') : new string[0]);
            phone.Start();
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                phone.Run(line);
            }
        }

        public void Init()
        {
            Device.PlatformServices = this;
            DependencyService.RegisterSingleton<ISystemResourcesProvider>(this);
        }

        public void Start()
        {
            Init();
            Page = new App().MainPage;
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (sender, alert) =>
            {
                output.WriteLine($"alert {alert.Title}: {alert.Message} [{alert.Cancel}]");
                alert.SetResult(false);
            }, Page);
            Page.IsPlatformEnabled = true;
            Page.Layout(new Rectangle(Point.Zero, size));
            output.WriteLine(Screen());
        }

        public void Run(string command)
        {
            var words = command.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            var control = words.Length == 2 && words[0] == "tap" ? Find(Page, words[1] == "play" ? "playbtn.png" : words[1] + ".png") : null;
            if (command.Trim() == "rotate")
            {
                size = new Size(size.Height, size.Width);
                Page.Layout(new Rectangle(Point.Zero, size));
            }
            else if (control == null)
            {
                output.WriteLine(Commands);
            }
            else if (!IsShown(control))
            {
                output.WriteLine($"{words[1]} is not shown");
            }
            else
            {
                ((IButtonController)control).SendClicked();
            }
            output.WriteLine(Screen());
        }

        public string Screen()
        {
            var overlay = Page.FindByName<View>("overlay");
            var player = CrossMediaManager.Current;
            return string.Format("screen: contacts {0}, play button {1} at {2}, player {3}",
                Page.FindByName<View>("contactLinks").IsVisible ? "shown" : "hidden",
                overlay.IsVisible ? "shown" : "hidden",
                AbsoluteLayout.GetLayoutBounds(overlay),
                player.IsPlaying ? $"playing {player.Item.MediaUri} as {player.Item.MediaType}" : "stopped");
        }

        static Element Find(Element element, string icon)
        {
            if (element is ImageButton button && (button.Source as FileImageSource)?.File == icon)
            {
                return button;
            }
            if (element is Image image && (image.Source as FileImageSource)?.File == icon && image.Parent is Grid grid)
            {
                return grid.Children.OfType<Button>().First(b => Grid.GetRow(b) == Grid.GetRow(image));
            }
            return ((IElementController)element).LogicalChildren.Select(child => Find(child, icon)).FirstOrDefault(found => found != null);
        }

        static bool IsShown(Element element)
        {
            return element == null || (!(element is VisualElement visual) || visual.IsVisible) && IsShown(element.Parent);
        }

        /// <summary>
        /// Which apps exist comes only from the constructor's list plus http and https, not from
        /// what a device has installed.
        /// </summary>
        public void OpenUriAction(Uri uri)
        {
            if (uri.Scheme != "http" && uri.Scheme != "https" && !apps.Contains(uri.Scheme))
            {
                output.WriteLine($"no app for {uri}");
                throw new InvalidOperationException($"No app for {uri}");
            }
            output.WriteLine($"open {uri}");
        }

        /// <summary>
        /// Runs the action at once on the calling thread, whereas the Xamarin.Forms platforms queue
        /// it onto the UI thread.
        /// </summary>
        public void BeginInvokeOnMainThread(Action action)
        {
            action();
        }

        public bool IsInvokeRequired => false;

        /// <summary>
        /// Returns an empty dictionary, while real platforms supply the Device.Styles entries.
        /// </summary>
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();

        /// <summary>
        /// This member and the others here that throw NotSupportedException are implemented by a
        /// real Xamarin.Forms platform, so any code path that reaches them fails here.
        /// </summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => throw new NotSupportedException();

        public string RuntimePlatform => throw new NotSupportedException();

        /// <summary>
        /// Always Light here, whereas a real platform reports the device's current theme.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public Ticker CreateTicker() => throw new NotSupportedException();

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public string GetHash(string input) => throw new NotSupportedException();

        public string GetMD5Hash(string input) => throw new NotSupportedException();

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => throw new NotSupportedException();

        public Color GetNamedColor(string name) => throw new NotSupportedException();

        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();

        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();

        public void StartTimer(TimeSpan interval, Func<bool> callback) => throw new NotSupportedException();

        public void QuitApplication() => throw new NotSupportedException();
    }
}
