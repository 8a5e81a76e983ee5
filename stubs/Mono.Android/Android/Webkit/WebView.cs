// Stand-in for Xamarin.Android's Android.Webkit: a WebView keeps its URL or the HTML it was given, its settings,
// its WebViewClient, its JavaScript interfaces and the URLs it loaded (for GoBack). Loading reports page start and finish to the client on the UI
// thread; nothing is fetched or rendered. The device taps a link with SimulateLinkTap, plays the page calling
// a JavaScript interface with CallJavascriptInterface and makes the current load fail with SimulateError.
namespace Android.Webkit
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using Android.Content;
    using Android.Graphics;
    using Android.Net.Http;
    using Android.OS;
    using Android.Util;
    using Android.Views;
    using Java.Interop;

    public class WebView : ViewGroup
    {
        private readonly Dictionary<string, Java.Lang.Object> _interfaces = new Dictionary<string, Java.Lang.Object>();
        private readonly List<string> _history = new List<string>();
        private WebViewClient _client;

        public WebView(Context context) : base(context)
        {
        }

        public WebView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public WebSettings Settings { get; } = new WebSettings();

        /// <summary>The URL loaded last; for HTML data, its base URL (or "about:blank").</summary>
        public string Url { get; private set; }

        /// <summary>For the device: the HTML LoadDataWithBaseURL was given (null after LoadUrl).</summary>
        public string Data { get; private set; }

        public void SetWebViewClient(WebViewClient client)
        {
            _client = client;
        }

        public void ClearCache(bool includeDiskFiles)
        {
        }

        public void SetInitialScale(int scaleInPercent)
        {
        }

        public void AddJavascriptInterface(Java.Lang.Object @object, string name)
        {
            _interfaces[name] = @object;
        }

        public void LoadUrl(string url)
        {
            Data = null;
            _history.Add(url);
            Load(url);
        }

        public bool CanGoBack()
        {
            return _history.Count > 1;
        }

        /// <summary>Loads the URL before the current one (pages loaded with LoadUrl).</summary>
        public void GoBack()
        {
            if (CanGoBack())
            {
                _history.RemoveAt(_history.Count - 1);
                Load(_history[_history.Count - 1]);
            }
        }

        public void Reload()
        {
            Load(Url);
        }

        public void LoadDataWithBaseURL(string baseUrl, string data, string mimeType, string encoding, string historyUrl)
        {
            Data = data;
            Load(string.IsNullOrEmpty(baseUrl) ? "about:blank" : baseUrl);
        }

        /// <summary>
        /// For the device (UI thread): the user taps a link to <paramref name="url"/> in the page. The client may take
        /// the navigation (ShouldOverrideUrlLoading returns true); otherwise the page loads.
        /// </summary>
        public void SimulateLinkTap(string url)
        {
            if (_client == null || !_client.ShouldOverrideUrlLoading(this, url))
            {
                LoadUrl(url);
            }
        }

        /// <summary>For the device (UI thread): loading the current URL fails with this error.</summary>
        public void SimulateError(ClientError error)
        {
            _client?.OnReceivedError(this, error, error.ToString(), Url);
        }

        /// <summary>
        /// For the device: the page's script calls <paramref name="method"/> of the interface registered as
        /// <paramref name="name"/> (any interface if null). Only methods marked [Export] or [JavascriptInterface] are
        /// reachable. Runs on the calling thread, as Android runs it on its JavaScript bridge thread, not the UI thread.
        /// </summary>
        public object CallJavascriptInterface(string name, string method, string arg)
        {
            var targets = name == null ? _interfaces.Values.ToList() : _interfaces.Where(i => i.Key == name).Select(i => i.Value).ToList();
            foreach (var target in targets)
            {
                var found = target.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance).FirstOrDefault(m =>
                    (m.GetCustomAttribute<JavascriptInterfaceAttribute>() != null || m.GetCustomAttribute<ExportAttribute>() != null)
                    && (m.Name == method || m.GetCustomAttribute<ExportAttribute>()?.Name == method)
                    && m.GetParameters().Length <= 1);
                if (found != null)
                {
                    var parameters = found.GetParameters();
                    var args = parameters.Length == 0 ? new object[0] : new[] { Convert.ChangeType(arg, parameters[0].ParameterType) };
                    try
                    {
                        return found.Invoke(target, args);
                    }
                    catch (TargetInvocationException ex)
                    {
                        System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                        throw;
                    }
                }
            }
            throw new MissingMethodException("No JavaScript interface method " + (name ?? "*") + "." + method);
        }

        private void Load(string url)
        {
            Url = url;
            var client = _client;
            if (client != null)
            {
                Looper.MainLooper.Post(() =>
                {
                    client.OnPageStarted(this, url, null);
                    client.OnPageFinished(this, url);
                });
            }
        }
    }

    public class WebSettings : Java.Lang.Object
    {
        internal WebSettings()
        {
        }

        public bool JavaScriptEnabled { get; set; }

        public bool LoadsImagesAutomatically { get; set; }

        public bool DomStorageEnabled { get; set; }

        public bool LoadWithOverviewMode { get; set; }

        public bool UseWideViewPort { get; set; }

        public int TextZoom { get; set; } = 100;

        public void SetTextSize(TextSize t)
        {
        }

        public enum TextSize
        {
            Smallest
        }
    }

    public class WebViewClient : Java.Lang.Object
    {
        public virtual void OnPageStarted(WebView view, string url, Bitmap favicon)
        {
        }

        public virtual void OnPageFinished(WebView view, string url)
        {
        }

        public virtual bool ShouldOverrideUrlLoading(WebView view, string url)
        {
            return false;
        }

        public virtual void OnReceivedSslError(WebView view, SslErrorHandler handler, SslError error)
        {
            handler.Cancel();
        }

        public virtual void OnReceivedError(WebView view, ClientError errorCode, string description, string failingUrl)
        {
        }

        public virtual void OnReceivedHttpAuthRequest(WebView view, HttpAuthHandler handler, string host, string realm)
        {
            handler.Cancel();
        }
    }

    public class SslErrorHandler : Java.Lang.Object
    {
        internal SslErrorHandler()
        {
        }

        public void Cancel()
        {
        }
    }

    public class HttpAuthHandler : Java.Lang.Object
    {
        internal HttpAuthHandler()
        {
        }

        public void Proceed(string username, string password)
        {
        }

        public void Cancel()
        {
        }
    }

    public enum ClientError
    {
        Unknown = -1,
        UnsupportedScheme = -10
    }

    public static class MimeTypeMap
    {
        /// <summary>As Android: the extension of the URL's file name (query and fragment dropped), or "".</summary>
        public static string GetFileExtensionFromUrl(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return string.Empty;
            }
            var end = url.IndexOfAny(new[] { '#', '?' });
            if (end >= 0)
            {
                url = url.Substring(0, end);
            }
            var fileName = url.Substring(url.LastIndexOf('/') + 1);
            var dot = fileName.LastIndexOf('.');
            if (dot < 0)
            {
                return string.Empty;
            }
            var extension = fileName.Substring(dot + 1);
            return extension.All(c => char.IsLetterOrDigit(c) || "_.-()%".IndexOf(c) >= 0) ? extension : string.Empty;
        }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class JavascriptInterfaceAttribute : Attribute
    {
    }
}
