<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web._Default" %>
<%@ Register Assembly="dalnovo" Namespace="dalnovo" TagPrefix="cc1" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>dalnovo dialog</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Button ID="Button4" runat="server" Text="网页对话框" OnClick="Button4_Click" />
        <asp:Button ID="Button7" runat="server" Text="带确定按钮的网页对话框" OnClick="Button7_Click" />
        <asp:Button ID="Button5" runat="server" Text="确认对话框" OnClick="Button5_Click" />
        <asp:Button ID="Button6" runat="server" Text="消息框" OnClick="Button6_Click" />
        <asp:DropDownList ID="DropDownList1" runat="server" />
        <cc1:dialog ID="Dpage1" runat="server" Title="网页对话框" PageType="网页" OnOnWindowConfirm="Dpage1_Confirm" />
        <cc1:dialog ID="dpage2" runat="server" Title="带确定按钮的网页对话框" PageType="网页" OnOnWindowConfirm="dpage2_Confirm" />
        <cc1:dialog ID="dmessage1" runat="server" OnOnWindowConfirm="dmessage1_WindowConfirm" OnOnWindowClose="dmessage1_WindowCancel" />
    </form>
</body>
</html>
