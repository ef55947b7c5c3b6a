<%@ Page Language="C#" MasterPageFile="~/Site.master" CodeFile="logout.aspx.cs" Inherits="logout" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<h2>Log Out</h2>
</asp:Content>
