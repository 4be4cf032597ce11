/*
 * Checks the About window's two version labels, first with this test assembly copied in as the
 * server program, then with no server file at all.
 */
using SmartReaderServerHelper.Forms;

namespace SmartReaderServerHelper.Tests;

public class AboutSrsFormTests
{
    [Fact]
    public void ShowsServerVersionOrNotFoundAndHelperVersion()
    {
        // This assembly's file version is 3.1.4 (the test project's Version), the helper's is its own.
        string helperLine = "Verze Pomocníka " + typeof(AboutSrsForm).Assembly.GetName().Version;

        Harness.InstallServer(typeof(AboutSrsFormTests).Assembly.Location);
        Harness.ShowUntil(() => new AboutSrsForm(), _ => true, form =>
        {
            // GetSrsVersion builds four parts from the file version, so 3.1.4 reads back as
            // 3.1.4.0.
            Assert.Equal("Verze 3.1.4.0", form.Controls["SrsVersionLabel"].Text);
            Assert.Equal(helperLine, form.Controls["SrshVersionLabel"].Text);
        });

        // With SrsPath missing, GetSrsVersion returns null and the label shows the not-recognised
        // text.
        Harness.InstallServer(null);
        Harness.ShowUntil(() => new AboutSrsForm(), _ => true, form =>
        {
            Assert.Equal("Verze nebyla rozpoznána", form.Controls["SrsVersionLabel"].Text);
            Assert.Equal(helperLine, form.Controls["SrshVersionLabel"].Text);
        });
    }
}
