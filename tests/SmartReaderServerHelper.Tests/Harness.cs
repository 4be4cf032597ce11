using System.Collections.Concurrent;
using System.Configuration;
using System.Net;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using SmartReaderServerHelper.Services;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SmartReaderServerHelper.Tests;

/// <summary>
/// What the tests share: the server program at the <c>SrsPath</c> setting, the update list at the
/// <c>UpdateListUrl</c> setting and a helper window shown under Xvfb.
/// </summary>
internal static class Harness
{
    /// <summary>
    /// The full path of the <c>SrsPath</c> setting.
    /// </summary>
    internal static readonly string SrsPath = Path.GetFullPath(ConfigurationManager.AppSettings["SrsPath"]);

    /// <summary>
    /// Empties the server's folder and puts a copy of <paramref name="file"/> at <see cref="SrsPath"/>, or
    /// leaves it missing where <paramref name="file"/> is null.
    /// </summary>
    internal static void InstallServer(string file)
    {
        string folder = Path.GetDirectoryName(SrsPath);
        if (Directory.Exists(folder))
        {
            Directory.Delete(folder, true);
        }
        Directory.CreateDirectory(folder);
        if (file is not null)
        {
            File.Copy(file, SrsPath);
        }
    }

    /// <summary>
    /// Serves <paramref name="updateList"/> at the <c>UpdateListUrl</c> setting and 404 at any other path,
    /// adding each requested path to <paramref name="requested"/>, until the listener is disposed.
    /// </summary>
    internal static HttpListener ServeUpdateList(string updateList, List<string> requested)
    {
        Uri url = new(ConfigurationManager.AppSettings["UpdateListUrl"]);
        HttpListener listener = new();
        listener.Prefixes.Add(url.GetLeftPart(UriPartial.Authority) + "/");
        listener.Start();
        _ = Task.Run(async () =>
        {
            while (listener.IsListening)
            {
                HttpListenerContext context = await listener.GetContextAsync();
                requested.Add(context.Request.Url.AbsolutePath);
                if (context.Request.Url.AbsolutePath == url.AbsolutePath)
                {
                    byte[] body = Encoding.UTF8.GetBytes(updateList);
                    context.Response.OutputStream.Write(body, 0, body.Length);
                }
                else
                {
                    context.Response.StatusCode = 404;
                }
                context.Response.Close();
            }
        });
        return listener;
    }

    /// <summary>
    /// The one STA thread that runs every window, as the program has one: under Mono, await resumes
    /// through a control of the first thread that showed a window, so that thread must live on.
    /// </summary>
    private static readonly BlockingCollection<Action> UiWork = StartUiThread();

    private static BlockingCollection<Action> StartUiThread()
    {
        BlockingCollection<Action> work = new();
        Thread thread = new(() =>
        {
            foreach (Action action in work.GetConsumingEnumerable())
            {
                action();
            }
        })
        { IsBackground = true };
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
        return work;
    }

    /// <summary>
    /// Shows the window that <paramref name="create"/> makes on the UI thread, pumps its messages until
    /// <paramref name="done"/> holds or 30 seconds pass, then hands it to <paramref name="check"/>.
    /// Fails where the UI thread hangs, as it does in an open error box.
    /// </summary>
    internal static void ShowUntil<TForm>(Func<TForm> create, Func<TForm, bool> done, Action<TForm> check) where TForm : Form
    {
        ExceptionDispatchInfo failure = null;
        ManualResetEventSlim finished = new();
        UiWork.Add(() =>
        {
            try
            {
                using TForm form = create();
                form.Show();
                DateTime deadline = DateTime.Now.AddSeconds(30);
                while (!done(form) && DateTime.Now < deadline)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
                check(form);
            }
            catch (Exception exception)
            {
                failure = ExceptionDispatchInfo.Capture(exception);
            }
            finished.Set();
        });
        Assert.True(finished.Wait(TimeSpan.FromSeconds(60)), "The window did not finish: an error box is open.");
        failure?.Throw();
    }

    /// <summary>
    /// Shows the window that <paramref name="create"/> makes and closes it at once, as its close box does
    /// while its job runs on, then pumps messages until the job reports <paramref name="lastMessage"/>.
    /// Fails where a later message to the closed window opens an error box.
    /// </summary>
    internal static void CloseWhileRunning<TForm>(Func<TForm> create, string lastMessage) where TForm : Form
    {
        bool ended = false;
        ShowUntil(() =>
        {
            TForm form = create();
            // Listening after the window, the test learns when the window's service has ended.
            UpdateService updateService = (UpdateService)typeof(TForm).GetField("updateService", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            updateService.OnUpdateProgressChanged += message => ended = message == lastMessage;
            return form;
        }, form =>
        {
            if (!form.IsDisposed)
            {
                form.Close();
            }
            return ended;
        }, form => Assert.True(form.IsDisposed));
    }
}
