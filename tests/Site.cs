/*
 * Starts the site once for every test class in the "site" collection, waits until Default.aspx
 * answers, and kills the process tree afterwards. Browser mimics a Web Forms session: it keeps
 * cookies and the last page, and posts that page's hidden fields back with a clicked button's
 * name.
 */
using System.Diagnostics;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Web.Tests;

/// <summary>Starts the site with the README's start command and stops it after the tests.</summary>
public sealed class Site : IDisposable
{
    public const string Url = "http://127.0.0.1:8099/";
    readonly Process start;

    public static string Root { get; } = FindRoot();

    static string FindRoot()
    {
        var root = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(root, "start.sh"))) root = Path.GetDirectoryName(root)!;
        return root;
    }

    public Site()
    {
        start = Process.Start(new ProcessStartInfo(Path.Combine(Root, "start.sh"), "8099"))!;
        using var http = new HttpClient();
        // Polls up to 120 times at 500 ms, about a minute. A refused connection surfaces from
        // Result as an AggregateException and only means the site is not up yet.
        for (var tries = 0; tries < 120; tries++)
        {
            try { if (http.GetAsync(Url + "Default.aspx").Result.IsSuccessStatusCode) return; }
            catch (AggregateException) { }
            Thread.Sleep(500);
        }
        Dispose();
        throw new TimeoutException("The site did not start on " + Url);
    }

    /// <summary>
    /// Kill(true) ends start.sh together with any process it spawned.
    /// </summary>
    public void Dispose() => start.Kill(true);
}

[CollectionDefinition("site")]
public class SiteCollection : ICollectionFixture<Site> { }

/// <summary>A browser's session: it posts a page's hidden fields back with the clicked button's name.</summary>
public sealed class Browser
{
    readonly HttpClient http = new(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(Site.Url) };

    public string Page { get; private set; } = "";

    public string Get(string path) => Page = Read(http.GetAsync(path));

    public string Click(string path, string button)
    {
        // The pattern needs attributes in type, name, id, value order. Values are HTML-decoded
        // because FormUrlEncodedContent encodes them again.
        var fields = Regex.Matches(Page, "<input type=\"hidden\" name=\"([^\"]*)\" id=\"[^\"]*\" value=\"([^\"]*)\"")
            .ToDictionary(m => m.Groups[1].Value, m => WebUtility.HtmlDecode(m.Groups[2].Value));
        // An empty value under the button's name is what makes the page raise that button's click.
        fields[button] = "";
        return Page = Read(http.PostAsync(path, new FormUrlEncodedContent(fields)));
    }

    public HttpResponseMessage Fetch(string url) => http.GetAsync(WebUtility.HtmlDecode(url)).Result;

    static string Read(Task<HttpResponseMessage> response)
    {
        var r = response.Result;
        Assert.Equal(HttpStatusCode.OK, r.StatusCode);
        return r.Content.ReadAsStringAsync().Result;
    }
}
