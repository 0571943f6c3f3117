/*
 * Integration tests that drive the Core of a Logic object against a real database. They check how
 * a movement is accepted or refused and how it is stored, how a position maps to a zone, how a
 * date maps to a schedule day, and when a day is locked. Each test adds its own rows through the
 * shared DataLayerDtos, builds a Logic acting as some employee with the fixture's NewLogic, and
 * reads the stored rows back to check the outcome. System parameters are global rows, so tests
 * that need one wrap their calls in SetParameters, and leaving the using block writes the old
 * values back. Zones are placed at random coordinates and given random names so that rows from
 * different tests do not collide in the shared database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataLayer;
using time.track.logic;
using time.track.logic.Dtos;
using time.track.utils.Enums;
using Xunit;
using static Backend.Tests.TestData;

namespace Backend.Tests
{
    /// <summary>
    /// J5 to J8 through Logic and Core: registering a movement with the rules it checks, the zone of a position,
    /// the schedule of a day or of a movement, the day lock.
    /// </summary>
    [Collection("Database")]
    public class CoreMovementTests
    {
        /// <summary>
        /// One shared generator for zone coordinates, zone names and unknown work codes; it is
        /// static, so every test in the class draws from it.
        /// </summary>
        private static readonly Random Random = new Random();
        /// <summary>
        /// Fixed day on which movements, schedules and resumes are placed; hours are added to it to
        /// build movement times, so the results do not depend on the machine clock, except in the
        /// zone-hour tests, which build hours from the current time.
        /// </summary>
        private static readonly DateTime Day = new DateTime(2024, 3, 5);

        /// <summary>
        /// Kept for NewLogic and for the connection strings that the test building a Logic with no
        /// session user needs.
        /// </summary>
        private readonly DatabaseFixture _fixture;
        private readonly DataLayerDtos _db;

        /// <summary>
        /// xUnit passes in the fixture of the "Database" collection, so every class in that
        /// collection shares one database, and their tests do not run in parallel with each other.
        /// </summary>
        public CoreMovementTests(DatabaseFixture fixture)
        {
            _fixture = fixture;
            _db = fixture.Database;
        }

        #region J5 movement rules (CheckMovementToAdd)

        // J5 job test
        [Fact]
        public void CheckMovementToAddStoresTheMovement()
        {
            // With no type given and no earlier movement that day, the device movement is expected
            // to be stored as an entry of work and approved at once, unlike the portal requests
            // further down, which wait for approval.
            var employee = _db.AddEmployee();
            var logic = _fixture.NewLogic(employee);

            var result = logic.Core.CheckMovementToAdd(employee.IdEmployees, MovementSource.Device, Day.AddHours(9));

            Assert.True(result.Success, result.ErrorMessage);
            // Data carries the new movement id, and the row is read back to check what was
            // actually written rather than what the call returned.
            var stored = _db.GetMovementDto(result.Data.IdMoviments);
            Assert.Equal(employee.IdEmployees, stored.IdEmployee);
            Assert.Equal(Day.AddHours(9), stored.Date);
            Assert.Equal(Oids.idMovimentsTypeEntryWork, stored.MovimentType);
            Assert.True(stored.Approved);
        }

        [Fact]
        public void UnknownEmployeeIsRefused()
        {
            // This employee exists only so NewLogic has someone to act as; the movement is filed
            // for a fresh random id that matches no employee.
            var employee = _db.AddEmployee();

            var result = _fixture.NewLogic(employee).Core.CheckMovementToAdd(Guid.NewGuid(), MovementSource.Device, Day.AddHours(9));

            Assert.False(result.Success);
            Assert.Equal(ErrorType.EmployeeNotFound, result.ErrorType);
        }

        [Fact]
        public void MovementOnALockedDayIsRefused()
        {
            var employee = _db.AddEmployee();
            // A work resume marked Closed locks the day, so the 9:00 movement must be refused and,
            // as the last assertion checks, leave no movement stored for the employee.
            _db.AddWorkResume(employee.IdEmployees, Day, w => w.Closed = true);

            var result = _fixture.NewLogic(employee).Core.CheckMovementToAdd(employee.IdEmployees, MovementSource.Device, Day.AddHours(9));

            Assert.False(result.Success);
            Assert.Equal(ErrorType.LockedDay, result.ErrorType);
            Assert.Empty(MovementsOf(employee.IdEmployees));
        }

        [Fact]
        public void DisabledEmployeeIsRefusedWhenTheParameterAsksForIt()
        {
            // The disabled flag alone does not cause the refusal in this test; it is expected only
            // while validateEmployeeEnable is 1, so the parameter is switched on just for this
            // block.
            var employee = _db.AddEmployee(set: x => x.Enable = false);

            using (SetParameters(("validateEmployeeEnable", "1")))
            {
                var result = _fixture.NewLogic(employee).Core.CheckMovementToAdd(employee.IdEmployees, MovementSource.Device, Day.AddHours(9));

                Assert.False(result.Success);
                Assert.Equal(ErrorType.EmployeeDisabled, result.ErrorType);
            }
        }

        [Fact]
        public void SecondMovementWithinTheGracePeriodIsRefused()
        {
            var employee = _db.AddEmployee();

            // timeBetweenMovs set to 5 sits between the two gaps tried: a movement 3 minutes after
            // the accepted 9:00 one is refused as within the grace period, and one 10 minutes
            // after is accepted.
            using (SetParameters(("timeBetweenMovs", "5")))
            {
                var core = _fixture.NewLogic(employee).Core;
                Assert.True(core.CheckMovementToAdd(employee.IdEmployees, MovementSource.Device, Day.AddHours(9)).Success);

                var tooSoon = core.CheckMovementToAdd(employee.IdEmployees, MovementSource.Device, Day.AddHours(9).AddMinutes(3));
                var later = core.CheckMovementToAdd(employee.IdEmployees, MovementSource.Device, Day.AddHours(9).AddMinutes(10));

                Assert.False(tooSoon.Success);
                Assert.Equal(ErrorType.ExistMovementWithinGracePeriod, tooSoon.ErrorType);
                Assert.True(later.Success, later.ErrorMessage);
            }
        }

        [Fact]
        public void WorkCodeTurnsEntryAndExitIntoTaskStartAndStop()
        {
            var employee = _db.AddEmployee();
            // With a work code given, an entry of work is stored as the start of that task and an
            // exit of work as its stop, and the start row is linked to the task found by that
            // code.
            var task = _db.AddTask();
            var core = _fixture.NewLogic(employee).Core;

            var start = core.CheckMovementToAdd(employee.IdEmployees, MovementSource.Device, Day.AddHours(9), Oids.idMovimentsTypeEntryWork, workCode: task.Code);
            var stop = core.CheckMovementToAdd(employee.IdEmployees, MovementSource.Device, Day.AddHours(12), Oids.idMovimentsTypeExitWork, workCode: task.Code);

            Assert.True(start.Success, start.ErrorMessage);
            Assert.True(stop.Success, stop.ErrorMessage);
            var storedStart = _db.GetMovementDto(start.Data.IdMoviments);
            var storedStop = _db.GetMovementDto(stop.Data.IdMoviments);
            Assert.Equal(Oids.idMovimentsTypeTaskStart, storedStart.MovimentType);
            Assert.Equal(Oids.idMovimentsTypeTaskStop, storedStop.MovimentType);
            Assert.Equal(task.IdTaskManagement, storedStart.IdTaskManagement);
        }

        [Fact]
        public void TaskTypesWithoutAWorkCodeBecomeEntryAndExitOfWork()
        {
            // The reverse mapping: a task start or stop with no work code has no task behind it,
            // so it is stored as a plain entry or exit of work.
            var employee = _db.AddEmployee();
            var core = _fixture.NewLogic(employee).Core;

            var start = core.CheckMovementToAdd(employee.IdEmployees, MovementSource.Device, Day.AddHours(9), Oids.idMovimentsTypeTaskStart, manuallyClassified: true);
            var stop = core.CheckMovementToAdd(employee.IdEmployees, MovementSource.Device, Day.AddHours(17), Oids.idMovimentsTypeTaskStop, manuallyClassified: true);

            Assert.Equal(Oids.idMovimentsTypeEntryWork, _db.GetMovementDto(start.Data.IdMoviments).MovimentType);
            Assert.Equal(Oids.idMovimentsTypeExitWork, _db.GetMovementDto(stop.Data.IdMoviments).MovimentType);
        }

        [Fact]
        public void UnknownWorkCodeIsRefused()
        {
            var employee = _db.AddEmployee();

            // The random code prefixed with X is meant to match no task row, so the lookup ends
            // with TaskNotFound instead of storing the movement.
            var result = _fixture.NewLogic(employee).Core.CheckMovementToAdd(employee.IdEmployees, MovementSource.Device, Day.AddHours(9), workCode: "X" + Random.Next(100000, 999999));

            Assert.False(result.Success);
            Assert.Equal(ErrorType.TaskNotFound, result.ErrorType);
        }

        [Fact]
        public void DeviceMovementsAreClassifiedByTheirOrderInTheDay()
        {
            // Device movements with no type get their type from their place among the day's
            // movements. At 9, 13, 14 and 18 the four become entry, exit for break, entry after
            // break and exit, even though the employee has no schedule.
            var employee = _db.AddEmployee();
            var core = _fixture.NewLogic(employee).Core;

            var ids = new[] { 9, 13, 14, 18 }
                .Select(hour => core.CheckMovementToAdd(employee.IdEmployees, MovementSource.Device, Day.AddHours(hour)).Data.IdMoviments)
                .ToList();

            Assert.Equal(
                new Guid?[] { Oids.idMovimentsTypeEntryWork, Oids.idMovimentsTypeExitForBreak, Oids.idMovimentsTypeEntryAfterBreak, Oids.idMovimentsTypeExitWork },
                ids.Select(id => _db.GetMovementDto(id).MovimentType).ToArray());
        }

        [Fact]
        public void ManualMovementOfTheEmployeeWaitsForApproval()
        {
            // A portal request that employees file for themselves is stored unapproved. It gets an
            // approval row of type "moviments" at level 0 and a tracking request, both keyed by
            // the movement id.
            var employee = _db.AddEmployee();

            var result = _fixture.NewLogic(employee).Core.CheckMovementToAdd(employee.IdEmployees, MovementSource.PortalRequest, Day.AddHours(9));

            Assert.True(result.Success, result.ErrorMessage);
            Assert.False(_db.GetMovementDto(result.Data.IdMoviments).Approved);
            var approval = _db.GetApprovalDtoByIdGeneral(result.Data.IdMoviments);
            Assert.Equal("moviments", approval.TypeOfApproval);
            Assert.Equal(0, approval.LevelOfApproval);
            Assert.NotNull(_db.GetTrackingRequestDtoByIdGeneral(result.Data.IdMoviments));

            // a logic that works for no user files it for the user given
            var user = _db.AddUser(employee);
            // This Logic is built only from the two connection strings, so it acts for no user;
            // passing idUser files the request as that user's, and it still gets an approval row.
            var withoutUser = new Logic(_fixture.ConnectionString, _fixture.CloudConnectionString).Core.CheckMovementToAdd(employee.IdEmployees, MovementSource.PortalRequest, Day.AddHours(11), idUser: user.IdUsers);
            Assert.True(withoutUser.Success, withoutUser.ErrorMessage);
            Assert.NotNull(_db.GetApprovalDtoByIdGeneral(withoutUser.Data.IdMoviments));
        }

        [Fact]
        public void ManualMovementMadeByASuperiorIsApproved()
        {
            // The superior is linked at level 1. When that superior files the portal request for
            // the employee, it is stored approved, with neither an approval row nor a tracking
            // request.
            var employee = _db.AddEmployee();
            var superior = _db.AddEmployee();
            _db.AddSuperior(employee, superior, 1, "0,1,2");

            var result = _fixture.NewLogic(superior).Core.CheckMovementToAdd(employee.IdEmployees, MovementSource.PortalRequest, Day.AddHours(9));

            Assert.True(result.Success, result.ErrorMessage);
            Assert.True(_db.GetMovementDto(result.Data.IdMoviments).Approved);
            Assert.Null(_db.GetApprovalDtoByIdGeneral(result.Data.IdMoviments));
            Assert.Null(_db.GetTrackingRequestDtoByIdGeneral(result.Data.IdMoviments));
        }

        [Fact]
        public void ManualMovementApprovedByLevelsWaitsForTheHigherLevel()
        {
            var employee = _db.AddEmployee();
            var firstLevel = _db.AddEmployee();
            var secondLevel = _db.AddEmployee();
            _db.AddSuperior(employee, firstLevel, 1, "0,1,2");
            _db.AddSuperior(employee, secondLevel, 2, "0,1,2");

            // With approval by levels on for movements, a request filed by the level-1 superior is
            // stored unapproved, and its approval row sits at level 1, so it still waits for the
            // level-2 superior.
            using (SetParameters(("approvalByLevels", "1"), ("approvalByLevelsMoviments", "1")))
            {
                var result = _fixture.NewLogic(firstLevel).Core.CheckMovementToAdd(employee.IdEmployees, MovementSource.PortalRequest, Day.AddHours(9));

                Assert.True(result.Success, result.ErrorMessage);
                Assert.False(_db.GetMovementDto(result.Data.IdMoviments).Approved);
                Assert.Equal(1, _db.GetApprovalDtoByIdGeneral(result.Data.IdMoviments).LevelOfApproval);
            }
        }

        [Fact]
        public void PortalMobileAndOfflineMovementsNeedTheEmployeesPermission()
        {
            // Three of the four employees each have one employee parameter set to 0. Each source
            // is matched to one parameter: Portal to allowPortalMovement, APP to
            // allowMobileMovement and APPOffline to allowOfflineMovements.
            var allowed = _db.AddEmployee();
            var noPortal = _db.AddEmployee();
            var noMobile = _db.AddEmployee();
            var noOffline = _db.AddEmployee();
            _db.AddEmployeeParameter(noPortal.IdEmployees, "allowPortalMovement", "0");
            _db.AddEmployeeParameter(noMobile.IdEmployees, "allowMobileMovement", "0");
            _db.AddEmployeeParameter(noOffline.IdEmployees, "allowOfflineMovements", "0");
            // Every call runs as the allowed employee, so each refusal comes from the target
            // employee's own parameter and not from whoever files the movement.
            var core = _fixture.NewLogic(allowed).Core;

            var portal = core.CheckMovementToAdd(allowed.IdEmployees, MovementSource.Portal, Day.AddHours(9));
            var portalRefused = core.CheckMovementToAdd(noPortal.IdEmployees, MovementSource.Portal, Day.AddHours(9));
            var mobileRefused = core.CheckMovementToAdd(noMobile.IdEmployees, MovementSource.APP, Day.AddHours(9));
            var offlineRefused = core.CheckMovementToAdd(noOffline.IdEmployees, MovementSource.APPOffline, Day.AddHours(9));

            Assert.True(portal.Success, portal.ErrorMessage);
            Assert.Equal(ErrorType.PortalMovementNotPermitted, portalRefused.ErrorType);
            Assert.Equal(ErrorType.MobileMovementNotPermitted, mobileRefused.ErrorType);
            Assert.Equal(ErrorType.NotPermittedOfflineMovements, offlineRefused.ErrorType);
            // A single combined check that none of the three refused calls reports success.
            Assert.False(portalRefused.Success || mobileRefused.Success || offlineRefused.Success);
        }

        [Fact]
        public void MovementOutsideTheScheduleWaitsForApprovalWhenTheEmployeeRequiresIt()
        {
            var employee = _db.AddEmployee();
            // As the GetScheduleFromDate test asserts, AddSchedule takes start of day, entry,
            // exit, earliest entry and latest exit. Here the window runs from 8 to 19, so a
            // movement at 7 falls before it and stays unapproved while
            // requiredApprovalMovementsOutsideSchedule is 1, and one at 9 is approved.
            var schedule = _db.AddSchedule(0, 9, 18, 8, 19);
            _db.GiveSchedule(employee.IdEmployees, schedule.IdSchedules, Day);
            _db.AddEmployeeParameter(employee.IdEmployees, "requiredApprovalMovementsOutsideSchedule", "1");
            var core = _fixture.NewLogic(employee).Core;

            var early = core.CheckMovementToAdd(employee.IdEmployees, MovementSource.Device, Day.AddHours(7));
            var onTime = core.CheckMovementToAdd(employee.IdEmployees, MovementSource.Device, Day.AddHours(9));

            Assert.False(_db.GetMovementDto(early.Data.IdMoviments).Approved);
            Assert.True(_db.GetMovementDto(onTime.Data.IdMoviments).Approved);
        }

        [Fact]
        public void MovementOfAPastDayRecalculatesItsWorkResume()
        {
            var employee = _db.AddEmployee();
            // The schedule runs 9 to 17 with a 12-to-13 break and a window from 8 to 20. With
            // automaticRecalcData on, each accepted movement recalculates the day: after the lone
            // entry at 8 the resume has exceptions, and after the exit at 18 it has none.
            var schedule = _db.AddSchedule(0, 9, 17, 8, 20, breakFrom: 12, breakTo: 13);
            _db.GiveSchedule(employee.IdEmployees, schedule.IdSchedules, Day);

            using (SetParameters(("automaticRecalcData", "1")))
            {
                var core = _fixture.NewLogic(employee).Core;

                core.CheckMovementToAdd(employee.IdEmployees, MovementSource.Device, Day.AddHours(8));
                var afterEntry = WorkResumeOf(employee.IdEmployees, Day);
                core.CheckMovementToAdd(employee.IdEmployees, MovementSource.Device, Day.AddHours(18));
                var afterExit = WorkResumeOf(employee.IdEmployees, Day);

                Assert.True(afterEntry.HasExceptions);
                Assert.False(afterExit.HasExceptions);
                Assert.False(afterExit.Fault);
                Assert.Equal(schedule.IdSchedules, afterExit.IdSchedule);
                // ExtraHours holds a date whose time of day carries the duration. The expected 3
                // hours equal the 10 between the movements at 8 and 18 less the 7 the schedule
                // expects, which are its 8 hours less the one-hour break.
                Assert.Equal(TimeSpan.FromHours(3), afterExit.ExtraHours.Value.TimeOfDay);
            }
        }

        [Fact]
        public void TaskMovementsAreNoWorkInTheWorkResume()
        {
            // The movements are written directly with AddMovementDto, without going through
            // CheckMovementToAdd, so their types stay exactly as given and the resumes are built
            // only by the RecalcData call below.
            var employee = _db.AddEmployee();
            var task = _db.AddTask();
            var schedule = _db.AddSchedule(0, 9, 18, 8, 20, breakFrom: 12, breakTo: 13);
            _db.GiveSchedule(employee.IdEmployees, schedule.IdSchedules, Day, Day.AddDays(1));
            var nextDay = Day.AddDays(1);
            foreach (var (date, type, workCode) in new[] { (Day.AddHours(8), Oids.idMovimentsTypeEntryWork, null), (Day.AddHours(10), Oids.idMovimentsTypeTaskStart, task.Code),
                (Day.AddHours(11), Oids.idMovimentsTypeTaskStop, task.Code), (Day.AddHours(19), Oids.idMovimentsTypeExitWork, null),
                (nextDay.AddHours(8), Oids.idMovimentsTypeEntryWork, null), (nextDay.AddHours(10), Oids.idMovimentsTypeTaskStart, task.Code) })
                Assert.True(_db.AddMovementDto(new MovementDto { IdEmployee = employee.IdEmployees, Date = date, MovimentType = type, WorkCode = workCode, ApprovedBySuperior = true }));

            // RecalcData covers both Day and the next day in one call, so neither resume depends
            // on automaticRecalcData.
            Assert.True(_fixture.NewLogic(employee).Core.RecalcData(employee.IdEmployees, Day, nextDay));

            var day = WorkResumeOf(employee.IdEmployees, Day);
            // The expected 3 hours equal the 11 between the entry at 8 and the exit at 19 less the
            // 8 the schedule expects, so the task from 10 to 11 does not cut the worked time. The
            // next day has an entry and a task start but no exit, and it keeps exceptions.
            Assert.Equal(TimeSpan.FromHours(3), day.ExtraHours.Value.TimeOfDay);
            Assert.False(day.HasExceptions);
            Assert.True(WorkResumeOf(employee.IdEmployees, nextDay).HasExceptions);
        }

        [Fact]
        public void ExpiredIdentityTicketIsRefused()
        {
            // IdentityTicketDate is stored through the Encrypt helper of TestData. The first
            // employee's date is the day before Day and the second's the day after, so only the
            // first is past for a movement on Day.
            var expired = _db.AddEmployee(set: x => x.IdentityTicketDate = Encrypt("2024-03-04"));
            var valid = _db.AddEmployee(set: x => x.IdentityTicketDate = Encrypt("2024-03-06"));

            using (SetParameters(("validateEmployeeIdentityTicketDate", "1")))
            {
                var core = _fixture.NewLogic(valid).Core;
                var refused = core.CheckMovementToAdd(expired.IdEmployees, MovementSource.Device, Day.AddHours(9));
                var accepted = core.CheckMovementToAdd(valid.IdEmployees, MovementSource.Device, Day.AddHours(9));

                Assert.False(refused.Success);
                Assert.Equal(ErrorType.EmployeeIdentityTicketDateSurpassed, refused.ErrorType);
                Assert.True(accepted.Success, accepted.ErrorMessage);
            }
        }

        [Fact]
        public void A1DatePassedOrMissingIsRefused()
        {
            // An A1 equal to Day itself already counts as passed, and an employee with no A1 at
            // all is refused with the same error; only an A1 on the day after Day is accepted.
            var expired = _db.AddEmployee(set: x => x.A1 = Day);
            var missing = _db.AddEmployee();
            var valid = _db.AddEmployee(set: x => x.A1 = Day.AddDays(1));

            using (SetParameters(("validateEmployeeA1", "1")))
            {
                var core = _fixture.NewLogic(valid).Core;
                var refused = new[] { expired, missing }.Select(x => core.CheckMovementToAdd(x.IdEmployees, MovementSource.Device, Day.AddHours(9))).ToList();
                var accepted = core.CheckMovementToAdd(valid.IdEmployees, MovementSource.Device, Day.AddHours(9));

                Assert.All(refused, x => Assert.Equal(ErrorType.EmployeeA1DateSurpassed, x.ErrorType));
                Assert.DoesNotContain(refused, x => x.Success);
                Assert.True(accepted.Success, accepted.ErrorMessage);
            }
        }

        [Fact]
        public void EmployeeWithoutAnAptitudeExamValidOnTheDayIsRefused()
        {
            var expired = _db.AddEmployee();
            var valid = _db.AddEmployee();
            var exam = new AptitudeExamDto { IdAptitudeExams = Guid.NewGuid(), Name = "Exam" };
            Assert.True(_db.AddAptitudeExamDto(exam));
            // One exam expires on Day and the other the day after. A movement at 9:00 on Day is
            // refused for the first, so an exam that expires on the day of the movement does not
            // count as valid for it.
            foreach (var (employee, expiration) in new[] { (expired, Day), (valid, Day.AddDays(1)) })
            {
                Assert.True(_db.AddAptitudeExamEmployeeDto(new AptitudeExamEmployeeDto
                {
                    IdAptitudeExam = exam.IdAptitudeExams,
                    IdEmployee = employee.IdEmployees,
                    ExameDate = Day.AddYears(-1),
                    ExpirationDate = expiration
                }));
            }

            using (SetParameters(("validateEmployeeAptitudeExams", "1")))
            {
                var core = _fixture.NewLogic(valid).Core;
                var refused = core.CheckMovementToAdd(expired.IdEmployees, MovementSource.Device, Day.AddHours(9));
                var accepted = core.CheckMovementToAdd(valid.IdEmployees, MovementSource.Device, Day.AddHours(9));

                Assert.False(refused.Success);
                Assert.Equal(ErrorType.EmployeeInvalidAptitudeExams, refused.ErrorType);
                Assert.True(accepted.Success, accepted.ErrorMessage);
            }
        }

        [Fact]
        public void PortalMovementTakesTheCurrentTimeOfTheEmployeesZone()
        {
            var employee = _db.AddEmployee();
            // gmtTime holds an IANA time zone id. Pacific/Kiritimati is fourteen hours ahead of
            // UTC, so storing the time of the wrong zone would show up as a gap of hours rather
            // than minutes.
            _db.AddEmployeeParameter(employee.IdEmployees, "gmtTime", "Pacific/Kiritimati");

            // For a Portal movement the date passed in is not kept; the stored date is expected
            // within a minute of the current time in the employee's zone, which is computed the
            // same way below.
            var result = _fixture.NewLogic(employee).Core.CheckMovementToAdd(employee.IdEmployees, MovementSource.Portal, Day.AddHours(9));

            var now = TimeZoneInfo.ConvertTimeBySystemTimeZoneId(DateTime.UtcNow, "Pacific/Kiritimati");
            Assert.True(result.Success, result.ErrorMessage);
            Assert.InRange(_db.GetMovementDto(result.Data.IdMoviments).Date, now.AddMinutes(-1), now.AddMinutes(1));
        }

        #endregion

        #region J6 zone by coordinates

        // J6 job test
        [Fact]
        public void GetZoneDtoByCoordinatesFindsTheCircleZoneAroundThePosition()
        {
            // A degree of latitude is about 111 km, so 0.0003 degrees north of the centre is about
            // 33 m, inside the 100 m circle, while 0.01 degrees is about 1.1 km, outside it; the
            // longitude stays the same in both checks.
            var employee = _db.AddEmployee();
            double lat, lon;
            var zone = AddCircleZone(out lat, out lon);
            var logic = _fixture.NewLogic(employee);

            var inside = logic.Core.GetZoneDtoByCoordinates(employee, Coordinate(lat + 0.0003), Coordinate(lon), true);
            var outside = logic.Core.GetZoneDtoByCoordinates(employee, Coordinate(lat + 0.01), Coordinate(lon), true);

            Assert.True(inside.Success, inside.ErrorMessage);
            Assert.Equal(zone.IdZones, inside.Data.IdZones);
            Assert.False(outside.Success);
            Assert.Equal(ErrorType.InvalidZone, outside.ErrorType);
        }

        [Fact]
        public void ZoneOpenAcrossMidnightHoldsTheHoursAfterMidnight()
        {
            var employee = _db.AddEmployee();
            // GetZoneDtoByCoordinates takes no time, so the zone hours are set around the current
            // clock rather than around Day.
            var now = DateTime.Now;
            double lat, lon, closedLat, closedLon;
            // open since yesterday, one minute after now's hour, until one minute after now
            AddCircleZone(out lat, out lon, now.AddMinutes(2), now.AddMinutes(1));
            // open from one minute after now until one minute before now, the next day
            AddCircleZone(out closedLat, out closedLon, now.AddMinutes(1), now.AddMinutes(-1));
            var core = _fixture.NewLogic(employee).Core;

            // Tracing with now at 10:00: the first zone runs from 10:02 across midnight to 10:01,
            // which holds 10:00. The second runs from 10:01 to 09:59 the next day, so it is closed
            // only from 09:59 to 10:01, and 10:00 falls in that gap.
            var open = core.GetZoneDtoByCoordinates(employee, Coordinate(lat), Coordinate(lon), true);
            var closed = core.GetZoneDtoByCoordinates(employee, Coordinate(closedLat), Coordinate(closedLon), true);

            Assert.True(open.Success, open.ErrorMessage);
            Assert.Equal(ErrorType.InvalidZoneHour, closed.ErrorType);
        }

        [Fact]
        public void EmployeeWhoMustBeInAZoneIsRefusedOutsideItsPolygon()
        {
            // The employee has AllowAllZones set to 0 and is linked below to this zone alone.
            // While needToBeInZoneForMovimentsBeAccepted is 1, a movement whose position lies
            // outside that zone is refused.
            var employee = _db.AddEmployee(set: x => x.AllowAllZones = 0);
            var lat = 10 + Random.NextDouble() * 50;
            var lon = 10 + Random.NextDouble() * 50;
            var zone = AddZone(new DateTime(1900, 1, 1), new DateTime(1900, 1, 1, 23, 59, 59));
            var idPolygons = Guid.NewGuid();
            // The four corners share one polygon id and go in order around a square 0.01 degrees
            // on a side. The accepted movement at +0.005 on both axes is its centre, and +0.02 of
            // latitude lies past its north edge.
            foreach (var corner in new[] { (lat, lon), (lat + 0.01, lon), (lat + 0.01, lon + 0.01), (lat, lon + 0.01) })
            {
                Assert.True(_db.AddZoneGeofenceDto(new ZoneGeofenceDto
                {
                    IdZones = zone.IdZones,
                    IdPolygons = idPolygons,
                    Type = "polygon",
                    Coordinates = Coordinate(corner.Item1) + "," + Coordinate(corner.Item2)
                }));
            }
            Assert.True(_db.AddEmployeeZoneDto(new EmployeeZoneDto { IdEmployees = employee.IdEmployees, IdZones = zone.IdZones }));
            _db.AddEmployeeParameter(employee.IdEmployees, "needToBeInZoneForMovimentsBeAccepted", "1");
            var core = _fixture.NewLogic(employee).Core;

            var inside = core.CheckMovementToAdd(employee.IdEmployees, MovementSource.Device, Day.AddHours(9), latitude: lat + 0.005, longitude: lon + 0.005);
            var outside = core.CheckMovementToAdd(employee.IdEmployees, MovementSource.Device, Day.AddHours(10), latitude: lat + 0.02, longitude: lon + 0.005);

            Assert.True(inside.Success, inside.ErrorMessage);
            // The accepted movement is stored with the zone it was found in.
            Assert.Equal(zone.IdZones, _db.GetMovementDto(inside.Data.IdMoviments).IdZones);
            Assert.False(outside.Success);
            Assert.Equal(ErrorType.NeedToBeInZoneForMovimentsBeAccepted, outside.ErrorType);
        }

        [Fact]
        public void EmployeeWhoMustBeInAZoneIsRefusedOutsideTheZonesHours()
        {
            var employee = _db.AddEmployee();
            double lat, lon;
            var now = DateTime.Now;
            // The zone opens two hours after the current time and closes an hour later, so the
            // current time lies outside its hours even though the position is exactly its centre.
            AddCircleZone(out lat, out lon, now.AddHours(2), now.AddHours(3));
            _db.AddEmployeeParameter(employee.IdEmployees, "needToBeInZoneForMovimentsBeAccepted", "1");

            var result = _fixture.NewLogic(employee).Core.CheckMovementToAdd(employee.IdEmployees, MovementSource.Device, Day.AddHours(9), latitude: lat, longitude: lon);

            Assert.False(result.Success);
            Assert.Equal(ErrorType.InvalidZoneHour, result.ErrorType);
        }

        [Fact]
        public void TaskOutsideTheEmployeesZoneIsRefused()
        {
            var employee = _db.AddEmployee();
            var taskOfZone = _db.AddTask();
            var otherTask = _db.AddTask();
            double lat, lon;
            var zone = AddCircleZone(out lat, out lon);
            // The zone is linked only to the first task. From the zone's centre, a movement with
            // that task's code is accepted and one with the other task's code is refused with
            // TaskNotInZone.
            Assert.True(_db.AddZoneTaskManagementDto(new ZoneTaskManagementDto { IdZones = zone.IdZones, IdTaskManagement = taskOfZone.IdTaskManagement }));
            _db.AddEmployeeParameter(employee.IdEmployees, "needToBeInZoneForMovimentsBeAccepted", "1");
            var core = _fixture.NewLogic(employee).Core;

            var accepted = core.CheckMovementToAdd(employee.IdEmployees, MovementSource.Device, Day.AddHours(9), workCode: taskOfZone.Code, latitude: lat, longitude: lon);
            var refused = core.CheckMovementToAdd(employee.IdEmployees, MovementSource.Device, Day.AddHours(10), workCode: otherTask.Code, latitude: lat, longitude: lon);

            Assert.True(accepted.Success, accepted.ErrorMessage);
            Assert.False(refused.Success);
            Assert.Equal(ErrorType.TaskNotInZone, refused.ErrorType);
        }

        #endregion

        #region J7 schedule of a day or of a movement

        // J7 job test
        [Fact]
        public void GetScheduleFromDateGivesTheProfilesScheduleOnTheDay()
        {
            var employee = _db.AddEmployee();
            // The day starts at 6, entry is 9, exit is 18, the window runs 8 to 20 and the break
            // 13 to 14. Asked at 15:00, the day runs from 06:00 to 05:59:59 the next day, and the
            // expected 8 hours are the 9 from entry to exit less the one-hour break.
            var schedule = _db.AddSchedule(6, 9, 18, 8, 20, breakFrom: 13, breakTo: 14);
            _db.GiveSchedule(employee.IdEmployees, schedule.IdSchedules, Day);
            var logic = _fixture.NewLogic(employee);

            var scheduleDto = logic.Core.GetScheduleFromDate(employee.IdEmployees, Day.AddHours(15));

            Assert.True(scheduleDto.EmployeeHasSchedule);
            Assert.Equal(schedule.IdSchedules, scheduleDto.IdSchedules);
            Assert.Equal(Day, scheduleDto.Date);
            Assert.Equal(Day.AddHours(6), scheduleDto.StartOfDay);
            Assert.Equal(Day.AddDays(1).AddHours(6).AddSeconds(-1), scheduleDto.EndOfDay);
            Assert.Equal(Day.AddHours(9), scheduleDto.EntryHourDate);
            Assert.Equal(Day.AddHours(18), scheduleDto.ExitHourDate);
            Assert.Equal(Day.AddHours(8), scheduleDto.StartEntryHourDate);
            Assert.Equal(Day.AddHours(20), scheduleDto.StopExitHourDate);
            var breakDto = Assert.Single(scheduleDto.BreaksList);
            Assert.Equal(Day.AddHours(13), breakDto.StartEntryHourDate);
            Assert.Equal(Day.AddHours(14), breakDto.StopExitHourDate);
            Assert.Equal(TimeSpan.FromHours(8), scheduleDto.TsExpectedWorkHours);
        }

        [Fact]
        public void MovementAfterMidnightBelongsToTheNightShiftThatStartedTheDayBefore()
        {
            var employee = _db.AddEmployee();
            // The night shift's day starts at 18, entry is 22, exit is 6, and the window runs 21
            // to 7. Exit and latest exit come earlier than entry, so they fall on the next
            // calendar day, and a movement at 03:00 after midnight lies inside the shift that
            // started on Day.
            var nightShift = _db.AddSchedule(18, 22, 6, 21, 7);
            _db.GiveSchedule(employee.IdEmployees, nightShift.IdSchedules, Day);
            var logic = _fixture.NewLogic(employee);

            var scheduleDto = logic.Core.GetScheduleFromMovementDate(employee.IdEmployees, Day.AddDays(1).AddHours(3));

            Assert.True(scheduleDto.EmployeeHasSchedule);
            Assert.Equal(Day, scheduleDto.Date);
            Assert.Equal(Day.AddHours(22), scheduleDto.EntryHourDate);
            Assert.Equal(Day.AddDays(1).AddHours(6), scheduleDto.ExitHourDate);
            Assert.Equal(Day.AddDays(1).AddHours(7), scheduleDto.StopExitHourDate);
        }

        [Fact]
        public void ScheduleChangeReplacesTheDaysScheduleAndADayWithoutOneHasNone()
        {
            var employee = _db.AddEmployee();
            // The regular schedule is given for Day and the day after. A schedule change row swaps
            // the day after to the 14-to-22 schedule, and the day after that has no schedule at
            // all.
            var regular = _db.AddSchedule(0, 9, 18, 8, 19);
            var changed = _db.AddSchedule(0, 14, 22, 13, 23);
            _db.GiveSchedule(employee.IdEmployees, regular.IdSchedules, Day, Day.AddDays(1));
            // Date and the Year, Month and Day fields all name the same day; Day.Day + 1 stays in
            // the same month because the fixed day is early in its month.
            Assert.True(_db.AddScheduleChangeDto(new ScheduleChangeDto
            {
                IdEmployee = employee.IdEmployees,
                Date = Day.AddDays(1),
                Year = Day.Year,
                Month = Day.Month,
                Day = Day.Day + 1,
                IdScheduleBefore = regular.IdSchedules,
                IdScheduleAfter = changed.IdSchedules,
                Status = 1
            }));
            var logic = _fixture.NewLogic(employee);

            var changedDay = logic.Core.GetScheduleFromDate(employee.IdEmployees, Day.AddDays(1));
            var dayWithout = logic.Core.GetScheduleFromDate(employee.IdEmployees, Day.AddDays(2));

            Assert.Equal(regular.IdSchedules, logic.Core.GetScheduleFromDate(employee.IdEmployees, Day).IdSchedules);
            Assert.Equal(changed.IdSchedules, changedDay.IdSchedules);
            Assert.Equal(Day.AddDays(1).AddHours(14), changedDay.EntryHourDate);
            Assert.False(dayWithout.EmployeeHasSchedule);
            // A day with no schedule starts at midnight.
            Assert.Equal(Day.AddDays(2), dayWithout.StartOfDay);
        }

        [Fact]
        public void EachScheduleDayEndsWhereTheNextDayStarts()
        {
            var employee = _db.AddEmployee();
            // The evening schedule's day starts at 18 and the early schedule's at 5. The early one
            // is given from the day after Day, while Day gets the evening one only through a
            // schedule change that names no schedule before it.
            var evening = _db.AddSchedule(18, 19, 23, 18, 23);
            var early = _db.AddSchedule(5, 8, 12, 7, 13);
            _db.GiveSchedule(employee.IdEmployees, early.IdSchedules, Day.AddDays(1), Day.AddDays(3));
            Assert.True(_db.AddScheduleChangeDto(new ScheduleChangeDto
            {
                IdEmployee = employee.IdEmployees, Date = Day, Year = Day.Year, Month = Day.Month, Day = Day.Day, IdScheduleAfter = evening.IdSchedules, Status = 1
            }));
            var core = _fixture.NewLogic(employee).Core;

            // the day that starts at 18:00 ends where the next one starts at 05:00
            Assert.Equal(Day.AddDays(1), core.GetScheduleFromMovementDate(employee.IdEmployees, Day.AddDays(1).AddHours(9)).Date);
            // Day ends one second before 05:00 the next day, where the early schedule's day
            // begins, rather than 24 hours after its own 18:00 start.
            Assert.Equal(Day.AddDays(1).AddHours(5).AddSeconds(-1), core.GetScheduleFromDate(employee.IdEmployees, Day).EndOfDay);
            // a day without a schedule runs to the start of the next day
            var withoutSchedule = core.GetScheduleFromMovementDate(employee.IdEmployees, Day.AddDays(3).AddHours(3));
            Assert.Equal(Day.AddDays(2), withoutSchedule.Date);
            Assert.False(withoutSchedule.EmployeeHasSchedule);
        }

        [Fact]
        public void NightShiftKeepsItsExitWhenTheNextDayStartsEarlier()
        {
            var employee = _db.AddEmployee();
            // The night shift on Day exits at 06:00 the next day with a latest exit of 07:00,
            // while the next day's schedule starts its day at 05:00, so the two days overlap from
            // 05:00 to 07:00.
            var night = _db.AddSchedule(18, 22, 6, 21, 7);
            var next = _db.AddSchedule(5, 9, 18, 8, 20);
            _db.GiveSchedule(employee.IdEmployees, next.IdSchedules, Day.AddDays(1));
            Assert.True(_db.AddScheduleChangeDto(new ScheduleChangeDto
            {
                IdEmployee = employee.IdEmployees, Date = Day, Year = Day.Year, Month = Day.Month, Day = Day.Day, IdScheduleAfter = night.IdSchedules, Status = 1
            }));

            using (SetParameters(("automaticRecalcData", "1")))
            {
                var core = _fixture.NewLogic(employee).Core;
                core.CheckMovementToAdd(employee.IdEmployees, MovementSource.Device, Day.AddHours(22));
                var exit = core.CheckMovementToAdd(employee.IdEmployees, MovementSource.Device, Day.AddDays(1).AddHours(6));

                // Inside that overlap the 06:00 movement is still expected to close the night
                // shift: it is stored as an exit of work, and Day's resume has no exceptions. A
                // movement at 09:00 still belongs to the next day.
                Assert.Equal(Oids.idMovimentsTypeExitWork, _db.GetMovementDto(exit.Data.IdMoviments).MovimentType);
                Assert.False(WorkResumeOf(employee.IdEmployees, Day).HasExceptions);
                Assert.Equal(Day.AddDays(1), core.GetScheduleFromMovementDate(employee.IdEmployees, Day.AddDays(1).AddHours(9)).Date);
            }
        }

        #endregion

        #region J8 day lock

        // J8 job test
        [Fact]
        public void CheckIfDayIsLockedForAClosedDay()
        {
            // Closed locks only the day it is set on: 10:00 on Day is locked and 10:00 the next
            // day is not.
            var employee = _db.AddEmployee();
            _db.AddWorkResume(employee.IdEmployees, Day, w => w.Closed = true);
            var logic = _fixture.NewLogic(employee);

            Assert.True(logic.Core.CheckIfDayIsLocked(null, employee.IdEmployees, Day.AddHours(10)));
            Assert.False(logic.Core.CheckIfDayIsLocked(null, employee.IdEmployees, Day.AddDays(1).AddHours(10)));
        }

        [Fact]
        public void DayClosedToEmployeesIsLockedOnlyForTheEmployeeOfTheSession()
        {
            // The manager is just another employee with no superior link. A day ClosedToEmployees
            // is locked when the Logic acts as the employee themselves, and not when it acts as
            // someone else.
            var employee = _db.AddEmployee();
            var manager = _db.AddEmployee();
            _db.AddWorkResume(employee.IdEmployees, Day, w => w.ClosedToEmployees = true);

            Assert.True(_fixture.NewLogic(employee).Core.CheckIfDayIsLocked(null, employee.IdEmployees, Day));
            Assert.False(_fixture.NewLogic(manager).Core.CheckIfDayIsLocked(null, employee.IdEmployees, Day));
        }

        #endregion

        #region Rows

        /// <summary>
        /// A random number in the name keeps zones from different tests and runs apart; the hours
        /// are passed in as dates.
        /// </summary>
        private ZoneDto AddZone(DateTime startHour, DateTime endHour)
        {
            var zone = new ZoneDto { IdZones = Guid.NewGuid(), Name = "Zone " + Random.Next(), StartHour = startHour, EndHour = endHour };
            Assert.True(_db.AddZoneDto(zone));
            return zone;
        }

        /// <summary>
        /// A zone open all day (or in the hours given) whose circle of 100 m lies where no other test's zone does.
        /// </summary>
        private ZoneDto AddCircleZone(out double lat, out double lon, DateTime? startHour = null, DateTime? endHour = null)
        {
            // Latitude and longitude are each drawn between 10 and 60 degrees. The default hours
            // run from 00:00 to 23:59:59, and the circle of radius 100 is centred on the drawn
            // point.
            lat = 10 + Random.NextDouble() * 50;
            lon = 10 + Random.NextDouble() * 50;
            var zone = AddZone(startHour ?? new DateTime(1900, 1, 1), endHour ?? new DateTime(1900, 1, 1, 23, 59, 59));
            Assert.True(_db.AddZoneGeofenceDto(new ZoneGeofenceDto
            {
                IdZones = zone.IdZones,
                IdPolygons = Guid.NewGuid(),
                Type = "circle",
                Radius = 100,
                Coordinates = Coordinate(lat) + "," + Coordinate(lon)
            }));
            return zone;
        }

        private static string Coordinate(double value)
        {
            // Six decimals written with the invariant culture always use '.' as the decimal point,
            // whatever the machine's culture. That matters because the geofence string joins
            // latitude and longitude with a comma, and six decimals of a degree is about a tenth
            // of a metre.
            return value.ToString("0.000000", System.Globalization.CultureInfo.InvariantCulture);
        }

        private WorkResumeDto WorkResumeOf(Guid idEmployee, DateTime day)
        {
            // The range runs from midnight to 23:59:59 of the same day. Single throws unless
            // exactly one resume exists, so a day that was never recalculated fails the test here.
            return _db.GetWorkResumeListDto(new List<Guid> { idEmployee }, day, day.AddDays(1).AddSeconds(-1)).Single();
        }

        private List<MovementDto> MovementsOf(Guid idEmployee)
        {
            // The window runs from the day before Day to two days after, wide enough to catch any
            // movement filed around Day.
            return _db.GetMovementListDto(new List<Guid> { idEmployee }, Day.AddDays(-1), Day.AddDays(2), false);
        }

        /// <summary>
        /// Sets system parameters (rows of Parameters by name) until disposed, then puts their values back.
        /// </summary>
        private IDisposable SetParameters(params (string Name, string Value)[] values)
        {
            // Each copy is taken before its row is changed, because the row object is then given
            // the new value and saved; without the copy, the restore would write the new value
            // back.
            var previous = new List<ParameterDto>();
            foreach (var value in values)
            {
                // The name match ignores case, and Single throws if the parameter row is missing
                // or appears twice, so a test cannot silently run with a parameter that does not
                // exist.
                var row = _db.GetAllParameterDto().Single(x => string.Equals(x.Name, value.Name, StringComparison.OrdinalIgnoreCase));
                previous.Add(new ParameterDto { IdParameters = row.IdParameters, Name = row.Name, Value = row.Value, DefaultValue = row.DefaultValue, CreatedAt = row.CreatedAt });
                row.Value = value.Value;
                Assert.True(_db.UpdateParameterDto(row));
            }

            // The old values are written back only when the using block disposes the returned
            // object.
            return new Restore(() => previous.ForEach(row => _db.UpdateParameterDto(row)));
        }

        /// <summary>
        /// Wraps an action so that leaving a using block runs it; the action runs each time Dispose
        /// is called.
        /// </summary>
        private sealed class Restore : IDisposable
        {
            private readonly Action _action;

            public Restore(Action action)
            {
                _action = action;
            }

            public void Dispose()
            {
                _action();
            }
        }

        #endregion
    }
}
