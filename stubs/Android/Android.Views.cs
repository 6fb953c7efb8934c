// Stand-in for Mono.Android's views, widgets, graphics and utilities, AndroidX's NotificationCompat and Toolbar, Java's
// MessageDigest and Arrays, and Google Play services' SMS Retriever. Views are plain objects the device records.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using AndroidHost;

namespace Android.Views
{
    [Flags]
    public enum SystemUiFlags { Visible = 0, LightStatusBar = 8192 }

    [Flags]
    public enum StatusBarVisibility { Visible = 0 }

    public class View
    {
        static readonly ConditionalWeakTable<Xamarin.Forms.VisualElement, View> native = new ConditionalWeakTable<Xamarin.Forms.VisualElement, View>();

        public bool LongClickable { get; set; }

        public event EventHandler<LongClickEventArgs> LongClick;

        /// <summary>The native view a renderer makes for a Forms view; its effects attach to it.</summary>
        internal static View For(Xamarin.Forms.VisualElement element) =>
            native.GetValue(element, e =>
            {
                var view = new ViewGroup();
                ((Xamarin.Forms.IElementController)e).EffectControlProvider = new Xamarin.Forms.Platform.Android.NativeViewRenderer(view);
                return view;
            });

        public bool PerformLongClick()
        {
            if (!LongClickable || LongClick == null)
                return false;
            var args = new LongClickEventArgs(true);
            LongClick(this, args);
            return args.Handled;
        }

        public class LongClickEventArgs : EventArgs
        {
            public LongClickEventArgs(bool handled) { Handled = handled; }
            public bool Handled { get; set; }
        }
    }

    public class ViewGroup : View { }

    public class DecorView : ViewGroup
    {
        public StatusBarVisibility SystemUiVisibility
        {
            get { return Phone.SystemUiVisibility; }
            set { Phone.SystemUiVisibility = value; }
        }
    }

    public class Window
    {
        public DecorView DecorView { get; } = new DecorView();
        public void SetStatusBarColor(Android.Graphics.Color color) => Phone.StatusBarColor = color;
        public void SetNavigationBarColor(Android.Graphics.Color color) => Phone.NavigationBarColor = color;
    }
}

namespace Android.Graphics
{
    public struct Color
    {
        public Color(int argb) { ToArgb = argb; }
        public int ToArgb { get; }

        public static Color White => new Color(unchecked((int)0xFFFFFFFF));

        /// <summary>
        /// Only hex digits are read in this stub: a color name such as "red", which Android
        /// accepts, makes Convert throw a FormatException, and "336699" without the '#' is taken
        /// here where Android rejects it. Six digits get full alpha, so "#336699" becomes
        /// 0xFF336699.
        /// </summary>
        public static Color ParseColor(string colorString)
        {
            string hex = colorString.TrimStart('#');
            if (hex.Length == 6)
                hex = "FF" + hex;
            return new Color(unchecked((int)Convert.ToUInt32(hex, 16)));
        }

        public override string ToString() => "#" + ToArgb.ToString("X8");
    }

    public class Rect
    {
        public int Left, Top, Right, Bottom;
        public int Width() => Right - Left;
        public int Height() => Bottom - Top;
    }

    public class Paint
    {
        public float TextSize { get; set; } = 42f;

        /// <summary>A plain measure: every character advances half the text size.</summary>
        public void GetTextBounds(string text, int start, int end, Rect bounds)
        {
            bounds.Left = 0;
            bounds.Top = -(int)TextSize;
            bounds.Right = (int)Math.Round((end - start) * TextSize / 2);
            bounds.Bottom = 0;
        }
    }
}

namespace Android.Widget
{
    public class TextView : Android.Views.View
    {
        public TextView(Android.Content.Context context) { }
        public Android.Graphics.Paint Paint { get; } = new Android.Graphics.Paint();
    }

    public enum ToastLength { Short = 0, Long = 1 }

    public class Toast
    {
        readonly string text;
        Toast(string text) { this.text = text; }
        public static Toast MakeText(Android.Content.Context context, string text, ToastLength duration) => new Toast(text);
        public void Show() => Phone.Toasts.Add(text);
    }

    /// <summary>Records what the app sets on a notification's custom layout.</summary>
    public class RemoteViews
    {
        public RemoteViews(string packageName, int layoutId) { LayoutId = layoutId; }

        public int LayoutId { get; }
        public Dictionary<int, string> Texts { get; } = new Dictionary<int, string>();
        public Dictionary<int, Android.Graphics.Color> TextColors { get; } = new Dictionary<int, Android.Graphics.Color>();
        public Dictionary<int, int> ImageResources { get; } = new Dictionary<int, int>();
        public Dictionary<int, int[]> Paddings { get; } = new Dictionary<int, int[]>();
        public Dictionary<int, Android.App.PendingIntent> ClickIntents { get; } = new Dictionary<int, Android.App.PendingIntent>();

        public void SetTextViewText(int viewId, string text) => Texts[viewId] = text;
        public void SetTextColor(int viewId, Android.Graphics.Color color) => TextColors[viewId] = color;
        public void SetImageViewResource(int viewId, int srcId) => ImageResources[viewId] = srcId;
        public void SetViewPadding(int viewId, int left, int top, int right, int bottom) => Paddings[viewId] = new[] { left, top, right, bottom };
        public void SetOnClickPendingIntent(int viewId, Android.App.PendingIntent pendingIntent) => ClickIntents[viewId] = pendingIntent;
    }
}

namespace Android.Util
{
    [Flags]
    public enum Base64Flags { Default = 0, NoPadding = 1, NoWrap = 2 }

    public static class Base64
    {
        public static string EncodeToString(byte[] input, Base64Flags flags)
        {
            string text = Convert.ToBase64String(input);
            if ((flags & Base64Flags.NoPadding) != 0)
                text = text.TrimEnd('=');
            if ((flags & Base64Flags.NoWrap) == 0)
            {
                var wrapped = new System.Text.StringBuilder();
                for (int i = 0; i < text.Length; i += 76)
                    wrapped.Append(text.Substring(i, Math.Min(76, text.Length - i))).Append('\n');
                text = wrapped.ToString();
            }
            return text;
        }
    }
}

namespace AndroidX.Core.App
{
    public static class NotificationCompat
    {
        public const int PriorityHigh = 1;
        public const int VisibilityPublic = 1;

        public class Builder
        {
            readonly Android.App.Notification notification = new Android.App.Notification();

            public Builder(Android.Content.Context context, string channelId) { notification.ChannelId = channelId; }

            public Builder SetSmallIcon(int icon) { notification.SmallIcon = icon; return this; }
            public Builder SetPriority(int priority) { notification.Priority = priority; return this; }
            public Builder SetContent(Android.Widget.RemoteViews views) { notification.ContentView = views; return this; }
            public Builder SetColor(int argb) { notification.Color = argb; return this; }
            public Builder SetContentIntent(Android.App.PendingIntent intent) { notification.ContentIntent = intent; return this; }
            public Builder SetAutoCancel(bool autoCancel) { notification.AutoCancel = autoCancel; return this; }
            public Builder SetVisibility(int visibility) { notification.Visibility = visibility; return this; }
            public Builder SetOngoing(bool ongoing) { notification.Ongoing = ongoing; return this; }
            public Android.App.Notification Build() => notification;
        }
    }

    /// <summary>Posts to the same list as the system NotificationManager.</summary>
    public class NotificationManagerCompat
    {
        readonly Android.App.NotificationManager manager = new Android.App.NotificationManager();
        public static NotificationManagerCompat From(Android.Content.Context context) => new NotificationManagerCompat();
        public void Notify(int id, Android.App.Notification notification) => manager.Notify(id, notification);
        public void Cancel(int id) => manager.Cancel(id);
        public void CancelAll() => manager.CancelAll();
    }
}

namespace AndroidX.AppCompat.App
{
    public class AppCompatActivity : Android.App.Activity { }
}

namespace AndroidX.AppCompat.Widget
{
    public class Toolbar : Android.Views.ViewGroup
    {
        public Android.Graphics.Color? BackgroundColor { get; set; }
    }
}

namespace Java.Security
{
    public class NoSuchAlgorithmException : Exception
    {
        public NoSuchAlgorithmException(string message) : base(message) { }
    }

    public class MessageDigest
    {
        readonly System.Security.Cryptography.HashAlgorithm algorithm;
        readonly System.IO.MemoryStream input = new System.IO.MemoryStream();

        MessageDigest(System.Security.Cryptography.HashAlgorithm algorithm) { this.algorithm = algorithm; }

        public static MessageDigest GetInstance(string algorithm)
        {
            // Only SHA-256 and SHA-1 are known in this stub; other names Java provides, such as
            // MD5 and SHA-512, throw NoSuchAlgorithmException here.
            switch (algorithm.ToUpperInvariant())
            {
                case "SHA-256": return new MessageDigest(System.Security.Cryptography.SHA256.Create());
                case "SHA-1": return new MessageDigest(System.Security.Cryptography.SHA1.Create());
                default: throw new NoSuchAlgorithmException(algorithm + " MessageDigest not available");
            }
        }

        public void Update(byte[] bytes) => input.Write(bytes, 0, bytes.Length);

        public byte[] Digest()
        {
            byte[] digest = algorithm.ComputeHash(input.ToArray());
            input.SetLength(0);
            return digest;
        }
    }
}

namespace Java.Util
{
    public static class Arrays
    {
        public static byte[] CopyOfRange(byte[] original, int from, int to)
        {
            var copy = new byte[to - from];
            // As in Java, a range past the end is padded with zeros: {1,2,3} from 1 to 5 gives
            // {2,3,0,0}. Bad ranges throw .NET exceptions here, such as OverflowException when
            // from exceeds to, where Java throws IllegalArgumentException.
            Array.Copy(original, from, copy, 0, Math.Min(to, original.Length) - from);
            return copy;
        }
    }
}

namespace Android.Gms.Common.Apis
{
    public static class CommonStatusCodes
    {
        public const int Success = 0;
        public const int Timeout = 15;
    }

    public class Statuses
    {
        public Statuses(int statusCode) { StatusCode = statusCode; }
        public int StatusCode { get; }
    }
}

namespace Android.Gms.Auth.Api.Phone
{
    public static class SmsRetriever
    {
        public const string SmsRetrievedAction = "com.google.android.gms.auth.api.phone.SMS_RETRIEVED";
        public const string ExtraStatus = "com.google.android.gms.auth.api.phone.EXTRA_STATUS";
        public const string ExtraSmsMessage = "com.google.android.gms.auth.api.phone.EXTRA_SMS_MESSAGE";

        public static SmsRetrieverClient GetClient(Android.Content.Context context) => new SmsRetrieverClient();
    }

    public class SmsRetrieverClient
    {
        /// <summary>Play services listens for one matching SMS; the device counts the sessions.</summary>
        public object StartSmsRetriever()
        {
            // Returns null in this stub, where Play services returns a Task that reports whether
            // listening started.
            AndroidHost.Phone.SmsRetrieverSessions++;
            return null;
        }
    }
}
