// The phone: it plays the device and Android's launcher for the app. Start launches the
// activity marked MainLauncher on a UI thread of the phone's own; Run carries out one command,
// waits until the app is idle and prints the current page as text. Tests drive it the same way.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Android.App;
using Syncfusion.ListView.XForms;
using Syncfusion.SfNavigationDrawer.XForms;
using Syncfusion.SfPicker.XForms;
using Syncfusion.XForms.PopupLayout;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace PhoneHost
{
    /// <summary>
    /// One phone running the app. Only one phone may run at a time in a process: Forms keeps the
    /// app, its platform services and its messages in statics.
    /// </summary>
    public sealed class Phone : IDisposable
    {
        const string AlertSignal = "Xamarin.SendAlert";

        readonly CaptureWriter output;
        readonly TextWriter previousOut;
        readonly List<ScreenLayer> alerts = new List<ScreenLayer>();
        UiThread ui;
        Activity activity;
        volatile int openAlerts;

        /// <param name="echo">Where the phone's screen also goes as it is printed (e.g. Console.Out); null for nowhere.</param>
        public Phone(TextWriter echo = null)
        {
            previousOut = Console.Out;
            output = new CaptureWriter(echo ?? TextWriter.Null);
            Console.SetOut(output);
        }

        /// <summary>How long the app must be quiet (no UI work) to count as idle. 700 ms by default:
        /// the page handlers wait up to 600 ms before they navigate.</summary>
        public TimeSpan QuietPeriod { get; set; } = TimeSpan.FromMilliseconds(700);

        // The longest the phone waits for the app to become idle after a command.
        static readonly TimeSpan MaxWait = TimeSpan.FromSeconds(15);

        // True once the app has finished (the back button at its first page).
        bool IsClosed => activity == null || activity.IsFinishing;

        /// <summary>The running app.</summary>
        public Xamarin.Forms.Application App => Xamarin.Forms.Application.Current;

        /// <summary>The page on top: the main page, down through navigation pages.</summary>
        public Page CurrentPage => ui == null ? null : ui.Invoke(TopPage);

        /// <summary>
        /// Launches the app as Android's launcher does: creates the activity marked
        /// [Activity(MainLauncher = true)] in the DordaVel.Droid assembly and calls its OnCreate,
        /// on the phone's UI thread. Returns what was printed (the first screen).
        /// </summary>
        public string Start()
        {
            output.Begin();
            ui = new UiThread(Report);
            ui.Invoke(() =>
            {
                MessagingCenter.Subscribe<Page, AlertArguments>(this, AlertSignal, (page, args) => ShowAlert(args));
                Type launcher = Assembly.Load("DordaVel.Droid").GetTypes().First(t =>
                    t.GetCustomAttributes<ActivityAttribute>().Any(a => a.MainLauncher));
                activity = (Activity)System.Activator.CreateInstance(launcher);
                MethodInfo onCreate = launcher.GetMethod("OnCreate", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new[] { typeof(Android.OS.Bundle) }, null);
                try
                {
                    onCreate.Invoke(activity, new object[] { null });
                }
                catch (TargetInvocationException e)
                {
                    Report(e.InnerException);
                }
                return 0;
            });
            WaitIdle();
            output.Write(Screen());
            return output.End();
        }

        /// <summary>
        /// Carries out one command (tap TEXT, set NAME VALUE, swipe, swipe TEXT, back, show), waits
        /// until the app is idle and prints the screen. Returns all that was printed meanwhile: the
        /// command line, any message, what the app wrote (toasts, mail...) and the screen.
        /// </summary>
        public string Run(string command)
        {
            output.Begin();
            command = (command ?? "").Trim();
            output.WriteLine("> " + command);
            string message = ui == null ? "the phone is off" : ui.Invoke(() => Execute(command));
            if (message != null)
                output.WriteLine(message);
            WaitIdle();
            try
            {
                output.Write(Screen());
            }
            catch (Exception e)
            {
                Report(e);
            }
            return output.End();
        }

        /// <summary>The current screen as text (the page, open popups and alerts).</summary>
        public string Screen()
        {
            if (ui == null)
                return "(the phone is off)" + Environment.NewLine;
            return ui.Invoke(() => IsClosed ? "(the app is closed)" + Environment.NewLine : Read().ToString());
        }

        // Waits until the app is idle (see QuietPeriod).
        void WaitIdle()
        {
            ui?.WaitIdle(QuietPeriod, MaxWait, () => openAlerts > 0);
        }

        /// <summary>Runs a function on the phone's UI thread, where the app lives, and returns its result.</summary>
        public T OnUiThread<T>(Func<T> function) => ui.Invoke(function);

        public void Dispose()
        {
            Stop();
            Console.SetOut(previousOut);
        }

        void Stop()
        {
            if (ui == null)
                return;
            ui.Invoke(() =>
            {
                MessagingCenter.Unsubscribe<Page, AlertArguments>(this, AlertSignal);
                return 0;
            });
            ui.Dispose();
            ui = null;
            activity = null;
            alerts.Clear();
            openAlerts = 0;
        }

        Page TopPage()
        {
            Page page = Xamarin.Forms.Application.Current?.MainPage;
            if (page == null)
                return null;
            while (true)
            {
                if (page is NavigationPage navigation && navigation.CurrentPage != null)
                    page = navigation.CurrentPage;
                else
                    return page;
            }
        }

        ScreenSnapshot Read() => new ScreenSnapshot(TopPage(), alerts);

        string Execute(string command)
        {
            if (IsClosed)
                return "the app is closed";
            int space = command.IndexOf(' ');
            string verb = space < 0 ? command : command.Substring(0, space);
            string rest = space < 0 ? "" : command.Substring(space + 1).Trim();
            try
            {
                switch (verb)
                {
                    case "show":
                    case "":
                        return null;
                    case "tap":
                        return Tap(rest);
                    case "set":
                        return Set(rest);
                    case "swipe":
                        return rest.Length == 0 ? SwipeDrawer() : SwipeRow(rest);
                    case "back":
                        return Back();
                    default:
                        return "unknown command: " + command;
                }
            }
            catch (Exception e)
            {
                Report(e is TargetInvocationException && e.InnerException != null ? e.InnerException : e);
                return null;
            }
        }

        // The first tappable thing whose own text, or the text of something in it, is the text
        // ("TEXT#2" takes the second). Of a tappable thing inside another, the inner one is taken.
        string Tap(string text)
        {
            int nth = 1;
            int hash = text.LastIndexOf('#');
            if (hash > 0 && int.TryParse(text.Substring(hash + 1), out int n) && n > 0)
            {
                nth = n;
                text = text.Substring(0, hash);
            }
            text = text.Trim();
            var found = new List<ScreenNode>();
            foreach (var layer in Read().TappableLayers())
                foreach (var node in layer.Nodes)
                    CollectTaps(node, text, found);
            if (found.Count >= nth)
            {
                found[nth - 1].Tap();
                return null;
            }
            return "not found: " + text;
        }

        static bool CollectTaps(ScreenNode node, string text, List<ScreenNode> found)
        {
            bool inner = false;
            foreach (var child in node.Children)
                inner |= CollectTaps(child, text, found);
            if (inner)
                return true;
            if (node.Tap != null && new[] { node }.Concat(node.Descendants()).Any(d => d.Text != null && string.Equals(d.Text.Trim(), text, StringComparison.Ordinal)))
            {
                found.Add(node);
                return true;
            }
            return false;
        }

        // NAME is the longest name on the screen that the line starts with; the rest is the value.
        string Set(string rest)
        {
            var field = Read().AllNodes().Where(n => n.IsField)
                .Where(f => rest.StartsWith(f.Name + " ", StringComparison.Ordinal) || string.Equals(rest, f.Name, StringComparison.Ordinal))
                .OrderByDescending(f => f.Name.Length)
                .FirstOrDefault();
            if (field == null)
                return "not found: " + rest;
            if (!field.Element.IsEnabledOrNotVisual())
                return "disabled: " + field.Name;
            return field.Set(rest.Length > field.Name.Length ? rest.Substring(field.Name.Length + 1).Trim() : "");
        }

        string SwipeDrawer()
        {
            var drawer = Read().AllNodes().Select(n => n.Element).OfType<SfNavigationDrawer>().FirstOrDefault();
            if (drawer == null)
                return "no drawer on this page";
            drawer.ToggleDrawer();
            return null;
        }

        string SwipeRow(string text)
        {
            foreach (var node in Read().AllNodes().Where(n => n.Text != null && n.Element != null))
            {
                if (!string.Equals(node.Text.Trim(), text, StringComparison.Ordinal))
                    continue;
                for (Element e = node.Element; e != null; e = e.Parent)
                {
                    if (e is SfListView list)
                        return list.ShowSwipe(node.Element.BindingContext) ? null : "cannot swipe: " + text;
                }
            }
            return "not found: " + text;
        }

        // The back button closes the top alert (as cancel), else an open popup or picker, else
        // goes to the activity.
        string Back()
        {
            if (alerts.Count > 0)
            {
                alerts[alerts.Count - 1].Nodes.Last().Tap?.Invoke();
                return null;
            }
            var screen = Read();
            var popup = FindOpenPopup(screen.Page);
            if (popup != null)
            {
                popup.Dismiss();
                return null;
            }
            var picker = screen.AllNodes().Select(n => n.Element).OfType<SfPicker>().FirstOrDefault(p => p.IsOpen);
            if (picker != null)
            {
                picker.IsOpen = false;
                return null;
            }
            activity.OnBackPressed();
            return null;
        }

        static SfPopupLayout FindOpenPopup(Page page) =>
            page == null ? null : ((IElementController)page).Descendants().OfType<SfPopupLayout>().FirstOrDefault(p => p.IsOpen);

        // Alerts: the page sends them to the platform, which shows them and answers them.
        void ShowAlert(AlertArguments args)
        {
            var layer = new ScreenLayer { Heading = "-- alert --" };
            if (!string.IsNullOrEmpty(args.Title))
                layer.Nodes.Add(new ScreenNode { Display = args.Title, Text = args.Title });
            if (!string.IsNullOrEmpty(args.Message))
                layer.Nodes.Add(new ScreenNode { Display = args.Message, Text = args.Message });
            var buttons = new ScreenNode { Inline = true };
            if (args.Accept != null)
                buttons.Children.Add(AlertButton(layer, args.Accept, () => args.SetResult(true)));
            if (args.Cancel != null)
                buttons.Children.Add(AlertButton(layer, args.Cancel, () => args.SetResult(false)));
            layer.Nodes.Add(buttons);
            // Back answers as the cancel button does.
            layer.Nodes.Add(new ScreenNode { Tap = () => { Close(layer); args.SetResult(false); } });
            Open(layer);
        }

        ScreenNode AlertButton(ScreenLayer layer, string text, Action answer) =>
            new ScreenNode { Display = "(" + text + ")", Text = text, Tap = () => { Close(layer); answer(); } };

        void Open(ScreenLayer layer)
        {
            alerts.Add(layer);
            openAlerts = alerts.Count;
        }

        void Close(ScreenLayer layer)
        {
            alerts.Remove(layer);
            openAlerts = alerts.Count;
        }

        void Report(Exception e)
        {
            while ((e is TargetInvocationException || e is AggregateException) && e.InnerException != null)
                e = e.InnerException;
            string at = e.StackTrace?.Split('\n').Select(l => l.Trim()).FirstOrDefault(l => l.Length > 0);
            output.WriteLine("[error] " + e.GetType().Name + ": " + e.Message + (at != null ? " (" + at + ")" : ""));
        }

        /// <summary>Console.Out while the phone runs: keeps what is written during a command and passes it on.</summary>
        sealed class CaptureWriter : TextWriter
        {
            readonly TextWriter echo;
            readonly StringBuilder kept = new StringBuilder();
            readonly object gate = new object();

            public CaptureWriter(TextWriter echo)
            {
                this.echo = echo;
            }

            public override Encoding Encoding => Encoding.UTF8;

            public void Begin()
            {
                lock (gate)
                    kept.Clear();
            }

            public string End()
            {
                lock (gate)
                    return kept.ToString();
            }

            public override void Write(char value)
            {
                lock (gate)
                {
                    kept.Append(value);
                    echo.Write(value);
                }
            }

            public override void Write(string value)
            {
                lock (gate)
                {
                    kept.Append(value);
                    echo.Write(value);
                }
            }
        }
    }

    static class ElementExtensions
    {
        public static bool IsEnabledOrNotVisual(this Element element) => !(element is VisualElement visual) || visual.IsEnabled;
    }
}
