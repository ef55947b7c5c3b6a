<%@ Page Language="C#" MasterPageFile="~/Site.master" CodeFile="season.aspx.cs" Inherits="season" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<h2>Season</h2>
</asp:Content>
