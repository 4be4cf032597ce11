/*
 * Tests installing a prepared update. Staged files, including one in a subfolder, replace the
 * server's files, and the install still completes when its window is closed midway. With only the
 * downloaded zip staged, it throws before touching the server folder.
 */
using SmartReaderServerHelper.Forms;
using SmartReaderServerHelper.Services;

namespace SmartReaderServerHelper.Tests;

public class UpdateInstallTests
{
    [Fact]
    public void UpdateInstallForm_PreparedUpdate_ReplacesServerFiles()
    {
        // Installed: this assembly at 3.1.4.0; prepared: the helper's assembly, another version, and a file in a subfolder.
        Harness.InstallServer(typeof(UpdateInstallTests).Assembly.Location);
        // Creating the nested data folder also creates PackageFolder and StagingFolder, so no
        // earlier preparation run is needed.
        Directory.CreateDirectory(Path.Combine(UpdateService.PackageFolder, "data"));
        File.Copy(typeof(UpdateService).Assembly.Location, Path.Combine(UpdateService.PackageFolder, "SmartReaderServer.exe"), true);
        File.WriteAllText(Path.Combine(UpdateService.PackageFolder, "data", "readers.txt"), "2");

        Harness.ShowUntil(() => new UpdateInstallForm(), form => form.Controls["OkButton"].Enabled, form =>
        {
            Assert.Equal("Aktualizace proběhla úspěšně.", form.Controls["StatusLabel"].Text);
            Assert.Equal(100, ((ProgressBar)form.Controls["ProgressBar"]).Value);
        });

        // The server now reports the helper assembly's version, so the overwriting copy replaced
        // the file at SrsPath.
        Assert.Equal(typeof(UpdateService).Assembly.GetName().Version, new AboutService().GetSrsVersion());
        Assert.Equal("2", File.ReadAllText(Path.Combine(Path.GetDirectoryName(Harness.SrsPath), "data", "readers.txt")));
        Assert.False(Directory.Exists(UpdateService.StagingFolder));

        // Closed while it installs, the window takes no later message and the install runs to its end.
        Directory.CreateDirectory(UpdateService.PackageFolder);
        // No overwrite flag is needed, because the first install deleted the whole staging folder.
        File.Copy(typeof(UpdateInstallTests).Assembly.Location, Path.Combine(UpdateService.PackageFolder, "SmartReaderServer.exe"));
        Harness.CloseWhileRunning(() => new UpdateInstallForm(), "Aktualizace proběhla úspěšně.");
        // The server again reports this test assembly's version, so the copy ran to its end
        // although the window was closed.
        Assert.Equal(typeof(UpdateInstallTests).Assembly.GetName().Version, new AboutService().GetSrsVersion());
    }

    [Fact]
    public async Task InstallUpdateAsync_NothingExtracted_ThrowsAndCopiesNothing()
    {
        // The staging folder holds only the downloaded package, as a preparation stopped before extracting leaves it.
        Harness.InstallServer(typeof(UpdateInstallTests).Assembly.Location);
        if (Directory.Exists(UpdateService.StagingFolder))
        {
            Directory.Delete(UpdateService.StagingFolder, true);
        }
        Directory.CreateDirectory(UpdateService.StagingFolder);
        // An empty update.zip is enough, because InstallUpdateAsync only checks whether
        // PackageFolder exists.
        File.WriteAllText(Path.Combine(UpdateService.StagingFolder, "update.zip"), "");

        InvalidOperationException exception = await Assert.ThrowsAsync<InvalidOperationException>(new UpdateService().InstallUpdateAsync);

        Assert.Equal("Aktualizace není připravena.", exception.Message);
        // The server folder still holds only the server file, so the throw came before any copy.
        Assert.Equal([Harness.SrsPath], Directory.GetFileSystemEntries(Path.GetDirectoryName(Harness.SrsPath)));
    }
}
