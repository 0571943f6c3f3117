/*
 * Runs the DataLayerDtos report, chat, visitor, delete and upsert methods against the shared test
 * database. Each test inserts its own rows through the helpers at the end of the class, calls one
 * or more data-layer methods and compares the results with the expected values. The results are
 * often flattened into strings for that comparison. Names, card codes and numbers are salted with
 * a shared Random, so that each assertion's filters pick out this test's rows. Deletion checks
 * read the deletedAt column directly through IsDeleted, so a deleted row is expected to remain in
 * the table with a stamp.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataLayer;
using DataLayer.Repositories;
using log4net;
using log4net.Appender;
using log4net.Repository.Hierarchy;
using time.track.logic;
using time.track.logic.Dtos;
using time.track.utils;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// J22 to J26: the query methods of DataLayerDtos for reports and dashboards; chat; visitors and
    /// cards; bulk deletes, link removals, defaults and upserts; biometrics by employee, AI schedules
    /// and task lists.
    /// </summary>
    [Collection("Database")]
    public class DataLayerReportsTests
    {
        /// <summary>
        /// Shared source for unique names, card numbers and visitor numbers. The Database
        /// collection keeps these tests from running in parallel with each other, so one instance
        /// is enough.
        /// </summary>
        private static readonly Random Random = new Random();
        /// <summary>
        /// Fixed reference midnight from which every hour and day in the assertions is derived. For
        /// example, Day.AddHours(8.2) is 08:12, which the hour reports place in hour 8.
        /// </summary>
        private static readonly DateTime Day = new DateTime(2032, 3, 8);
        /// <summary>
        /// Direction id stamped by AddMovement on every employee movement and on the raw visitor
        /// movement in the evacuation test.
        /// </summary>
        private static readonly Guid Entry = new Guid("d4a7affe-5bb3-421f-a164-9165291a737f");

        /// <summary>
        /// Kept for its connection string, which the cloud-account test stores in an account row.
        /// </summary>
        private readonly DatabaseFixture _fixture;
        /// <summary>
        /// Data layer under test. Its GenericRepository also serves raw inserts, deletes and scalar
        /// checks.
        /// </summary>
        private readonly DataLayerDtos _db;
        /// <summary>
        /// xUnit builds a new instance per test, so each test gets a fresh department. AddEmployee
        /// places employees in it, and report rows are expected to carry its name.
        /// </summary>
        private readonly DepartmentDto _department;

        public DataLayerReportsTests(DatabaseFixture fixture)
        {
            _fixture = fixture;
            _db = fixture.Database;
            _department = _db.AddDepartment();
        }

        #region J22 reports and dashboards

        // J22 job test
        [Fact]
        public void AccessReportsListTheAccessMovementsOfTheRangeInOrder()
        {
            // Five movements are added. Two is denied at 08:00 at the gate. One is granted at
            // 09:00 (access flag null) and at 10:00 (flag false) in the hall, and again the next
            // day. Two's 11:00 gate row is deleted at once. Only the 08:00 and 09:00 rows are
            // live, inside Day and without a false flag.
            var one = AddEmployee("One");
            var two = AddEmployee("Two");
            var hall = AddDevice("Hall");
            var gate = AddDevice("Gate");
            AddMovement(one, hall, Day.AddHours(9), Oids.idMovimentsTypeAccessGranted, null);
            AddMovement(two, gate, Day.AddHours(8), Oids.idMovimentsTypeAccessDenied, true);
            AddMovement(one, hall, Day.AddHours(10), Oids.idMovimentsTypeAccessGranted, false);
            AddMovement(one, hall, Day.AddDays(1).AddHours(9), Oids.idMovimentsTypeAccessGranted, true);
            // Deleted before the query, so the reports must leave it out.
            _db.DeleteMovementDto(AddMovement(two, gate, Day.AddHours(11), Oids.idMovimentsTypeAccessGranted, true).IdMoviments);
            var ids = new List<Guid> { one.IdEmployees, two.IdEmployees };

            var rows = _db.GetReportAccessMovementsListDto(ids, Day, Day.GetEndDay());

            // Rows come in time order, not insertion order: Two's 08 row precedes One's 09 row.
            Assert.Equal(new[] { "Two Gate 08", "One Hall 09" }, rows.Select(r => $"{r.Name} {r.DeviceName} {r.Date:HH}"));
            // Every row carries the test department's name and the direction label the Entry id is
            // shown as.
            Assert.All(rows, r => Assert.Equal(_department.Name + " Entrada", r.DepartmentName + " " + r.MovimentDirection));
            // The device report for the gate alone returns just the denied 08:00 row, since the
            // 11:00 gate row was deleted. Location is the text AddDevice builds.
            Assert.Equal(new[] { "Acesso negado Gate location" }, _db.GetReportAccessDeviceMovementsListDto(new List<Guid> { gate.IdDevices }, Day, Day.GetEndDay()).Select(r => r.MovimentsType + " " + r.Location));
            // Without a device filter, the employee report returns the same two rows as the access
            // report.
            Assert.Equal(2, _db.GetReportAccessEmployeeMovementsListDto(ids, Day, Day.GetEndDay()).Count);
            // Passing both devices narrows the result to One's hall row; Two's denied gate row
            // drops out.
            Assert.Equal(new[] { "One" }, _db.GetReportAccessEmployeeMovementsListDto(ids, Day, Day.GetEndDay(), new List<Guid> { hall.IdDevices, gate.IdDevices }).Select(r => r.Name));
        }

        /// <summary>
        /// The history merges DepartmentHistory rows (department moves) and EmployeeSuperior rows
        /// (new superiors) into one list for the range.
        /// </summary>
        [Fact]
        public void EmployeeChangeHistoryListsDepartmentMovesAndSuperiorLinks()
        {
            var employee = AddEmployee();
            var superior = AddEmployee();
            var department = _db.AddDepartment();
            // The department move is written with raw SQL at 09:00.
            _db.GenericRepository.ExecuteCustom("INSERT INTO DepartmentHistory (idDepartmentHistory, idEmployee, idDepartment, startDate) VALUES (@id, @employee, @department, @date)",
                new { id = Guid.NewGuid(), employee = employee.IdEmployees, department = department.IdDepartment, date = Day.AddHours(9) });
            // The superior link is dated 10:00, one hour after the move, which fixes the expected
            // order.
            Add(new EmployeeSuperiorDto { IdEmployees = employee.IdEmployees, IdEmployeesSuperior = superior.IdEmployees, Level = 1, CreatedAt = Day.AddHours(10) });

            var rows = _db.GetEmployeeChangeHistoryDto(new List<Guid> { employee.IdEmployees }, Day, Day.GetEndDay());

            // The department row has RelatedNumber 0 and the department name. The superior row has
            // the superior's number and name. The 09:00 move comes before the 10:00 link.
            Assert.Equal(new[] { $"Departamento 0 {department.Name}", $"Chefia {superior.Number} {superior.Name}" }, rows.Select(r => $"{r.Type} {r.RelatedNumber} {r.RelatedName}"));
        }

        [Fact]
        public void DeviceHourReportCountsPerHourGrantedDeniedOrAll()
        {
            // Movements are at 08:12 and 08:54 (granted, flags true and null), 14:30 (denied) and
            // 07:00 the next day (granted). The range spans both days.
            var employee = AddEmployee();
            var device = AddDevice("Door");
            AddMovement(employee, device, Day.AddHours(8.2), Oids.idMovimentsTypeAccessGranted, true);
            AddMovement(employee, device, Day.AddHours(8.9), Oids.idMovimentsTypeAccessGranted, null);
            AddMovement(employee, device, Day.AddHours(14.5), Oids.idMovimentsTypeAccessDenied, true);
            AddMovement(employee, device, Day.AddDays(1).AddHours(7), Oids.idMovimentsTypeAccessGranted, true);
            var devices = new List<Guid> { device.IdDevices };
            // Flattens each day row to day of month, the hour 07, 08 and 14 buckets and the total,
            // joining days with " | ".
            Func<int, string> report = option => string.Join(" | ", _db.GetReportAccessDeviceHourListDto(devices, Day, Day.AddDays(1).GetEndDay(), option)
                .Select(r => $"{r.Day:dd} {r.Hour07} {r.Hour08} {r.Hour14} {r.TotalDay}"));

            // Option 0 counts every movement. Day has 2 at 08 and 1 at 14, for a total of 3; the
            // next day has 1 at 07. The null-flag movement is counted.
            Assert.Equal("08 0 2 1 3 | 09 1 0 0 1", report(0));
            // Option 1 keeps granted movements only. The 14:30 denied one drops out, so Day's
            // total falls to 2.
            Assert.Equal("08 0 2 0 2 | 09 1 0 0 1", report(1));
            // Option 2 keeps denied movements only: Day's single 14:30 one. The next day has none
            // and yields no row at all.
            Assert.Equal("08 0 0 1 1", report(2));
        }

        [Fact]
        public void EvacuationListsThoseWhoseLastMovementIsAnEntryWithVisitorsOnRequest()
        {
            // Inside is granted at 08:00 only. Left is granted at 08:00 and denied at 12:00, so
            // Left's latest movement is the denied one.
            var inside = AddEmployee("Inside");
            var left = AddEmployee("Left");
            var device = AddDevice("Evac");
            AddMovement(inside, device, Day.AddHours(8), Oids.idMovimentsTypeAccessGranted, true);
            AddMovement(left, device, Day.AddHours(8), Oids.idMovimentsTypeAccessGranted, true);
            AddMovement(left, device, Day.AddHours(12), Oids.idMovimentsTypeAccessDenied, true);
            // Visitor numbers stay below int.MaxValue - 10, clear of the int.MaxValue visitor that
            // the visitor-number test uses as the maximum.
            var visitor = AddVisitor(Random.Next(1000, int.MaxValue - 10));
            // The visitor movement is written with raw SQL at 09:00 on the same device: granted,
            // with the Entry direction and ignored = 0.
            _db.GenericRepository.ExecuteCustom("INSERT INTO MovimentsVisitors (idMovimentsVisitors, idVisitors, date, device, movimentType, idMovimentsDirection, ignored) VALUES (@id, @visitor, @date, @device, @type, @direction, 0)",
                new { id = Guid.NewGuid(), visitor = visitor.IdVisitors, date = Day.AddHours(9), device = device.IdDevices, type = Oids.idMovimentsTypeAccessGranted, direction = Entry });
            var employees = new List<Guid> { inside.IdEmployees, left.IdEmployees };
            var devices = new List<Guid> { device.IdDevices };

            // Without visitors, only Inside is listed. Left, whose latest movement is the 12:00
            // denied one, is not.
            Assert.Equal(new[] { "Inside" }, _db.GetReportAccessEvacuationListDto(employees, Day, Day.GetEndDay(), devices).Select(r => r.Name));
            var all = _db.GetReportAccessEvacuationListDto(employees, Day, Day.GetEndDay(), devices, true);
            // With visitors included, Inside and the visitor both appear. The OrderBy maps each id
            // to its number, because the rows are expected in number order.
            Assert.Equal(new[] { inside.IdEmployees, visitor.IdVisitors }.OrderBy(id => id == inside.IdEmployees ? inside.Number : visitor.Number), all.Select(r => r.IdEmployees));
            // The visitor movement report labels the granted type "Acesso permitido".
            Assert.Equal(new[] { "Acesso permitido" }, _db.GetReportAccessVisitorsMovementsListDto(new List<Guid> { visitor.IdVisitors }, Day, Day.GetEndDay()).Select(r => r.MovimentsType).Distinct());
        }

        [Fact]
        public void CountPeopleReportsSumTheChosenValuePerHourAndTheDashboardItsZones()
        {
            // Counter A is in the zone; Counter B is not. The type-1 rows are A 3 in/1 out at
            // 08:12, A 2/2 at 09:30 and B 5/0 at 09:30. One type-0 row for A is 7/6 at 10:00.
            var first = AddDevice("Counter A");
            var second = AddDevice("Counter B");
            var zone = Add(new AccessZoneDto { Name = "Zone" + Random.Next(), Enable = true });
            Add(new AccessZoneDeviceDto { IdAccessZones = zone.IdAccessZones, IdDevices = first.IdDevices });
            Add(new CountPeopleDto { IdDevices = first.IdDevices, EntryValue = 3, ExitValue = 1, RegisterDate = Day.AddHours(8.2), TypeRegister = 1 });
            Add(new CountPeopleDto { IdDevices = first.IdDevices, EntryValue = 2, ExitValue = 2, RegisterDate = Day.AddHours(9.5), TypeRegister = 1 });
            Add(new CountPeopleDto { IdDevices = second.IdDevices, EntryValue = 5, ExitValue = 0, RegisterDate = Day.AddHours(9.5), TypeRegister = 1 });
            Add(new CountPeopleDto { IdDevices = first.IdDevices, EntryValue = 7, ExitValue = 6, RegisterDate = Day.AddHours(10), TypeRegister = 0 });
            var devices = new List<Guid> { first.IdDevices, second.IdDevices };

            // Device A, option 1 (entries): 3 in hour 8 and 2 in hour 9, total 5. The type-0 row
            // at 10:00 is not counted.
            var ofDay = _db.GetReportCountPeopleListDto((Guid?)first.IdDevices, new List<Guid>(), Day, 1).Single();
            Assert.Equal("2032-03-08 3 2 5", $"{ofDay.Date} {ofDay.H8} {ofDay.H9} {ofDay.Total}");
            // Option 3 over both devices adds entries and exits of the type-1 rows: (3+1) + (2+2)
            // + (5+0) = 13.
            Assert.Equal(13, _db.GetReportCountPeopleListDto(null, devices, Day, 3).Single().Total);
            // Option 2 gives exits per device. A has 1 at 8 and 2 at 9, total 3; B has 0
            // throughout.
            Assert.Equal(new[] { "Counter A 1 2 3", "Counter B 0 0 0" }, _db.GetReportCountPeopleListDto(devices, Day, Day.GetEndDay(), 2).Select(r => $"{r.DeviceName} {r.H8} {r.H9} {r.Total}"));
            // The by-day report with option 1 adds entries across devices per hour: 3 at 8 and 2 +
            // 5 = 7 at 9, total 10.
            Assert.Equal("3 7 10", _db.GetReportCountPeopleByDayListDto(devices, Day, Day.GetEndDay(), 1).Select(r => $"{r.H8} {r.H9} {r.Total}").Single());
            // The dashboard for the zone gives one row, with the 7 in and 6 out of Counter A's
            // type-0 row.
            var dashboard = _db.GetDashboardCountPeopleListDto(Day, Day.GetEndDay(), null, new List<Guid> { zone.IdAccessZones }).Single();
            Assert.Equal($"Counter A {zone.Name} 7 6", $"{dashboard.Device} {dashboard.Zone} {dashboard.EntryValue} {dashboard.ExitValue}");
            // Counter B is not in the zone, so filtering by it leaves nothing.
            Assert.Empty(_db.GetDashboardCountPeopleListDto(Day, Day.GetEndDay(), second.IdDevices, new List<Guid> { zone.IdAccessZones }));
        }

        [Fact]
        public void ZoneCapacityLogAndDistinctEntriesByZoneAndDevice()
        {
            // The status 1 log at 09:00 is inside the range. The status 0 log two days later is
            // outside it.
            var zone = Add(new AccessZoneDto { Name = "Cap" + Random.Next(), Enable = true });
            Add(new AccessZoneCapacityLogDto { IdAccessZones = zone.IdAccessZones, Status = 1, ActualCapacity = 10, ActualMaxCapacity = 10, CreatedAt = Day.AddHours(9) });
            Add(new AccessZoneCapacityLogDto { IdAccessZones = zone.IdAccessZones, Status = 0, ActualCapacity = 2, ActualMaxCapacity = 10, CreatedAt = Day.AddDays(2) });
            var log = _db.GetReportAccessZonesCapacityListDto(new List<Guid> { zone.IdAccessZones }, Day, Day.GetEndDay()).Single();
            // Status 1 is labelled "Lotação máxima atingida", and UpdatedAt carries the log's
            // CreatedAt.
            Assert.Equal($"{zone.Name} Lotação máxima atingida {Day.AddHours(9)}", $"{log.Name} {log.StatusText} {log.UpdatedAt}");

            var device = AddDevice("Entries" + Random.Next());
            var workZone = Add(new ZoneDto { Name = "Work" + Random.Next() });
            var one = AddEmployee();
            var two = AddEmployee();
            // One enters at 08:00 and again after a break at 13:00. Two only exits, at 09:00.
            foreach (var (employee, hour, type) in new[] { (one, 8, Oids.idMovimentsTypeEntryWork), (one, 13, Oids.idMovimentsTypeEntryAfterBreak), (two, 9, Oids.idMovimentsTypeExitWork) })
                Add(new MovementDto { IdEmployee = employee.IdEmployees, Device = device.IdDevices, IdZones = workZone.IdZones, Date = Day.AddHours(hour), MovimentType = type });
            // One's two entries count once and Two's exit not at all, giving 1 for the zone. The
            // device total below is 1 for the same reason.
            Assert.Equal(1, _db.GetTotalDistinctEntriesByZones(Day, Day.GetEndDay()).Single(r => r.Name == workZone.Name).Total);
            Assert.Equal(1, _db.GetTotalDistinctEntriesByDevices(Day, Day.GetEndDay()).Single(r => r.Name == device.Name).Total);
        }

        [Fact]
        public void DashboardCountsTakeEnabledEmployeesActiveUsersSentSmsAndCloudAccounts()
        {
            // Baselines are read first, since the shared database can hold rows from other tests.
            // Only the differences are asserted.
            int employees = _db.GetEmployeesCount(), users = _db.GetUsersCount(), sms = _db.GetSmsCount();
            var enabled = AddEmployee();
            // A disabled employee must not raise the employee count.
            AddEmployee(enable: false);
            _db.AddUser(enabled);
            // A second, inactive user of the same employee; only the active one adds to the user
            // count.
            _db.AddUser(enabled, set: u => u.Active = false);
            // Three SMS rows are added, two of them with a send date. The SMS count is expected to
            // rise by 2.
            Add(new AlertsSMSDto { NumberToSend = "1", DateSend = Day });
            Add(new AlertsSMSDto { NumberToSend = "2" });
            Add(new ManualSmsDto { DateSend = Day });

            Assert.Equal(employees + 1, _db.GetEmployeesCount());
            Assert.Equal(users + 1, _db.GetUsersCount());
            Assert.Equal(sms + 2, _db.GetSmsCount());

            // An active cloud-type account with a future expiry, whose connection string is the
            // fixture's own. The employees added next therefore show in GetNumberOfUsersCloud.
            Assert.True(_db.AddAccountDto(new AccountDto { Id = "acc" + Random.Next(), AccountType_id = "TIMETRACK_CLOUD", State = 1, ExpirationDate = DateTime.Today.AddDays(1), ConnectionString = _fixture.ConnectionString }));
            int cloud = _db.GetNumberOfUsersCloud();
            AddEmployee();
            AddEmployee(enable: false);
            // Of the two employees added after the cloud baseline, only the enabled one raises the
            // count.
            Assert.Equal(cloud + 1, _db.GetNumberOfUsersCloud());
        }

        [Fact]
        public void SuperiorSubordinateAndRegisterReports()
        {
            // Led has Boss as level-1 superior; Alone has none. Led gets a face row and a palm row
            // that is deleted at once.
            var boss = AddEmployee("Boss");
            var led = AddEmployee("Led");
            var alone = AddEmployee("Alone");
            _db.AddSuperior(led, boss, 1);
            Add(new EmployeeFaceDto { IdEmployees = led.IdEmployees });
            _db.DeletePalmDto(Add(new PalmDto { IdEmployees = led.IdEmployees }).IdPalm);
            var ids = new List<Guid> { led.IdEmployees, alone.IdEmployees };

            // With true, only employees that have a superior are listed, with that superior's
            // number and name.
            Assert.Equal(new[] { $"Led {boss.Number} Boss" }, _db.GetEmployeesSuperiorReportViewModelList(ids, true).Select(r => $"{r.Name} {r.NumberSup} {r.NameSup}"));
            // With false, only employees without a superior are listed, with number 0 and an empty
            // superior name.
            Assert.Equal(new[] { "Alone 0 " }, _db.GetEmployeesSuperiorReportViewModelList(ids, false).Select(r => $"{r.Name} {r.NumberSup} {r.NameSup}"));
            Assert.Equal(new[] { "Led" }, _db.GetEmployeesSubordinateReportViewModelList(new List<Guid> { boss.IdEmployees }).Select(r => r.Name));
            var register = _db.GetRegisterEmployeesReport(ids).Single(r => r.IdEmployee == led.IdEmployees);
            // The register report counts biometrics per type: Led's face 1, the deleted palm 0 and
            // no card 0.
            Assert.Equal("1 0 0", $"{register.Face} {register.Palm} {register.Card}");
        }

        [Fact]
        public void DataChangedReportFiltersApprovalAndDeletionInTheOrderAsked()
        {
            var employee = AddEmployee();
            // The user's Name is blanked; the last assertion expects the rows' UserName to hold
            // the login Username.
            var user = _db.AddUser(employee, set: u => u.Name = "");
            // Adds one change row for the test employee and user, with the given field name,
            // approval flag and creation time.
            Func<string, bool, DateTime, EmployeeDataChangedDto> change = (field, approved, at) =>
                Add(new EmployeeDataChangedDto { IdEmployees = employee.IdEmployees, IdUsers = user.IdUsers, Name = field, Value = "new", OldValue = "old", Approved = approved, CreatedAt = at });
            change("first", false, Day);
            change("second", false, Day.AddHours(1));
            change("approved", true, Day);
            // Deleted through GenericRepository. The row is still returned when deleted rows are
            // requested.
            _db.GenericRepository.Delete<EmployeeDataChangedDto>(change("deleted", false, Day.AddHours(2)).IdEmployeesDataChanged);
            // Keeps only this employee's rows among the shared data and joins their field names.
            Func<bool, bool, string, string> fields = (approved, deleted, order) => string.Join(" ", _db.GetEmployeesDataChanged(approved, deleted, order)
                .Where(r => r.IdEmployee == employee.IdEmployees).Select(r => r.NameField));

            // Unapproved, not deleted, order "desc": newest first, so second (01:00) comes before
            // first (00:00).
            Assert.Equal("second first", fields(false, false, "desc"));
            // Including deleted rows with any order other than "desc" gives ascending creation
            // time: first, second, then the deleted 02:00 row.
            Assert.Equal("first second deleted", fields(false, true, "anything"));
            // Approved only, with a null order: the single approved row.
            Assert.Equal("approved", fields(true, false, null));
            Assert.Equal(user.Username, _db.GetEmployeesDataChanged(true, false, null).First(r => r.IdEmployee == employee.IdEmployees).UserName);
        }

        [Fact]
        public void CustomExportTakesTheLatestRowsAndFormatsTrainingMinutes()
        {
            var city = Add(new CityDto { Name = "Lisboa" });
            var country = Add(new CountryDto { Name = "Portugal" });
            // Gender 1 and marital status 1 are expected to come out as "Feminino" and "Casado".
            // City, country, nationality, degree and profile all point to rows added here.
            var employee = AddEmployee("Export", e =>
            {
                e.Gender = 1; e.MaritalStatus = 1; e.IdentityTicketCity = e.City = city.IdCity; e.Country = e.PassportCountry = country.IdCountry;
                e.Nationality = Add(new NationalityDto { Name = "PT" }).IdNationality; e.IdAcademicDegree = Add(new AcademicDegreeDto { Name = "MSc" }).IdAcademicDegree;
                e.IdProfile = Add(new ProfileDto { Name = "P" }).IdProfile;
            });
            // Two vacation years. The later one has 22 days, 10 used and 3 carried over.
            Add(new VacationResumeDto { IdEmployee = employee.IdEmployees, Year = 2031, Total = 20, Used = 20 });
            Add(new VacationResumeDto { IdEmployee = employee.IdEmployees, Year = 2032, Total = 22, Used = 10, Older = 3 });
            // NumberOfHours is read as minutes: 100 on Day and 50 a year earlier.
            Add(new TrainingDto { IdEmployee = employee.IdEmployees, DateTraining = Day, NumberOfHours = 100 });
            Add(new TrainingDto { IdEmployee = employee.IdEmployees, DateTraining = Day.AddYears(-1), NumberOfHours = 50 });
            // Salaries are 900 a month before Day, 1000 on Day and 250 three days after Day.
            Add(new EmployeeSalaryDto { IdEmployees = employee.IdEmployees, Value = 900, Date = Day.AddMonths(-1) });
            Add(new EmployeeSalaryDto { IdEmployees = employee.IdEmployees, Value = 1000, Date = Day });
            Add(new EmployeeSalaryDto { IdEmployees = employee.IdEmployees, Value = 250, Date = Day.AddDays(3) });
            // An employee with none of these rows, for which the export is expected to return no
            // row.
            var bare = AddEmployee();

            var row = _db.GetEmployeesCustomExport(new List<Guid> { employee.IdEmployees, bare.IdEmployees }).Single();
            // Vacations come from the latest year: 22 - 10 + 3 = 15. Training sums both years, 150
            // minutes shown as 0002:30. Salary is the latest row, 250. ContractDate is not set in
            // this test.
            Assert.Equal("Feminino Casado Lisboa MSc 15 0002:30 250 1900", $"{row.Gender} {row.MaritalStatus} {row.CityName} {row.AcademicDegreeName} {row.Vacations} {row.Training} {row.Salary} {row.ContractDate?.Year}");
            // Only the training of Day's year counts: 100 minutes is 01:40.
            Assert.Equal("01:40", _db.GetTrainingAccumulatedByYear(new List<Guid> { employee.IdEmployees }, 2032).Single().TotalStr);
            // Salaries in Day's month add to 1000 + 250 = 1250; the previous month's 900 is left
            // out. The date is shown as year and month.
            Assert.Equal("1250 2032-03", _db.GetEmployeeSalaryReportViewModelList(new List<Guid> { employee.IdEmployees }, Day).Select(r => $"{r.Total} {r.Date}").Single());
        }

        [Fact]
        public void ContractScaleAndScheduleChangeReportsKeepTheirRange()
        {
            var one = AddEmployee("One");
            var two = AddEmployee("Two");
            var ids = new List<Guid> { one.IdEmployees, two.IdEmployees };
            var contract = Add(new ContractDto { Name = "Fixed" });
            // One's contract ends ten days from today; Two's ended yesterday.
            Add(new EmployeeContractDto { IdEmployee = one.IdEmployees, IdContract = contract.IdContract, StartDate = Day, EndDate = DateTime.Today.AddDays(10) });
            Add(new EmployeeContractDto { IdEmployee = two.IdEmployees, IdContract = contract.IdContract, StartDate = Day, EndDate = DateTime.Today.AddDays(-1) });
            // With a limit thirty days ahead, only One's contract, ending between today and that
            // limit, is listed.
            Assert.Equal(new[] { "One Fixed" }, _db.GetEmployeesContractsReportViewModelList(ids, DateTime.Today.AddDays(30)).Select(r => $"{r.Name} {r.ContractName}"));

            var profile = Add(new ProfileDto { Name = "Shift" });
            // One's profile spans five days either side of Day and overlaps the range. Two's
            // starts forty days after Day and does not.
            Add(new EmployeeProfileDto { IdEmployee = one.IdEmployees, IdProfile = profile.IdProfile, DataInit = Day.AddDays(-5), DataEnd = Day.AddDays(5) });
            Add(new EmployeeProfileDto { IdEmployee = two.IdEmployees, IdProfile = profile.IdProfile, DataInit = Day.AddDays(40), DataEnd = Day.AddDays(50) });
            Assert.Equal(new[] { "One Shift" }, _db.GetScaleReportViewModelList(ids, Day, Day.AddDays(20)).Select(r => $"{r.Name} {r.ProfileName}"));

            var before = Add(new ScheduleDto { Name = "Old" });
            var after = Add(new ScheduleDto { Name = "New" });
            // Two changes, on day 5 of months 3 and 4 of Day's year, both with the same Date
            // field.
            foreach (var month in new[] { 3, 4 })
                Add(new ScheduleChangeDto { IdEmployee = one.IdEmployees, Date = Day, Year = 2032, Month = month, Day = 5, IdScheduleBefore = before.IdSchedules, IdScheduleAfter = after.IdSchedules });
            // The report date is built from Year, Month and Day. Only the month-3 change falls
            // between Day - 7 and Day + 20.
            Assert.Equal(new[] { "Old New 2032-03-05" }, _db.GetScheduleChangesReportViewModelList(ids, Day.AddDays(-7), Day.AddDays(20)).Select(r => $"{r.OldValue} {r.NewValue} {r.Date}"));
        }

        [Fact]
        public void TaskMovementAndWarningReports()
        {
            var employee = AddEmployee("Worker");
            var reader = AddEmployee("Reader");
            var device = AddDevice("Task");
            string code = "T" + Random.Next();
            Add(new TaskManagementDto { Code = code, Name = "Paint" });
            // Start at 09:00 with the task's code, approved.
            Add(new MovementDto { IdEmployee = employee.IdEmployees, Device = device.IdDevices, Date = Day.AddHours(9), MovimentType = Oids.idMovimentsTypeTaskStart, WorkCode = code, ApprovedBySuperior = true });
            // Stop at 10:00 with the same code, not approved.
            Add(new MovementDto { IdEmployee = employee.IdEmployees, Device = device.IdDevices, Date = Day.AddHours(10), MovimentType = Oids.idMovimentsTypeTaskStop, WorkCode = code, ApprovedBySuperior = false });
            // Stop at 11:00, approved, with work code "0", which matches no task added here.
            Add(new MovementDto { IdEmployee = employee.IdEmployees, Device = device.IdDevices, Date = Day.AddHours(11), MovimentType = Oids.idMovimentsTypeTaskStop, WorkCode = "0", ApprovedBySuperior = true });
            // Only the approved 09:00 start is expected. It is joined to the task name and
            // labelled "Início de tarefa".
            Assert.Equal(new[] { "Paint Início de tarefa 09" }, _db.GetTaskManagementMovementReportViewModelList(new List<Guid> { employee.IdEmployees }, Day, Day.GetEndDay()).Select(r => $"{r.TaskName} {r.MtName} {r.Date:HH}"));

            // Warning A has a document downloaded by Worker. Warning B has no document and is read
            // by Reader.
            var withDocument = Add(new WarningDto { Title = "A", PublishDate = Day });
            var plain = Add(new WarningDto { Title = "B", PublishDate = Day });
            var document = Add(new WarningDocumentDto { IdWarnings = withDocument.IdWarnings, DocumentName = "doc.pdf" });
            Add(new WarningDocumentEmployeeDto { IdWarningsDocuments = document.IdWarningsDocuments, IdEmployees = employee.IdEmployees, Download = true, DateDownload = Day.AddHours(1), CreatedAt = Day });
            // This row is listed although its CreatedAt lies nine days before the range.
            Add(new EmployeeWarningDto { IdWarnings = plain.IdWarnings, IdEmployees = reader.IdEmployees, Readed = true, DateReaded = Day.AddHours(2), CreatedAt = Day.AddDays(-9) });
            var warnings = new List<Guid> { withDocument.IdWarnings, plain.IdWarnings };
            // A null employee list keeps every employee. B has no document, hence the empty name
            // and double space.
            Assert.Equal(new[] { "A doc.pdf True False", "B  False True" }, _db.GetWarningsDocumentsEmployeesByWarnings(warnings, null, Day, Day.GetEndDay()).Select(r => $"{r.Title} {r.DocumentName} {r.Download} {r.Readed}"));
            // Passing Reader narrows the result to B's read row.
            Assert.Equal(new[] { "Reader" }, _db.GetWarningsDocumentsEmployeesByWarnings(warnings, new List<Guid> { reader.IdEmployees }, Day, Day.GetEndDay()).Select(r => r.Name));
        }

        [Fact]
        public void AccessScheduleConsultListsEmployeesVisitorsAndGroupsWithAndWithoutSchedule()
        {
            var device = AddDevice("Consult" + Random.Next());
            var timeZone = Add(new TimeZoneDto { Name = "Office hours" });
            // An employee, a visitor and a group that get a time-zone schedule on the device. This
            // visitor is inactive.
            var scheduled = new object[] { AddEmployee("Scheduled"), AddVisitor(Random.Next(1000, int.MaxValue - 10)), Add(new GroupDto { Name = "Scheduled" }) };
            // Counterparts without a schedule. This visitor is active.
            var free = new object[] { AddEmployee("Free"), AddVisitor(Random.Next(1000, int.MaxValue - 10), active: true), Add(new GroupDto { Name = "Free" }) };
            Add(new TimeZoneEmployeeScheduleDto { IdEmployees = ((EmployeeDto)scheduled[0]).IdEmployees, IdTimeZones = timeZone.IdTimeZones, IdDevices = device.IdDevices, StartDate = Day, EndDate = Day.AddDays(1) });
            Add(new TimeZoneVisitorScheduleDto { IdVisitors = ((VisitorDto)scheduled[1]).IdVisitors, IdTimeZones = timeZone.IdTimeZones, IdDevices = device.IdDevices, StartDate = Day, EndDate = Day.AddDays(1) });
            Add(new TimeZoneGroupScheduleDto { IdGroups = ((GroupDto)scheduled[2]).IdGroups, IdTimeZones = timeZone.IdTimeZones, IdDevices = device.IdDevices, StartDate = Day, EndDate = Day.AddDays(1) });
            // Maps each object to the key the consult rows carry in Id.
            Func<object, Guid> id = o => o is EmployeeDto e ? e.IdEmployees : o is VisitorDto v ? v.IdVisitors : ((GroupDto)o).IdGroups;
            // List kinds of the consult method: 0 employees, 2 visitors, 4 groups with a schedule.
            // kind + 1 lists the same kind without a schedule.
            Func<object, int> kind = o => o is EmployeeDto ? 0 : o is VisitorDto ? 2 : 4;

            foreach (var row in scheduled)
            {
                // Limited to this test's uniquely named device.
                var listed = _db.GetAccessScheduleConsultListDto(kind(row)).Where(r => r.Device == device.Name).ToList();
                Assert.Equal(new[] { "Office hours" }, listed.Select(r => r.Schedule));
                // A scheduled entity must not also appear among those without a schedule.
                Assert.DoesNotContain(_db.GetAccessScheduleConsultListDto(kind(row) + 1), r => r.Id == id(row));
            }
            foreach (var row in free)
                Assert.Contains(_db.GetAccessScheduleConsultListDto(kind(row) + 1), r => r.Id == id(row) && r.Device == "" && r.StartDate == null);
            // The group row on the device carries code "0".
            Assert.Equal("0", _db.GetAccessScheduleConsultListDto(4).First(r => r.Device == device.Name).Code);
        }

        #endregion

        #region J23 chat

        // J23 job test
        [Fact]
        public void DirectConversationIsCreatedOnceAndItsMessagesAreReadAndCounted()
        {
            // Ana opens a direct conversation with Rui.
            var ana = AddEmployee("Ana");
            var rui = AddEmployee("Rui");

            var conversation = _db.CreateDirectConversation(ana.IdEmployees, rui.IdEmployees);
            // A second call with the same pair returns the existing conversation instead of making
            // another.
            Assert.Equal(conversation, _db.CreateDirectConversation(ana.IdEmployees, rui.IdEmployees));
            // The lookup finds it with the two employees in either order.
            Assert.Equal(conversation, _db.GetDirectConversationBetweenEmployees(rui.IdEmployees, ana.IdEmployees).Id);
            // The conversation's Name is that of Rui, the second employee passed in.
            Assert.Equal("Rui", _db.GetChatConversationDto(conversation).Name);
            var hello = _db.SaveChatMessage(conversation, ana.IdEmployees, "Hello");
            _db.SaveChatMessage(conversation, ana.IdEmployees, "Are you there?");

            // Both of Ana's messages are unread for Rui. Ana has none unread, since they are her
            // own.
            Assert.Equal(2, _db.GetUnreadMessagesCount(conversation, rui.IdEmployees));
            Assert.Equal(0, _db.GetUnreadMessagesCount(conversation, ana.IdEmployees));
            Assert.True(_db.MarkChatMessageAsRead(hello, rui.IdEmployees));
            // Marking the same message read a second time still returns true.
            Assert.True(_db.MarkChatMessageAsRead(hello, rui.IdEmployees));
            // One of two read leaves Rui a total of 1 unread across conversations.
            Assert.Equal(1, _db.GetTotalUnreadMessagesCount(rui.IdEmployees));
            Assert.True(_db.MarkAllConversationMessagesAsRead(conversation, rui.IdEmployees));
            Assert.Equal(0, _db.GetTotalUnreadMessagesCount(rui.IdEmployees));
            // From Ana's side, both messages now show as read.
            Assert.Equal(2, _db.GetChatConversationMessages(conversation, 0, 10, ana.IdEmployees).Count(m => m.WasRead));
        }

        [Fact]
        public void GroupParticipantsAreAddedOnceAndRemovedSoftly()
        {
            var creator = AddEmployee("Creator");
            var member = AddEmployee("Member");
            var guest = AddEmployee("Guest");
            // The creator is passed both as creator and as a member; Member joins as a plain
            // member.
            var group = _db.CreateGroupConversation("Team", creator.IdEmployees, new List<Guid> { creator.IdEmployees, member.IdEmployees });
            var direct = _db.CreateDirectConversation(creator.IdEmployees, member.IdEmployees);

            // A direct conversation does not take extra participants; the call throws.
            Assert.Throws<Exception>(() => _db.AddParticipantToConversation(direct, guest.IdEmployees, false));
            Assert.True(_db.AddParticipantToConversation(group, guest.IdEmployees, false));
            // Adding Guest again returns true but neither duplicates the participant nor makes
            // Guest an admin, as the listing below shows.
            Assert.True(_db.AddParticipantToConversation(group, guest.IdEmployees, true));
            // Sorted because the listing order is not under test. Only the creator is admin.
            Assert.Equal(new[] { "Creator True", "Guest False", "Member False" }, _db.GetChatConversationParticipants(group).Select(p => $"{p.ParticipantName} {p.IsAdmin}").OrderBy(s => s));

            // After removal Guest is out of the conversation, and a second removal returns false.
            Assert.True(_db.RemoveParticipantFromConversation(group, guest.IdEmployees));
            Assert.False(_db.IsUserInConversation(group, guest.IdEmployees));
            Assert.False(_db.RemoveParticipantFromConversation(group, guest.IdEmployees));
            // A removed participant can be added again and becomes a member once more.
            Assert.True(_db.AddParticipantToConversation(group, guest.IdEmployees, false));
            Assert.True(_db.IsUserInConversation(group, guest.IdEmployees));
        }

        [Fact]
        public void MessagesArePagedNewestFirstAndOwnMessagesReadWhenAllOthersRead()
        {
            var sender = AddEmployee("Sender");
            var first = AddEmployee("First");
            var second = AddEmployee("Second");
            var group = _db.CreateGroupConversation("Paged", sender.IdEmployees, new List<Guid> { sender.IdEmployees, first.IdEmployees, second.IdEmployees });
            // Messages at one, two and three minutes past Day. AddMessage fixes SendDate so the
            // order is known. The third message is deleted.
            var mine = AddMessage(group, sender, "mine", Day.AddMinutes(1));
            AddMessage(group, first, "theirs", Day.AddMinutes(2));
            _db.DeleteChatMessageDto(AddMessage(group, first, "deleted", Day.AddMinutes(3)));
            // Only First has read Sender's message; Second has not.
            _db.MarkChatMessageAsRead(mine, first.IdEmployees);

            // Page 0, size 10, newest first, without the deleted message. Sender's own message is
            // unread because Second has not read it. First's message shows as read from Sender's
            // view.
            Assert.Equal(new[] { "theirs True", "mine False" }, _db.GetChatConversationMessages(group, 0, 10, sender.IdEmployees).Select(m => $"{m.Content} {m.WasRead}"));
            _db.MarkChatMessageAsRead(mine, second.IdEmployees);
            // Once Second reads it too, the own message shows as read. Page 1 of size 1 skips the
            // newest message and returns the older one.
            Assert.Equal(new[] { "mine True Sender" }, _db.GetChatConversationMessages(group, 1, 1, sender.IdEmployees).Select(m => $"{m.Content} {m.WasRead} {m.SenderName}"));
        }

        [Fact]
        public void ConversationListsOfTheEmployeeCarryUnreadCountsAndTheLastMessage()
        {
            var me = AddEmployee("Me");
            var other = AddEmployee("Other");
            // Three groups created by Other, each with Me as a member; Me then leaves Left.
            var older = _db.CreateGroupConversation("Older", other.IdEmployees, new List<Guid> { me.IdEmployees, other.IdEmployees });
            var newer = _db.CreateGroupConversation("Newer", other.IdEmployees, new List<Guid> { me.IdEmployees, other.IdEmployees });
            var left = _db.CreateGroupConversation("Left", other.IdEmployees, new List<Guid> { me.IdEmployees, other.IdEmployees });
            _db.RemoveParticipantFromConversation(left, me.IdEmployees);
            // Older gets two messages from Other, then one from Me. Newer then gets one from
            // Other.
            _db.SaveChatMessage(older, other.IdEmployees, "one");
            _db.SaveChatMessage(older, other.IdEmployees, "two");
            _db.SaveChatMessage(older, me.IdEmployees, "mine");
            _db.SaveChatMessage(newer, other.IdEmployees, "latest");

            var list = _db.GetChatConversationsByEmployee(me.IdEmployees);
            // Newer comes first because its last message is the latest. Unread counts only Other's
            // messages: 2 in Older, where Me's own is skipped, and 1 in Newer. Left is absent.
            Assert.Equal(new[] { "Newer 1 latest Other", "Older 2 mine Me" }, list.Select(c => $"{c.ChatConversation.Name} {c.ChatConversation.UnreadCount} {c.LastChatMessage.Content} {c.EmployeeWhoSendLastMessage.Name}"));
            // In each conversation, the other member and the creator are both Other.
            Assert.All(list, c => Assert.Equal("Other Other", $"{c.EmployeeOther.Name} {c.EmployeeWhoCreated.Name}"));
            // The paginated call with 1 and 5 is expected to return only Older, with its unread
            // count and last message text.
            Assert.Equal(new[] { "Older 2 mine" }, _db.GetChatConversationsByEmployeePaginated(me.IdEmployees, 1, 5).Select(c => $"{c.Name} {c.UnreadCount} {c.LastMessage}"));
        }

        [Fact]
        public void SearchFindsConversationsByMemberNameAndMessagesIgnoringCase()
        {
            var me = AddEmployee("Searcher");
            var member = AddEmployee("Zacarias" + Random.Next());
            // Kept has Searcher and a uniquely named member. Left holds only Searcher, who posts
            // there and then leaves.
            var kept = _db.CreateGroupConversation("Projects", me.IdEmployees, new List<Guid> { me.IdEmployees, member.IdEmployees });
            var left = _db.CreateGroupConversation("Projects old", me.IdEmployees, new List<Guid> { me.IdEmployees });
            _db.SaveChatMessage(kept, member.IdEmployees, "Budget for MARCH");
            _db.SaveChatMessage(left, me.IdEmployees, "march again");
            _db.RemoveParticipantFromConversation(left, me.IdEmployees);

            // Lowercase "projects" matches "Projects" but not "Projects old", which Searcher left.
            Assert.Equal(new[] { kept }, _db.SearchChatConversations(me.IdEmployees, "projects").Select(c => c.Id));
            // A member's name, lowercased here, also finds the conversation.
            Assert.Equal(new[] { kept }, _db.SearchChatConversations(me.IdEmployees, member.Name.ToLower()).Select(c => c.Id));
            // A null search term gives no conversations.
            Assert.Empty(_db.SearchChatConversations(me.IdEmployees, null));
            // "march" matches "MARCH". The "march again" message sits in the conversation Searcher
            // left and is not returned.
            Assert.Equal(new[] { "Budget for MARCH" }, _db.SearchChatMessages(me.IdEmployees, "march").Select(m => m.Content));
        }

        [Fact]
        public void AttachmentsOfAMessageAndPrivateConversations()
        {
            var me = AddEmployee("Owner");
            var target = AddEmployee("Target");
            // The creator is admin; the target is a plain member.
            var conversation = _db.CreatePrivateConversation("Private", me.IdEmployees, target.IdEmployees);
            Assert.Equal(new[] { "Owner True", "Target False" }, _db.GetChatConversationParticipants(conversation).Select(p => $"{p.ParticipantName} {p.IsAdmin}").OrderBy(s => s));
            var message = _db.SaveChatMessage(conversation, me.IdEmployees, "file");

            // The fourth argument is the size: 3 for the three bytes.
            var kept = _db.SaveChatAttachment(message, "a.txt", new byte[] { 1, 2, 3 }, 3, "text/plain");
            // The second attachment is saved and deleted at once, so only the first must remain.
            _db.DeleteChatAttachmentDto(_db.SaveChatAttachment(message, "b.txt", new byte[] { 4 }, 1, "text/plain"));

            var attachment = _db.GetChatMessageAttachments(message).Single();
            Assert.Equal(kept, attachment.Id);
            Assert.Equal(new byte[] { 1, 2, 3 }, attachment.FileBytes);
            // A message id without attachments gives an empty list.
            Assert.Empty(_db.GetChatMessageAttachments(Guid.NewGuid()));
        }

        #endregion

        #region J24 visitors and cards

        // J24 job test
        [Fact]
        public void UnreturnedCardGivesTheVisitorOfTheOpenRequisition()
        {
            // Holder has an open requisition for the card with balance 2.5. Returned used the same
            // card and returned it two hours later.
            var holder = AddVisitor(Random.Next(1000, int.MaxValue - 10));
            var returned = AddVisitor(Random.Next(1000, int.MaxValue - 10));
            string card = "VC" + Random.Next();
            Add(new VisitorCardRequisitionDto { IdVisitor = holder.IdVisitors, CardNumber = card, Balance = 2.5, RequisitionDate = Day });
            Add(new VisitorCardRequisitionDto { IdVisitor = returned.IdVisitors, CardNumber = card, RequisitionDate = Day, ReturnDate = Day.AddHours(2) });

            // The number is padded with a space and CR LF; the lookup is expected to trim it
            // before matching.
            var open = _db.GetVisitorUnreturnedCard(" " + card + "\r\n").Single();

            // InvariantCulture keeps "2.5" independent of the machine's decimal separator.
            // ExpiringDate is not set in this test.
            Assert.Equal($"{holder.IdVisitors} {holder.Number} 2.5 1900", $"{open.IdVisitor} {open.Number} {open.Balance.ToString(System.Globalization.CultureInfo.InvariantCulture)} {open.ExpiringDate.Year}");
            Assert.Equal(new[] { card }, _db.GetVisitorCardRequisitionListDtoByVisitor(holder.IdVisitors).Select(r => r.CardNumber));
            // A visitor whose only requisition was returned has none listed.
            Assert.Empty(_db.GetVisitorCardRequisitionListDtoByVisitor(returned.IdVisitors));
            // Text with quotes and an OR clause is matched as a card number and finds nothing.
            Assert.Empty(_db.GetVisitorUnreturnedCard("x' OR '1'='1"));
        }

        [Fact]
        public void VisitorNumbersFindTheNeighboursAndTheMaximum()
        {
            // The bound int.MaxValue / 2 leaves room for number + 4 without overflow.
            int number = Random.Next(1000, int.MaxValue / 2);
            var low = AddVisitor(number);
            var middle = AddVisitor(number + 2);
            AddVisitor(number + 4);
            // a deleted visitor between them is no neighbour
            _db.DeleteVisitorDto(AddVisitor(number + 1).IdVisitors);

            // The next live number after number is number + 2; the deleted number + 1 is skipped.
            Assert.Equal(middle.IdVisitors, _db.GetNextVisitorId(number));
            // Going back from number + 2 also skips the deleted row and reaches number.
            Assert.Equal(low.IdVisitors, _db.GetPreviousVisitorId(number + 2));
            Assert.Equal(new[] { middle.IdVisitors }, _db.GetVisitorListDtoByNumber(number + 2).Select(v => v.IdVisitors));
            var top = AddVisitor(int.MaxValue);
            // A visitor at int.MaxValue becomes the maximum.
            Assert.Equal(int.MaxValue, _db.GetMaxVisitorNumber());
            _db.DeleteVisitorDto(top.IdVisitors);
            // Once deleted, it no longer counts, and the maximum falls below it.
            Assert.True(_db.GetMaxVisitorNumber() < int.MaxValue);
        }

        [Fact]
        public void VisitorLookupsGiveTheVisitorsLiveRows()
        {
            var visitor = AddVisitor(Random.Next(1000, int.MaxValue - 10));
            var employee = AddEmployee();
            Add(new PlateDto { IdVisitors = visitor.IdVisitors, Plate = "ZZ-01" });
            // Two visitor plates added in reverse order, plus one employee plate.
            Add(new PlateDto { IdVisitors = visitor.IdVisitors, Plate = "AA-01" });
            Add(new PlateDto { IdEmployees = employee.IdEmployees, Plate = "EE-01" });
            var group = Guid.NewGuid();
            Add(new GroupVisitorDto { IdGroups = group, IdVisitors = visitor.IdVisitors });
            // A second group link is deleted at once and must not be listed.
            _db.GenericRepository.Delete<GroupVisitorDto>(Add(new GroupVisitorDto { IdGroups = Guid.NewGuid(), IdVisitors = visitor.IdVisitors }).IdGroupsVisitors);
            Add(new VisitorSportAccessZoneDto { IdVisitors = visitor.IdVisitors, StartDate = Day });
            Add(new VisitorInDeviceDto { IdVisitors = visitor.IdVisitors });
            Add(new VisitorPictureDto { IdVisitors = visitor.IdVisitors });

            // Plates come back sorted by text: "AA-01" before "ZZ-01".
            Assert.Equal(new[] { "AA-01", "ZZ-01" }, _db.GetPlateListDtoByVisitor(visitor.IdVisitors).Select(p => p.Plate));
            // The list for the employee returns only the employee's plate.
            Assert.Equal(new[] { "EE-01" }, _db.GetPlateListDto(new List<Guid> { employee.IdEmployees }).Select(p => p.Plate));
            Assert.Equal(new[] { group }, _db.GetGroupVisitorListDtoByVisitor(visitor.IdVisitors).Select(g => g.IdGroups));
            Assert.Equal(new[] { group }, _db.GetGroupVisitorListDto(new List<Guid> { visitor.IdVisitors }).Select(g => g.IdGroups));
            Assert.Single(_db.GetVisitorSportAccessZoneListDtoByVisitor(visitor.IdVisitors));
            Assert.Single(_db.GetVisitorInDeviceListDtoByVisitor(visitor.IdVisitors));
            Assert.NotNull(_db.GetVisitorPictureDtoByVisitor(visitor.IdVisitors));
        }

        [Fact]
        public void CardsTagsAndQrCodesOfEmployees()
        {
            var owner = AddEmployee();
            var sharer = AddEmployee();
            string number = "R" + Random.Next();
            // Card "b" is added before "a". Owner is linked to both, Sharer only to "b".
            var b = Add(new RfidCardDto { Number = number + "b" });
            var a = Add(new RfidCardDto { Number = number + "a" });
            Add(new EmployeeRfidCardDto { IdEmployees = owner.IdEmployees, IdRfidCards = b.IdRfidCards });
            Add(new EmployeeRfidCardDto { IdEmployees = owner.IdEmployees, IdRfidCards = a.IdRfidCards });
            Add(new EmployeeRfidCardDto { IdEmployees = sharer.IdEmployees, IdRfidCards = b.IdRfidCards });
            // Tags added T2 then T1, to show the list is sorted by number.
            Add(new TagDto { IdEmployees = owner.IdEmployees, Number = "T2" });
            Add(new TagDto { IdEmployees = owner.IdEmployees, Number = "T1" });
            // Three QR rows: one with neither image nor generation date, one with an image, and
            // one with only a generation date.
            var random = Add(new EmployeeQRCodeDto { IdEmployees = owner.IdEmployees });
            var image = Add(new EmployeeQRCodeDto { IdEmployees = owner.IdEmployees, ImageBytes = new byte[] { 1 } });
            Add(new EmployeeQRCodeDto { IdEmployees = owner.IdEmployees, GenerationDate = Day });
            var ids = new List<Guid> { owner.IdEmployees };

            // Cards come back ordered by number, not by insertion.
            Assert.Equal(new[] { number + "a", number + "b" }, _db.GetRfidCardListDto(ids).Select(c => c.Number));
            // Both sides are sorted, since the order of the links is not asserted.
            Assert.Equal(new[] { owner.IdEmployees, sharer.IdEmployees }.OrderBy(g => g), _db.GetEmployeeRfidCardDtoByCard(number + "b").Select(l => l.IdEmployees).OrderBy(g => g));
            Assert.Equal(new[] { "T1", "T2" }, _db.GetTagListDto(ids).Select(t => t.Number));
            // With true, only the row with neither image nor generation date is expected.
            Assert.Equal(new[] { random.IdEmployeesQRCode }, _db.GetEmployeeQRCodeListDto(ids, true).Select(q => q.IdEmployeesQRCode));
            // With false, only the row with an image. The row with just a generation date is in
            // neither list.
            Assert.Equal(new[] { image.IdEmployeesQRCode }, _db.GetEmployeeQRCodeListDto(ids, false).Select(q => q.IdEmployeesQRCode));
        }

        #endregion

        #region J25 bulk deletes, link removals, defaults and upserts

        // J25 job test
        [Fact]
        public void SystemFaultsOfThePeriodAreSoftDeletedKeepingCommentedAndOtherOnes()
        {
            var employee = AddEmployee();
            // Adds an absence with the given reason and comments, using one instant as process,
            // start and end date.
            Func<Guid, DateTime, string, Guid> absence = (reason, at, comments) => Add(new AbsenceDto { IdEmployees = employee.IdEmployees, Reason = reason, DateOfProccess = at, StartDate = at, EndDate = at, Comments = comments }).IdAbsences;
            var fault = absence(Oids.idReasonsSystemFault, Day.AddHours(9), null);
            // Partial-fault reason with an empty comment, at 10:00.
            var partial = absence(Oids.idReasonsSystemFaultPartial, Day.AddHours(10), "");
            // Same reason as the first row but with a comment; it must survive.
            var commented = absence(Oids.idReasonsSystemFault, Day.AddHours(9), "justified");
            // Next day, outside the period.
            var later = absence(Oids.idReasonsSystemFault, Day.AddDays(1).AddHours(9), null);
            var other = absence(Add(new ReasonDto { Name = "Other" }).IdReasons, Day.AddHours(9), null);

            Assert.True(_db.DeleteAllEmployeesSystemFaultsDto(new List<Guid> { employee.IdEmployees }, Day, Day.GetEndDay()));

            // Only the uncommented system-fault rows of the period are stamped. An empty comment
            // counts as none.
            Assert.Equal(new[] { true, true, false, false, false }, new[] { fault, partial, commented, later, other }.Select(id => IsDeleted("Absences", "idAbsences", id)));
            // An empty employee list still returns true.
            Assert.True(_db.DeleteAllEmployeesSystemFaultsDto(new List<Guid>(), Day, Day));
        }

        [Fact]
        public void LinkRemovalsNeedAnIdAndLeaveTheOtherLinks()
        {
            // Each entry holds a link table, its key column, an inserter taking the two linked
            // ids, and the delete method taking them as nullable. For SchedulesDepartments, a null
            // second id selects the delete by schedule.
            var links = new (string Table, string Key, Func<Guid, Guid, Guid> Add, Func<Guid?, Guid?, bool> Delete)[]
            {
                ("UsersDepartment", "idUsersDepartment", (a, b) => Add(new UserDepartmentDto { IdUsers = a, IdDepartment = b }).IdUsersDepartment, _db.DeleteUserDepartment),
                ("UsersDevices", "idUsersDevices", (a, b) => Add(new UserDeviceDto { IdUsers = a, IdDevices = b }).IdUsersDevices, _db.DeleteUserDevice),
                ("GroupsEmployees", "idGroupsEmployees", (a, b) => Add(new GroupEmployeeDto { IdEmployees = a, IdGroups = b }).IdGroupsEmployees, _db.DeleteGroupEmployee),
                ("GroupsVisitors", "idGroupsVisitors", (a, b) => Add(new GroupVisitorDto { IdVisitors = a, IdGroups = b }).IdGroupsVisitors, _db.DeleteGroupVisitor),
                ("UsersReasons", "idUsersReasons", (a, b) => Add(new UserReasonDto { IdUsers = a, IdReasons = b }).IdUsersReasons, _db.DeleteUserReason),
                ("UsersScales", "id", (a, b) => Add(new UserScaleDto { IdUsers = a, Id_ScalesServices = b }).Id, _db.DeleteUserScale),
                ("UsersSectors", "idUsersSectors", (a, b) => Add(new UserSectorDto { IdUsers = a, IdSectors = b }).IdUsersSectors, _db.DeleteUserSector),
                ("SchedulesDepartments", "idSchedulesDepartments", (a, b) => Add(new ScheduleDepartmentDto { IdSchedules = a, IdDepartment = b }).IdSchedulesDepartments,
                    (a, b) => b == null ? _db.DeleteScheduleDepartmentDtoBySchedule(a.Value) : _db.DeleteScheduleDepartmentDtoByScheduleAndDepartment(a.Value, b.Value)),
            };

            foreach (var link in links)
            {
                Guid a = Guid.NewGuid(), b = Guid.NewGuid();
                // Three links: the exact pair, one sharing only the first id, and one sharing only
                // the second.
                Guid pair = link.Add(a, b), sameFirst = link.Add(a, Guid.NewGuid()), sameSecond = link.Add(Guid.NewGuid(), b);
                // SchedulesDepartments is skipped because its lambda reads a.Value, which throws
                // for a null first id.
                if (link.Table != "SchedulesDepartments")
                    Assert.False(link.Delete(null, null), link.Table);

                // With both ids, only the exact pair is stamped.
                Assert.True(link.Delete(a, b), link.Table);
                Assert.Equal(new[] { true, false, false }, new[] { pair, sameFirst, sameSecond }.Select(id => IsDeleted(link.Table, link.Key, id)));
                // With the first id alone, every remaining link with that id is stamped. The link
                // sharing only the second id stays.
                Assert.True(link.Delete(a, null), link.Table);
                Assert.Equal(new[] { true, false }, new[] { sameFirst, sameSecond }.Select(id => IsDeleted(link.Table, link.Key, id)));
            }
        }

        [Fact]
        public void BulkDeletesLogTheTableAndTheKeysOfTheRowsTheyDelete()
        {
            // The log4net logger of GenericRepository, whose messages this test captures.
            var logger = (Logger)LogManager.GetLogger(typeof(GenericRepository)).Logger;
            var memory = new MemoryAppender();
            // Saved so the finally block can restore it for later tests.
            bool configured = logger.Hierarchy.Configured;
            // log4net treats an unconfigured hierarchy as disabled, which would keep events from
            // reaching the memory appender.
            logger.Hierarchy.Configured = true;
            logger.AddAppender(memory);
            try
            {
                var employee = AddEmployee();
                var exception = Add(new ExceptionDto { IdEmployee = employee.IdEmployees, Date = Day.AddHours(9) });
                // The break and both department links share one schedule id. The department id is
                // fresh.
                Guid schedule = Guid.NewGuid(), department = Guid.NewGuid();
                var breakRow = Add(new BreakDto { IdSchedules = schedule, ExitHour = Day, EntryHour = Day });
                var departmentLink = Add(new ScheduleDepartmentDto { IdSchedules = schedule, IdDepartment = department });
                var otherLink = Add(new ScheduleDepartmentDto { IdSchedules = schedule, IdDepartment = Guid.NewGuid() });

                Assert.True(_db.DeleteExceptionsDto(new List<Guid> { employee.IdEmployees }, Day, Day.GetEndDay()));
                Assert.True(_db.DeleteScheduleBreakDtoBySchedule(schedule));
                // Stamps the single link of that schedule and department.
                Assert.True(_db.DeleteScheduleDepartmentDtoByScheduleAndDepartment(schedule, department));
                // The first link is already stamped, so only the other link of the schedule is
                // deleted and logged here.
                Assert.True(_db.DeleteScheduleDepartmentDtoBySchedule(schedule));

                // Each bulk delete logs the table, the number of rows changed and the row's key,
                // in call order. Other log messages are filtered out.
                Assert.Equal(new[]
                {
                    $"Exceptions: 1 row(s) changed, idExceptions {exception.IdExceptions}",
                    $"Breaks: 1 row(s) changed, idBreaks {breakRow.IdBreaks}",
                    $"SchedulesDepartments: 1 row(s) changed, idSchedulesDepartments {departmentLink.IdSchedulesDepartments}",
                    $"SchedulesDepartments: 1 row(s) changed, idSchedulesDepartments {otherLink.IdSchedulesDepartments}"
                }, memory.GetEvents().Select(e => e.RenderedMessage).Where(m => m.Contains(" row(s) changed")));
            }
            finally
            {
                // Detaches the appender and restores the flag even when an assertion fails.
                logger.RemoveAppender(memory);
                logger.Hierarchy.Configured = configured;
            }
        }

        [Fact]
        public void DeletesByOwnerStampOnlyThatOwnersRows()
        {
            // Each entry holds a table, its key column, an inserter taking an owner id, and the
            // delete-by-owner method.
            var rows = new (string Table, string Key, Func<Guid, Guid> Add, Func<Guid, bool> Delete)[]
            {
                ("EmployeesPicture", "idEmployeesPictures", o => Add(new EmployeePictureDto { IdEmployee = o }).IdEmployeesPictures, _db.DeleteEmployeePictureByEmployee),
                ("VisitorsPicture", "idVisitorsPictures", o => Add(new VisitorPictureDto { IdVisitors = o }).IdVisitorsPictures, _db.DeleteVisitorPictureByVisitor),
                ("EmployeesFingerPrint", "idEmployeesFingerPrint", o => Add(new EmployeeFingerPrintDto { IdEmployees = o }).IdEmployeesFingerPrint, _db.DeleteEmployeeFingerPrintByEmployee),
                ("EmployeesFace", "idEmployeesFace", o => Add(new EmployeeFaceDto { IdEmployees = o }).IdEmployeesFace, _db.DeleteEmployeeFaceByEmployee),
                ("EmployeesBioPhoto", "idEmployeesBioPhoto", o => Add(new EmployeeBioPhotoDto { IdEmployees = o }).IdEmployeesBioPhoto, _db.DeleteEmployeeBioPhotoByEmployee),
                ("EmployeesFaceVisibleLight", "idEmployeesFaceVisibleLight", o => Add(new EmployeeFaceVisibleLightDto { IdEmployees = o }).IdEmployeesFaceVisibleLight, _db.DeleteEmployeeFaceVisibleLightPhotoByEmployee),
                ("Palm", "idPalm", o => Add(new PalmDto { IdEmployees = o }).IdPalm, _db.DeletePalmByEmployee),
                ("HoursPackage", "idHoursPackage", o => Add(new HourPackageDto { IdEmployee = o, Date = Day }).IdHoursPackage, _db.DeleteHourPackageByEmployee),
                ("HoursPackageResume", "idHoursPackageResume", o => Add(new HourPackageResumeDto { IdEmployee = o, Date = Day }).IdHoursPackageResume, _db.DeleteHourPackageResumeByEmployee),
                ("EmployeesAccessSchedules", "idEmployeesAccessSchedules", AddEmployeeAccessSchedule, _db.DeleteEmployeeAccessScheduleByTimeZone),
                ("VisitorsDoors", "idVisitorsDoors", o => Add(new VisitorDoorDto { IdVisitors = o }).IdVisitorsDoors, _db.DeleteVisitorDoorByVisitor),
                ("VisitorsAssociations", "idVisitorsAssociations", o => Add(new VisitorAssociationDto { IdVisitorsUnder = o }).IdVisitorsAssociations, _db.DeleteVisitorAssociationByVisitor),
                ("TypeExtraHoursByCountry", "idTypeExtraHoursByCountry", o => Add(new TypeExtraHourByCountryDto { IdCountry = o }).IdTypeExtraHoursByCountry, _db.DeleteTypeExtraHourByCountry),
                ("WarningsDocumentsEmployees", "idWarningsDocumentsEmployees", o => Add(new WarningDocumentEmployeeDto { IdWarningsDocuments = o }).IdWarningsDocumentsEmployees, _db.DeleteWarningDocumentEmployeeDtoByWarningDocument),
                ("FunctionsRoles", "idFunctionsRoles", o => Add(new FunctionRoleDto { IdRoles = o, IdFunctions = Guid.NewGuid() }).IdFunctionsRoles, _db.DeleteFunctionRoleDtoByRole),
                ("Breaks", "idBreaks", o => Add(new BreakDto { IdSchedules = o, ExitHour = Day, EntryHour = Day }).IdBreaks, _db.DeleteScheduleBreakDtoBySchedule),
                ("ZonesGeofences", "id", o => Add(new ZoneGeofenceDto { IdZones = o }).Id, _db.DeleteZoneGeofenceByZone),
                ("EmployeeContract", "idEmployeeContract", o => Add(new EmployeeContractDto { IdContract = o, StartDate = Day }).IdEmployeeContract, _db.DeleteEmployeeContractDtoByContract),
            };

            foreach (var row in rows)
            {
                // Random owner id; the inserts need no owner row.
                Guid owner = Guid.NewGuid();
                // Two rows for the owner and one for another owner.
                Guid first = row.Add(owner), second = row.Add(owner), other = row.Add(Guid.NewGuid());

                Assert.True(row.Delete(owner), row.Table);

                // Both owner rows are stamped; the other owner's row is not.
                Assert.Equal(new[] { true, true, false }, new[] { first, second, other }.Select(id => IsDeleted(row.Table, row.Key, id)));
            }
        }

        [Fact]
        public void TimeZoneScheduleDeletesTakeOverlappingRowsAndTheMaskedDoors()
        {
            Guid employee = Guid.NewGuid(), timeZone = Guid.NewGuid(), device = Guid.NewGuid();
            // Adds an employee schedule row with day offsets from Day and a door mask.
            Func<int, int, int, Guid> employeeRow = (start, end, doors) => Add(new TimeZoneEmployeeScheduleDto
                { IdEmployees = employee, IdTimeZones = timeZone, IdDevices = device, StartDate = Day.AddDays(start), EndDate = Day.AddDays(end), DoorsInBio = doors }).IdTimeZonesEmployeesSchedules;
            // Checked against [Day+10, Day+20]: 12–18 lies inside, 5–12 crosses the start, 18–25
            // crosses the end, and 5–10 ends exactly on the start day.
            var overlapping = new[] { employeeRow(12, 18, 1), employeeRow(5, 12, 1), employeeRow(18, 25, 1), employeeRow(5, 10, 1) };
            // 1–9 ends before the range and must stay.
            var outside = employeeRow(1, 9, 1);

            Assert.True(_db.DeleteTimeZoneEmployeeScheduleByEmployeeAndTimeZone(employee, timeZone, Day.AddDays(10), Day.AddDays(20)));
            Assert.All(overlapping, id => Assert.True(IsDeleted("TimeZonesEmployeesSchedules", "idTimeZonesEmployeesSchedules", id)));
            Assert.False(IsDeleted("TimeZonesEmployeesSchedules", "idTimeZonesEmployeesSchedules", outside));

            // The same span with door masks 1, 2 and 4.
            var doors = new[] { employeeRow(10, 20, 1), employeeRow(10, 20, 2), employeeRow(10, 20, 4) };
            // Mask 5 is 1 | 4, so the rows with doors 1 and 4 are stamped and the row with door 2
            // stays.
            Assert.True(_db.DeleteTimeZoneEmployeeScheduleByEmployeeAndDevice(employee, device, Day.AddDays(10), Day.AddDays(20), 5));
            Assert.Equal(new[] { true, false, true }, doors.Select(id => IsDeleted("TimeZonesEmployeesSchedules", "idTimeZonesEmployeesSchedules", id)));

            Guid group = Guid.NewGuid(), visitor = Guid.NewGuid();
            // Two group rows with doors 2: one on the device and one on another device.
            var groupRows = new[] { device, Guid.NewGuid() }.Select(d => Add(new TimeZoneGroupScheduleDto { IdGroups = group, IdTimeZones = timeZone, IdDevices = d, StartDate = Day, EndDate = Day, DoorsInBio = 2 }).IdTimeZonesGroupsSchedules).ToList();
            // With mask 0 the row on the device is still stamped; the row on the other device
            // stays.
            Assert.True(_db.DeleteTimeZoneGroupScheduleByGroupAndDevice(group, device, Day, Day, 0));
            Assert.Equal(new[] { true, false }, groupRows.Select(id => IsDeleted("TimeZonesGroupsSchedules", "idTimeZonesGroupsSchedules", id)));
            // Two visitor rows with doors 1, both on the device: one on the time zone and one on
            // another time zone.
            var visitorRows = new[] { timeZone, Guid.NewGuid() }.Select(t => Add(new TimeZoneVisitorScheduleDto { IdVisitors = visitor, IdTimeZones = t, IdDevices = device, StartDate = Day, EndDate = Day, DoorsInBio = 1 }).IdTimeZonesVisitorsSchedules).ToList();
            Assert.True(_db.DeleteTimeZoneVisitorScheduleByVisitorAndTimeZone(visitor, timeZone, Day, Day));
            // Mask 2 shares no bit with doors 1, so the row on the other time zone stays.
            Assert.True(_db.DeleteTimeZoneVisitorScheduleByVisitorAndDevice(visitor, device, Day, Day, 2));
            Assert.Equal(new[] { true, false }, visitorRows.Select(id => IsDeleted("TimeZonesVisitorsSchedules", "idTimeZonesVisitorsSchedules", id)));
            // Starts on Day+1, the last day of the range below, and is still counted as
            // overlapping.
            var groupOnTimeZone = Add(new TimeZoneGroupScheduleDto { IdGroups = group, IdTimeZones = timeZone, IdDevices = device, StartDate = Day.AddDays(1), EndDate = Day.AddDays(2) }).IdTimeZonesGroupsSchedules;
            Assert.True(_db.DeleteTimeZoneGroupScheduleByGroupAndTimeZones(group, timeZone, Day, Day.AddDays(1)));
            Assert.True(IsDeleted("TimeZonesGroupsSchedules", "idTimeZonesGroupsSchedules", groupOnTimeZone));
        }

        [Fact]
        public void PeriodDeletesOfExtraHoursExceptionsAndGroupAccessSchedules()
        {
            var employee = AddEmployee();
            var ids = new List<Guid> { employee.IdEmployees };
            // Date inside the period, with no process date.
            var byDate = Add(new ExtraHourDto { IdEmployees = employee.IdEmployees, Date = Day.AddHours(20) }).IdExtraHours;
            // Dated Day but processed three days later; this row is kept.
            var processedLater = Add(new ExtraHourDto { IdEmployees = employee.IdEmployees, Date = Day, DateOfProccess = Day.AddDays(3) }).IdExtraHours;
            Assert.True(_db.DeleteExtraHoursFromEmployeeOnPeriodDto(ids, Day, Day.GetEndDay()));
            Assert.Equal(new[] { true, false }, new[] { byDate, processedLater }.Select(id => IsDeleted("ExtraHours", "idExtraHours", id)));

            var exception = Add(new ExceptionDto { IdEmployee = employee.IdEmployees, Date = Day.AddHours(8) });
            var kept = Add(new ExceptionDto { IdEmployee = employee.IdEmployees, Date = Day.AddDays(-1) });
            Assert.True(_db.DeleteExceptionsDto(ids, Day, Day.GetEndDay()));
            Assert.True(IsDeleted("Exceptions", "idExceptions", exception.IdExceptions));
            // Besides the deletion stamp, the exception's ignored flag is set to 1.
            Assert.Equal(1, _db.GenericRepository.QueryScalar<int>("SELECT ignored FROM Exceptions WHERE idExceptions = @id", new { id = exception.IdExceptions }));
            // The exception of the previous day is outside the period.
            Assert.False(IsDeleted("Exceptions", "idExceptions", kept.IdExceptions));

            var timeZone = Guid.NewGuid();
            var onDay = Add(new GroupAccessScheduleDto { IdTimeZones = timeZone, Date = Day }).IdGroupsAccessSchedules;
            var before = Add(new GroupAccessScheduleDto { IdTimeZones = timeZone, Date = Day.AddDays(-1) }).IdGroupsAccessSchedules;
            // The row dated Day is stamped; the one of the day before is kept.
            Assert.True(_db.DeleteGroupAccessScheduleByTimeZone(timeZone, Day));
            Assert.Equal(new[] { true, false }, new[] { onDay, before }.Select(id => IsDeleted("GroupsAccessSchedules", "idGroupsAccessSchedules", id)));
        }

        [Fact]
        public void RfidCardDeleteRemovesItsLinksAndTheCard()
        {
            var card = Add(new RfidCardDto { Number = "D" + Random.Next() });
            var link = Add(new EmployeeRfidCardDto { IdEmployees = Guid.NewGuid(), IdRfidCards = card.IdRfidCards });
            // The same employee's link to another card, which must stay.
            var otherLink = Add(new EmployeeRfidCardDto { IdEmployees = link.IdEmployees, IdRfidCards = Guid.NewGuid() });

            Assert.True(_db.DeleteEmployeeRfidCardByRfidCard(card.IdRfidCards));

            Assert.True(IsDeleted("EmployeesRfidCards", "idEmployeesRfidCards", link.IdEmployeesRfidCards));
            Assert.False(IsDeleted("EmployeesRfidCards", "idEmployeesRfidCards", otherLink.IdEmployeesRfidCards));
            // The card row itself is removed too, so GetRfidCardDto returns null.
            Assert.Null(_db.GetRfidCardDto(card.IdRfidCards));
        }

        [Fact]
        public void DefaultsResetParametersAndMoveEmployeesToTheGeneralDepartment()
        {
            // Value differs from DefaultValue, so the reset shows.
            var parameter = Add(new ParameterDto { Name = "p" + Random.Next(), Value = "changed", DefaultValue = "default" });
            Assert.True(_db.SetDefaultParameters());
            var reset = _db.GetParameterDto(parameter.IdParameters);
            Assert.Equal("default", reset.Value);
            // The reset also stamps UpdatedAt.
            Assert.NotNull(reset.UpdatedAt);

            var closing = Add(new DepartmentDto { Name = "Closing" });
            // set overrides the test department with the one being closed.
            var moved = AddEmployee(set: e => e.IdDepartment = closing.IdDepartment);
            var stays = AddEmployee();
            Assert.True(_db.SetDefaultDepartmentToEmployees(closing.IdDepartment));
            // Employees of the closed department move to this fixed department id.
            Assert.Equal(new Guid("623e6c22-5f51-469d-851e-818b95d5bf33"), _db.GetEmployeeDto(moved.IdEmployees).IdDepartment);
            // Employees of other departments keep theirs.
            Assert.Equal(_department.IdDepartment, _db.GetEmployeeDto(stays.IdEmployees).IdDepartment);
        }

        [Fact]
        public void UpsertsInsertNewNamesAndUpdateExistingOnesIgnoringCase()
        {
            var employee = AddEmployee();
            // Builds a one-entry name/value list.
            Func<string, string, List<KeyValuePair<string, string>>> entry = (name, value) => new List<KeyValuePair<string, string>> { new KeyValuePair<string, string>(name, value) };

            Assert.True(_db.UpsertEmployeeParameters(employee.IdEmployees, entry("allowDrag", "1")));
            // The same name in other letter case updates the existing row instead of adding one.
            Assert.True(_db.UpsertEmployeeParameters(employee.IdEmployees, entry("ALLOWDRAG", "0")));
            Assert.True(_db.UpsertEmployeeParameters(employee.IdEmployees, entry("other", "x")));
            // The stored name keeps its first spelling, "allowDrag", with the newer value 0.
            Assert.Equal(new[] { "allowDrag=0", "other=x" }, _db.GetEmployeeParameterListDto(employee.IdEmployees).Select(p => p.Name + "=" + p.Value).OrderBy(s => s));

            Assert.True(_db.UpsertEmployeePackageHours(employee.IdEmployees, entry("bank", "10")));
            Assert.True(_db.UpsertEmployeePackageHours(employee.IdEmployees, entry("Bank", "12")));
            // Package hours behave the same way: "Bank" updates "bank" to 12.
            Assert.Equal(new[] { "bank=12" }, _db.GetEmployeePackageHourListDto(employee.IdEmployees).Select(p => p.Name + "=" + p.Value));
            // A null list still returns true.
            Assert.True(_db.UpsertEmployeePackageHours(employee.IdEmployees, null));
        }

        #endregion

        #region J26 biometrics by employee, AI schedules and task lists

        // J26 job test
        [Fact]
        public void BiometricsAddedForAnEmployeeAreListedForHimOnly()
        {
            var employee = AddEmployee();
            var other = AddEmployee();
            // The other employee's face must not show in this employee's list.
            Assert.True(_db.AddFaceDtoByEmployee(new FaceDto(), employee.IdEmployees));
            Assert.True(_db.AddFaceDtoByEmployee(new FaceDto(), other.IdEmployees));
            Assert.True(_db.AddFaceVisibleLightDtoByEmployee(new FaceVisibleLightDto(), employee.IdEmployees));
            Assert.True(_db.AddFingerPrintDtoByEmployee(new FingerPrintDto(), employee.IdEmployees));
            // Two fingerprints for one employee, so its list counts 2.
            Assert.True(_db.AddFingerPrintDtoByEmployee(new FingerPrintDto(), employee.IdEmployees));
            Assert.True(_db.AddBioPhotoDtoByEmployee(new BioPhotoDto(), employee.IdEmployees));
            Assert.True(_db.AddRfidCardDtoByEmployee(new RfidCardDto { Number = "B" + Random.Next() }, employee.IdEmployees));
            // Palm is inserted directly, since no ByEmployee add is called for it.
            Add(new PalmDto { IdEmployees = employee.IdEmployees });

            var lists = new[] { _db.GetFaceDtoByEmployee(employee.IdEmployees).Count, _db.GetFaceVisibleLightDtoByEmployee(employee.IdEmployees).Count, _db.GetFingerPrintDtoByEmployee(employee.IdEmployees).Count,
                _db.GetBioPhotoDtoByEmployee(employee.IdEmployees).Count, _db.GetRfidCardDtoByEmployee(employee.IdEmployees).Count, _db.GetPalmDtoByEmployee(employee.IdEmployees).Count };
            // Counts in order: face, visible-light face, fingerprint, bio photo, RFID card, palm.
            Assert.Equal(new[] { 1, 1, 2, 1, 1, 1 }, lists);

            _db.DeleteEmployeeFaceByEmployee(employee.IdEmployees);
            Assert.Empty(_db.GetFaceDtoByEmployee(employee.IdEmployees));
            // Deleting faces by employee leaves the other employee's face in place.
            Assert.Single(_db.GetFaceDtoByEmployee(other.IdEmployees));
        }

        [Fact]
        public void AiRowsOfTheEmployeesAndTheirSchedulesOfARange()
        {
            var employee = AddEmployee();
            var other = AddEmployee();
            Add(new AiEmployeeParameterDto { IdEmployee = employee.IdEmployees, StartDate = Day });
            Add(new AiEmployeeAllowedScheduleDto { IdEmployee = employee.IdEmployees, StartDate = Day });
            // Other's allowed schedule must not show for the employee.
            Add(new AiEmployeeAllowedScheduleDto { IdEmployee = other.IdEmployees, StartDate = Day });
            // Inserted out of order: Day+2, Day, Day+5 at 10:00, plus one for Other.
            foreach (var (who, date) in new[] { (employee, Day.AddDays(2)), (employee, Day), (employee, Day.AddDays(5).AddHours(10)), (other, Day.AddDays(1)) })
                Add(new AiScheduleDto { IdEmployee = who.IdEmployees, Date = date });
            // A Day+1 schedule is added and deleted at once.
            _db.DeleteAiScheduleDto(Add(new AiScheduleDto { IdEmployee = employee.IdEmployees, Date = Day.AddDays(1) }).IdAiSchedules);
            var ids = new List<Guid> { employee.IdEmployees };

            Assert.Single(_db.GetAiEmployeeParametersByEmployee(ids));
            Assert.Single(_db.GetAiEmployeeAllowedSchedulesByEmployee(ids));
            // Ascending by date, without the deleted Day+1 row or Other's row.
            Assert.Equal(new[] { Day, Day.AddDays(2), Day.AddDays(5).AddHours(10) }, _db.GetAiSchedulesByEmployee(ids).Select(s => s.Date));
            // The range ends at midnight of Day+5, so the 10:00 schedule of that day falls
            // outside.
            Assert.Equal(new[] { Day, Day.AddDays(2) }, _db.GetAiSchedulesByEmployee(ids, Day, Day.AddDays(5)).Select(s => s.Date));
            // No employees give no rows.
            Assert.Empty(_db.GetAiSchedulesByEmployee(new List<Guid>(), Day, Day));
        }

        [Fact]
        public void TaskListsByIdParentAndCode()
        {
            string code = "K" + Random.Next();
            var parent = Add(new TaskManagementDto { Code = code, Name = "Parent" });
            var child = Add(new TaskManagementDto { Code = code + "c", Name = "Child", IdParent = parent.IdTaskManagement });
            _db.DeleteTaskManagementDto(Add(new TaskManagementDto { Code = code + "d", Name = "Deleted", IdParent = parent.IdTaskManagement }).IdTaskManagement);

            Assert.Equal(new[] { "Parent" }, _db.GetTaskManagementList(new List<Guid> { parent.IdTaskManagement }).Select(t => t.Name));
            // Children of the parent, without the deleted child.
            Assert.Equal(new[] { "Child" }, _db.GetTaskManagementChildrenList(new List<Guid> { parent.IdTaskManagement }).Select(t => t.Name));
            // Codes match exactly. The parent and the child are found; the deleted task's code and
            // "o'clock" match nothing.
            Assert.Equal(new[] { "Child", "Parent" }, _db.GetTaskManagementListByCodes(new List<string> { code, code + "c", code + "d", "o'clock" }).Select(t => t.Name).OrderBy(n => n));
            Assert.Empty(_db.GetTaskManagementListByCodes(new List<string>()));

            var employee = AddEmployee();
            var other = Add(new TaskManagementDto { Code = code + "e", Name = "Another" });
            foreach (var task in new[] { parent, other })
                Add(new EmployeeTaskManagementDto { IdEmployees = employee.IdEmployees, IdTaskManagement = task.IdTaskManagement });
            // Other comes first although it was linked second, so the list is not in insertion
            // order.
            Assert.Equal(new[] { other.IdTaskManagement, parent.IdTaskManagement }, _db.GetEmployeeTaskManagementListDto(new List<Guid> { employee.IdEmployees }).Select(t => t.IdTaskManagement));
        }

        [Fact]
        public void DeviceCommandsPendingOrAllAndTheEmployeeInTheDevice()
        {
            // Random ids; no device or employee row exists for them.
            var device = Guid.NewGuid();
            var employee = Guid.NewGuid();
            // Pending: not done and never updated.
            var pending = Add(new CommandsDeviceDto { IdDevices = device });
            Add(new CommandsDeviceDto { IdDevices = device, Done = true });
            // Not done, but with UpdatedAt set a minute ago.
            Add(new CommandsDeviceDto { IdDevices = device, UpdatedAt = DateTime.Now.AddMinutes(-1) });
            Add(new UserInDeviceDto { Id_Employees = employee, Id_Device = device });

            // true returns all three commands.
            Assert.Equal(3, _db.GetCommandsDeviceDtoByDevice(device, true).Count);
            // false returns only the one that is neither done nor updated.
            Assert.Equal(new[] { pending.IdCommandsDevices }, _db.GetCommandsDeviceDtoByDevice(device, false).Select(c => c.IdCommandsDevices));
            Assert.NotNull(_db.GetUserInDeviceDtoByEmployeeAndDevice(employee, device));
            // The same employee on another device gives null.
            Assert.Null(_db.GetUserInDeviceDtoByEmployeeAndDevice(employee, Guid.NewGuid()));
        }

        #endregion

        #region Rows

        private T Add<T>(T row)
        {
            // Fails the test, naming the DTO type, when Insert returns false. Callers read the
            // row's key right after, relying on Insert to fill it in.
            Assert.True(_db.GenericRepository.Insert(row), typeof(T).Name);
            return row;
        }

        private EmployeeDto AddEmployee(string name = null, Action<EmployeeDto> set = null, bool enable = true)
        {
            // A null name keeps the name AddEmployee gives. The caller's set runs last and can
            // override the department or the enable flag.
            return _db.AddEmployee(_department, e => { e.Name = name ?? e.Name; e.Enable = enable; set?.Invoke(e); });
        }

        private VisitorDto AddVisitor(int number, bool active = false)
        {
            // Active defaults to false, and the name is "V" plus the number.
            return Add(new VisitorDto { Number = number, Name = "V" + number, Company = "Company", Active = active });
        }

        private DeviceDto AddDevice(string name)
        {
            // The location is the name plus " location", which the device report assertion reads
            // back.
            return Add(new DeviceDto { Name = name, Location = name + " location" });
        }

        private MovementDto AddMovement(EmployeeDto employee, DeviceDto device, DateTime date, Guid type, bool? access)
        {
            // Every movement has the Entry direction and is approved, so tests vary only the type,
            // the time and the access flag.
            return Add(new MovementDto { IdEmployee = employee.IdEmployees, Device = device.IdDevices, Date = date, MovimentType = type, IdMovimentsDirection = Entry, IsAccessMoviment = access, ApprovedBySuperior = true });
        }

        private Guid AddMessage(Guid conversation, EmployeeDto sender, string content, DateTime sent)
        {
            // Inserting the DTO directly lets a test fix SendDate, which SaveChatMessage does not
            // take. Returns the message id.
            return Add(new ChatMessageDto { IdChatConversations = conversation, IdEmployeeWhoSent = sender.IdEmployees, Content = content, SendDate = sent }).Id;
        }

        private Guid AddEmployeeAccessSchedule(Guid employee)
        {
            var id = Guid.NewGuid();
            // Raw SQL setting only the key and the employee id.
            _db.GenericRepository.ExecuteCustom("INSERT INTO EmployeesAccessSchedules (idEmployeesAccessSchedules, idEmployees) VALUES (@id, @employee)", new { id, employee });
            return id;
        }

        private bool IsDeleted(string table, string key, Guid id)
        {
            // True when the row's deletedAt is set. Table and key go into the SQL inside brackets;
            // callers pass only literal names written in these tests.
            return _db.GenericRepository.QueryScalar<DateTime?>($"SELECT deletedAt FROM [{table}] WHERE [{key}] = @id", new { id }) != null;
        }

        #endregion
    }
}
