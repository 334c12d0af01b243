<%@ Page Language="C#" Inherits="MenuCommentSetting_listMenuComment" %>
<html>
<body>
    <asp:Label ID="Label1" runat="server" />
    <div id="result" runat="server"></div>
</body>
</html>
