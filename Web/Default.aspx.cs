/*
 * Buttons open two dialog controls and a message control, and handlers write text to the response
 * when those controls raise confirm or cancel events. Each dialog gets its size and content page
 * set before ShowDialog is called. The confirm handlers write the session value under key "a",
 * when one exists, ahead of a fixed string.
 */
namespace Web
{
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    public partial class _Default : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected Button Button4;
        protected Button Button7;
        protected Button Button5;
        protected Button Button6;
        protected DropDownList DropDownList1;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The first-load branch is empty, so initial requests and postbacks do the same work
            // here.
            if (!IsPostBack)
            {
            }
                
        }
        protected void Button4_Click(object sender, EventArgs e)
        {
            Dpage1.Height = 300;
            Dpage1.Width = 600;
            Dpage1.Content = "content1.aspx";
            Dpage1.ShowDialog();
        }
        protected void Dpage1_Confirm(object sender, EventArgs e)
        {
            // Nothing from session is written when the entry is missing, and the fixed string
            // below is written either way.
            if (Session["a"] != null)
                Response.Write(Session["a"]);
            Response.Write("51as/px.com");

        }
        protected void Button5_Click(object sender, EventArgs e)
        {
            this.dmessage1.ShowConfrim("确认信息。。。。。。。。。。。。。。。。。。");
        }
        protected void dmessage1_WindowConfirm(object sender, EventArgs e)
        {
            Response.Write("确认。。。。。。。。。");
        }
        protected void dmessage1_WindowCancel(object sender, EventArgs e)
        {
            Response.Write("取消。。。。。。。。。。");
        }
        protected void Button6_Click(object sender, EventArgs e)
        {
            this.dmessage1.ShowAlert("消息框。。。。。。。。");

        }
        protected void Button7_Click(object sender, EventArgs e)
        {
            dpage2.Height = 300;
            dpage2.Width = 600;
            dpage2.Content = "content1.aspx";
            // Unlike the dialog opened by Button4, this one has its confirm button turned on
            // before it is shown.
            dpage2.ShowConfirmButton = true;
            dpage2.ShowDialog();
        }
        protected void dpage2_Confirm(object sender, EventArgs e)
        {
            if (Session["a"] != null)
                Response.Write(Session["a"]);
            Response.Write("http://www.51aspx.com/CV/ljhDialog");
        }
    }
}
