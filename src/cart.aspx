<%@ Page Language="C#" MasterPageFile="~/Site.master" CodeFile="cart.aspx.cs" Inherits="cart" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<h2>Cart</h2>
</asp:Content>
