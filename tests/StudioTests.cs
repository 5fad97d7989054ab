/*
 * Checks that a shown Studio keeps its start page against foreign navigations, and which names
 * DrawingFiles.SaveFile accepts.
 */
using System.IO;
using System.Windows.Forms;
using Microsoft.Web.WebView2.WinForms;
using Xunit;

public class StudioTests
{
    [Fact]
    public void StartNavigatesOnlyOnTheMappedHost()
    {
        using var studio = new Studio();
        studio.Show();
        var core = ((WebView2)studio.Controls[0]).CoreWebView2;
        core.Navigate("https://example.org/");
        core.Navigate("http://drawingking.local/");
        // Both navigations must be cancelled, leaving Source at the page Studio opened on Show.
        Assert.Equal("https://drawingking.local/index.html", core.Source);
    }

    [Theory]
    [InlineData("DrawingKing-1.png", 3)]
    [InlineData("DrawingKing-1/x.png", 0)]
    public void SaveWritesOnlyBareNames(string name, int written)
    {
        var path = Path.GetFullPath("saved.png");
        File.Delete(path);
        // Ticks run inside the modal loop SaveFile opens, typing the path and clicking accept.
        var timer = new Timer { Enabled = true, Interval = 1000 };
        timer.Tick += (s, e) =>
        {
            Application.OpenForms[0].ActiveControl.Text = path;
            Application.OpenForms[0].AcceptButton.PerformClick();
        };
        new DrawingFiles().SaveFile(name, "AAAA");
        timer.Dispose();
        // A bare name must give three zero bytes; a name with a folder must write nothing.
        Assert.Equal(new byte[written], File.Exists(path) ? File.ReadAllBytes(path) : new byte[0]);
    }
}
