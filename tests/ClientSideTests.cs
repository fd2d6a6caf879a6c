/*
 * Checks that the dialog's client side is served from WebResource.axd: first the script tag on
 * Default.aspx, then each URL that a confirm dialog's showdialog call hands to the browser, each
 * expected with status 200 and the matching media type.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Web.Tests;

[Collection("site")]
public class ClientSideTests
{
    [Fact]
    public void ScriptAndEveryUrlTheDialogHandsOn_AreServedWithTheirContentType()
    {
        var browser = new Browser();
        var script = Regex.Match(browser.Get("Default.aspx"), "<script src=\"(/WebResource.axd[^\"]*)\"").Groups[1].Value;
        var js = browser.Fetch(script);
        Assert.Equal("text/javascript", js.Content.Headers.ContentType?.MediaType);
        Assert.Contains("function showdialog(dialogPara, urlPara, btnPara)", js.Content.ReadAsStringAsync().Result);

        var call = Regex.Match(browser.Click("Default.aspx", "Button5"), "showdialog\\('([^']*)','([^']*)'");
        // The second argument is '$'-separated and ends with '$', so pieces 0 to 4 are the URLs
        // and piece 5 is empty.
        var urls = call.Groups[2].Value.Split('$');
        Assert.Equal("", urls[5]);
        var expected = new[] { (urls[0], "text/css"), (urls[1], "text/html"), (urls[2], "image/gif"), (urls[3], "image/gif"),
            (urls[4], "image/gif"), (call.Groups[1].Value.Split('$')[1], "text/html") };
        foreach (var (url, type) in expected)
        {
            var response = browser.Fetch(url);
            Assert.Equal(200, (int)response.StatusCode);
            Assert.Equal(type, response.Content.Headers.ContentType?.MediaType);
        }
    }
}
