<%@ Page Language="C#" MasterPageFile="~/Site.master" CodeFile="checkout.aspx.cs" Inherits="checkout" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<h2>Checkout</h2>
</asp:Content>
