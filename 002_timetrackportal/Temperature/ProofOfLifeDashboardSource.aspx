<%@ Page Language="C#" AutoEventWireup="true" Inherits="time.track_portal.Temperature.ProofOfLifeDashboardSource" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>Proof of life</title>
</head>
<body>
    <form method="get">
        <input type="date" name="startDate" value="<%= HttpUtility.HtmlAttributeEncode(Request["startDate"]) %>" />
        <input type="date" name="endDate" value="<%= HttpUtility.HtmlAttributeEncode(Request["endDate"]) %>" />
        <input type="number" name="optionSelected" value="<%= HttpUtility.HtmlAttributeEncode(Request["optionSelected"] ?? "0") %>" />
        <button type="submit">OK</button>
    </form>
    <table id="tableProofOfLife"></table>
    <table id="tableProofOfLifePie"></table>
    <table id="tableProofOfLifeLine"></table>
    <table id="tableProofOfLifeBar"></table>
    <script type="text/javascript">
        var dataSourceProofOfLife = [<%= dataSourceProofOfLife %>];
        var dataSourceProofOfLifePie = [<%= dataSourceProofOfLifePie %>];
        var dataSourceProofOfLifeLine = [<%= dataSourceProofOfLifeLine %>];
        var dataSourceProofOfLifeBar = [<%= dataSourceProofOfLifeBar %>];

        function fillTable(id, records) {
            var table = document.getElementById(id);
            records.forEach(function (record) {
                var row = table.insertRow(-1);
                Object.keys(record).forEach(function (key) {
                    row.insertCell(-1).innerText = record[key];
                });
            });
        }

        fillTable("tableProofOfLife", dataSourceProofOfLife);
        fillTable("tableProofOfLifePie", dataSourceProofOfLifePie);
        fillTable("tableProofOfLifeLine", dataSourceProofOfLifeLine);
        fillTable("tableProofOfLifeBar", dataSourceProofOfLifeBar);
    </script>
</body>
</html>
