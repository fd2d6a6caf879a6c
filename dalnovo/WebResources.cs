using System.Web.UI;

// The dialog's client side, embedded in dalnovo.dll and served by WebResource.axd.
[assembly: WebResource("dalnovo.dalnovo.js", "text/javascript")]
[assembly: WebResource("dalnovo.dalnovo.css", "text/css")]
[assembly: WebResource("dalnovo.dalnovo.html", "text/html")]
[assembly: WebResource("dalnovo.confirm.html", "text/html")]
[assembly: WebResource("dalnovo.images.btn_bg.gif", "image/gif")]
[assembly: WebResource("dalnovo.images.d_bg.gif", "image/gif")]
[assembly: WebResource("dalnovo.images.wait.gif", "image/gif")]
