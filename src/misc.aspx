<%@ Page Language="C#" MasterPageFile="~/Site.master" CodeFile="misc.aspx.cs" Inherits="misc" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<h2>Misc</h2>
</asp:Content>
