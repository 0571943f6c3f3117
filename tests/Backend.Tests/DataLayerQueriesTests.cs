/*
 * Integration tests that run the query methods of DataLayerDtos against the database that
 * DatabaseFixture shares across the "Database" xUnit collection. Each test first inserts its own
 * rows, keyed by fresh Guids or a random number, then calls one or more queries and asserts which
 * rows come back and in what order. Rows from other tests stay in the shared database. So most
 * assertions look only at the test's own employee ids, filter results to ids the test created, or
 * use Contains rather than exact totals. The private helpers at the end build movements, breaks,
 * scales, absences, hour package resumes, alert e-mails and mailbox rows. Their defaults are ones
 * the queries accept, and an optional callback can override fields before the insert. Most
 * timestamps are offsets from the fixed Day, so ranges and the formatted approval text in the
 * expense test stay the same on every run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataLayer;
using time.track.logic;
using time.track.logic.Dtos;
using time.track.utils;
using time.track.utils.Enums;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// J17 to J21: the query methods of DataLayerDtos for employees, users, roles and login; movements;
    /// schedules, profiles, scales, breaks and lookups by user; absences, vacations, hour packages,
    /// work resume, contingents and extra hours; alerts, e-mail queue, mailbox and approvals.
    /// </summary>
    [Collection("Database")]
    public class DataLayerQueriesTests
    {
        /// <summary>
        /// One shared generator; the employee number test draws values of at least 100000000 from
        /// it for both Number and DeviceNumber.
        /// </summary>
        private static readonly Random Random = new Random();
        /// <summary>
        /// Fixed base day for most ranges. The schedule test relies on its day of month matching
        /// the Day14 and Day15 slots, and the expense test expects its formatted text in the
        /// approvals string.
        /// </summary>
        private static readonly DateTime Day = new DateTime(2031, 5, 14);

        /// <summary>
        /// Database handle from the collection fixture; every test in the collection uses the same
        /// instance, so inserted rows persist between tests.
        /// </summary>
        private readonly DataLayerDtos _db;

        public DataLayerQueriesTests(DatabaseFixture fixture)
        {
            // The fixture is built once per collection by xUnit and injected here for each test
            // instance.
            _db = fixture.Database;
        }

        #region J17 employees, users, roles and login

        // J17 job test
        [Fact]
        public void LoginFindsTheUserWithItsRoleAndEmployee()
        {
            // The employee and a user with a known password are inserted first, then the user is
            // linked to the admin role so the role lookup below has a row to find.
            var employee = _db.AddEmployee();
            var user = _db.AddUser(employee, "secret");
            _db.AddUserRoleDto(new UserRoleDto { IdUsers = user.IdUsers, IdRoles = Oids.idRolesAdmin });

            // Login uses the username together with the password; the next assertion with "other"
            // shows that a wrong password gives null rather than the user.
            var found = _db.GetUserDto(login: user.Username, password: "secret");

            Assert.Equal(user.IdUsers, found.IdUsers);
            Assert.Null(_db.GetUserDto(login: user.Username, password: "other"));
            // IsAdmin is true only because of the user role row added above with
            // Oids.idRolesAdmin.
            Assert.True(_db.GetRoleByUserDto(found.IdUsers).IsAdmin);
            // The details join the employee to its department; the test expects the department id
            // that the employee row was created with.
            var details = _db.GetEmployeeDetailsDto(found.IdEmployees);
            Assert.Equal(employee.Number, details.Employee.Number);
            Assert.Equal(employee.IdDepartment, details.Department.IdDepartment);
        }

        [Fact]
        public void GetUserDtoFindsByAdLoginEmployeeAndVisitorButNotDeleted()
        {
            var employee = _db.AddEmployee();
            // The callback sets a visitor id on the user so the lookup by visitor below has
            // something to match.
            var user = _db.AddUser(employee, "pw", u => u.IdVisitors = Guid.NewGuid());
            // A second user is deleted at once; the last two assertions expect neither password
            // login nor the employee id lookup to return it.
            var deleted = _db.AddUser(_db.AddEmployee(), "pw");
            _db.DeleteUserDto(deleted.IdUsers);

            // Lookup by the AD user name is given the login alone, with no password.
            Assert.Equal(user.IdUsers, _db.GetUserDto(login: user.UsernameAD).IdUsers);
            Assert.Equal(user.IdUsers, _db.GetUserDto(idEmployee: employee.IdEmployees).IdUsers);
            Assert.Equal(user.IdUsers, _db.GetUserDto(idVisitor: user.IdVisitors).IdUsers);
            Assert.Null(_db.GetUserDto(login: deleted.Username, password: "pw"));
            Assert.Null(_db.GetUserDto(idEmployee: deleted.IdEmployees));
        }

        [Fact]
        public void GetEmployeeByAnyNumberPrefersTheDeviceNumberAndHonoursOnlyEnable()
        {
            // The same random number goes into one employee's Number and another's DeviceNumber,
            // so both match a lookup by that number.
            int number = Random.Next(100000000, int.MaxValue);
            var byNumber = _db.AddEmployee(set: e => e.Number = number);
            // The device-number employee is also disabled, which lets the second argument decide
            // between the two matches.
            var byDevice = _db.AddEmployee(set: e => { e.DeviceNumber = number; e.Enable = false; });

            // With the second argument false the disabled employee whose DeviceNumber matches is
            // returned ahead of the one whose Number matches.
            Assert.Equal(byDevice.IdEmployees, _db.GetEmployeeByAnyNumber(number, false).IdEmployees);
            // With the second argument true the disabled employee is left out and the lookup falls
            // back to the Number match.
            Assert.Equal(byNumber.IdEmployees, _db.GetEmployeeByAnyNumber(number, true).IdEmployees);
        }

        [Fact]
        public void GetEmployeeListDtoByUserKeepsTheEmployeesTheUserMaySee()
        {
            // Four employees reach the user in different ways: the boss through the user itself,
            // one through the linked department, one as the boss's subordinate through
            // AddSuperior, and one not at all.
            var department = _db.AddDepartment();
            var boss = _db.AddEmployee();
            var inDepartment = _db.AddEmployee(department);
            var subordinate = _db.AddEmployee();
            var other = _db.AddEmployee();
            var user = _db.AddUser(boss, "pw");
            _db.AddUserDepartmentDto(new UserDepartmentDto { IdUsers = user.IdUsers, IdDepartment = department.IdDepartment });
            _db.AddSuperior(subordinate, boss, 1);
            var profile = new ProfileDto { IdProfile = Guid.NewGuid(), Name = "P" };
            _db.AddProfileDto(profile);
            // The profile runs from yesterday to tomorrow, so it is active on the current date for
            // the boss only.
            _db.AddEmployeeProfileDto(new EmployeeProfileDto { IdEmployee = boss.IdEmployees, IdProfile = profile.IdProfile, DataInit = DateTime.Today.AddDays(-1), DataEnd = DateTime.Today.AddDays(1) });
            // Reference order used below both to filter out rows of other tests and to sort the
            // result before comparing.
            var mine = new[] { boss, inDepartment, subordinate, other }.Select(e => e.IdEmployees).ToList();

            // Three calls on the same user differ only in the two flags: the first is the plain
            // user view, the second sets the third argument, the third sets the admin flag.
            var asUser = _db.GetEmployeeListDtoByUser(user.IdUsers, false, false, boss.IdEmployees);
            var onlyIsData = _db.GetEmployeeListDtoByUser(user.IdUsers, false, true, boss.IdEmployees);
            var asAdmin = _db.GetEmployeeListDtoByUser(user.IdUsers, true, false, boss.IdEmployees);

            // As a plain user the boss, the department employee and the subordinate come back, in
            // that reference order, while the unlinked employee does not; Where(mine.Contains)
            // drops employees of other tests.
            Assert.Equal(mine.Take(3), asUser.Select(a => a.Employee.IdEmployees).Where(mine.Contains).OrderBy(mine.IndexOf));
            Assert.Equal(profile.IdProfile, asUser.Single(a => a.Employee.IdEmployees == boss.IdEmployees).Profile.IdProfile);
            // The subordinate has no profile row, so its Profile is expected to carry Guid.Empty
            // rather than be null.
            Assert.Equal(Guid.Empty, asUser.Single(a => a.Employee.IdEmployees == subordinate.IdEmployees).Profile.IdProfile);
            // With the third argument true only the boss, the user's own employee, is returned.
            Assert.Equal(new[] { boss.IdEmployees }, onlyIsData.Select(a => a.Employee.IdEmployees));
            // As admin all four test employees are listed, including the one with no link to the
            // user.
            Assert.Equal(mine.Count, asAdmin.Count(a => mine.Contains(a.Employee.IdEmployees)));
            // The employee with the fixed id Oids.idEmployee is never listed, even for the admin.
            Assert.DoesNotContain(asAdmin, a => a.Employee.IdEmployees == Oids.idEmployee);
        }

        [Fact]
        public void GetFunctionListDtoGivesTheRoleFunctionsOrAllForTheAdmin()
        {
            var role = new RoleDto { IdRoles = Guid.NewGuid(), Name = "R" };
            _db.AddRoleDto(role);
            // Names end with a fresh Guid so each run's functions differ from those left by
            // earlier runs.
            var function = new FunctionDto { IdFunctions = Guid.NewGuid(), Name = "Report " + Guid.NewGuid() };
            // This function has no role link and its name starts with "APP access"; the admin
            // assertions expect it to be left out.
            var hidden = new FunctionDto { IdFunctions = Guid.NewGuid(), Name = "APP access " + Guid.NewGuid() };
            _db.AddFunctionDto(function);
            _db.AddFunctionDto(hidden);
            _db.AddFunctionRoleDto(new FunctionRoleDto { IdFunctions = function.IdFunctions, IdRoles = role.IdRoles });

            // For an ordinary role exactly the functions linked to it come back.
            Assert.Equal(new[] { function.IdFunctions }, _db.GetFunctionListDto(role.IdRoles).Select(f => f.IdFunctions));
            // For the admin role functions come back without any role link, as the function
            // assertion shows, except the one named with the "APP access" prefix.
            var admin = _db.GetFunctionListDto(Oids.idRolesAdmin);
            Assert.Contains(admin, f => f.IdFunctions == function.IdFunctions);
            Assert.DoesNotContain(admin, f => f.IdFunctions == hidden.IdFunctions);
        }

        [Fact]
        public void GetDocumentListDtoKeepsTheDocumentsOfTheTypesTheEmployeeHasNow()
        {
            var employee = _db.AddEmployee();
            var ids = new List<Guid> { employee.IdEmployees };
            // Two document types: one stays linked to the employee, the other is linked and then
            // unlinked before any document is added.
            Guid current = Guid.NewGuid(), removed = Guid.NewGuid();
            _db.AddEmployeeDocumentTypeDto(new EmployeeDocumentTypeDto { IdEmployees = employee.IdEmployees, IdDocumentsType = current });
            var link = new EmployeeDocumentTypeDto { IdEmployees = employee.IdEmployees, IdDocumentsType = removed };
            _db.AddEmployeeDocumentTypeDto(link);
            // The link's id is read after the insert, so AddEmployeeDocumentTypeDto is expected to
            // fill IdEmployeesDocumentsType on the object it is given.
            _db.DeleteEmployeeDocumentTypeDto(link.IdEmployeesDocumentsType);
            var kept = new DocumentDto { IdEmployee = employee.IdEmployees, IdDocumentsType = current, Name = "kept" };
            _db.AddDocumentDto(kept);
            _db.AddDocumentDto(new DocumentDto { IdEmployee = employee.IdEmployees, IdDocumentsType = removed, Name = "of a removed type" });

            // With the second argument false only the document whose type is still linked to the
            // employee is returned.
            Assert.Equal(new[] { kept.IdDocuments }, _db.GetDocumentListDto(ids, false, employee.IdEmployees).Select(d => d.IdDocuments));
            // With the second argument true both documents are returned, the one of the removed
            // type included.
            Assert.Equal(2, _db.GetDocumentListDto(ids, true, employee.IdEmployees).Count);
        }

        #endregion

        #region J18 movements

        // J18 job test
        [Fact]
        public void GetMovementListDtoReturnsTheApprovedMovementsOfTheRangeInOrder()
        {
            var employee = _db.AddEmployee();
            // The 17:00 movement is inserted before the 09:00 one so the assertion can show the
            // result is ordered by date, not by insertion.
            var late = AddMovement(employee, Day.AddHours(17));
            var early = AddMovement(employee, Day.AddHours(9));
            // Each following row breaks one rule and is expected to be left out: ignored, not
            // approved by the superior, not approved, on the next day, or deleted.
            AddMovement(employee, Day.AddHours(10), m => m.Ignored = true);
            AddMovement(employee, Day.AddHours(11), m => m.ApprovedBySuperior = false);
            AddMovement(employee, Day.AddHours(12), m => m.Approved = false);
            AddMovement(employee, Day.AddDays(1).AddHours(9));
            _db.DeleteMovementDto(AddMovement(employee, Day.AddHours(13)).IdMoviments);

            // The range runs from the start of Day to GetEndDay of Day, which the test expects to
            // exclude the next day's 09:00 movement.
            var list = _db.GetMovementListDto(new List<Guid> { employee.IdEmployees }, Day, Day.GetEndDay());

            Assert.Equal(new[] { early.IdMoviments, late.IdMoviments }, list.Select(m => m.IdMoviments));
        }

        [Fact]
        public void MovementListsFilterTimeAccessAndApproval()
        {
            var employee = _db.AddEmployee();
            var ids = new List<Guid> { employee.IdEmployees };
            // The first three rows cover time-only, access-only and both flags null; the fourth is
            // a normal time movement pending the superior's approval.
            var time = AddMovement(employee, Day.AddHours(9), m => { m.IsTimeMoviment = true; m.IsAccessMoviment = false; });
            var access = AddMovement(employee, Day.AddHours(10), m => { m.IsTimeMoviment = false; m.IsAccessMoviment = true; });
            var open = AddMovement(employee, Day.AddHours(11), m => { m.IsTimeMoviment = null; m.IsAccessMoviment = null; });
            var pending = AddMovement(employee, Day.AddHours(12), m => m.ApprovedBySuperior = false);

            // By default time movements and those with null flags come back, while the access-only
            // and the pending rows are left out.
            Assert.Equal(new[] { time.IdMoviments, open.IdMoviments }, _db.GetMovementListDto(ids, Day, Day.GetEndDay()).Select(m => m.IdMoviments));
            // With the fourth argument false and the fifth true, the access-only and null-flag
            // movements are returned instead.
            Assert.Equal(new[] { access.IdMoviments, open.IdMoviments }, _db.GetMovementListDto(ids, Day, Day.GetEndDay(), false, true).Select(m => m.IdMoviments));
            // With only the fourth argument false, three of the four rows come back.
            Assert.Equal(3, _db.GetMovementListDto(ids, Day, Day.GetEndDay(), false).Count);
            // The not-approved list returns just the row pending the superior's approval.
            Assert.Equal(new[] { pending.IdMoviments }, _db.GetMovementListDtoNotApproved(ids, Day, Day.GetEndDay()).Select(m => m.IdMoviments));
            // Lookup by employee and exact timestamp finds the pending movement; with the third
            // argument true it gives null for the same timestamp.
            Assert.Equal(pending.IdMoviments, _db.GetMovementDtoByEmployeeAndDate(employee.IdEmployees, Day.AddHours(12)).IdMoviments);
            Assert.Null(_db.GetMovementDtoByEmployeeAndDate(employee.IdEmployees, Day.AddHours(12), true));
        }

        [Fact]
        public void GetMovementAggregateListDtoJoinsEmployeeDeviceTypeAndUser()
        {
            var employee = _db.AddEmployee();
            var user = _db.AddUser(employee, "pw");
            var device = new DeviceDto { IdDevices = Guid.NewGuid(), Name = "Door" };
            _db.AddDeviceDto(device);
            // The work code is built from the employee number so the lookup by work code at the
            // end matches only this movement.
            var movement = AddMovement(employee, Day.AddHours(9), m => { m.Device = device.IdDevices; m.IdUser = user.IdUsers; m.WorkCode = "T" + employee.Number; });

            // Single holds because only this employee's one movement falls in the range.
            var aggregate = _db.GetMovementAggregateListDto(new List<Guid> { employee.IdEmployees }, Day, Day.GetEndDay()).Single();

            Assert.Equal(movement.IdMoviments, aggregate.Movement.IdMoviments);
            Assert.Equal(employee.Name, aggregate.Employee.Name);
            Assert.Equal("Door", aggregate.Device.Name);
            // The movement type comes from the default entry-work type set by AddMovement.
            Assert.Equal(Oids.idMovimentsTypeEntryWork, aggregate.MovimentType.IdMovimentsType);
            // The user join resolves IdUser on the movement to the user row added above.
            Assert.Equal(user.Username, aggregate.User.Username);
            Assert.Equal(movement.IdMoviments, _db.GetMovementListByWorkCodes(new List<string> { movement.WorkCode }, Day, Day.GetEndDay()).Single().IdMoviments);
        }

        #endregion

        #region J19 schedules, profiles, scales, breaks and lookups by user

        // J19 job test
        [Fact]
        public void GetEmployeeProfileSchedulesListDtoGivesTheScheduleOfEachDay()
        {
            var employee = _db.AddEmployee();
            var schedule = _db.AddSchedule();
            var profile = new ProfileDto { IdProfile = Guid.NewGuid(), Name = "P" };
            _db.AddProfileDto(profile);
            // The month schedule fills only the Day14 and Day15 slots, matching Day and the day
            // after.
            var month = new MonthScheduleDto { IdMonthSchedules = Guid.NewGuid(), Day14 = schedule.IdSchedules, Day15 = schedule.IdSchedules };
            _db.AddMonthScheduleDto(month);
            // The month schedule is attached to the profile for Day's year and month, and the
            // employee holds the profile from Day to Day plus one.
            _db.AddProfileMonthScheduleDto(new ProfileMonthScheduleDto { IdProfile = profile.IdProfile, IdMonthSchedules = month.IdMonthSchedules, Year = Day.Year, Month = Day.Month });
            _db.AddEmployeeProfileDto(new EmployeeProfileDto { IdEmployee = employee.IdEmployees, IdProfile = profile.IdProfile, DataInit = Day, DataEnd = Day.AddDays(1) });

            // The range is one day wider on each side than the profile, so four dates are covered.
            var row = _db.GetEmployeeProfileSchedulesListDto(new List<Guid> { employee.IdEmployees }, Day.AddDays(-1), Day.AddDays(2)).Single();

            Assert.Equal(employee.Number, row.Number);
            // Tracing the four dates: Day minus one is before the profile and gives Guid.Empty;
            // Day and Day plus one give the schedule; Day plus two is after the profile and gives
            // Guid.Empty again.
            Assert.Equal(new[] { Guid.Empty, schedule.IdSchedules, schedule.IdSchedules, Guid.Empty },
                Enumerable.Range(-1, 4).Select(d => row.Schedule[Day.AddDays(d)]));
            // The employee is expected among those on the schedule on Day; the Where removes other
            // tests' employees.
            Assert.Equal(new[] { employee.IdEmployees }, _db.GetEmployeesOnScheduleOnDate(Day, schedule.IdSchedules).Select(e => e.IdEmployee).Where(id => id == employee.IdEmployees));
        }

        [Fact]
        public void ScheduleAndProfileListsKeepThoseOfTheDepartments()
        {
            var department = _db.AddDepartment();
            // One schedule open to all departments, one linked to the test department, and one
            // with neither.
            var forAll = _db.AddSchedule(set: s => s.AvailableToAllDepartments = true);
            var linked = _db.AddSchedule();
            var elsewhere = _db.AddSchedule();
            _db.AddScheduleDepartmentDto(new ScheduleDepartmentDto { IdSchedules = linked.IdSchedules, IdDepartment = department.IdDepartment });
            var profile = new ProfileDto { IdProfile = Guid.NewGuid(), Name = "P" };
            _db.AddProfileDto(profile);
            _db.AddProfileDepartmentDto(new ProfileDepartmentDto { IdProfile = profile.IdProfile, IdDepartment = department.IdDepartment });

            // Schedules for the test department alone.
            var schedules = _db.GetScheduleListDtos(new List<Guid> { department.IdDepartment }).Select(s => s.IdSchedules).ToList();

            Assert.Contains(forAll.IdSchedules, schedules);
            Assert.Contains(linked.IdSchedules, schedules);
            // A schedule with this fixed id is expected in a department's list next to the
            // department's own schedules.
            Assert.Contains(new Guid("0c4ee874-5dfc-4f9d-8b8f-be71e65fb8af"), schedules);
            Assert.DoesNotContain(elsewhere.IdSchedules, schedules);
            // An empty department list returns the unlinked schedule too, so it applies no
            // department filter.
            Assert.Contains(elsewhere.IdSchedules, _db.GetScheduleListDtos(new List<Guid>()).Select(s => s.IdSchedules));
            Assert.Contains(_db.GetProfileListDtos(new List<Guid> { department.IdDepartment }), p => p.IdProfile == profile.IdProfile);
            // A random department id with no links does not return the profile.
            Assert.DoesNotContain(_db.GetProfileListDtos(new List<Guid> { Guid.NewGuid() }), p => p.IdProfile == profile.IdProfile);
            // The reverse lookup lists exactly the department linked to the schedule.
            Assert.Equal(new[] { department.IdDepartment }, _db.GetDepartmentListDtoBySchedule(linked.IdSchedules).Select(d => d.IdDepartment));
        }

        [Fact]
        public void GetBreakListDtoByScheduleOrdersByExitHourAndSkipsDeletedBreakTypes()
        {
            var schedule = _db.AddSchedule();
            var type = new BreakTypeDto { IdBreakType = Guid.NewGuid(), Name = "Lunch" };
            var deletedType = new BreakTypeDto { IdBreakType = Guid.NewGuid(), Name = "Old" };
            _db.AddBreakTypeDto(type);
            _db.AddBreakTypeDto(deletedType);
            // The second break type is deleted before any break uses it.
            _db.DeleteBreakTypeDto(deletedType.IdBreakType);
            // Breaks are inserted at 16, 12 and 10 o'clock, out of order, and the 10 o'clock one
            // uses the deleted type.
            var afternoon = AddBreak(schedule, type, 16);
            var lunch = AddBreak(schedule, type, 12);
            AddBreak(schedule, deletedType, 10);

            // The result is ordered by exit hour, 12 before 16, and the break of the deleted type
            // is left out.
            Assert.Equal(new[] { lunch.IdBreaks, afternoon.IdBreaks }, _db.GetBreakListDtoBySchedule(schedule.IdSchedules).Select(b => b.IdBreaks));
        }

        [Fact]
        public void ScalesOfTheRangeAndTheirCompensationHours()
        {
            var employee = _db.AddEmployee();
            var schedule = _db.AddSchedule();
            var service = Guid.NewGuid();
            // Each scale of this service on this schedule is worth 3 compensation hours.
            _db.AddScaleServiceScheduleDto(new ScaleServiceScheduleDto { Id_ScalesServices = service, IdSchedules = schedule.IdSchedules, NumberOfHoursCompensation = 3 });
            // Scales on Day, Day plus one and Day plus five; only the first two fall in the range
            // below.
            var inRange = AddScale(employee, service, schedule, Day);
            AddScale(employee, service, schedule, Day.AddDays(1));
            AddScale(employee, service, schedule, Day.AddDays(5));

            var scales = _db.GetScaleListDto(new List<Guid> { employee.IdEmployees }, Day, Day.AddDays(1).GetEndDay());

            // The earliest scale is first, so the list is expected in date order.
            Assert.Equal(inRange.IdScale, scales.First().IdScale);
            Assert.Equal(2, scales.Count);
            // Two scales in range times 3 hours each gives 6.
            Assert.Equal(6, _db.GetNumberOfHoursCompensation(service, employee.IdEmployees, Day, Day.AddDays(1).GetEndDay()));
            // The lookup by employee and service takes no dates, so all three scales count.
            Assert.Equal(3, _db.GetScaleListDtoByEmployeeScaleService(new List<Guid> { employee.IdEmployees }, service).Count);
        }

        [Fact]
        public void LookupsByUserGiveTheLinkedRowsOrAllForTheAdmin()
        {
            var user = _db.AddUser(_db.AddEmployee(), "pw");
            var department = _db.AddDepartment();
            var notLinked = _db.AddDepartment();
            var reason = _db.AddReason();
            _db.AddUserDepartmentDto(new UserDepartmentDto { IdUsers = user.IdUsers, IdDepartment = department.IdDepartment });
            _db.AddUserReasonDto(new UserReasonDto { IdUsers = user.IdUsers, IdReasons = reason.IdReasons });
            // A second reason link is added and at once deleted, so only the first reason stays
            // linked.
            var removed = new UserReasonDto { IdUsers = user.IdUsers, IdReasons = Oids.idReasonsSystemFault };
            _db.AddUserReasonDto(removed);
            _db.DeleteUserReasonDto(removed.IdUsersReasons);

            // Without the admin flag only the linked department is returned.
            Assert.Equal(new[] { department.IdDepartment }, _db.GetDepartmentListDtoByUser(user.IdUsers, false).Select(d => d.IdDepartment));
            // With the admin flag a department with no link to the user is returned as well.
            Assert.Contains(_db.GetDepartmentListDtoByUser(user.IdUsers, true), d => d.IdDepartment == notLinked.IdDepartment);
            Assert.Equal(new[] { reason.IdReasons }, _db.GetReasonListDtoByUser(user.IdUsers).Select(r => r.IdReasons));
            Assert.Equal(new[] { reason.IdReasons }, _db.GetUserReasonListDtoByUser(user.IdUsers).Select(r => r.IdReasons));
            Assert.Equal(new[] { department.IdDepartment }, _db.GetUserDepartmentListDtoByUser(user.IdUsers).Select(r => r.IdDepartment));
        }

        #endregion

        #region J20 absences, vacations, hour packages, work resume, contingents, extra hours

        // J20 job test
        [Fact]
        public void GetAbsencesWithReasonListDtoGivesTheAbsencesWithReasonAndJustifications()
        {
            var employee = _db.AddEmployee();
            // The reason counts toward absenteeism; the second absence, three days later, is
            // outside the queried day.
            var reason = _db.AddReason(r => r.CountAbsenteeism = true);
            var absence = AddAbsence(employee, reason, Day);
            AddAbsence(employee, reason, Day.AddDays(3));
            // Two justifications on the same absence give the count of 2 asserted below.
            _db.AddAbsencesJustificationDto(new AbsencesJustificationDto { IdAbsences = absence.IdAbsences, IdEmployees = employee.IdEmployees, JustificationName = "a.pdf" });
            _db.AddAbsencesJustificationDto(new AbsencesJustificationDto { IdAbsences = absence.IdAbsences, IdEmployees = employee.IdEmployees, JustificationName = "b.pdf" });

            var found = _db.GetAbsencesWithReasonListDto(new List<Guid> { employee.IdEmployees }, Day, Day.GetEndDay()).Single();

            Assert.Equal(absence.IdAbsences, found.Absence.IdAbsences);
            Assert.Equal(reason.Name, found.Reason.Name);
            Assert.Equal(2, found.JustificationsCount);
            // Justifications of the absence are expected in the order a.pdf then b.pdf.
            Assert.Equal(new[] { "a.pdf", "b.pdf" }, _db.GetAbsencesJustificationListDtoByAbsence(absence.IdAbsences).Select(j => j.JustificationName));
        }

        [Fact]
        public void AbsenceListsFilterByCountAbsenteeismApprovalAndReason()
        {
            var employee = _db.AddEmployee();
            var ids = new List<Guid> { employee.IdEmployees };
            var counts = _db.AddReason(r => r.CountAbsenteeism = true);
            var notCounting = _db.AddReason();
            // Absences at 09:00 and 11:00 are approved, one with a counting reason and one
            // without; the 13:00 one has a counting reason but waits for the superior's approval.
            var approved = AddAbsence(employee, counts, Day.AddHours(9));
            var other = AddAbsence(employee, notCounting, Day.AddHours(11));
            var pending = AddAbsence(employee, counts, Day.AddHours(13), a => a.ApprovedBySuperior = false);
            // Shorthand that runs the filtered query over Day with a given count option, approval
            // filter and reason list, and keeps only the absence ids.
            Func<int, int, List<Guid>, IEnumerable<Guid>> list = (count, approval, reasons) =>
                _db.GetAbsencesWithReasonListDto(ids, Day, Day.GetEndDay(), reasons, count, approval).Select(a => a.Absence.IdAbsences);

            // All absences that are approved: both approved rows, the pending one left out.
            Assert.Equal(new[] { approved.IdAbsences, other.IdAbsences }, list((int)CountAbsenteeismOption.AllAbsences, (int)ApprovedFilter.JustApproved, null));
            // Only counting reasons gives the 09:00 absence; the next line, with the opposite
            // option, gives only the 11:00 one.
            Assert.Equal(new[] { approved.IdAbsences }, list((int)CountAbsenteeismOption.OnlyMeetsReq, (int)ApprovedFilter.JustApproved, null));
            Assert.Equal(new[] { other.IdAbsences }, list((int)CountAbsenteeismOption.NoMeetsReq, (int)ApprovedFilter.JustApproved, null));
            // The not-approved filter keeps only the pending absence.
            Assert.Equal(new[] { pending.IdAbsences }, list((int)CountAbsenteeismOption.AllAbsences, (int)ApprovedFilter.JustNotApproved, null));
            // Approval filter 0 applies no approval filter, and the reason list keeps just the
            // counting reason, so the 09:00 and the pending 13:00 absence come back.
            Assert.Equal(new[] { approved.IdAbsences, pending.IdAbsences }, list((int)CountAbsenteeismOption.AllAbsences, 0, new List<Guid> { counts.IdReasons }));
            // The unfiltered list has all three absences, the pending one included.
            Assert.Equal(3, _db.GetAbsenceListDto(ids, Day, Day.GetEndDay()).Count);

            // an absence over the whole period is in it
            var over = AddAbsence(employee, counts, Day.AddDays(-1), a => a.EndDate = Day.AddDays(2));
            // The absence runs from the day before to two days after Day, so a range of 14:00 to
            // 15:00 on Day, wholly inside it, still returns it.
            Assert.Contains(over.IdAbsences, _db.GetAbsenceListDto(ids, Day.AddHours(14), Day.AddHours(15)).Select(a => a.IdAbsences));
            Assert.Contains(over.IdAbsences, list((int)CountAbsenteeismOption.AllAbsences, 0, null));
        }

        [Fact]
        public void GetVacationListDtoFiltersByApproval()
        {
            var employee = _db.AddEmployee();
            var ids = new List<Guid> { employee.IdEmployees };
            // The vacation on Day is expected to be approved by default, the one on the next day
            // is pending, and the one nine days later is outside every range below.
            var approved = _db.AddVacation(employee, Day);
            var pending = _db.AddVacation(employee, Day.AddDays(1), v => v.Approved = false);
            _db.AddVacation(employee, Day.AddDays(9));

            // The default filter returns only the approved vacation.
            Assert.Equal(new[] { approved.IdVacations }, _db.GetVacationListDto(ids, Day, Day.AddDays(1).GetEndDay()).Select(v => v.IdVacations));
            // Filter 2 returns only the pending vacation, and filter 0 returns both.
            Assert.Equal(new[] { pending.IdVacations }, _db.GetVacationListDto(ids, Day, Day.AddDays(1).GetEndDay(), 2).Select(v => v.IdVacations));
            // A range of 10:00 to 11:00 on Day still finds the approved vacation, which is
            // expected to cover that time.
            Assert.Equal(2, _db.GetVacationListDto(ids, Day, Day.AddDays(1).GetEndDay(), 0).Count);
            // a vacation over the whole period is in it
            Assert.Equal(new[] { approved.IdVacations }, _db.GetVacationListDto(ids, Day.AddHours(10), Day.AddHours(11)).Select(v => v.IdVacations));
        }

        [Fact]
        public void GetWorkResumeAggregateFiltersErrorsExtraHoursAndValidatedDays()
        {
            var employee = _db.AddEmployee();
            var ids = new List<Guid> { employee.IdEmployees };
            // Three consecutive days: a plain resume, one with a fault, and one with 1 hour 30
            // minutes of extra time that is also closed.
            var plain = _db.AddWorkResume(employee.IdEmployees, Day);
            var fault = _db.AddWorkResume(employee.IdEmployees, Day.AddDays(1), w => w.Fault = true);
            // Extra hours are stored as a time of day on the 1900-01-01 base date, here 01:30.
            var extra = _db.AddWorkResume(employee.IdEmployees, Day.AddDays(2), w => { w.ExtraHours = new DateTime(1900, 1, 1, 1, 30, 0); w.Closed = true; });
            // One movement on Day, expected to be attached to the first resume.
            var movement = AddMovement(employee, Day.AddHours(9));
            // A package resume on the third day, expected to be attached to the third resume.
            var package = new HourPackageResumeDto { IdEmployee = employee.IdEmployees, Date = Day.AddDays(2), Minutes = 30, Approved = true, JustificationByEmployee = true };
            _db.AddHourPackageResumeDto(package);
            Func<IEnumerable<WorkResumeAggregateDto>, IEnumerable<Guid>> resumes = list => list.Select(a => a.WorkResume.IdWorkResume);
            DateTime end = Day.AddDays(2).GetEndDay();

            var all = _db.GetWorkResumeAggregate(ids, Day, end);

            // By default the resumes are in ascending date order.
            Assert.Equal(new[] { plain.IdWorkResume, fault.IdWorkResume, extra.IdWorkResume }, resumes(all));
            Assert.Equal(new[] { movement.IdMoviments }, all[0].Moviments.Select(m => m.IdMoviments));
            Assert.Equal(package.IdHoursPackageResume, all[2].HoursPackageResume.IdHoursPackageResume);
            // Each flag keeps just one resume: only errors gives the faulted one, only extra hours
            // and only validated both give the closed one with 01:30.
            Assert.Equal(new[] { fault.IdWorkResume }, resumes(_db.GetWorkResumeAggregate(ids, Day, end, onlyWithErrors: true)));
            Assert.Equal(new[] { extra.IdWorkResume }, resumes(_db.GetWorkResumeAggregate(ids, Day, end, onlyExtraHoursGreaterThan0: true)));
            Assert.Equal(new[] { extra.IdWorkResume }, resumes(_db.GetWorkResumeAggregate(ids, Day, end, onlyValidated: true)));
            // With orderDesc the same three come back newest first.
            Assert.Equal(new[] { extra.IdWorkResume, fault.IdWorkResume, plain.IdWorkResume }, resumes(_db.GetWorkResumeAggregate(ids, Day, end, orderDesc: true)));
        }

        [Fact]
        public void HourPackageResumeListsFilterTypeJustificationAndApproval()
        {
            var employee = _db.AddEmployee();
            var ids = new List<Guid> { employee.IdEmployees };
            // One package of the real-package-hours type pending approval and one of the ignore
            // type already approved.
            var package = AddHourPackageResume(employee, Day, Oids.idTypeHoursPackageRealPackageHours, false);
            var ignored = AddHourPackageResume(employee, Day.AddHours(1), Oids.idTypeHoursPackageRealIgnore, true);

            // The plain and not-approved lists both return only the package-hours row, so the
            // ignore type is left out.
            Assert.Equal(new[] { package.IdHoursPackageResume }, _db.GetHourPackageResumeListDto(ids, Day, Day.GetEndDay()).Select(h => h.IdHoursPackageResume));
            Assert.Equal(new[] { package.IdHoursPackageResume }, _db.GetHourPackageResumeListDtoNotApproved(ids, Day, Day.GetEndDay()).Select(h => h.IdHoursPackageResume));
            // The boolean picks the kind: false returns the package-hours row and true returns the
            // ignore-type row, even though that row is already approved.
            Assert.Equal(new[] { package.IdHoursPackageResume }, _db.GetHourPackageResumeListDtoToApproveByEmployees(ids, false).Select(h => h.IdHoursPackageResume));
            Assert.Equal(new[] { ignored.IdHoursPackageResume }, _db.GetHourPackageResumeListDtoToApproveByEmployees(ids, true).Select(h => h.IdHoursPackageResume));
        }

        [Fact]
        public void ContingentsVacationResumeAndExtraHoursOfTheEmployee()
        {
            var employee = _db.AddEmployee();
            var ids = new List<Guid> { employee.IdEmployees };
            var contingent = new ContingentDto { IdContingent = Guid.NewGuid(), Name = "Training" };
            _db.AddContingentDto(contingent);
            // StartDate is set on the assignment, and the value below refers to it by
            // IdEmployeesContingent, which is read after the insert.
            var assignment = new EmployeeContingentDto { IdEmployees = employee.IdEmployees, IdContingent = contingent.IdContingent, StartDate = Day };
            _db.AddEmployeeContingentDto(assignment);
            // The value covers one year from Day with a total of 5.
            var value = new EmployeeContingentValueDto { IdEmployeesContingent = assignment.IdEmployeesContingent, IdEmployees = employee.IdEmployees, IdContingent = contingent.IdContingent, StartDate = Day, EndDate = Day.AddYears(1), Total = 5 };
            _db.AddEmployeeContingentValueDto(value);
            _db.AddVacationResumeDto(new VacationResumeDto { IdEmployee = employee.IdEmployees, Year = 2031 });
            var extra = new ExtraHourDto { IdEmployees = employee.IdEmployees, Date = Day.AddHours(18) };
            _db.AddExtraHourDto(extra);

            Assert.Equal(new[] { assignment.IdEmployeesContingent }, _db.GetEmployeeContingentListDto(ids).Select(c => c.IdEmployeesContingent));
            Assert.Equal(5, _db.GetEmployeeContingentValueListDto(ids).Single().Total);
            // Called with an assignment id instead of a list, this overload returns the value rows
            // of that assignment.
            Assert.Equal(value.IdEmployeesContingentValues, _db.GetEmployeeContingentListDto(assignment.IdEmployeesContingent).Single().IdEmployeesContingentValues);
            Assert.NotNull(_db.GetVacationResumeDtoByEmployeeAndYear(employee.IdEmployees, 2031));
            // Only the stored year is found; the year before gives null.
            Assert.Null(_db.GetVacationResumeDtoByEmployeeAndYear(employee.IdEmployees, 2030));
            Assert.Equal(new[] { extra.IdExtraHours }, _db.GetExtraHoursListDto(ids, Day, Day.GetEndDay()).Select(e => e.IdExtraHours));
        }

        #endregion

        #region J21 alerts, e-mail queue, mailbox and approvals

        // J21 job test
        [Fact]
        public void AlertsOfTheEmployeeAndTheirQueuedEmails()
        {
            var employee = _db.AddEmployee();
            // The alert is active and of the mark-absences type; the query for the mark-vacations
            // type below is expected to return nothing.
            var alert = new AlertDto { IdAlerts = Guid.NewGuid(), Name = "Absences", IdAlertType = Oids.idAlertsTypeMarkAbsences, Active = true };
            _db.AddAlertDto(alert);
            var link = new EmployeeAlertDto { IdEmployees = employee.IdEmployees, IdAlerts = alert.IdAlerts };
            _db.AddEmployeeAlertDto(link);
            // One e-mail still queued, with no send date, and one already sent; the lookups below
            // return only the queued one.
            var queued = AddEmail(link, null);
            AddEmail(link, DateTime.Now);

            // Single holds because the employee has one link, to one alert of this type.
            var found = _db.GetEmployeeAlertWithAlertListDto(employee.IdEmployees, Oids.idAlertsTypeMarkAbsences).Single();

            Assert.Equal(alert.Name, found.Alert.Name);
            Assert.Equal(link.IdEmployeesAlerts, found.EmployeeAlert.IdEmployeesAlerts);
            Assert.Empty(_db.GetEmployeeAlertWithAlertListDto(employee.IdEmployees, Oids.idAlertsTypeMarkVacations));
            // By link, by address with subject and body, and by address alone, each lookup returns
            // the queued e-mail only.
            Assert.Equal(new[] { queued.IdAlertsEmail }, _db.GetAlertsEmailListDtoByEmployeesAlerts(link.IdEmployeesAlerts).Select(e => e.IdAlertsEmail));
            Assert.Equal(new[] { queued.IdAlertsEmail }, _db.GetAlertsEmailListDtoByDetails(queued.EmailsToSend, "Subject", "Body").Select(e => e.IdAlertsEmail));
            Assert.Equal(new[] { queued.IdAlertsEmail }, _db.GetAlertsEmailListDtoByEmail(queued.EmailsToSend).Select(e => e.IdAlertsEmail));
        }

        [Fact]
        public void SentEmailsAreListedByDateAndTodaysByContent()
        {
            var employee = _db.AddEmployee();
            // The link points at a random alert id with no alert row; the e-mail queries below
            // still find its e-mails.
            var link = new EmployeeAlertDto { IdEmployees = employee.IdEmployees, IdAlerts = Guid.NewGuid() };
            _db.AddEmployeeAlertDto(link);
            // Sent at 10:00 on Day and created now; the second e-mail is queued and created now;
            // the third is queued and created a day ago.
            var sent = AddEmail(link, Day.AddHours(10));
            AddEmail(link, null);
            var yesterdays = AddEmail(link, null, DateTime.Now.AddDays(-1));

            // The sent-mail view for the Day range holds only the e-mail whose send date falls in
            // it.
            var view = _db.GetAlertEmailViewModelList(new List<Guid> { employee.IdEmployees }, Day, Day.GetEndDay()).Single();

            Assert.Equal(sent.IdAlertsEmail, view.IdAlertsEmail);
            Assert.Equal(employee.IdEmployees, view.IdEmployee);
            Assert.Equal(Day.AddHours(10), view.DateSend);
            // The lookup by send-on-date with the same address, subject and body returns the two
            // e-mails created today, the sent one included, so it goes by creation date rather
            // than send date.
            var today = _db.GetAlertsEmailListDtoBySendOnDate(sent.EmailsToSend, "Subject", "Body").Select(e => e.IdAlertsEmail).ToList();
            Assert.Equal(2, today.Count);
            Assert.DoesNotContain(yesterdays.IdAlertsEmail, today);
        }

        [Fact]
        public void GetMailBoxListDtoByEmployeeGivesUnreadOrAllNewestFirst()
        {
            var superior = _db.AddEmployee();
            // Two mails for the same superior: a read one at 08:00 and an unread one at 09:00.
            var read = AddMail(superior, Day.AddHours(8), true);
            var unread = AddMail(superior, Day.AddHours(9), false);

            // With false only unread mail is returned; with true both come back, newest first.
            Assert.Equal(new[] { unread.IdMailBox }, _db.GetMailBoxListDtoByEmployee(superior.IdEmployees, false).Select(m => m.IdMailBox));
            Assert.Equal(new[] { unread.IdMailBox, read.IdMailBox }, _db.GetMailBoxListDtoByEmployee(superior.IdEmployees, true).Select(m => m.IdMailBox));
        }

        [Fact]
        public void ApprovalsAreFoundAndSoftDeletedByTheirGeneralId()
        {
            var general = Guid.NewGuid();
            var approval = new ApprovalDto { IdGeneral = general, TypeOfApproval = "Absences", LevelOfApproval = 2 };
            _db.AddApprovalDto(approval);

            Assert.Equal(approval.IdApprovals, _db.GetApprovalDtoByIdGeneral(general).IdApprovals);
            // The delete returns true when it finds the approval, after which the lookup gives
            // null, and a second delete returns false.
            Assert.True(_db.DeleteApprovalDtoByIdGeneral(general));
            Assert.Null(_db.GetApprovalDtoByIdGeneral(general));
            Assert.False(_db.DeleteApprovalDtoByIdGeneral(general));
        }

        [Fact]
        public void EmployeesToApproveAndExpensesWithTheirApprovals()
        {
            // TypeOfApproval 1 on the employee is what the final assertion expects to put it in
            // the to-approve list; the approver keeps the default and is left out.
            var employee = _db.AddEmployee(set: e => e.TypeOfApproval = 1);
            var approver = _db.AddEmployee();
            var type = new ExpenseTypeDto { Id = Guid.NewGuid(), Name = "Travel" };
            _db.AddExpenseTypeDto(type);
            var expense = new ExpenseDto { Id = Guid.NewGuid(), IdEmployees = employee.IdEmployees, IdExpenseTypes = type.Id, Status = 1, RequestedValue = 12.5, RequestDate = Day };
            _db.AddExpenseDto(expense);
            // The approval at 11:00 with status 2 is inserted before the one at 10:00 with status
            // 1.
            _db.AddExpenseApprovalDto(new ExpenseApprovalDto { IdExpenses = expense.Id, IdEmployees = approver.IdEmployees, ApprovalStatus = 2, ApprovalDate = Day.AddHours(11) });
            _db.AddExpenseApprovalDto(new ExpenseApprovalDto { IdExpenses = expense.Id, IdEmployees = approver.IdEmployees, ApprovalStatus = 1, ApprovalDate = Day.AddHours(10) });
            var ids = new List<Guid> { employee.IdEmployees };

            // Status filter 2 returns the expense, while filter 1 returns nothing.
            var found = _db.GetExpenseListDto(ids, Day, Day.GetEndDay(), 2).Single();

            Assert.Equal("Travel", found.ExpenseType);
            Assert.Equal(employee.Number, found.EmployeeNumber);
            // Approvals are joined with a newline in date order. The 10:00 status 1 entry shows
            // "Aprovado" and the 11:00 status 2 entry shows "Rejeitado", each with the approver's
            // name and a timestamp in year-month-day form.
            Assert.Equal(approver.Name + " (Aprovado em 2031-05-14 10:00:00)\n" + approver.Name + " (Rejeitado em 2031-05-14 11:00:00)", found.Approvals);
            Assert.Empty(_db.GetExpenseListDto(ids, Day, Day.GetEndDay(), 1));
            Assert.Equal(new[] { employee.IdEmployees }, _db.GetEmployeeToApproveListDto(new List<Guid> { employee.IdEmployees, approver.IdEmployees }).Select(e => e.IdEmployees));
        }

        #endregion

        #region Rows

        /// <summary>
        /// Defaults are an approved, superior-approved time movement of the entry-work type, which
        /// the default movement queries accept; the callback runs before the insert, so its
        /// overrides are what gets stored.
        /// </summary>
        private MovementDto AddMovement(EmployeeDto employee, DateTime date, Action<MovementDto> set = null)
        {
            var movement = new MovementDto
            {
                IdMoviments = Guid.NewGuid(), IdEmployee = employee.IdEmployees, Date = date, MovimentType = Oids.idMovimentsTypeEntryWork,
                Approved = true, ApprovedBySuperior = true, IsTimeMoviment = true
            };
            set?.Invoke(movement);
            _db.AddMovementDto(movement);
            return movement;
        }

        private BreakDto AddBreak(ScheduleDto schedule, BreakTypeDto type, int hour)
        {
            // Exit is at the given hour and entry one hour later, both on the 1900-01-01 base
            // date; an hour of 23 would make the entry hour 24 and the DateTime constructor would
            // throw.
            var item = new BreakDto { IdBreaks = Guid.NewGuid(), IdSchedules = schedule.IdSchedules, BreakType = type.IdBreakType, ExitHour = new DateTime(1900, 1, 1, hour, 0, 0), EntryHour = new DateTime(1900, 1, 1, hour + 1, 0, 0) };
            _db.AddBreakDto(item);
            return item;
        }

        private ScaleDto AddScale(EmployeeDto employee, Guid service, ScheduleDto schedule, DateTime date)
        {
            // The scale uses the given service and schedule, so the compensation lookup can pair
            // it with the service schedule row.
            var scale = new ScaleDto { IdScale = Guid.NewGuid(), IdEmployees = employee.IdEmployees, Id_ScalesServices = service, IdSchedules = schedule.IdSchedules, Date = date };
            _db.AddScaleDto(scale);
            return scale;
        }

        private AbsenceDto AddAbsence(EmployeeDto employee, ReasonDto reason, DateTime start, Action<AbsenceDto> set = null)
        {
            // The absence lasts one hour from start, with its process date set to start's date; it
            // is approved both ways unless the callback changes that.
            var absence = new AbsenceDto
            {
                IdAbsences = Guid.NewGuid(), IdEmployees = employee.IdEmployees, Reason = reason.IdReasons, DateOfProccess = start.Date,
                StartDate = start, EndDate = start.AddHours(1), Approved = true, ApprovedBySuperior = true
            };
            set?.Invoke(absence);
            _db.AddAbsenceDto(absence);
            return absence;
        }

        private HourPackageResumeDto AddHourPackageResume(EmployeeDto employee, DateTime date, Guid type, bool approved)
        {
            // Every package resume is 60 minutes and justified by the employee; only the type and
            // the approval vary.
            var resume = new HourPackageResumeDto { IdHoursPackageResume = Guid.NewGuid(), IdEmployee = employee.IdEmployees, Date = date, IdTypeHourPackageReal = type, Minutes = 60, Approved = approved, JustificationByEmployee = true };
            _db.AddHourPackageResumeDto(resume);
            return resume;
        }

        private AlertsEmailDto AddEmail(EmployeeAlertDto link, DateTime? dateSend, DateTime? createdAt = null)
        {
            // The address is built from the link id, so each link's e-mails have their own
            // address; CreatedAt falls back to the current time when none is given.
            var email = new AlertsEmailDto
            {
                IdAlertsEmail = Guid.NewGuid(), IdEmployeesAlerts = link.IdEmployeesAlerts, EmailsToSend = link.IdEmployeesAlerts + "@example.com",
                SubjecToSend = "Subject", BodyToSend = "Body", DateSend = dateSend, CreatedAt = createdAt ?? DateTime.Now
            };
            _db.AddAlertsEmailDto(email);
            return email;
        }

        private MailBoxDto AddMail(EmployeeDto superior, DateTime occurrence, bool readed)
        {
            // Each mail gets a fresh employee id, so only the superior id ties it to the test.
            var mail = new MailBoxDto { IdMailBox = Guid.NewGuid(), IdEmployees = Guid.NewGuid(), IdEmployeesSuperior = superior.IdEmployees, OccurrenceDate = occurrence, Message = "M", Readed = readed };
            _db.AddMailBoxDto(mail);
            return mail;
        }

        #endregion
    }
}
