<%@ Control Language="C#" AutoEventWireup="true" Inherits="Web.WebUserControl1" %>
<asp:Button ID="Button1" runat="server" Text="Button" OnClick="Button1_Click" />
