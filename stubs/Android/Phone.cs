// Stand-in for an Android phone and its OS: the device's settings, what the device records (started activities,
// notifications, bar colours, toasts, opened addresses), and the host that runs the app's activities, services and
// broadcast receivers. It plays Android's part for the app; it is not Android.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Xamarin.Forms;

namespace AndroidHost
{
    public static class Phone
    {
        // Settings of the device.
        public static int SdkInt = 33;
        public static string Manufacturer = "Google";
        public static string Model = "Pixel 7";
        public static bool NightMode;
        public static double DisplayWidth = 1080;
        public static double DisplayHeight = 2400;
        public static string SigningCertificate = "3082030d308201f5a003020102";
        public static bool BluetoothOn = true;
        public static bool FingerAccepted;
        public static readonly HashSet<string> DeniedPermissions = new HashSet<string>();

        // What the device holds.
        public static readonly Dictionary<string, object> Preferences = new Dictionary<string, object>();
        public static readonly Dictionary<string, string> SecureStorage = new Dictionary<string, string>();
        public static readonly Dictionary<string, bool> Permissions = new Dictionary<string, bool>();

        // What the device records.
        public static readonly List<Intent> StartedActivities = new List<Intent>();
        public static readonly Dictionary<int, Notification> Notifications = new Dictionary<int, Notification>();
        public static readonly Dictionary<string, NotificationChannel> Channels = new Dictionary<string, NotificationChannel>();
        public static readonly List<string> Toasts = new List<string>();
        public static readonly List<string> OpenedUris = new List<string>();
        public static readonly List<string> FingerprintPrompts = new List<string>();
        public static int SmsRetrieverSessions;
        public static Android.Graphics.Color? StatusBarColor;
        public static Android.Graphics.Color? NavigationBarColor;
        public static Android.Views.StatusBarVisibility SystemUiVisibility;

        static readonly List<Activity> activities = new List<Activity>();
        static readonly Dictionary<Type, Service> services = new Dictionary<Type, Service>();
        static readonly List<KeyValuePair<BroadcastReceiver, IntentFilter>> receivers = new List<KeyValuePair<BroadcastReceiver, IntentFilter>>();
        static int startId;
        static Page shownPage;

        public static Android.App.Application AppContext { get; } = new Android.App.Application();

        public static Activity CurrentActivity => activities.LastOrDefault();

        public static Xamarin.Forms.Platform.Android.ShellRenderer ShellRenderer { get; private set; }

        /// <summary>The folder the head's Resources, Assets and manifest are copied to.</summary>
        public static string HeadDirectory => System.AppContext.BaseDirectory;

        public static string PackageName =>
            (string)XDocument.Load(Path.Combine(HeadDirectory, "Properties", "AndroidManifest.xml")).Root.Attribute("package");

        /// <summary>Destroys what runs and forgets what was stored and recorded; the settings go back to their defaults.</summary>
        public static void Reset()
        {
            foreach (var activity in activities.ToList())
                Finish(activity);
            foreach (var type in services.Keys.ToList())
                StopService(new Intent(AppContext, type));
            receivers.Clear();
            SdkInt = 33; Manufacturer = "Google"; Model = "Pixel 7"; NightMode = false;
            DisplayWidth = 1080; DisplayHeight = 2400; BluetoothOn = true; FingerAccepted = false;
            DeniedPermissions.Clear(); Preferences.Clear(); SecureStorage.Clear(); Permissions.Clear();
            StartedActivities.Clear(); Notifications.Clear(); Channels.Clear(); Toasts.Clear(); OpenedUris.Clear();
            FingerprintPrompts.Clear(); SmsRetrieverSessions = 0;
            StatusBarColor = null; NavigationBarColor = null; SystemUiVisibility = 0;
            shownPage = null; ShellRenderer = null; focused = null;
        }

        static Assembly installed;

        /// <summary>Installs the app: its activities, services and receivers are those of this assembly.</summary>
        public static void Install(Assembly app) => installed = app;

        static IEnumerable<Type> AppTypes() => installed.GetTypes();

        public static Type LauncherActivity =>
            AppTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);

        /// <summary>The launcher's intent: what tapping the app's icon sends.</summary>
        public static Intent LauncherIntent() =>
            new Intent(AppContext, LauncherActivity).SetAction(Intent.ActionMain).SetPackage(PackageName);

        /// <summary>Starts an activity as Android does: a new one is created, started and resumed; one that runs
        /// already is paused, handed the intent and resumed. An intent for no class of the app is only recorded.</summary>
        public static Activity StartActivity(Intent intent)
        {
            // Android's main thread always has a synchronization context: the thread that runs the app gets one too.
            if (SynchronizationContext.Current == null)
                SynchronizationContext.SetSynchronizationContext(new SynchronizationContext());
            StartedActivities.Add(intent);
            Type type = intent.ComponentType;
            if (type == null || !typeof(Activity).IsAssignableFrom(type))
                return null;
            Activity running = activities.FirstOrDefault(a => a.GetType() == type);
            if (running != null)
            {
                running.PerformPause();
                running.PerformNewIntent(intent);
                running.PerformResume();
                return running;
            }
            var activity = (Activity)Activator.CreateInstance(type);
            activity.Intent = intent;
            activities.Add(activity);
            activity.PerformCreate();
            activity.PerformStart();
            activity.PerformResume();
            return activity;
        }

        public static void Finish(Activity activity)
        {
            if (activities.Remove(activity))
                activity.PerformDestroy();
        }

        public static void PressBack() => CurrentActivity?.OnBackPressed();

        /// <summary>Creates the service once, then hands it each start; a type that is no service is ignored.</summary>
        public static ComponentName StartService(Intent intent)
        {
            Type type = intent.ComponentType;
            if (type == null || !typeof(Service).IsAssignableFrom(type))
                return null;
            if (!services.TryGetValue(type, out var service))
            {
                service = (Service)Activator.CreateInstance(type);
                services[type] = service;
                service.OnCreate();
            }
            service.LastStartId = ++startId;
            service.OnStartCommand(intent, 0, startId);
            return new ComponentName(PackageName, type.Name);
        }

        public static bool StopService(Intent intent)
        {
            if (intent?.ComponentType == null || !services.TryGetValue(intent.ComponentType, out var service))
                return false;
            services.Remove(intent.ComponentType);
            service.OnDestroy();
            return true;
        }

        public static void RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter) =>
            receivers.Add(new KeyValuePair<BroadcastReceiver, IntentFilter>(receiver, filter));

        public static void UnregisterReceiver(BroadcastReceiver receiver)
        {
            if (receivers.RemoveAll(r => r.Key == receiver) == 0)
                throw new ArgumentException("Receiver not registered: " + receiver);
        }

        public static int RegisteredReceivers => receivers.Count;

        /// <summary>Delivers a broadcast to the registered receivers and, when it is meant for this package (or the
        /// device is older than Android 8), to the receivers the manifest declares.</summary>
        public static void SendBroadcast(Intent intent)
        {
            foreach (var r in receivers.ToList().Where(r => r.Value.Actions.Contains(intent.Action)))
                r.Key.OnReceive(AppContext, intent);
            if (intent.Package == null && SdkInt >= 26)
                return;
            foreach (var type in AppTypes().Where(t => typeof(BroadcastReceiver).IsAssignableFrom(t)
                && t.GetCustomAttribute<BroadcastReceiverAttribute>() != null
                && t.GetCustomAttributes<IntentFilterAttribute>().Any(f => f.Actions.Contains(intent.Action))))
            {
                ((BroadcastReceiver)Activator.CreateInstance(type)).OnReceive(AppContext, intent);
            }
        }

        /// <summary>The user taps a posted notification: its content intent is sent, and it goes if it auto-cancels.</summary>
        public static void TapNotification(int id)
        {
            var notification = Notifications[id];
            if (notification.AutoCancel)
                Notifications.Remove(id);
            notification.ContentIntent?.Send();
        }

        /// <summary>The user taps one view of a posted notification's custom layout.</summary>
        public static void TapNotificationView(int id, int viewId) => Notifications[id].ContentView.ClickIntents[viewId].Send();

        public static string StringResource(int id)
        {
            string name = AppTypes().Where(t => t.Name == "String" && t.DeclaringType?.Name == "Resource")
                .SelectMany(t => t.GetFields()).First(f => f.IsLiteral && (int)f.GetRawConstantValue() == id).Name;
            return XDocument.Load(Path.Combine(HeadDirectory, "Resources", "values", "strings.xml")).Root
                .Elements("string").First(e => (string)e.Attribute("name") == name).Value;
        }

        public static Stream OpenAsset(string path) => File.OpenRead(Path.Combine(HeadDirectory, "Assets", path));

        // The screen: what Forms shows.

        /// <summary>The page on the screen: the top modal page, else the shell's current page, else the main page.</summary>
        public static Page CurrentPage
        {
            get
            {
                Page main = Xamarin.Forms.Application.Current?.MainPage;
                if (main == null)
                    return null;
                if (main.Navigation.ModalStack.Count > 0)
                    return main.Navigation.ModalStack.Last();
                if (!(main is Shell shell))
                    return main;
                // As the shell renderer does, the shown content's page is made when it is first shown.
                ShellSection section = shell.CurrentItem.CurrentItem;
                Page root = ((IShellContentController)section.CurrentItem).GetOrCreateContent();
                return section.Stack.Count > 1 ? section.Stack.Last() : root;
            }
        }

        internal static void Show(Xamarin.Forms.Application app, Context context)
        {
            app.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == nameof(Xamarin.Forms.Application.MainPage))
                    Render(app, context);
            };
            app.ModalPushed += (s, e) => Refresh();
            app.ModalPopped += (s, e) => Refresh();
            Render(app, context);
        }

        static void Render(Xamarin.Forms.Application app, Context context)
        {
            if (app.MainPage is Shell shell)
            {
                shell.PropertyChanged += (s, e) =>
                {
                    if (e.PropertyName == nameof(Shell.CurrentState))
                        Refresh();
                };
                Type rendererType = Xamarin.Forms.Internals.Registrar.Registered.GetHandlerType(shell.GetType());
                if (rendererType != null)
                {
                    ShellRenderer = (Xamarin.Forms.Platform.Android.ShellRenderer)Activator.CreateInstance(rendererType, context);
                    ShellRenderer.SetElement(shell);
                }
            }
            Refresh();
        }

        /// <summary>Sends disappearing to the page that left the screen and appearing to the one now shown.</summary>
        public static void Refresh()
        {
            Page current = CurrentPage;
            if (current == shownPage)
                return;
            shownPage?.SendDisappearing();
            shownPage = current;
            if (current == null)
                return;
            current.SendAppearing();
            HandleFocus(current);
        }

        static readonly System.Runtime.CompilerServices.ConditionalWeakTable<VisualElement, object> focusable =
            new System.Runtime.CompilerServices.ConditionalWeakTable<VisualElement, object>();
        static VisualElement focused;

        /// <summary>As the native views do: a view asked to take the focus takes it from the one that had it.</summary>
        static void HandleFocus(Element element)
        {
            if (element is VisualElement view && !focusable.TryGetValue(view, out _))
            {
                focusable.Add(view, null);
                view.FocusChangeRequested += (s, e) =>
                {
                    if (e.Focus && focused != null && focused != view)
                        focused.SetValue(VisualElement.IsFocusedPropertyKey, false);
                    focused = e.Focus ? view : null;
                    view.SetValue(VisualElement.IsFocusedPropertyKey, e.Focus);
                    e.Result = true;
                };
            }
            foreach (Element child in ((IElementController)element).LogicalChildren)
                HandleFocus(child);
        }

        /// <summary>The user taps a view: its tap gestures fire.</summary>
        public static void Tap(View view)
        {
            foreach (var tap in view.GestureRecognizers.OfType<TapGestureRecognizer>().ToList())
                tap.SendTapped(view);
        }

        /// <summary>The user long-presses a view: the view's native view (made as a renderer would) gets the press.</summary>
        public static void LongPress(VisualElement element) => Android.Views.View.For(element).PerformLongClick();
    }
}
