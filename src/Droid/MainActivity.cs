/*
 * Hosts one WebView that loads a fixed start page while a loading image covers it. MyWebViewClient
 * sends intent: links to other apps or to the store. After each finished page it waits two seconds
 * on an EasyTimer thread, then LoadComplateA runs LoadComplete on the UI thread, which swaps the
 * image for the web view. Back presses walk the web history first and close the activity only on a
 * second press within three seconds.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Webkit;
using Android.Net;
using AndroidView = Android.Views;

namespace app1.Droid
{
	/// <summary>
	/// Handling orientation and screen size changes here keeps the activity, and so the loaded
	/// page, from being recreated on rotation.
	/// </summary>
	[Activity (Label = "@string/app_name", MainLauncher = true, Theme = "@android:style/Theme.NoTitleBar", ConfigurationChanges = Android.Content.PM.ConfigChanges.ScreenSize | Android.Content.PM.ConfigChanges.Orientation)]
    public class MainActivity : Activity
    {
        /// <summary>
        /// Static, so the count is shared by all instances; OnKeyDown raises it and a timer sets it
        /// back to zero.
        /// </summary>
        public static int backCount = 0;
        string url = "http://site.example/?mbr=78&app=1";
        WebView webView;
        AndroidView.Animations.Animation transLeft;
        AndroidView.Animations.Animation transRight;


        public class MyWebViewClient : WebViewClient
        {
            MainActivity m_act;
            public MyWebViewClient(MainActivity mact)
            {
                m_act = mact;
            }


            /// <summary>
            /// Only intent: URLs are handled here; returning true stops the WebView from loading
            /// them itself, and any other URL gets the base behaviour.
            /// </summary>
            public override bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request)
            {
                string url = request.Url.ToString();
                if (url.StartsWith("intent:", System.StringComparison.OrdinalIgnoreCase))
                {
                    int i = "intent:".Length;
                    int j = url.IndexOf("#Intent;",  System.StringComparison.OrdinalIgnoreCase);
                    if (j < 0) return false;

                    // The text between intent: and #Intent; is the body; if ;scheme=S follows the
                    // marker, body B becomes S:B, and an app that views that URI is tried first.
                    string packageAppUri = url.Substring(i, j - i);
                    int k = url.IndexOf(";scheme=", j, System.StringComparison.OrdinalIgnoreCase);
                    if (k > 0) packageAppUri = url.Substring(k + 8).Split(';')[0] + ":" + packageAppUri;

                    try
                    {
                        Intent intent = new Intent(Intent.ActionView, Uri.Parse(packageAppUri));
                        m_act.StartActivity(intent);
                    }
                    catch (ActivityNotFoundException)
                    {
                        // When no app takes the URI, the package name comes from the text after
                        // #Intent; up to ;end, or from an explicit ;package= value, and its store
                        // page is opened.
                        i = j + "#Intent;".Length;
                        j = url.IndexOf(";end", System.StringComparison.OrdinalIgnoreCase);
                        string packageName = url.Substring(i, (j < i ? url.Length : j) - i);
                        // Starting the search at i - 1 lets the semicolon that closes #Intent;
                        // also begin ;package=, so a package listed first is still found.
                        k = url.IndexOf(";package=", i - 1, System.StringComparison.OrdinalIgnoreCase);
                        if (k > 0) packageName = url.Substring(k + 9).Split(';')[0];
                        packageAppUri = "market://details?id=" + packageName;
                        Intent intent = new Intent(Intent.ActionView, Uri.Parse(packageAppUri));
                        try
                        {
                            m_act.StartActivity(intent);
                        }
                        catch (ActivityNotFoundException)
                        {
                        }
                    }

                    // The URL counts as handled even when neither the app nor the store page could
                    // be opened.
                    return true;
                }
                else
                {
                    return base.ShouldOverrideUrlLoading(view, request);
                }
            }

            public override void OnPageFinished (WebView view, string url)
            {
                base.OnPageFinished(view, url);

                // Elapsed fires on a thread-pool thread, so the callback goes through
                // LoadComplateA, which switches to the UI thread before views are touched.
                EasyTimer.SetTimeout(() =>
                {
                    m_act.LoadComplateA();
                }, 2000);
            }
        }

		protected override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);

            SetContentView (Resource.Layout.Main);
            transLeft = AndroidView.Animations.AnimationUtils.LoadAnimation(this, Resource.Animation.translate_left);
            transRight = AndroidView.Animations.AnimationUtils.LoadAnimation(this, Resource.Animation.translate_right);

            webView = FindViewById<WebView>(Resource.Id.webview);

            webView.Settings.JavaScriptEnabled = true;
            webView.Settings.BuiltInZoomControls = true;
            webView.Settings.DisplayZoomControls = false;


            webView.SetWebViewClient(new MyWebViewClient(this));
            webView.LoadUrl(url);
		}

        public override bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            if(keyCode == Keycode.Back)
            {
                if (webView.CanGoBack())
                {
                    webView.GoBack();
                }
                else
                {
                    // With no web history left, the first press only shows a toast and the second
                    // closes the activity; each press resets the count to zero after three
                    // seconds.
                    backCount++;
                    if (backCount > 1)
                    {
                        Finish();
                    }
                    else
                    {
                        Toast.MakeText(this, "한번 더 눌르시면 앱을 종료 합니다.", ToastLength.Long).Show();
                    }

                    EasyTimer.SetTimeout(() =>
                    {
                        backCount = 0;
                    }, 3000);
                }

                return true;
            }
         
            return base.OnKeyDown(keyCode, e);
        }

        public void LoadComplateA()
        {
            RunOnUiThread (() =>
            {
                LoadComplete();
            });

        }

        /// <summary>
        /// Later calls find the image already invisible and the web view visible, so they change
        /// nothing and repeated finished-page events are harmless.
        /// </summary>
        public  void LoadComplete()
        {
            ImageView loadImg = FindViewById<ImageView>(Resource.Id.loading);
            if (loadImg.Visibility == AndroidView.ViewStates.Visible)
            {
                loadImg.Visibility = AndroidView.ViewStates.Invisible;
                loadImg.StartAnimation(transRight);
            }

            if (webView.Visibility == AndroidView.ViewStates.Invisible)
            {
                webView.Visibility = AndroidView.ViewStates.Visible;
                webView.StartAnimation(transLeft);
            }
        }
    }
}
