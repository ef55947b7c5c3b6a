<%@ Page Language="C#" MasterPageFile="~/Site.master" CodeFile="contactus.aspx.cs" Inherits="contactus" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<h2>Contact Us</h2>
</asp:Content>
