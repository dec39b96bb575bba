<%@ Page Inherits="Default3" %>
<html><body><div id="art" runat="server"></div></body></html>
