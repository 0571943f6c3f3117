<%@ Page Language="C#" AutoEventWireup="true" Inherits="time.track_portal.Temperature.DashTemperatureSource" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>Temperature</title>
</head>
<body>
    <table id="tableMoviments"></table>
    <script type="text/javascript">
        var dataSourceMoviments = [<%= dataSourceMoviments %>];

        var table = document.getElementById("tableMoviments");
        dataSourceMoviments.forEach(function (record) {
            var row = table.insertRow(-1);
            row.className = record.EmployeeClass;
            [record.MovimentDate, record.MovimentHour, record.Temperature, record.Device].forEach(function (value) {
                row.insertCell(-1).innerText = value;
            });
        });
    </script>
</body>
</html>
