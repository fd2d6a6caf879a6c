/*
 * Page that hosts a form and one WebUserControl1 instance; its load handler is empty, so it adds
 * no behavior of its own.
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

    public class WebForm2 : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected WebUserControl1 WebUserControl11;

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
