<%@ Page Language="C#" MasterPageFile="~/Site.master" CodeFile="feedback.aspx.cs" Inherits="feedback" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<h2>Feedback</h2>
<p>Name <asp:TextBox ID="nm" runat="server"/></p>
<p>Email <asp:TextBox ID="eid" runat="server"/></p>
<p>Comment <asp:TextBox ID="cmmnt" runat="server" TextMode="MultiLine"/></p>
<asp:Button ID="btn_post" runat="server" Text="Post" OnClick="btn_post_Click"/>
</asp:Content>
