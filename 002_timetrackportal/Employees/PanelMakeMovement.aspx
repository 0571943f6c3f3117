<%@ Page Language="C#" AutoEventWireup="true" Inherits="time.track_portal.Employees.PanelMakeMovement" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>Make movement</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" EnablePageMethods="true" />
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <input type="hidden" id="Hidden1" runat="server" />
                <input type="hidden" id="Hidden2" runat="server" />
                <input type="hidden" id="Hidden3" runat="server" />
                <input type="hidden" id="Hidden4" runat="server" />
                <p><dx:ASPxCheckBox ID="ASPxCheckBoxSendPosition" runat="server" /></p>
                <p><%= stringActualPosition %>: <span id="actualPosition">-</span></p>
                <p><dx:ASPxLabel ID="ASPxLabelWorkCode" runat="server" /> <dx:ASPxComboBox ID="ASPxComboBoxWorkCode" runat="server" /></p>
                <p><dx:ASPxLabel ID="ASPxLabelJustification" runat="server" /> <dx:ASPxComboBox ID="ASPxComboBoxMovimentsReasons" runat="server" /></p>
                <p><dx:ASPxLabel ID="ASPxLabelObservations" runat="server" /> <dx:ASPxMemo ID="ASPxMemoJustification" runat="server" /></p>
            </ContentTemplate>
        </asp:UpdatePanel>
        <p>
            <button type="button" onclick="makeMovement('EntryWork')">EntryWork</button>
            <button type="button" onclick="makeMovement('BreakExit')">BreakExit</button>
            <button type="button" onclick="makeMovement('BreakEntry')">BreakEntry</button>
            <button type="button" onclick="makeMovement('ExitWork')">ExitWork</button>
        </p>
        <p id="movementResult"></p>
    </form>
    <script type="text/javascript">
        var allowDrag = <%= allowDrag %>;
        var stringSuccessAddMoviment = "<%= HttpUtility.JavaScriptStringEncode(stringSuccessAddMoviment) %>";
        var stringErrorAddMoviment = "<%= HttpUtility.JavaScriptStringEncode(stringErrorAddMoviment) %>";

        function byId(id) { return document.getElementById(id); }

        function makeMovement(method) {
            var sendPosition = byId("<%= ASPxCheckBoxSendPosition.ClientID %>").checked;
            if (sendPosition && navigator.geolocation) {
                navigator.geolocation.getCurrentPosition(function (position) {
                    byId("<%= Hidden1.ClientID %>").value = position.coords.latitude;
                    byId("<%= Hidden2.ClientID %>").value = position.coords.longitude;
                    byId("actualPosition").innerText = position.coords.latitude + ", " + position.coords.longitude;
                    sendMovement(method, sendPosition);
                }, function () { sendMovement(method, sendPosition); });
            }
            else {
                sendMovement(method, sendPosition);
            }
        }

        function sendMovement(method, sendPosition) {
            var reason = byId("<%= ASPxComboBoxMovimentsReasons.ClientID %>").value;
            var notes = byId("<%= ASPxMemoJustification.ClientID %>").value;
            var justification = [reason, notes].filter(function (s) { return s; }).join(" - ");
            PageMethods[method](byId("<%= Hidden1.ClientID %>").value, byId("<%= Hidden2.ClientID %>").value, String(sendPosition),
                byId("<%= ASPxComboBoxWorkCode.ClientID %>").value, justification,
                function (answer) {
                    byId("movementResult").innerText = answer == "SuccessAddMoviment" ? stringSuccessAddMoviment : stringErrorAddMoviment + " " + answer;
                },
                function (error) {
                    byId("movementResult").innerText = stringErrorAddMoviment + " " + error.get_message();
                });
        }
    </script>
</body>
</html>
