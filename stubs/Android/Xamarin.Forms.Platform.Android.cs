// Stand-in for Xamarin.Forms' Android platform (Xamarin.Forms.Platform.Android): Forms.Init,
// the Forms activity, renderers and the platform services that run Xamarin.Forms on this
// machine.
//
// Forms.Init must run on the phone's UI thread: the SynchronizationContext current then runs
// BeginInvokeOnMainThread and StartTimer. LoadApplication shows the app's MainPage: the app
// starts, and pages appear and disappear as they are pushed and popped, as on the device. The
// app animates nothing and shows no modal page. A page shown is platform-enabled (so its alerts are
// sent to Page.AlertSignalName for the phone to show) and each element in it whose type has an
// [assembly: ExportRenderer] gets its renderer.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

namespace Xamarin.Forms
{
    public static class Forms
    {
        public static void Init(Context activity, Bundle bundle)
        {
            Device.PlatformServices = new AndroidPlatformServices(SynchronizationContext.Current);
            Device.Info = new AndroidDeviceInfo();
            Device.SetIdiom(TargetIdiom.Phone);
            DependencyService.Register<ISystemResourcesProvider, AndroidSystemResourcesProvider>();
            Registrar.RegisterAll(new[] { typeof(ExportRendererAttribute) });
        }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportRendererAttribute : HandlerAttribute
    {
        public ExportRendererAttribute(Type handler, Type target) : base(handler, target)
        {
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : Activity
    {
        Application application;
        readonly ConditionalWeakTable<Element, object> rendered = new ConditionalWeakTable<Element, object>();

        public static int TabLayoutResource { get; set; }

        public static int ToolbarResource { get; set; }

        protected void LoadApplication(Application application)
        {
            this.application = application;
            application.PageAppearing += OnPageAppearing;
            application.SendStart();
            ((IPageController)application.MainPage).SendAppearing();
        }

        // The back button goes to the main page; at its first page the activity finishes.
        public override void OnBackPressed()
        {
            if (!application.MainPage.SendBackButtonPressed())
                base.OnBackPressed();
        }

        static void Switch(Page from, Page to)
        {
            ((IPageController)from).SendDisappearing();
            ((IPageController)to).SendAppearing();
        }

        void OnPageAppearing(object sender, Page page)
        {
            ((IVisualElementController)page).IsPlatformEnabled = true;
            if (page is NavigationPage navigationPage)
            {
                rendered.Add(page, page);
                navigationPage.Pushed += (s, e) => Switch(navigationPage.Navigation.NavigationStack.Reverse().Skip(1).FirstOrDefault(), e.Page);
                navigationPage.Popped += (s, e) => Switch(e.Page, navigationPage.CurrentPage);
            }
            foreach (var element in ((IElementController)page).Descendants().OfType<VisualElement>())
            {
                if (rendered.TryGetValue(element, out _))
                    continue;
                var type = Registrar.Registered.GetHandlerTypeForObject(element);
                if (type == null)
                    continue;
                var renderer = (IRenderer)Activator.CreateInstance(type, this);
                rendered.Add(element, renderer);
                renderer.SetElement(element);
            }
        }
    }

    interface IRenderer
    {
        void SetElement(VisualElement element);
    }

    public class ViewRenderer<TView, TNativeView> : global::Android.Views.View, IRenderer
        where TView : View
        where TNativeView : global::Android.Views.View
    {
        public ViewRenderer(Context context) : base(context)
        {
        }

        public TNativeView Control { get; private set; }

        protected virtual void OnElementChanged(ElementChangedEventArgs<TView> e)
        {
        }

        protected void SetNativeControl(TNativeView control)
        {
            Control = control;
        }

        // Each element gets its own renderer, once.
        void IRenderer.SetElement(VisualElement element)
        {
            OnElementChanged(new ElementChangedEventArgs<TView>((TView)element));
        }
    }

    public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
    {
        public ElementChangedEventArgs(TElement newElement)
        {
            NewElement = newElement;
        }

        public TElement NewElement { get; }
    }

    sealed class AndroidPlatformServices : IPlatformServices
    {
        readonly SynchronizationContext context;

        public AndroidPlatformServices(SynchronizationContext context)
        {
            this.context = context;
        }

        public bool IsInvokeRequired => SynchronizationContext.Current != context;

        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public string RuntimePlatform => Device.Android;

        public void BeginInvokeOnMainThread(Action action)
        {
            context.Post(_ => action(), null);
        }

        public Ticker CreateTicker() => throw new NotSupportedException("The app animates nothing.");

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public string GetHash(string input) => throw new NotSupportedException("The app hashes nothing.");

        public string GetMD5Hash(string input) => throw new NotSupportedException("The app hashes nothing.");

        // Text sizes in scaled pixels.
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: return 14;
                case NamedSize.Medium: return 17;
                case NamedSize.Large: return 22;
                case NamedSize.Body: return 16;
                case NamedSize.Header: return 96;
                case NamedSize.Title: return 24;
                case NamedSize.Subtitle: return 16;
                case NamedSize.Caption: return 12;
                default: return 14;
            }
        }

        // The phone has no named system colours.
        public Color GetNamedColor(string name) => Color.Default;

        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException("The app loads nothing from the network.");

        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException("The phone has no isolated storage.");

        public void OpenUriAction(Uri uri) => throw new NotSupportedException("The app opens no URI.");

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Task.Delay(interval).ContinueWith(_ => context.Post(__ =>
            {
                if (callback())
                    StartTimer(interval, callback);
            }, null));
        }

        public void QuitApplication() => throw new NotSupportedException("The app does not quit itself on Android.");

        // There are no native views here to measure.
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(Size.Zero);
    }

    // A phone screen of 1080 x 1920 pixels at 3 pixels per unit.
    sealed class AndroidDeviceInfo : DeviceInfo
    {
        public override Size PixelScreenSize => new Size(1080, 1920);

        public override Size ScaledScreenSize => new Size(360, 640);

        public override double ScalingFactor => 3;
    }

    // The phone has no system styles to offer.
    sealed class AndroidSystemResourcesProvider : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }
}
