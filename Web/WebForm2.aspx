<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.WebForm2" %>
<%@ Register Src="WebUserControl1.ascx" TagName="WebUserControl1" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>WebForm2</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc1:WebUserControl1 ID="WebUserControl11" runat="server" />
    </form>
</body>
</html>
