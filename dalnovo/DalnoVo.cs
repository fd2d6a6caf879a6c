/*
 * Provides a WebForms server control that opens a client-side dialog and turns the user's answer
 * into server events. Each Show method builds three dollar-delimited strings (window settings,
 * embedded resource URLs, and button state with client IDs) and registers a startup script that
 * calls showdialog with them. Two hidden child buttons carry the client's OK or close back as a
 * postback. Their Click handlers raise OnWindowConfirm or OnWindowClose. Dialog settings are kept
 * in ViewState, so they persist across postbacks of the page, and a serializable position type and
 * a page-type enum sit alongside.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.ComponentModel;

namespace dalnovo
{
    /// <summary>
    /// 页面类型
    /// </summary>
    public enum PageType
    {
        /// <summary>
        /// 网页
        /// </summary>
        网页 = 0,
        /// <summary>
        /// 内容
        /// </summary>
        内容 = 1
    }

    /// <summary>
    /// 位置对象
    /// </summary>
    [Serializable]
    public class PagePostion
    {
        private int _left;

        /// <summary>
        /// 左边坐标
        /// </summary>
        public int Left
        {
            get { return _left; }
            set { _left = value; }
        }

        private int _top;

        /// <summary>
        /// 上边坐标
        /// </summary>
        public int Top
        {
            get { return _top; }
            set { _top = value; }
        }

        /// <summary>
        /// 位置坐标格式化为Json
        /// </summary>
        /// <returns></returns>
        protected string GetStrPostion()
        {
            // Braces are doubled to escape them in the format string, so Left 10 and Top 20 give
            // {left:10,top:20}.
            return string.Format("{{left:{0},top:{1}}}", Left, Top);
        }
    }

    /// <summary>
    /// Designer metadata: Title is the property selected by default, and the toolbox drops markup
    /// with a runat tag.
    /// </summary>
    [DefaultProperty("Title"), ToolboxData("<{0}:dialog runat=server></{0}:dialog>")]
    public class dialog : System.Web.UI.WebControls.WebControl, INamingContainer
    {
        /// <summary>
        /// Hidden child buttons that are never shown; their postbacks are how the dialog's OK and
        /// close reach the server.
        /// </summary>
        Button lhgbtnok = new System.Web.UI.WebControls.Button();
        Button lhgbtnclose = new System.Web.UI.WebControls.Button();

        /// <summary>
        /// This nested delegate hides System.EventHandler inside the class, which is why the button
        /// wiring below names System.EventHandler in full.
        /// </summary>
        public delegate void EventHandler(object sender, EventArgs e);

        /// <summary>
        /// 定义窗口点击关闭按钮委托事件名称
        /// </summary>
        public event EventHandler OnWindowClose;

        /// <summary>
        /// 定义窗口点击确认按钮委托事件名称
        /// </summary>
        public event EventHandler OnWindowConfirm;

        protected override void CreateChildControls()
        {
            base.CreateChildControls();

            // The buttons get fixed IDs. Because the control is a naming container, their client
            // IDs carry its own ID as a prefix. Those client IDs are kept in ViewState for
            // GetBtnPara to hand to the script.
            lhgbtnok.ID = "lhgbtnok";
            // display:none keeps the button out of sight while leaving it in the form, so it can
            // still post back.
            lhgbtnok.Style.Add("display", "none");
            lhgbtnok.Click += new System.EventHandler(lhgbtnok_Click);
            this.Controls.Add(lhgbtnok);
            this.ViewState["lhgbtnok"] = lhgbtnok.ClientID;
            lhgbtnclose.ID = "lhgbtnclose";
            lhgbtnclose.Style.Add("display", "none");
            lhgbtnclose.Click += new System.EventHandler(lhgbtnclose_Click);
            this.Controls.Add(lhgbtnclose);
            this.ViewState["lhgbtnclose"] = lhgbtnclose.ClientID;
        }

        protected override void OnPreRender(EventArgs e)
        {
            // Builds the buttons before rendering even if nothing has required them yet this
            // request.
            this.EnsureChildControls();
            base.OnPreRender(e);

            // dalnovo.dalnovo.js defines showdialog, which every Show method emits. It must be
            // an embedded resource registered under this name.
            this.Page.ClientScript.RegisterClientScriptResource(this.GetType(), "dalnovo.dalnovo.js");
        }


        protected override void Render(HtmlTextWriter output)
        {
            base.Render(output);

        }

        /// <summary>
        /// 触发对话框关闭事件
        /// </summary>
        /// <param name="e"></param>
        public void RaiseCloseEvent(EventArgs e)
        {
            // Always passes this control as sender; the e from the button click is forwarded
            // unchanged.
            this.OnClose(this, e);
        }

        /// <summary>
        /// 触发对话框确认事件
        /// </summary>
        /// <param name="e"></param>
        public void RaiseConfirmEvent(EventArgs e)
        {
            this.OnConfirm(this, e);
        }

        /// <summary>
        /// 对话框关闭事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnClose(object sender, EventArgs e)
        {
            // Copying the delegate to a local means a handler removed between the null check and
            // the call cannot cause a null invocation. With no subscribers, nothing happens.
            EventHandler onWindowClose = OnWindowClose;
            if (onWindowClose != null)
            {
                // The sender parameter is ignored; subscribers always see this control as sender.
                onWindowClose(this, e);
            }
        }

        /// <summary>
        /// 对话框确认事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnConfirm(object sender, EventArgs e)
        {
            EventHandler onWindowConfirm = OnWindowConfirm;
            if (onWindowConfirm != null)
            {
                onWindowConfirm(this, e);
            }
        }

        /// <summary>
        /// 确定按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void lhgbtnok_Click(object sender, EventArgs e)
        {
            // Reached when the hidden OK button posts back.
            RaiseConfirmEvent(e);
        }

        /// <summary>
        /// 关闭按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void lhgbtnclose_Click(object sender, EventArgs e)
        {
            RaiseCloseEvent(e);
        }

        /// <summary>
        /// 对话框标题
        /// </summary>
        [Category("Dialog"), DefaultValue(""), Description("对话框标题")]
        public string Title
        {
            get
            {
                // Unset returns an empty string, never null, so GetDialogPara can append it
                // directly.
                return (this.ViewState["Title"] == null ? "" : this.ViewState["Title"].ToString());
            }
            set
            {
                this.ViewState["Title"] = value;
            }
        }
        /// <summary>
        /// 对话框内容
        /// </summary>

        [DefaultValue(""), Description("对话框内容"), Category("Dialog")]
        public string Content
        {
            get
            {
                return (this.ViewState["Content"] == null ? "" : this.ViewState["Content"].ToString());
            }
            set
            {
                this.ViewState["Content"] = value;
            }
        }

        /// <summary>
        /// 页面高度
        /// </summary>
        [Category("Dialog"), DefaultValue(140), Description("页面高度")]
        public int Height
        {
            get
            {
                // Defaults to 140 when unset; the value fills the height slot of the dialog
                // parameters.
                return
                    (this.ViewState["Height"] == null ? 140 : Convert.ToInt32(this.ViewState["Height"]));
            }
            set
            {
                this.ViewState["Height"] = value;
            }
        }

        /// <summary>
        /// 页面宽度
        /// </summary>
        [Category("Dialog"), DefaultValue(300), Description("页面宽度")]
        public int Width
        {
            get
            {
                return
                    (this.ViewState["Width"] == null ? 300 : Convert.ToInt32(this.ViewState["Width"]));
            }
            set
            {
                this.ViewState["Width"] = value;
            }
        }

        /// <summary>
        /// 父页面是否只读
        /// </summary>
        [Category("Dialog"), Description("父页面是否只读"), DefaultValue(true)]
        public bool ParentReadOnly
        {
            get
            {
                // An unset value counts as true, matching DefaultValue(true); only an explicit
                // false leaves the parent usable.
                return
                    (this.ViewState["ParentReadOnly"] == null || Convert.ToBoolean(this.ViewState["ParentReadOnly"]));
            }
            set
            {
                this.ViewState["ParentReadOnly"] = value;
            }
        }

        /// <summary>
        /// 页面类型
        /// </summary>
        [Category("Dialog"), Description("页面类型"), DefaultValue(dalnovo.PageType.内容), Bindable(true)]
        public PageType PageType
        {
            get
            {
                // The stored object is cast straight back to the enum; unset means 内容.
                return
                    (this.ViewState["PageType"] == null ? dalnovo.PageType.内容 : (PageType)this.ViewState["PageType"]);
            }
            set
            {
                this.ViewState["PageType"] = value;
            }
        }

        /// <summary>
        /// 是否显示确认按钮
        /// </summary>
        [Category("Dialog"), Description("是否显示确认按钮"), DefaultValue(false)]
        public bool ShowConfirmButton
        {
            get
            {
                // Unset counts as false, so the confirm button is hidden unless turned on.
                return
                    (this.ViewState["ShowConfirmButton"] != null && Convert.ToBoolean(this.ViewState["ShowConfirmButton"]));
            }
            set
            {
                this.ViewState["ShowConfirmButton"] = value;
            }
        }

        /// <summary>
        /// 在页面显示一个对话框
        /// </summary>
        public void ShowDialog()
        {
            // The three arguments land inside single-quoted JavaScript strings. Only the dialog
            // parameters pass through JavaScriptStringEncode, which escapes quotes and backslashes
            // in Title and Content.
            string strScript = "<script>showdialog('{0}','{1}','{2}');</script>";//javaScrip脚本

            // Encoding happens after the fields are joined, so the $ separators pass through
            // unchanged.
            string strDialogPara = HttpUtility.JavaScriptStringEncode(this.GetDialogPara(""));//窗口参数（标题，大小，位置*不能为空）

            string strUrlPara = this.GetUrlPara();//包含的文件路径

            string strBtnPara = this.GetBtnPara();//按钮参数（*不能为空）

            strScript = string.Format(strScript, strDialogPara, strUrlPara, strBtnPara);

            // The finished script is also its own key. Two identical calls in one request
            // therefore register it once, while different output adds another call.
            this.Page.ClientScript.RegisterStartupScript(this.Page.GetType(), strScript, strScript);
        }

        /// <summary>
        /// 显示alert消息
        /// </summary>
        /// <param name="Msg">消息内容</param>
        public void ShowAlert(string Msg)
        {
            string strScript = "<script>showdialog('{0}','{1}','{2}');</script>";//javaScrip脚本

            // The Alert field string holds a "{0}" placeholder in the content slot. Msg is put in
            // before encoding, e.g. "消息提示框$Saved$150$320$1$1".
            string strDialogPara = HttpUtility.JavaScriptStringEncode(string.Format(this.GetDialogPara("Alert"), Msg));//窗口参数（标题，大小，位置*不能为空）

            string strUrlPara = this.GetUrlPara();//包含的文件路径

            string strBtnPara = this.GetBtnPara();//按钮参数（*不能为空）

            strScript = string.Format(strScript, strDialogPara, strUrlPara, strBtnPara);

            this.Page.ClientScript.RegisterStartupScript(this.Page.GetType(), strScript, strScript);
        }

        /// <summary>
        /// 显示confirm消息
        /// </summary>
        /// <param name="Msg"></param>
        public void ShowConfrim(string Msg)
        {
            // ShowConfirmButton is forced on only while the button parameters are built. It is
            // then restored, so the setting reads as the caller left it.
            bool bOkbutton = ShowConfirmButton;//先保存，因为要显示确定按钮

            ShowConfirmButton = true;

            // The message travels in a hidden form field named __EVENTCONFIRM, because the content
            // slot of the Confirm layout holds a page URL instead.
            this.Page.ClientScript.RegisterHiddenField("__EVENTCONFIRM", Msg);

            string strScript = "<script>showdialog('{0}','{1}','{2}');</script>";//javaScrip脚本

            // This string holds only fixed text and a resource URL.
            string strDialogPara = this.GetDialogPara("Confirm");//窗口参数（标题，大小，位置*不能为空）

            string strUrlPara = this.GetUrlPara();//包含的文件路径

            string strBtnPara = this.GetBtnPara();//按钮参数（*不能为空）

            strScript = string.Format(strScript, strDialogPara, strUrlPara, strBtnPara);

            this.Page.ClientScript.RegisterStartupScript(this.Page.GetType(), strScript, strScript);

            ShowConfirmButton = bOkbutton;
        }

        /// <summary>
        /// 获取窗口按钮参数
        /// </summary>
        /// <returns></returns>
        private string GetBtnPara()
        {
            // bool.ToString yields "True" or "False", so the script receives e.g.
            // "True$ctl00_dlg_lhgbtnok$ctl00_dlg_lhgbtnclose". The buttons are created first, so
            // the IDs are there even when a Show method is called on a first request's load.
            this.EnsureChildControls();
            string btnPara = ShowConfirmButton.ToString() + "$";
            btnPara += this.ViewState["lhgbtnok"] + "$";
            btnPara += this.ViewState["lhgbtnclose"];
            return btnPara;
        }


        /// <summary>
        /// 获取页面所需文件路径
        /// </summary>
        /// <returns></returns>
        private string GetUrlPara()
        {
            string pathPara = "";
            string urlCss = "";
            string urlPath = "";
            string urlButton = "";
            string urlDialogBg = "";
            string waitIcon = "";
            // Each URL points to an embedded resource served by the ASP.NET resource handler. The
            // names must match the embedded resource names in the assembly, or the lookups fail.
            urlCss = this.Page.ClientScript.GetWebResourceUrl(this.GetType(), "dalnovo.dalnovo.css");//对话框样式文件物理路径
            urlPath = this.Page.ClientScript.GetWebResourceUrl(this.GetType(), "dalnovo.dalnovo.html");//对话框框架文件路径
            urlButton = this.Page.ClientScript.GetWebResourceUrl(this.GetType(), "dalnovo.images.btn_bg.gif");//对话框按钮背景图片
            urlDialogBg = this.Page.ClientScript.GetWebResourceUrl(this.GetType(), "dalnovo.images.d_bg.gif");//对话框背景图片
            waitIcon = this.Page.ClientScript.GetWebResourceUrl(this.GetType(), "dalnovo.images.wait.gif");//对话框等待图片

            pathPara = urlCss + "$";//对话框样式文件物理路径
            pathPara += urlPath + "$";//对话框框架文件路径
            pathPara += urlButton + "$";//对话框按钮背景图片
            pathPara += urlDialogBg + "$";//对话框背景图片
            // A $ follows every URL, including the last, so splitting on $ gives five URLs and a
            // trailing empty field.
            pathPara += waitIcon + "$";//对话框等待图片
            return pathPara;
        }

        /// <summary>
        /// 获取窗口参数
        /// </summary>
        /// <returns></returns>
        private string GetDialogPara(string Type)
        {
            // Type selects the layout: "Alert", "Confirm", or any other value (ShowDialog passes
            // "") for the property-based one. This page-type flag is computed on every call, but
            // only that last branch uses it.
            string strPageType = this.PageType == dalnovo.PageType.内容 ? "1" : "0";//true是内容，false是网页
            string strPara = "";
            //标题$内容$高度$宽度$父对话框是否只读*0$弹出页面类型*0*true是内容，false是网页
            if (Type == "Alert")
            {
                // The fixed Alert layout is 150 for the height slot and 320 for the width slot,
                // with the parent locked and content type "1".
                strPara = "消息提示框$";
                // A literal format placeholder that ShowAlert fills with its message.
                strPara += "{0}$";
                strPara += "150$";
                strPara += "320$";
                strPara += "1$";
                strPara += "1";
            }
            else if (Type == "Confirm")
            {
                // In the Confirm layout, the content slot is the URL of an embedded page and the
                // page type is 0 (网页), whereas Alert uses 1 (内容).
                var src = this.Page.ClientScript.GetWebResourceUrl(this.GetType(), "dalnovo.confirm.html");//包含的文件路径
                strPara = "确认对话框$";
                strPara += src + "$";
                strPara += "150$";
                strPara += "320$";
                strPara += "1$";
                strPara += "0";
            }
            else
            {
                // With every property unset, this yields $$140$300$1$1: empty title and content,
                // height 140, width 300, parent read-only, and content type.
                strPara = this.Title + "$";//标题
                strPara += this.Content + "$";
                strPara += this.Height + "$";//高度
                strPara += this.Width + "$";//宽度
                if (ParentReadOnly == true)
                    strPara += "1$";//父对话框是否只读*0
                else
                    strPara += "0$";//父对话框是否只读*0
                strPara += strPageType;//弹出页面类型,true是内容，false是网页
            }
            return strPara;
        }
    }
}
