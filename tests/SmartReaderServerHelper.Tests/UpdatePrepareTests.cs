using SmartReaderServerHelper.Forms;
using SmartReaderServerHelper.Services;
using System.Net.Http;

namespace SmartReaderServerHelper.Tests;

public class UpdatePrepareTests
{
    [Fact]
    public void UpdatePrepareForm_NoNewerFittingUpdate_ReportsLatestInstalled()
    {
        // Installed 3.1.4.0; the higher versions stand under another platform and another app id.
        Harness.InstallServer(typeof(UpdatePrepareTests).Assembly.Location);
        const string updateList = """
            [
              { "platform": "windows", "appId": "SmartReaderServer", "version": "3.1.4.0", "path": "a.zip", "releaseNotes": "" },
              { "platform": "linux", "appId": "SmartReaderServer", "version": "9.0.0", "path": "b.zip", "releaseNotes": "" },
              { "platform": "windows", "appId": "SmartReaderServerClient", "version": "9.0.0", "path": "c.zip", "releaseNotes": "" }
            ]
            """;
        using var listener = Harness.ServeUpdateList(updateList, new List<string>());

        Harness.ShowUntil(() => new UpdatePrepareForm(), form => form.Controls["OkButton"].Enabled, form =>
        {
            Assert.Equal("Máte nainstalovanou nejnovější verzi.", form.Controls["StatusLabel"].Text);
            Assert.Equal(100, ((ProgressBar)form.Controls["ProgressBar"]).Value);
            Assert.True(form.Controls["OkButton"].Enabled);
        });

        // Closed while the list is asked for, the window takes no later message.
        Harness.CloseWhileRunning(() => new UpdatePrepareForm(), "Máte nainstalovanou nejnovější verzi.");
    }

    [Fact]
    public async Task PrepareForUpdateAsync_ListOrPackageRefused_Throws()
    {
        List<string> messages = [];
        UpdateService updateService = new();
        updateService.OnUpdateProgressChanged += messages.Add;

        // Nothing listens at the list's address.
        await Assert.ThrowsAsync<HttpRequestException>(updateService.PrepareForUpdateAsync);
        Assert.Equal(["Kontroluje se dostupnost aktualizace..."], messages);

        // A server version that is not detected counts as older, so the package, taken relative to
        // the list's address, is asked for and refused.
        Harness.InstallServer(null);
        messages.Clear();
        List<string> requested = [];
        using var listener = Harness.ServeUpdateList(
            """[{ "platform": "windows", "appId": "SmartReaderServer", "version": "1.0.0", "path": "package.zip", "releaseNotes": "" }]""",
            requested);

        await Assert.ThrowsAsync<HttpRequestException>(updateService.PrepareForUpdateAsync);
        Assert.Equal(["Kontroluje se dostupnost aktualizace...", "Stahuje se aktualizace na verzi 1.0.0..."], messages);
        Assert.Equal(["/updates/updates.json", "/updates/package.zip"], requested);
    }
}
