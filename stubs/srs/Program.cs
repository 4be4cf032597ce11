// Stand-in for the server program (SRS), which cannot run here. Its one role is to be
// SmartReaderServer.exe with a file version (built with -p:Version=...), which the helper reads and updates.
namespace SmartReaderServer;

/// <summary>
/// The server program stand-in: prints its version and ends.
/// </summary>
internal static class Program
{
    /// <summary>
    /// Prints the stand-in's version.
    /// </summary>
    private static void Main() => System.Console.WriteLine("Smart Reader Server stand-in " + typeof(Program).Assembly.GetName().Version);
}
