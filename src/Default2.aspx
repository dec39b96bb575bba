<%@ Page Inherits="Default2" %>
<html><body><div id="n" runat="server"></div></body></html>
