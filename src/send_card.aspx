<%@ Page Language="C#" MasterPageFile="~/Site.master" CodeFile="send_card.aspx.cs" Inherits="send_card" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<h2>Send a Card</h2>
<p>Recipient email <asp:TextBox ID="reid" runat="server"/></p>
<p>Your name <asp:TextBox ID="snm" runat="server"/></p>
<p>Message <asp:TextBox ID="msg" runat="server" TextMode="MultiLine"/></p>
<asp:Button ID="btn_send" runat="server" Text="Send" OnClick="btn_send_Click"/>
<asp:Label ID="postmsg" runat="server"/>
</asp:Content>
