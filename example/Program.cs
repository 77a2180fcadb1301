// The host's part: starts MainActivity as Android would, then follows each argument as a link
// the page follows, or presses the Back key for "back", printing what the device shows.
using System;
using System.Threading;
using Android.App;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using app1.Droid;

var activity = new MainActivity();
new Instrumentation().CallActivityOnCreate(activity, null);
var webView = activity.FindViewById<WebView>(Resource.Id.webview);
var loading = activity.FindViewById<ImageView>(Resource.Id.loading);
for (var end = DateTime.Now.AddSeconds(5); webView.Animation == null && DateTime.Now < end;)
{
    Thread.Sleep(50);
}
Print();
Console.WriteLine($"webview: {webView.Visibility} {webView.Animation?.Name}");
Console.WriteLine($"loading: {loading.Visibility} {loading.Animation?.Name}");
foreach (string arg in args)
{
    if (arg == "back")
    {
        activity.OnKeyDown(Keycode.Back, null);
    }
    else
    {
        webView.FollowLink(arg);
    }
    Print();
}

void Print()
{
    Instrumentation.Events.ForEach(Console.WriteLine);
    Instrumentation.Events.Clear();
}
