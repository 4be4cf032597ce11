using NLog;
using SmartReaderServerHelper.Forms;

namespace SmartReaderServerHelper;

/// <summary>
/// The start of the helper: runs the window that the first argument names.
/// </summary>
internal static class Program
{
    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

    /// <summary>
    /// Runs <see cref="UpdatePrepareForm"/> for "--prepare-update", <see cref="UpdateInstallForm"/> for
    /// "--install-update" and <see cref="AboutSrsForm"/> for anything else, "--about" or no argument.
    /// </summary>
    /// <param name="args">The command-line arguments; only the first one is read.</param>
    [STAThread]
    private static void Main(string[] args)
    {
        Logger.Trace("Start of Main method");

        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);

        Form form = args.FirstOrDefault() switch
        {
            "--prepare-update" => new UpdatePrepareForm(),
            "--install-update" => new UpdateInstallForm(),
            _ => new AboutSrsForm(),
        };
        Logger.Debug("Running {FormName}", form.Name);
        Application.Run(form);

        Logger.Trace("End of Main method");
    }
}
