<%@ Page Language="C#" MasterPageFile="~/Site.master" CodeFile="index.aspx.cs" Inherits="index" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<h2>All Cards</h2>
<asp:GridView ID="gv" runat="server" DataSourceID="cards" AutoGenerateColumns="false" OnRowCommand="gv_RowCommand">
<Columns>
<asp:ImageField DataImageUrlField="path"/>
<asp:BoundField DataField="cover"/>
<asp:BoundField DataField="inside"/>
<asp:TemplateField><ItemTemplate><asp:Button ID="send" runat="server" Text="Send" CommandArgument='<%# Eval("card_id") %>'/></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<asp:SqlDataSource ID="cards" runat="server" ConnectionString="<%$ ConnectionStrings:conn %>" SelectCommand="select * from card_master"/>
</asp:Content>
