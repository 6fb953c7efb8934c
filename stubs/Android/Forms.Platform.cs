// Stand-in for Xamarin.Forms.Platform.Android and Plugin.CurrentActivity: Forms.Init sets the platform services
// (RuntimePlatform Android) and registers the exported renderers, effects and dependencies; the activity passes its
// life cycle to the Forms application and shows it through AndroidHost.Phone. Nothing is drawn.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;
using AndroidHost;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportRendererAttribute : HandlerAttribute
    {
        public ExportRendererAttribute(Type handler, Type target) : base(handler, target) { }
    }

    public static class Forms
    {
        public static Android.Content.Context Context { get; private set; }

        public static void Init(Android.Content.Context activity, Android.OS.Bundle bundle)
        {
            Context = activity;
            Device.PlatformServices = new AndroidPlatformServices();
            Device.Info = new AndroidDeviceInfo();
            DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();
            Registrar.RegisterAll(new[] { typeof(ExportRendererAttribute) });
        }

        class SystemResourcesProvider : ISystemResourcesProvider
        {
            public IResourceDictionary GetSystemResources() => new ResourceDictionary();
        }

        class AndroidDeviceInfo : Xamarin.Forms.Internals.DeviceInfo
        {
            public override Size PixelScreenSize => new Size(Phone.DisplayWidth, Phone.DisplayHeight);
            /// <summary>
            /// The scale is fixed at 2.75 in this stub, where Forms reads the display density; a
            /// 1080-pixel width gives about 392.7.
            /// </summary>
            public override Size ScaledScreenSize => new Size(Phone.DisplayWidth / 2.75, Phone.DisplayHeight / 2.75);
            public override double ScalingFactor => 2.75;
        }

        class AndroidPlatformServices : IPlatformServices
        {
            public bool IsInvokeRequired => false;
            public string RuntimePlatform => Device.Android;
            public OSAppTheme RequestedTheme => Phone.NightMode ? OSAppTheme.Dark : OSAppTheme.Light;

            /// <summary>
            /// Runs the action at once on the calling thread in this stub, where Forms on Android
            /// posts it to the main looper.
            /// </summary>
            public void BeginInvokeOnMainThread(Action action) => action();
            public Ticker CreateTicker() => new TimerTicker();
            public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

            public string GetHash(string input) => GetMD5Hash(input);

            public string GetMD5Hash(string input)
            {
                using (var md5 = MD5.Create())
                    return string.Concat(md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(input)).Select(b => b.ToString("x2")));
            }

            /// <summary>
            /// Every NamedSize gives 14 in this stub, where Forms picks a size per NamedSize.
            /// </summary>
            public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => 14;
            public Color GetNamedColor(string name) => Color.Default;
            public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => new System.Net.Http.HttpClient().GetStreamAsync(uri);
            public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();
            public void OpenUriAction(Uri uri) => Phone.OpenedUris.Add(uri.ToString());

            public void StartTimer(TimeSpan interval, Func<bool> callback)
            {
                Timer timer = null;
                timer = new Timer(_ => { if (!callback()) timer.Dispose(); }, null, interval, interval);
            }

            public void QuitApplication() { }
            /// <summary>
            /// Every view measures 100 by 40 in this stub, whatever the constraints, where Forms
            /// measures the native view.
            /// </summary>
            public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(new Size(100, 40));
        }

        class TimerTicker : Ticker
        {
            Timer timer;
            protected override void EnableTimer() => timer = new Timer(_ => SendSignals(), null, 16, 16);
            protected override void DisableTimer() => timer?.Dispose();
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : AndroidX.AppCompat.App.AppCompatActivity
    {
        Application application;
        bool started;
        bool paused;

        protected void LoadApplication(Application application)
        {
            this.application = application;
            Phone.Show(application, this);
        }

        protected override void OnStart()
        {
            base.OnStart();
            if (application != null && !started)
            {
                started = true;
                application.SendStart();
            }
        }

        protected override void OnPause()
        {
            base.OnPause();
            paused = true;
            application?.SendSleep();
        }

        protected override void OnResume()
        {
            base.OnResume();
            if (application != null && paused)
            {
                paused = false;
                application.SendResume();
            }
        }

        /// <summary>The Forms page is asked first; only a back press it leaves goes to the activity.</summary>
        public override void OnBackPressed()
        {
            if (application?.MainPage?.SendBackButtonPressed() == true)
                return;
            base.OnBackPressed();
        }
    }

    public static class ColorExtensions
    {
        public static global::Android.Graphics.Color ToAndroid(this Color color) =>
            new global::Android.Graphics.Color(unchecked((int)((uint)(color.A * 255) << 24 | (uint)(color.R * 255) << 16 | (uint)(color.G * 255) << 8 | (uint)(color.B * 255))));
    }

    public interface IShellToolbarTracker : IDisposable { }

    public interface IShellToolbarAppearanceTracker : IDisposable
    {
        void SetAppearance(AndroidX.AppCompat.Widget.Toolbar toolbar, IShellToolbarTracker toolbarTracker, ShellAppearance appearance);
        void ResetAppearance(AndroidX.AppCompat.Widget.Toolbar toolbar, IShellToolbarTracker toolbarTracker);
    }

    /// <summary>Holds the shell and its toolbar; the toolbar's appearance goes through the tracker it creates.</summary>
    public class ShellRenderer
    {
        public ShellRenderer(global::Android.Content.Context context) { AndroidContext = context; }

        public global::Android.Content.Context AndroidContext { get; }
        public Shell Element { get; private set; }
        public AndroidX.AppCompat.Widget.Toolbar Toolbar { get; } = new AndroidX.AppCompat.Widget.Toolbar();
        public IShellToolbarAppearanceTracker ToolbarAppearanceTracker { get; private set; }

        public void SetElement(Shell shell)
        {
            Element = shell;
            ToolbarAppearanceTracker = CreateToolbarAppearanceTracker();
            ToolbarAppearanceTracker.ResetAppearance(Toolbar, null);
        }

        /// <summary>
        /// Gives null in this stub, where Forms creates its default appearance tracker; SetElement
        /// calls ResetAppearance on the result, so a subclass has to override this.
        /// </summary>
        protected virtual IShellToolbarAppearanceTracker CreateToolbarAppearanceTracker() => null;
    }

    public abstract class PlatformEffect : PlatformEffect<global::Android.Views.ViewGroup, global::Android.Views.View> { }

    /// <summary>What a renderer does for effects: it hands its native view to each platform effect of the element.</summary>
    class NativeViewRenderer : IEffectControlProvider
    {
        readonly global::Android.Views.ViewGroup container;
        public NativeViewRenderer(global::Android.Views.ViewGroup container) { this.container = container; }

        public void RegisterEffect(Effect effect)
        {
            if (effect is PlatformEffect platformEffect)
                platformEffect.SetContainer(container);
        }
    }
}

namespace Plugin.CurrentActivity
{
    public interface ICurrentActivity
    {
        global::Android.App.Activity Activity { get; }
        global::Android.Content.Context AppContext { get; }
        void Init(global::Android.App.Activity activity, global::Android.OS.Bundle bundle);
    }

    public static class CrossCurrentActivity
    {
        public static ICurrentActivity Current { get; } = new CurrentActivityImplementation();

        class CurrentActivityImplementation : ICurrentActivity
        {
            public global::Android.App.Activity Activity => Phone.CurrentActivity;
            public global::Android.Content.Context AppContext => Phone.AppContext;
            public void Init(global::Android.App.Activity activity, global::Android.OS.Bundle bundle) { }
        }
    }
}
