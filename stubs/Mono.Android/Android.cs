// Stand-in for the Android platform (Mono.Android): only the members that src/ calls, plus
// Instrumentation, the host's part: it starts an activity and keeps what the device shows.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Views.Animations;
using Android.Webkit;
using Uri = Android.Net.Uri;

namespace Android.App
{
    public class ActivityAttribute : Attribute
    {
        public string Label, Theme;
        public bool MainLauncher;
        public Content.PM.ConfigChanges ConfigurationChanges;
    }

    public class Instrumentation
    {
        public static readonly List<string> Events = new();
        // URI schemes that an installed app takes: a browser and the store.
        public static readonly HashSet<string> Apps = new() { "http", "https", "market" };

        /// <summary>
        /// Only calls OnCreate, so Android's other lifecycle callbacks never run here.
        /// </summary>
        public void CallActivityOnCreate(Activity activity, Bundle icicle) => activity.OnCreate(icicle);
    }

    public class Activity : Context
    {
        static readonly XNamespace android = "http://schemas.android.com/apk/res/android";
        readonly Dictionary<string, View> views = new();

        protected internal virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        public void SetContentView(int layoutResID)
        {
            foreach (XElement e in LoadResource("Layout", layoutResID, "layout/{0}.axml").Root.Elements())
            {
                View view = e.Name.LocalName switch
                {
                    "WebView" => new WebView(),
                    "ImageView" => new Widget.ImageView(),
                    _ => throw new NotSupportedException(e.Name.LocalName)
                };
                view.Visibility = Enum.Parse<ViewStates>((string)e.Attribute(android + "visibility") ?? "visible", true);
                views[((string)e.Attribute(android + "id")).Split('/')[1]] = view;
            }
        }

        public T FindViewById<T>(int id) where T : View => (T)views.GetValueOrDefault(ResourceName("Id", id));

        /// <summary>
        /// Runs the action at once on the calling thread, whereas Android posts it to the UI
        /// thread's queue when it is called from another thread.
        /// </summary>
        public void RunOnUiThread(Action action) => action();

        public virtual bool OnKeyDown(Keycode keyCode, KeyEvent e) => false;

        public void Finish() => Instrumentation.Events.Add("finish");
    }
}

namespace Android.Content
{
    public class Context
    {
        public void StartActivity(Intent intent)
        {
            if (!Instrumentation.Apps.Contains(intent.Data.Scheme))
            {
                throw new ActivityNotFoundException();
            }
            // A scheme outside Apps throws ActivityNotFoundException, and a scheme in it is only
            // recorded, whereas Android matches the intent against installed apps and opens one.
            Instrumentation.Events.Add("start " + intent.Action + " " + intent.Data);
        }

        // The name that the app's Resource class gives an id: the ids keep their values.
        internal string ResourceName(string kind, int id) => GetType().Assembly.GetTypes()
            .Where(t => t.Name == kind && t.DeclaringType?.Name == "Resource")
            .SelectMany(t => t.GetFields()).First(f => (int)f.GetValue(null) == id).Name;

        internal XDocument LoadResource(string kind, int id, string file) =>
            XDocument.Load(Path.Combine(AppContext.BaseDirectory, "Resources", string.Format(file, ResourceName(kind, id))));
    }

    public class Intent(string action, Uri uri)
    {
        public const string ActionView = "android.intent.action.VIEW";
        public string Action = action;
        public Uri Data = uri;
    }

    public class ActivityNotFoundException : Exception
    {
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges
    {
        Orientation = 128,
        ScreenSize = 1024
    }
}

namespace Android.OS
{
    public class Bundle
    {
    }
}

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        public static void UpdateIdValues()
        {
        }
    }
}

namespace Android.Net
{
    public class Uri
    {
        string text;

        /// <summary>
        /// Text without a colon gives the whole text as the scheme here, whereas Android's Uri
        /// gives null.
        /// </summary>
        public string Scheme => text.Split(':')[0];

        public static Uri Parse(string uriString) => new Uri { text = uriString };

        public override string ToString() => text;
    }
}

namespace Android.Views
{
    public enum Keycode
    {
        Back = 4,
        Menu = 82
    }

    public enum ViewStates
    {
        Visible,
        Invisible
    }

    public class KeyEvent
    {
    }

    public class View
    {
        public ViewStates Visibility { get; set; }
        public Animation Animation { get; private set; }

        public void StartAnimation(Animation animation) => Animation = animation;
    }
}

namespace Android.Views.Animations
{
    public class Animation
    {
        public string Name;
    }

    public static class AnimationUtils
    {
        public static Animation LoadAnimation(Context context, int id)
        {
            context.LoadResource("Animation", id, "anim/{0}.xml");
            return new Animation { Name = context.ResourceName("Animation", id) };
        }
    }
}

namespace Android.Widget
{
    public enum ToastLength
    {
        Long
    }

    public class ImageView : View
    {
    }

    public class Toast
    {
        string text;

        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast { text = text };

        public void Show() => Instrumentation.Events.Add("toast " + text);
    }
}

namespace Android.Webkit
{
    public interface IWebResourceRequest
    {
        Uri Url { get; }
    }

    public class WebSettings
    {
        public bool JavaScriptEnabled, BuiltInZoomControls, DisplayZoomControls = true;
    }

    public class WebViewClient
    {
        public virtual bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request) => false;

        public virtual void OnPageFinished(WebView view, string url)
        {
        }
    }

    public class WebView : View
    {
        readonly List<string> history = new();
        WebViewClient client;
        public WebSettings Settings { get; } = new();
        public string Url => history.LastOrDefault();

        public void SetWebViewClient(WebViewClient client) => this.client = client;

        /// <summary>
        /// Loads synchronously and calls OnPageFinished before returning, whereas Android loads in
        /// the background and reports the finish later.
        /// </summary>
        public void LoadUrl(string url)
        {
            history.Add(url);
            Instrumentation.Events.Add("load " + url);
            client?.OnPageFinished(this, url);
        }

        public bool CanGoBack() => history.Count > 1;

        public void GoBack()
        {
            history.RemoveAt(history.Count - 1);
            Instrumentation.Events.Add("back " + Url);
        }

        // The page follows a link: as on a device, the client is asked first.
        public void FollowLink(string url)
        {
            if (client?.ShouldOverrideUrlLoading(this, new Link { Url = Uri.Parse(url) }) != true)
            {
                LoadUrl(url);
            }
        }

        class Link : IWebResourceRequest
        {
            public Uri Url { get; set; }
        }
    }
}
