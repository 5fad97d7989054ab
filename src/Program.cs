/*
 * Opens a window filled with a WebView2 browser that serves a local web page from a "studio"
 * folder beside the executable and lets that page's script save files through a dialog. When the
 * window is first shown, setup creates the browser environment, locks navigation to one virtual
 * host, registers the saving object, then loads the page.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;

/// <summary>
/// These attributes let WebView2 expose the public methods to page script as the "drawing" host
/// object.
/// </summary>
[ClassInterface(ClassInterfaceType.AutoDual), ComVisible(true)]
public class DrawingFiles
{
    public void SaveFile(string name, string data)
    {
        // Any name with a path part fails the first test, since GetFileName strips it; rejected
        // input returns silently.
        if (name != Path.GetFileName(name) || !name.StartsWith("DrawingKing-") || data.Length > 90000000) return;
        using var dlg = new SaveFileDialog { FileName = name, OverwritePrompt = true };
        // Invalid Base64 throws FormatException.
        if (dlg.ShowDialog() == DialogResult.OK) File.WriteAllBytes(dlg.FileName, Convert.FromBase64String(data));
    }
}

public class Studio : Form
{
    private readonly WebView2 web = new();
    public Studio()
    {
        Text = "Drawing King";
        Width = 1260;
        Height = 850;
        MinimumSize = new Size(400, 540);
        Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
        web.Dock = DockStyle.Fill;
        Controls.Add(web);
        Shown += async (_, _) =>
        {
            try
            {
                var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "BRATETOR", "DrawingKing", "WebView");
                var environment = await CoreWebView2Environment.CreateAsync(null, folder);
                await web.EnsureCoreWebView2Async(environment);
                var core = web.CoreWebView2;
                core.Settings.AreDevToolsEnabled = false;
                // Requests to this host are answered from files in the studio folder.
                core.SetVirtualHostNameToFolderMapping("drawingking.local", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "studio"), CoreWebView2HostResourceAccessKind.DenyCors);
                core.NavigationStarting += (s, e) =>
                {
                    // Cancels unparseable URIs and anything not https on the virtual host.
                    if (!Uri.TryCreate(e.Uri, UriKind.Absolute, out var uri) || uri.Scheme != "https" || uri.Host != "drawingking.local") e.Cancel = true;
                };
                // Marking it handled without supplying a window blocks popups.
                core.NewWindowRequested += (s, e) => e.Handled = true;
                core.AddHostObjectToScript("drawing", new DrawingFiles());
                core.Navigate("https://drawingking.local/index.html");
            }
            catch (Exception exception)
            {
                // Any setup exception lands here, not only a missing runtime.
                MessageBox.Show("Microsoft Edge WebView2 Runtime is required.\n" + exception.Message, Text);
                Close();
            }
        };
    }
    [STAThread] public static void Main() { Application.EnableVisualStyles(); Application.Run(new Studio()); }
}
