/*
 * User control with one button; its load handler and the button's click handler are both empty, so
 * neither runs any code of its own.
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

  
    public class WebUserControl1 : System.Web.UI.UserControl
    {
        protected Button Button1;

        protected void Page_Load(object sender, EventArgs e)
        {

        }       
        
        protected void Button1_Click(object sender, EventArgs e)
        {
        }
    }
}
