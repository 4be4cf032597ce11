using NLog;
using System.Configuration;
using System.Diagnostics;

namespace SmartReaderServerHelper.Services;

/// <summary>
/// Detects the versions that the About window shows: the server's and the helper's own.
/// </summary>
public class AboutService
{
    private readonly Logger Logger = LogManager.GetCurrentClassLogger();

    /// <summary>
    /// Gets the file version of the server program at the <c>SrsPath</c> setting.
    /// </summary>
    /// <returns>The file version, or null where the file does not exist or carries no version.</returns>
    public Version GetSrsVersion()
    {
        Logger.Trace("Start of GetSrsVersion method");

        string srsPath = ConfigurationManager.AppSettings["SrsPath"];
        Logger.Debug("Reading the version of {SrsPath}", srsPath);

        Version version = null;
        if (File.Exists(srsPath))
        {
            FileVersionInfo info = FileVersionInfo.GetVersionInfo(srsPath);
            if (info.FileVersion is not null)
            {
                version = new Version(info.FileMajorPart, info.FileMinorPart, info.FileBuildPart, info.FilePrivatePart);
            }
        }
        Logger.Debug("Detected server version: {SrsVersion}", version);

        Logger.Trace("End of GetSrsVersion method");
        return version;
    }

    /// <summary>
    /// Gets the helper's own assembly version.
    /// </summary>
    /// <returns>The version of the helper's assembly.</returns>
    public Version GetSrsHelperVersion()
    {
        Logger.Trace("Start of GetSrsHelperVersion method");

        Version version = typeof(AboutService).Assembly.GetName().Version;
        Logger.Debug("Detected helper version: {SrshVersion}", version);

        Logger.Trace("End of GetSrsHelperVersion method");
        return version;
    }
}
