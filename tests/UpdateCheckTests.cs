/*
 * Tests the update check against a local HTTP listener that answers one POST with a chosen status
 * and JSON body. FetchFrom points the UpdateUrl setting at that listener, awaits
 * UpdateChecker.FetchLatestVersionAsync, collects the posted body and restores the setting
 * afterwards. The tests check that the first release is returned, that an error status gives null,
 * which form fields are posted, and that UpdateFormOnResult asks no question for no release or an
 * old one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Xunit;

public class UpdateCheckTests
{
    /// <summary>
    /// Two releases, 9.9 listed first; the first test expects only that first entry back.
    /// </summary>
    private const string Releases = "[{\"version\": 9.9, \"Url\": \"http://127.0.0.1/9.9\", \"Logs\": [\"new\"]},"
        + " {\"version\": 9.8, \"Url\": \"http://127.0.0.1/9.8\", \"Logs\": []}]";

    [Fact]
    public async Task ReturnsTheFirstReleaseTheServiceSends()
    {
        List<string> posts = new List<string>();

        VersionInfo info = await FetchFrom(200, Releases, posts);

        Assert.Equal(9.9m, info.version);
        Assert.Equal("http://127.0.0.1/9.9", info.Url);
        Assert.Equal(new[] { "new" }, info.Logs);
        // The posted body is read as form-urlencoded: split on & and =, then + becomes a space
        // before unescaping, so "Stop+watch" reads "Stop watch".
        Dictionary<string, string> fields = Assert.Single(posts).Split('&').Select(field => field.Split('='))
            .ToDictionary(pair => pair[0], pair => Uri.UnescapeDataString(pair[1].Replace('+', ' ')));
        Version running = typeof(UpdateChecker).Assembly.GetName().Version;
        Assert.Equal("Stop watch", fields["value"]);
        Assert.Equal(running.Major + "." + running.Minor + running.Build + running.Revision, fields["version"]);
    }

    [Fact]
    public async Task ReturnsNothingWhenTheServiceAnswersAnError()
    {
        Assert.Null(await FetchFrom(500, Releases, new List<string>()));
    }

    [Fact]
    public void NoQuestionWhenThereIsNoNewerRelease()
    {
        // Without a form to ask on, a question would throw.
        UiHelpers.UpdateFormOnResult(null, null);
        UiHelpers.UpdateFormOnResult(null, new VersionInfo { version = 0.1m });
    }

    /// <summary>
    /// Points the update address at a listener on this machine that answers one POST with the
    /// status and body given, and collects the request's body.
    /// </summary>
    private static async Task<VersionInfo> FetchFrom(int status, string answer, List<string> posts)
    {
        // Port 0 lets the system pick a free port; the probe stops so HttpListener can bind that
        // port.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        string url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
        probe.Stop();
        // Kept so the finally block restores the real address even when an assertion fails.
        object saved = Timer.Properties.Settings.Default["UpdateUrl"];
        using (HttpListener listener = new HttpListener())
        {
            listener.Prefixes.Add(url);
            listener.Start();
            Task serve = Task.Run(async () =>
            {
                HttpListenerContext context = await listener.GetContextAsync();
                posts.Add(new StreamReader(context.Request.InputStream).ReadToEnd());
                byte[] body = Encoding.UTF8.GetBytes(answer);
                context.Response.StatusCode = status;
                context.Response.ContentType = "application/json";
                await context.Response.OutputStream.WriteAsync(body, 0, body.Length);
                context.Response.Close();
            });
            try
            {
                Timer.Properties.Settings.Default["UpdateUrl"] = url;
                VersionInfo info = await UpdateChecker.FetchLatestVersionAsync("Stop watch");
                // Waits at most five seconds, so a request that never arrives fails with a message
                // instead of hanging the test.
                Assert.True(await Task.WhenAny(serve, Task.Delay(5000)) == serve, "the listener got no request");
                await serve;
                return info;
            }
            finally
            {
                Timer.Properties.Settings.Default["UpdateUrl"] = saved;
            }
        }
    }
}
