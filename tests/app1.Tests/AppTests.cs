using System;
using System.Threading;
using Android.App;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using app1.Droid;
using Xunit;

namespace app1.Tests
{
    // One class: the Android stand-in's Events and MainActivity.backCount are static.
    public class AppTests
    {
        const string Home = "http://site.example/?mbr=78&app=1";
        const string View = "start android.intent.action.VIEW ";

        /// <summary>
        /// OnCreate runs synchronously in CallActivityOnCreate, so the first page load is already
        /// in the log when this returns.
        /// </summary>
        static (MainActivity, WebView) Launch()
        {
            Instrumentation.Events.Clear();
            var activity = new MainActivity();
            new Instrumentation().CallActivityOnCreate(activity, null);
            return (activity, activity.FindViewById<WebView>(Resource.Id.webview));
        }

        /// <summary>
        /// Checks done every 20 ms for up to 10 s and returns one last check, so false means the
        /// condition had not held by the deadline.
        /// </summary>
        static bool Poll(Func<bool> done)
        {
            for (DateTime end = DateTime.Now.AddSeconds(10); !done() && DateTime.Now < end;)
            {
                Thread.Sleep(20);
            }
            return done();
        }

        [Fact]
        public void Launch_shows_the_loading_image_then_hands_over_to_the_page()
        {
            var (activity, webView) = Launch();
            var loading = activity.FindViewById<ImageView>(Resource.Id.loading);
            Assert.Equal(new[] { "load " + Home }, Instrumentation.Events);
            Assert.True(webView.Settings.JavaScriptEnabled && webView.Settings.BuiltInZoomControls && !webView.Settings.DisplayZoomControls);
            Assert.Equal(ViewStates.Invisible, webView.Visibility);
            Assert.Equal(ViewStates.Visible, loading.Visibility);

            Assert.True(Poll(() => webView.Animation != null));
            Assert.Equal((ViewStates.Visible, "translate_left"), (webView.Visibility, webView.Animation.Name));
            Assert.Equal((ViewStates.Invisible, "translate_right"), (loading.Visibility, loading.Animation.Name));
        }

        [Fact]
        public void Intent_links_open_an_app_or_its_store_page_and_other_links_load()
        {
            var (_, webView) = Launch();
            webView.FollowLink("intent:https://shop.example/item/7#Intent;com.example.shop;end");
            webView.FollowLink("intent:zxing://scan/#Intent;com.google.zxing.client.android;end");
            webView.FollowLink("intent:zxing://scan/#Intent;com.example.scan");
            webView.FollowLink("intent://shop.example/item/7#Intent;scheme=https;package=com.example.shop;end");
            webView.FollowLink("intent://scan/#Intent;scheme=zxing;package=com.example.scan;end");
            // With no app taking market, the store page cannot open; the expected log shows that
            // this follow adds no event and throws nothing. Apps is static, so market is added
            // back afterwards.
            Instrumentation.Apps.Remove("market");
            webView.FollowLink("intent://scan/#Intent;scheme=zxing;package=com.example.scan;end");
            Instrumentation.Apps.Add("market");
            // An intent link without an #Intent part is not taken over and loads in the WebView
            // like an ordinary link.
            webView.FollowLink("intent:zxing://scan/");
            webView.FollowLink("http://site.example/board");
            Assert.Equal(new[]
            {
                "load " + Home,
                View + "https://shop.example/item/7",
                View + "market://details?id=com.google.zxing.client.android",
                View + "market://details?id=com.example.scan",
                View + "https://shop.example/item/7",
                View + "market://details?id=com.example.scan",
                "load intent:zxing://scan/",
                "load http://site.example/board"
            }, Instrumentation.Events);
        }

        [Fact]
        public void Back_goes_back_a_page_then_a_second_press_within_3s_exits()
        {
            const string Toast = "toast 한번 더 눌르시면 앱을 종료 합니다.";
            // backCount is static, so it is reset here to make the count of presses start fresh.
            MainActivity.backCount = 0;
            var (activity, webView) = Launch();
            webView.LoadUrl("http://site.example/board");
            // There are two pages in history, so the first press goes back a page. The second
            // press shows the toast and the third finishes, and each of them reports the key as
            // handled.
            Assert.True(activity.OnKeyDown(Keycode.Back, null));
            Assert.True(activity.OnKeyDown(Keycode.Back, null));
            Assert.True(activity.OnKeyDown(Keycode.Back, null));
            Assert.Equal(new[] { "load " + Home, "load http://site.example/board", "back " + Home, Toast, "finish" }, Instrumentation.Events);

            // The count falls back to 0 after a delay. After that, a single press shows the toast
            // again instead of exiting, and Menu is left unhandled.
            Assert.True(Poll(() => MainActivity.backCount == 0));
            Instrumentation.Events.Clear();
            activity.OnKeyDown(Keycode.Back, null);
            Assert.False(activity.OnKeyDown(Keycode.Menu, null));
            Assert.Equal(new[] { Toast }, Instrumentation.Events);
        }
    }
}
