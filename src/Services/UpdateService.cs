using Newtonsoft.Json;
using NLog;
using SmartReaderServerHelper.Models;
using System.Configuration;
using System.Diagnostics;
using System.IO.Compression;
using System.Net.Http;
using System.Reflection;

namespace SmartReaderServerHelper.Services;

/// <summary>
/// Prepares an update of the server (checks the update list, downloads and extracts the package)
/// and installs a prepared update over the server's folder, reporting each step by a Czech message.
/// </summary>
public class UpdateService
{
    /// <summary>
    /// The fixed staging folder under the user's temp folder that preparation fills and installation deletes.
    /// </summary>
    internal static readonly string StagingFolder = Path.Combine(Path.GetTempPath(), "SmartReaderServerUpdate");

    /// <summary>
    /// The folder in <see cref="StagingFolder"/> that holds the extracted package, the server program's files.
    /// </summary>
    internal static readonly string PackageFolder = Path.Combine(StagingFolder, "package");

    private readonly AboutService aboutService = new();
    private readonly Logger Logger = LogManager.GetCurrentClassLogger();

    /// <summary>
    /// Raised with a message for the user at each step of the preparation or installation.
    /// </summary>
    public event Action<string> OnUpdateProgressChanged;

    /// <summary>
    /// Prepares the newest update of the server, if it is newer than the installed version, and hands
    /// on to the installation.
    /// </summary>
    /// <remarks>
    /// This method performs the following actions:
    /// 1. Downloads the update list from the <c>UpdateListUrl</c> setting and takes the newest windows update of SmartReaderServer.
    /// 2. Returns where it is not newer than the installed version.
    /// 3. Downloads its package into the emptied <see cref="StagingFolder"/> and extracts it into <see cref="PackageFolder"/>.
    /// 4. Starts the helper again with "--install-update", asking for admin rights, and exits this run.
    /// </remarks>
    /// <exception cref="HttpRequestException">The update list or the package could not be downloaded.</exception>
    /// <exception cref="JsonException">The update list is no JSON array of updates.</exception>
    public async Task PrepareForUpdateAsync()
    {
        Logger.Trace("Start of PrepareForUpdateAsync method");

        OnUpdateProgressChanged?.Invoke("Kontroluje se dostupnost aktualizace...");
        Uri updateListUrl = new(ConfigurationManager.AppSettings["UpdateListUrl"]);
        using HttpClient client = new();
        Logger.Debug("Downloading the update list from {UpdateListUrl}", updateListUrl);
        List<UpdateInfo> updates = JsonConvert.DeserializeObject<List<UpdateInfo>>(await client.GetStringAsync(updateListUrl));

        UpdateInfo update = updates
            .Where(u => u.AppId == "SmartReaderServer" && u.Platform == "windows")
            .OrderByDescending(u => u.Version)
            .FirstOrDefault();
        Version installedVersion = aboutService.GetSrsVersion();
        Logger.Debug("Newest update: {UpdateVersion}, installed version: {InstalledVersion}", update?.Version, installedVersion);

        // A version that is not detected counts as older than any update.
        if (update is null || (installedVersion is not null && update.Version <= installedVersion))
        {
            OnUpdateProgressChanged?.Invoke("Máte nainstalovanou nejnovější verzi.");
            Logger.Trace("End of PrepareForUpdateAsync method");
            return;
        }

        OnUpdateProgressChanged?.Invoke($"Stahuje se aktualizace na verzi {update.Version}...");
        if (Directory.Exists(StagingFolder))
        {
            Directory.Delete(StagingFolder, true);
        }
        Directory.CreateDirectory(StagingFolder);
        string packageFile = Path.Combine(StagingFolder, "update.zip");
        Uri packageUrl = new(updateListUrl, update.Path);
        Logger.Debug("Downloading the package from {PackageUrl} to {PackageFile}", packageUrl, packageFile);
        File.WriteAllBytes(packageFile, await client.GetByteArrayAsync(packageUrl));

        OnUpdateProgressChanged?.Invoke("Připravuje se instalace aktualizace...");
        await Task.Run(() => ZipFile.ExtractToDirectory(packageFile, PackageFolder));
        Logger.Debug("Package extracted to {PackageFolder}", PackageFolder);

        string helperPath = Assembly.GetEntryAssembly().Location;
        Logger.Debug("Starting {HelperPath} --install-update", helperPath);
        _ = Process.Start(new ProcessStartInfo(helperPath, "--install-update") { UseShellExecute = true, Verb = "runas" });
        Application.Exit();

        Logger.Trace("End of PrepareForUpdateAsync method");
    }

    /// <summary>
    /// Installs the update that <see cref="PrepareForUpdateAsync"/> prepared: copies the extracted files over
    /// the folder of the <c>SrsPath</c> setting and deletes the staging folder.
    /// </summary>
    /// <exception cref="InvalidOperationException">No update is prepared.</exception>
    public async Task InstallUpdateAsync()
    {
        Logger.Trace("Start of InstallUpdateAsync method");

        OnUpdateProgressChanged?.Invoke("Instaluje se aktualizace...");
        if (!Directory.Exists(PackageFolder))
        {
            throw new InvalidOperationException("Aktualizace není připravena.");
        }

        string srsFolder = Path.GetDirectoryName(ConfigurationManager.AppSettings["SrsPath"]);
        Logger.Debug("Copying {PackageFolder} over {SrsFolder}", PackageFolder, srsFolder);
        await Task.Run(() =>
        {
            foreach (string file in Directory.GetFiles(PackageFolder, "*", SearchOption.AllDirectories))
            {
                string target = Path.Combine(srsFolder, file.Substring(PackageFolder.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target, true);
            }
            Directory.Delete(StagingFolder, true);
        });
        Logger.Debug("Update copied and {StagingFolder} deleted", StagingFolder);

        OnUpdateProgressChanged?.Invoke("Aktualizace proběhla úspěšně.");

        Logger.Trace("End of InstallUpdateAsync method");
    }
}
