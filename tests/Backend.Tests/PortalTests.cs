/*
 * Tests the portal end to end over HTTP against the host that PortalHostFixture starts once for
 * the class. Each test inserts its own rows through the fixture's DataLayerDtos and logs a new
 * user in through Login.aspx, keeping the session in a CookieContainer. It then reads pages, or
 * posts the panel's page methods, and checks the HTML options, the data written into script
 * variables, or the rows stored in Moviments. Every request goes through Send, which does not
 * follow redirects, so a login or a missing session shows up as a Found status with a Location
 * header. The fixture reads the database from the portal's Web.config, so the tests' rows are the
 * ones the portal reads.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using DataLayer;
using time.track.logic;
using time.track.logic.Dtos;
using time.track.logic.Resources.Localization;
using time.track.utils;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// J1 to J4: the portal's pages as its host (start.sh: fastcgi-mono-server4 behind nginx) serves them,
    /// over HTTP with the session of a user logged in through Login.aspx; rows go in on the portal's database.
    /// </summary>
    public class PortalTests : IClassFixture<PortalHostFixture>
    {
        /// <summary>
        /// Every user made by AddUser gets this password, and Login sends it; the negative login
        /// sends an empty password instead.
        /// </summary>
        private const string Password = "portal-test";
        private static readonly Random Random = new Random();
        /// <summary>
        /// The proof-of-life rows are placed on this day and the next. The dashboard queries'
        /// startDate and endDate are written to cover exactly these days.
        /// </summary>
        private static readonly DateTime Day = new DateTime(2020, 5, 10);

        private readonly PortalHostFixture _host;

        public PortalTests(PortalHostFixture host)
        {
            _host = host;
        }

        #region J1 the make-movement panel opens

        // J1 job test
        [Fact]
        public void ThePanelOpensWithTheEmployeesTasksReasonsAndParameters()
        {
            var user = AddUser();
            var task = _host.Database.AddTask();
            // The employee is created with AllowAllTasks 0, so the task reaches the panel only
            // through this assignment.
            Assert.True(_host.Database.AddEmployeeTaskManagementDto(new EmployeeTaskManagementDto { IdEmployeesTaskManagement = Guid.NewGuid(), IdEmployees = user.IdEmployees, IdTaskManagement = task.IdTaskManagement }));
            var reason = new MovimentReasonDto { IdMovimentsReasons = Guid.NewGuid(), Name = "Reason " + Random.Next() };
            Assert.True(_host.Database.AddMovimentReasonDto(reason));
            // Each parameter changes the page. allowDrag "0" shows up as a false script variable,
            // and notAllowRemoveSendPosition "1" shows up as a checked, disabled send-position
            // checkbox.
            _host.Database.AddEmployeeParameter(user.IdEmployees, "allowDrag", "0");
            _host.Database.AddEmployeeParameter(user.IdEmployees, "notAllowRemoveSendPosition", "1");

            string page = Get(Login(user), "/Employees/PanelMakeMovement.aspx").Body;

            // The time option with value 0 comes first, then the one assigned task as "code -
            // name". Equal rather than Contains makes any other task in the list fail the test.
            Assert.Equal(new[] { "0|0 - " + Resx.Time, task.Code + "|" + task.Code + " - " + task.Name }, Options(page, "ASPxComboBoxWorkCode"));
            Assert.Contains(reason.Name + "|" + reason.Name, Options(page, "ASPxComboBoxMovimentsReasons"));
            Assert.Contains("var allowDrag = false;", page);
            // The regex takes just the checkbox's input tag, so "checked" and "disabled" are
            // matched on that tag and not anywhere else in the page.
            string sendPosition = Regex.Match(page, "<input id=\"ASPxCheckBoxSendPosition\"[^>]*>").Value;
            Assert.Contains("checked=\"checked\"", sendPosition);
            Assert.Contains("disabled=\"disabled\"", sendPosition);

            // A new, empty session: an empty password must not log in, so there is no redirect
            // Location and the page shows the user-not-found text.
            var withoutPassword = PostLogin(new CookieContainer(), user.Username, "");
            Assert.Null(withoutPassword.Location);
            Assert.Contains(Resx.UserNotFound, withoutPassword.Body);
        }

        [Fact]
        public void AnEmployeeAllowedAllTasksGetsEveryTaskAndTheDefaultParameters()
        {
            // With AllowAllTasks 1, no assignment is needed. Tasks added by other tests are listed
            // too, so only the first option is pinned and this task is checked with Contains.
            var user = AddUser(allowAllTasks: 1);
            var task = _host.Database.AddTask();

            string page = Get(Login(user), "/Employees/PanelMakeMovement.aspx").Body;

            var options = Options(page, "ASPxComboBoxWorkCode");
            Assert.Equal("0|0 - " + Resx.Time, options[0]);
            Assert.Contains(task.Code + "|" + task.Code + " - " + task.Name, options);
            // The user has no employee parameters, so the page falls back to allowing drag and
            // leaves the send-position checkbox enabled.
            Assert.Contains("var allowDrag = true;", page);
            Assert.DoesNotContain("disabled", Regex.Match(page, "<input id=\"ASPxCheckBoxSendPosition\"[^>]*>").Value);
        }

        #endregion

        #region J2 a movement from the panel's page methods

        // J2 job test
        [Fact]
        public void EntryWorkFromThePanelStoresTheEmployeesMovement()
        {
            var user = AddUser();

            // Work code "0" is the time option, meaning no task; the justification text is
            // expected back in the row unchanged.
            string answer = Movement(Login(user), "EntryWork", "false", "0", justification: "Reason - notes");

            Assert.Equal("SuccessAddMoviment", answer);
            // The user is new, so this movement must be the only one stored for its employee.
            var movement = Assert.Single(Movements(user.IdEmployees));
            Assert.Equal(Oids.idMovimentsTypeEntryWork, movement.MovimentType);
            Assert.Equal("Reason - notes", movement.Justification);
            Assert.Equal(user.IdUsers, movement.IdUser);
        }

        [Fact]
        public void ATaskCodeTurnsEntryAndExitIntoTaskStartAndStop()
        {
            var user = AddUser();
            var task = _host.Database.AddTask();
            var session = Login(user);

            // With a task code, EntryWork is stored as a task start and BreakExit as a task stop,
            // each carrying that code as its WorkCode.
            Assert.Equal("SuccessAddMoviment", Movement(session, "EntryWork", "false", task.Code));
            Assert.Equal("SuccessAddMoviment", Movement(session, "BreakExit", "false", task.Code));

            var movements = Movements(user.IdEmployees);
            // Movements returns the rows by date, so the expected types follow the order in which
            // they were posted.
            Assert.Equal(new Guid?[] { Oids.idMovimentsTypeTaskStart, Oids.idMovimentsTypeTaskStop }, movements.Select(x => x.MovimentType));
            Assert.All(movements, x => Assert.Equal(task.Code, x.WorkCode));
        }

        [Fact]
        public void ThePositionIsStoredOnlyWhenSendPositionIsChecked()
        {
            var user = AddUser();
            var session = Login(user);

            // Both calls send the same coordinates; only the first has checkedValue "true". So the
            // rows hold the coordinates and then 0 and 0.
            Assert.Equal("SuccessAddMoviment", Movement(session, "EntryWork", "true", "0", "38.7223", "-9.1393"));
            Assert.Equal("SuccessAddMoviment", Movement(session, "ExitWork", "false", "0", "38.7223", "-9.1393"));

            var movements = Movements(user.IdEmployees);
            Assert.Equal(new[] { 38.7223, 0 }, movements.Select(x => x.Latitude));
            Assert.Equal(new[] { -9.1393, 0 }, movements.Select(x => x.Longitude));
            Assert.Equal(new Guid?[] { Oids.idMovimentsTypeEntryWork, Oids.idMovimentsTypeExitWork }, movements.Select(x => x.MovimentType));
        }

        [Fact]
        public void ARuleRefusingTheMovementIsTheAnswerAndNothingIsStored()
        {
            var user = AddUser();
            // AllowMobileMovement "0" makes the page method answer with the localized refusal
            // instead of storing a row.
            _host.Database.AddEmployeeParameter(user.IdEmployees, "AllowMobileMovement", "0");

            string answer = Movement(Login(user), "BreakEntry", "false", "0");

            Assert.Equal(Resx.NotAllowMobileMovement, answer);
            Assert.Empty(Movements(user.IdEmployees));
        }

        #endregion

        #region J3 temperature dashboard

        // J3 job test
        [Fact]
        public void TheTemperatureDashboardWritesTodaysRecords()
        {
            var user = AddUser();
            var device = new DeviceDto { IdDevices = Guid.NewGuid(), Name = "Device " + Random.Next() };
            Assert.True(_host.Database.AddDeviceDto(device));
            // One elevated reading has a device and one normal reading has none, both today at
            // midnight, so each MovimentHour is "00:00".
            Guid elevated = AddTemperature(DateTime.Today, 39, true, device.IdDevices);
            Guid normal = AddTemperature(DateTime.Today, 36, false, null);

            string records = Variable(Get(Login(user), "/Temperature/DashTemperatureSource.aspx").Body, "dataSourceMoviments");

            string today = DateTime.Today.ToString("yyyy-MM-dd");
            // The records are matched as exact text, spacing included. Elevated maps to the red
            // class, the red image and the device name; normal maps to green and an empty Device.
            Assert.Contains("{\"ID\": \"" + elevated + "\",\"divMovimentType\": \"divMovimentTypeRed\",\"EmployeeClass\": \"red\", \"Temperature\": \"39\", " +
                "\"ImageMovimentType\": \"../images/image_moviment_type_red_temperature.png\", \"MovimentDate\": \"" + today + "\", \"MovimentHour\": \"00:00\", \"Device\": \"" + device.Name + "\" }", records);
            Assert.Contains("{\"ID\": \"" + normal + "\",\"divMovimentType\": \"divMovimentType\",\"EmployeeClass\": \"green\", \"Temperature\": \"36\", " +
                "\"ImageMovimentType\": \"../images/image_moviment_type_green_temperature.png\", \"MovimentDate\": \"" + today + "\", \"MovimentHour\": \"00:00\", \"Device\": \"\" }", records);
        }

        [Fact]
        public void AnOnlyDataRoleSeesNoTemperatureRecordsOfToday()
        {
            // This role is created with OnlyIsData 1. The dashboard is expected to show the old
            // record and leave out today's.
            var user = AddUser(onlyIsData: 1);
            Guid old = AddTemperature(new DateTime(1999, 1, 1), 36, false, null);
            Guid today = AddTemperature(DateTime.Today, 36, false, null);

            string records = Variable(Get(Login(user), "/Temperature/DashTemperatureSource.aspx").Body, "dataSourceMoviments");

            Assert.Contains(old.ToString(), records);
            Assert.DoesNotContain(today.ToString(), records);
        }

        #endregion

        #region J4 proof-of-life dashboard

        // J4 job test
        [Fact]
        public void TheProofOfLifeDashboardWritesItsListPieLineAndBar()
        {
            var user = AddUser();
            // Three rows with statuses 0, 1 and 2, whose notes name the expected status: two at
            // 09:00 and 10:00 on Day, and one on the next day.
            AddProofOfLife(user.IdEmployees, Day.AddHours(9), 0, "suspended");
            AddProofOfLife(user.IdEmployees, Day.AddHours(10), 1, "regular");
            AddProofOfLife(user.IdEmployees, Day.AddDays(1).AddHours(9), 2, "pending");

            // The range covers Day and the next day, and optionSelected=0 keeps every status in
            // the list.
            string page = Get(Login(user), "/Temperature/ProofOfLifeDashboardSource.aspx?startDate=2020-05-10&endDate=2020-05-11&optionSelected=0").Body;

            // The list follows date order, which here is also the order in which the rows were
            // added.
            Assert.Equal(new[] { "suspended", "regular", "pending" }, Notes(page));
            Assert.Contains("\"DateProofOfLife\": \"2020-05-10\"", Variable(page, "dataSourceProofOfLife"));
            // The pie counts the status-0 and status-1 rows, one each, and the status-2 row does
            // not appear in it.
            Assert.Equal(Pie(1, 1), Variable(page, "dataSourceProofOfLifePie"));
            // The line gives daily totals: 2 rows on Day and 1 on the next day.
            Assert.Equal("{date: \"2020-05-10\", total: 2}, {date: \"2020-05-11\", total: 1}", Variable(page, "dataSourceProofOfLifeLine"));
            // The bar groups by year. Matching the statuses: status 2 counts as pendent, 0 as
            // suspended and 1 as success.
            Assert.Equal("{year: \"2020\", totalPendent: 1, totalSuspended: 1, totalSuccess: 1}", Variable(page, "dataSourceProofOfLifeBar"));
        }

        [Fact]
        public void TheProofOfLifeOptionKeepsOneStatusAndOnlyTheUsersDepartmentsAreCounted()
        {
            // The second user gets a department of its own, which the logged-in user is not linked
            // to, so its row must not be counted.
            var user = AddUser();
            var otherDepartment = AddUser();
            AddProofOfLife(user.IdEmployees, Day.AddHours(9), 0, "suspended");
            AddProofOfLife(user.IdEmployees, Day.AddHours(10), 1, "regular");
            // This row is a year after Day, outside the queried range. It stays out of the list,
            // pie and line, but the bar shows it as a second year.
            AddProofOfLife(user.IdEmployees, Day.AddYears(1), 1, "next year");
            AddProofOfLife(otherDepartment.IdEmployees, Day.AddHours(11), 1, "other department");

            string page = Get(Login(user), "/Temperature/ProofOfLifeDashboardSource.aspx?startDate=2020-05-10&endDate=2020-05-10&optionSelected=2").Body;

            // optionSelected=2 keeps only the status-1 row in the list and pie, yet the line still
            // totals both of the user's rows on Day, giving 2.
            Assert.Equal(new[] { "regular" }, Notes(page));
            Assert.Equal(Pie(0, 1), Variable(page, "dataSourceProofOfLifePie"));
            Assert.Equal("{date: \"2020-05-10\", total: 2}", Variable(page, "dataSourceProofOfLifeLine"));
            Assert.Equal("{year: \"2020\", totalPendent: 0, totalSuspended: 1, totalSuccess: 1}, {year: \"2021\", totalPendent: 0, totalSuspended: 0, totalSuccess: 1}",
                Variable(page, "dataSourceProofOfLifeBar"));
        }

        #endregion

        #region J1 to J4 without a session

        [Fact]
        public void WithoutASessionThePanelGoesToTheLoginAndNothingIsWrittenOrStored()
        {
            // An empty cookie container carries no session.
            var noSession = new CookieContainer();

            var panel = Get(noSession, "/Employees/PanelMakeMovement.aspx");

            // Redirects are not followed, so the anonymous GET shows up as Found with the login
            // page as its Location.
            Assert.Equal(HttpStatusCode.Found, panel.Status);
            Assert.Equal("/Login.aspx", panel.Location);
            // Movement still asserts that the answer has the {"d":...} shape; here the answer only
            // has to differ from success.
            Assert.NotEqual("SuccessAddMoviment", Movement(noSession, "EntryWork", "false", "0"));
            // Without a session, both dashboards must write empty data arrays.
            Assert.Equal("", Variable(Get(noSession, "/Temperature/DashTemperatureSource.aspx").Body, "dataSourceMoviments"));
            Assert.Equal("", Variable(Get(noSession, "/Temperature/ProofOfLifeDashboardSource.aspx").Body, "dataSourceProofOfLife"));
        }

        #endregion

        #region Rows

        /// <summary>An employee in a department of its own, its user (password <see cref="Password"/>) with a role of its own and that department.</summary>
        private UserDto AddUser(int allowAllTasks = 0, int onlyIsData = 0)
        {
            var database = _host.Database;
            // The HR number is built from the employee number: for example, number 17 gives
            // "RH17".
            var employee = database.AddEmployee(set: e => { e.RhEmployeeNumber = "RH" + e.Number; e.AllowAllTasks = allowAllTasks; });
            var role = new RoleDto { IdRoles = Guid.NewGuid(), Name = "Role " + employee.Number, OnlyIsData = onlyIsData };
            Assert.True(database.AddRoleDto(role));
            var user = database.AddUser(employee, Password, u => u.AutomaticApproval = true);
            Assert.True(database.AddUserRoleDto(new UserRoleDto { IdUsersRoles = Guid.NewGuid(), IdUsers = user.IdUsers, IdRoles = role.IdRoles }));
            // The dashboards count only employees in the departments linked to the logged-in user,
            // as the second proof-of-life test relies on.
            Assert.True(database.AddUserDepartmentDto(new UserDepartmentDto { IdUsersDepartment = Guid.NewGuid(), IdUsers = user.IdUsers, IdDepartment = employee.IdDepartment }));
            return user;
        }

        private Guid AddTemperature(DateTime date, double temperature, bool elevated, Guid? device)
        {
            var id = Guid.NewGuid();
            // Temperature rows are inserted with plain SQL, with elevated written as 1 or 0 and
            // createdAt as now. The result must be 1.
            Assert.Equal(1, _host.Database.GenericRepository.ExecuteCustom(
                "INSERT INTO TemperatureRecord (idTemperatureRecord, date, temperature, elevated, device, createdAt) VALUES (@Id, @Date, @Temperature, @Elevated, @Device, @CreatedAt)",
                new { Id = id, Date = date, Temperature = temperature, Elevated = elevated ? 1 : 0, Device = device, CreatedAt = DateTime.Now }));
            return id;
        }

        private void AddProofOfLife(Guid idEmployees, DateTime date, int status, string notes)
        {
            // The next proof of life is set one year after the date of this one.
            Assert.True(_host.Database.AddEmployeeProofOfLifeDto(new EmployeeProofOfLifeDto { IdEmployeesProofOfLife = Guid.NewGuid(), IdEmployees = idEmployees, Status = status, DateProofOfLife = date, DateNextProofOfLife = date.AddYears(1), Notes = notes }));
        }

        private List<MovementDto> Movements(Guid idEmployees)
        {
            // Sorting by date puts the rows in the order they were posted, which the
            // multi-movement tests compare against.
            return _host.Database.GenericRepository.QueryCustom<MovementDto>("SELECT * FROM Moviments WHERE idEmployee = @IdEmployee ORDER BY date", new { IdEmployee = idEmployees }).ToList();
        }

        #endregion

        #region HTTP

        /// <summary>Logs the user in through Login.aspx; the cookies hold its session.</summary>
        private CookieContainer Login(UserDto user)
        {
            var session = new CookieContainer();
            // The session cookie that the login sets is kept in this container and sent with every
            // later request.
            var answer = PostLogin(session, user.Username, Password);

            // A successful login is a redirect to the panel. The failure message includes the
            // status and the body to show what the page answered instead.
            Assert.True(answer.Location == "/Employees/PanelMakeMovement.aspx", "Login: " + answer.Status + " " + answer.Body);
            return session;
        }

        /// <summary>Posts the login form with the user name and password; the answer.</summary>
        private (HttpStatusCode Status, string Location, string Body) PostLogin(CookieContainer session, string userName, string password)
        {
            // A GET of Login.aspx on the same session collects the hidden fields whose name starts
            // with "__" and whose id equals the name. Their values are reposted URL-escaped,
            // together with the user name, the password and the login button, so the POST acts as
            // a postback of that page.
            string form = string.Join("&", Regex.Matches(Get(session, "/Login.aspx").Body, "name=\"(__\\w+)\" id=\"\\1\" value=\"([^\"]*)\"").Cast<Match>()
                .Select(m => m.Groups[1].Value + "=" + Uri.EscapeDataString(m.Groups[2].Value))
                .Concat(new[] { "TextBoxUserName=" + userName, "TextBoxPassword=" + password, "ButtonLogin=Login" }));

            return Send(session, "POST", "/Login.aspx", "application/x-www-form-urlencoded", form);
        }

        /// <summary>A page method of the panel, posted as JSON; its answer ("d").</summary>
        private string Movement(CookieContainer session, string method, string checkedValue, string workCode, string latitude = "", string longitude = "", string justification = "")
        {
            // The doubled braces are literal braces in string.Format. Every value, coordinates
            // included, is sent as a JSON string.
            string json = string.Format("{{\"latitude\":\"{0}\",\"longitude\":\"{1}\",\"checkedValue\":\"{2}\",\"workCodeIndex\":\"{3}\",\"justification\":\"{4}\"}}",
                latitude, longitude, checkedValue, workCode, justification);
            var answer = Send(session, "POST", "/Employees/PanelMakeMovement.aspx/" + method, "application/json; charset=utf-8", json);
            // The whole body must be a single {"d":"..."} object. Regex.Unescape then undoes
            // backslash escapes, turning \" back into ".
            var d = Regex.Match(answer.Body, "^\\{\"d\":\"(.*)\"\\}$");
            Assert.True(d.Success, method + ": " + answer.Status + " " + answer.Body);
            return Regex.Unescape(d.Groups[1].Value);
        }

        private (HttpStatusCode Status, string Location, string Body) Get(CookieContainer session, string path)
        {
            return Send(session, "GET", path, null, null);
        }

        private (HttpStatusCode Status, string Location, string Body) Send(CookieContainer session, string method, string path, string contentType, string body)
        {
            var request = (HttpWebRequest)WebRequest.Create(_host.Address + path);
            request.Method = method;
            request.CookieContainer = session;
            // Tests need to see the Found status and Location header themselves, for both the
            // login and the no-session case.
            request.AllowAutoRedirect = false;
            // Timeout is in milliseconds: 180000 gives three minutes per request.
            request.Timeout = 180000;
            if (body != null)
            {
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                request.ContentType = contentType;
                using (var stream = request.GetRequestStream())
                    stream.Write(bytes, 0, bytes.Length);
            }

            HttpWebResponse response;
            try
            {
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException ex) when (ex.Response != null)
            {
                response = (HttpWebResponse)ex.Response;
            }
            // Disposing the response releases its connection once the body has been read to the
            // end.
            using (response)
            using (var reader = new StreamReader(response.GetResponseStream()))
                return (response.StatusCode, response.Headers["Location"], reader.ReadToEnd());
        }

        #endregion

        #region Page

        /// <summary>The "value|text" of the options of a drop-down list of the page.</summary>
        private static List<string> Options(string page, string name)
        {
            // Singleline lets .*? span lines, and the lazy match stops at this select's closing
            // tag.
            string select = Regex.Match(page, "<select name=\"" + name + "\".*?</select>", RegexOptions.Singleline).Value;
            // HtmlDecode turns entities back into text; for example, &amp; becomes &. Value and
            // text are then joined with "|".
            return Regex.Matches(select, "<option[^>]*value=\"([^\"]*)\">([^<]*)</option>").Cast<Match>()
                .Select(m => WebUtility.HtmlDecode(m.Groups[1].Value) + "|" + WebUtility.HtmlDecode(m.Groups[2].Value)).ToList();
        }

        /// <summary>The data string written into a script variable of the page (var name = [data];).</summary>
        private static string Variable(string page, string name)
        {
            // Without Singleline, the data must sit on the same line as the var declaration. The
            // greedy group runs to the last "];" on that line, and a missing variable fails the
            // test with the page shown.
            var match = Regex.Match(page, "var " + name + " = \\[(.*)\\];");
            Assert.True(match.Success, name + " is not in the page: " + page);
            return match.Groups[1].Value.Trim();
        }

        private static string[] Notes(string page)
        {
            // The notes are taken in the order they appear in the list variable.
            return Regex.Matches(Variable(page, "dataSourceProofOfLife"), "\"Notes\": \"([^\"]*)\"").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
        }

        private static string Pie(int suspended, int regular)
        {
            // Builds the pie exactly as the page writes it: the localized status labels, their
            // counts and fixed colors, suspended first.
            return "{ \"language\": \"" + Resx.Suspended + "\", \"percent\": " + suspended + ", \"color\": \"#E74E34\" }," +
                   " { \"language\": \"" + Resx.Regular + "\", \"percent\": " + regular + ", \"color\": \"#93C949\" }";
        }

        #endregion
    }

    /// <summary>
    /// The portal in its host for the test run: start.sh (repository root) on ports of its own, on the
    /// portal's database (its Web.config); stopped afterwards through the pid files start.sh leaves.
    /// </summary>
    public sealed class PortalHostFixture : IDisposable
    {
        /// <summary>
        /// Both ports are passed to start.sh through the environment, and Address is built from
        /// Port.
        /// </summary>
        private const int Port = 18080;
        private const int FastCgiPort = 19000;

        /// <summary>
        /// Process ids read from the pid files that start.sh leaves; Dispose kills them.
        /// </summary>
        private readonly string[] _pids;

        public PortalHostFixture()
        {
            string repository = Repository();
            string log = Path.GetTempFileName();
            // Runs start.sh from the repository root with its output in a temporary log and stdin
            // from /dev/null. WaitForExit blocks, so start.sh has to return once the servers are
            // running.
            var start = new ProcessStartInfo("bash", "-c \"exec bash start.sh >'" + log + "' 2>&1 </dev/null\"") { WorkingDirectory = repository, UseShellExecute = false };
            start.EnvironmentVariables["PORTAL_PORT"] = Port.ToString();
            start.EnvironmentVariables["PORTAL_FASTCGI_PORT"] = FastCgiPort.ToString();
            start.EnvironmentVariables.Remove("ScratchDir"); // the portal is built into its web root
            using (var process = Process.Start(start))
                process.WaitForExit();

            string output = File.ReadAllText(log);
            File.Delete(log);
            // The run directory is the first absolute path in the log containing
            // "timetrackportal." followed by word characters. Pid files missing from it are
            // skipped.
            var run = Regex.Match(output, "(/\\S*timetrackportal\\.\\w+)");
            _pids = run.Success
                ? new[] { "fastcgi.pid", "nginx.pid" }.Select(f => Path.Combine(run.Groups[1].Value, f)).Where(File.Exists).Select(f => File.ReadAllText(f).Trim()).ToArray()
                : new string[0];
            // start.sh must print the portal's address. Otherwise, whatever was started is killed
            // and the log becomes the error message.
            if (!output.Contains("Portal: " + Address))
            {
                Dispose();
                throw new InvalidOperationException("start.sh: " + output);
            }

            // The connection strings come from the portal's Web.config, so the tests write to the
            // same database the running portal reads.
            var connectionStrings = XDocument.Load(Path.Combine(repository, "002_timetrackportal", "Web.config")).Root.Element("connectionStrings").Elements("add")
                .ToDictionary(x => (string)x.Attribute("name"), x => (string)x.Attribute("connectionString"));
            Database = new DataLayerDtos(connectionStrings["TimeTrack"], connectionStrings["TimeTrackCloud"]);
        }

        public string Address => "http://127.0.0.1:" + Port;

        public DataLayerDtos Database { get; }

        public void Dispose()
        {
            // With no pids recorded there is nothing to kill; otherwise one kill call receives
            // every pid.
            if (_pids.Length > 0)
                using (var kill = Process.Start("kill", string.Join(" ", _pids)))
                    kill.WaitForExit();
        }

        /// <summary>The repository root: above the test output, or above this source file (ScratchDir builds).</summary>
        private static string Repository([CallerFilePath] string source = "")
        {
            // Walks up from the test output directory to the first directory that holds start.sh.
            for (var directory = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); directory != null; directory = directory.Parent)
            {
                if (File.Exists(Path.Combine(directory.FullName, "start.sh")))
                    return directory.FullName;
            }
            // The fallback is two levels above the source file's compile-time directory. For
            // example, …/tests/Backend.Tests/PortalTests.cs resolves to the directory that holds
            // tests.
            return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(source), "..", ".."));
        }
    }
}
