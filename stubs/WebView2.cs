// Stand-in for WebView2 (Windows only): runs no script, shows no page.
using System;
using System.IO;
using System.Threading.Tasks;

namespace Microsoft.Web.WebView2.Core
{
    /// <summary>
    /// Imitates WebView2: Navigate raises NavigationStarting and keeps Source unless cancelled,
    /// loading nothing.
    /// </summary>
    public enum CoreWebView2HostResourceAccessKind { DenyCors }
    public class CoreWebView2Settings { public bool AreDevToolsEnabled; }
    public class CoreWebView2NavigationStartingEventArgs { public string Uri; public bool Cancel; }
    public class CoreWebView2NewWindowRequestedEventArgs { public bool Handled; }

    public class CoreWebView2Environment
    {
        public static Task<CoreWebView2Environment> CreateAsync(string browserExecutableFolder, string userDataFolder) { Directory.CreateDirectory(userDataFolder); return Task.FromResult(new CoreWebView2Environment()); }
    }

    public class CoreWebView2
    {
        public readonly CoreWebView2Settings Settings = new();
        public string Source { get; private set; }
        public event EventHandler<CoreWebView2NavigationStartingEventArgs> NavigationStarting;
        public event EventHandler<CoreWebView2NewWindowRequestedEventArgs> NewWindowRequested;
        /// <summary>
        /// Empty here; the real method serves the folder under that host name.
        /// </summary>
        public void SetVirtualHostNameToFolderMapping(string hostName, string folderPath, CoreWebView2HostResourceAccessKind accessKind) { }
        public void AddHostObjectToScript(string name, object rawObject) { }
        public void Navigate(string uri) { var args = new CoreWebView2NavigationStartingEventArgs { Uri = uri }; NavigationStarting?.Invoke(this, args); if (!args.Cancel) Source = uri; }
    }
}

namespace Microsoft.Web.WebView2.WinForms
{
    public class WebView2 : System.Windows.Forms.Control
    {
        public Core.CoreWebView2 CoreWebView2 { get; private set; }
        public Task EnsureCoreWebView2Async(Core.CoreWebView2Environment environment) => Task.FromResult(CoreWebView2 = new());
    }
}
