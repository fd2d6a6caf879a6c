/*
 * Drives Default.aspx through postbacks and checks the showdialog call each button renders. The
 * first argument holds the title and content slot. The third holds the OK-button flag and the ids
 * of the dialog's hidden OK and close buttons.
 */
using Xunit;

namespace Web.Tests;

[Collection("site")]
public class DefaultPageTests
{
    readonly Browser browser = new();

    /// <summary>
    /// xUnit builds a new instance per test, so each test gets its own session whose Page already
    /// holds the hidden fields that Click posts back.
    /// </summary>
    public DefaultPageTests() => browser.Get("Default.aspx");

    [Fact]
    public void Button4_OpensContentPageWithoutOkButton()
    {
        var page = browser.Click("Default.aspx", "Button4");
        Assert.Contains("showdialog('网页对话框$content1.aspx$300$600$1$0','", page);
        Assert.Contains("','False$Dpage1_lhgbtnok$Dpage1_lhgbtnclose');", page);
    }

    [Fact]
    public void ShowDialogOnFirstLoad_HandsOnTheHiddenButtonIds()
    {
        // Writes a page into the running site, which compiles it on request, so the dialog is
        // shown on a first GET rather than a postback; finally removes it again.
        var page = Path.Combine(Site.Root, "Web", "ShowOnLoad.aspx");
        File.WriteAllText(page, "<%@ Page Language=\"C#\" %><%@ Register Assembly=\"dalnovo\" Namespace=\"dalnovo\" TagPrefix=\"cc1\" %>"
            + "<script runat=\"server\">void Page_Load(object s, EventArgs e) { dlg.ShowDialog(); }</script>"
            + "<form id=\"form1\" runat=\"server\"><cc1:dialog ID=\"dlg\" runat=\"server\" /></form>");
        try { Assert.Contains("','False$dlg_lhgbtnok$dlg_lhgbtnclose');", browser.Get("ShowOnLoad.aspx")); }
        finally { File.Delete(page); }
    }

    [Fact]
    public void Button7_ShowsOkButton_AndOkRaisesConfirm()
    {
        Assert.Contains("','True$dpage2_lhgbtnok$dpage2_lhgbtnclose');", browser.Click("Default.aspx", "Button7"));
        // The OK button is posted by its UniqueID, which has '$' where the rendered id has '_'.
        Assert.StartsWith("http://www.51aspx.com/CV/ljhDialog", browser.Click("Default.aspx", "dpage2$lhgbtnok"));
    }

    [Fact]
    public void Button5_PutsMessageInHiddenField_AndOkOrCloseRaiseTheirEvents()
    {
        var page = browser.Click("Default.aspx", "Button5");
        Assert.Contains("name=\"__EVENTCONFIRM\" id=\"__EVENTCONFIRM\" value=\"确认信息。。。。。。。。。。。。。。。。。。\"", page);
        Assert.Contains("showdialog('确认对话框$", page);
        Assert.Contains("','True$dmessage1_lhgbtnok$dmessage1_lhgbtnclose');", page);
        Assert.StartsWith("确认。。。。。。。。。<", browser.Click("Default.aspx", "dmessage1$lhgbtnok"));

        // Reopens the confirm before posting the close button, since the previous click replaced
        // Page.
        browser.Click("Default.aspx", "Button5");
        Assert.StartsWith("取消。。。。。。。。。。<", browser.Click("Default.aspx", "dmessage1$lhgbtnclose"));
    }

    [Fact]
    public void Button6_ShowsAlertWithMessageInContentSlot()
    {
        Assert.Contains("showdialog('消息提示框$消息框。。。。。。。。$150$320$1$1','", browser.Click("Default.aspx", "Button6"));
    }

    [Fact]
    public void Confirm_RestoresShowConfirmButton_SoAFollowingAlertHasNoOkButton()
    {
        // Button5's confirm renders the flag True; the following alert on the same control must
        // render False.
        browser.Click("Default.aspx", "Button5");
        Assert.Contains("','False$dmessage1_lhgbtnok$dmessage1_lhgbtnclose');", browser.Click("Default.aspx", "Button6"));
    }
}

[Collection("site")]
public class WebForm2Tests
{
    [Fact]
    public void UserControlButton_PostsBack()
    {
        // The user control's button name carries the control's id as a prefix, and the reply
        // renders that name again after the post.
        var browser = new Browser();
        browser.Get("WebForm2.aspx");
        Assert.Contains("name=\"WebUserControl11$Button1\"", browser.Click("WebForm2.aspx", "WebUserControl11$Button1"));
    }
}
