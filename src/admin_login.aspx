<%@ Page Language="C#" MasterPageFile="~/Site.master" CodeFile="admin_login.aspx.cs" Inherits="admin_login" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<h2>Admin Log In</h2>
<p>Admin ID <asp:TextBox ID="aid" runat="server"/></p>
<p>Password <asp:TextBox ID="pass" runat="server" TextMode="Password"/></p>
<asp:Button ID="login_admin" runat="server" Text="Log In" OnClick="login_admin_Click"/>
</asp:Content>
