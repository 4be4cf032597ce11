/*
 * Carries the details of one update: platform, app id, version, path and release notes, set by the
 * constructor and changeable later through public setters.
 */
namespace SmartReaderServerHelper.Models;

public class UpdateInfo
{
    /// <summary>
    /// Stores each argument as given, with no null or format checks.
    /// </summary>
    public UpdateInfo(string platform, string appId, Version version, string path, string releaseNotes)
    {
        Platform = platform;
        AppId = appId;
        Version = version;
        Path = path;
        ReleaseNotes = releaseNotes;
    }

    public string Platform { get; set; }
    public string AppId { get; set; }
    public Version Version { get; set; }
    public string Path { get; set; }
    public string ReleaseNotes { get; set; }
}
