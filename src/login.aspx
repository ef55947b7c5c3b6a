<%@ Page Language="C#" MasterPageFile="~/Site.master" CodeFile="login.aspx.cs" Inherits="login" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<h2>Log In</h2>
<p>User ID <asp:TextBox ID="uid" runat="server"/></p>
<p>Password <asp:TextBox ID="pass" runat="server" TextMode="Password"/></p>
<asp:Button ID="login_user" runat="server" Text="Log In" OnClick="login_user_Click"/>
</asp:Content>
