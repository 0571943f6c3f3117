<%@ Page Language="C#" AutoEventWireup="true" Inherits="time.track_portal.Login" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>Login</title>
</head>
<body>
    <form id="form1" runat="server">
        <p><asp:TextBox ID="TextBoxUserName" runat="server" /></p>
        <p><asp:TextBox ID="TextBoxPassword" runat="server" TextMode="Password" /></p>
        <p><asp:Button ID="ButtonLogin" runat="server" Text="Login" OnClick="ButtonLogin_Click" /></p>
        <p><asp:Label ID="LabelMessage" runat="server" /></p>
    </form>
</body>
</html>
