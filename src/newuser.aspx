<%@ Page Language="C#" MasterPageFile="~/Site.master" CodeFile="newuser.aspx.cs" Inherits="newuser" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<h2>Register</h2>
<p>Name <asp:TextBox ID="unm" runat="server"/></p>
<p>Email <asp:TextBox ID="uemail" runat="server"/></p>
<p>User ID <asp:TextBox ID="uid" runat="server"/></p>
<p>Password <asp:TextBox ID="pass" runat="server" TextMode="Password"/></p>
<asp:Button ID="userreg" runat="server" Text="Register" OnClick="userreg_Click"/>
</asp:Content>
