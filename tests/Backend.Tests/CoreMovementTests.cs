using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using time.track.logic;
using time.track.logic.Dtos;
using time.track.utils.Enums;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// J5 to J8 through Logic and Core: registering a movement with the rules it checks, the zone of a position,
    /// the schedule of a day or of a movement, the day lock.
    /// </summary>
    [Collection("Database")]
    public class CoreMovementTests
    {
        private static readonly Random Random = new Random();
        private static readonly DateTime Day = new DateTime(2024, 3, 5);

        private readonly DatabaseFixture _fixture;

        public CoreMovementTests(DatabaseFixture fixture)
        {
            _fixture = fixture;
        }

        #region Jobs

        [Fact]
        public void CheckMovementToAddStoresTheMovement()
        {
            var employee = AddEmployee();
            var logic = NewLogic(employee);

            var result = logic.Core.CheckMovementToAdd(employee.Employee.IdEmployees, MovementSource.Device, Day.AddHours(9));

            Assert.True(result.Success, result.ErrorMessage);
            var stored = _fixture.Database.GetMovementDto(result.Data.IdMoviments);
            Assert.Equal(employee.Employee.IdEmployees, stored.IdEmployee);
            Assert.Equal(Day.AddHours(9), stored.Date);
            Assert.Equal(Oids.idMovimentsTypeEntryWork, stored.MovimentType);
            Assert.True(stored.Approved);
        }

        [Fact]
        public void GetZoneDtoByCoordinatesFindsTheCircleZoneAroundThePosition()
        {
            var employee = AddEmployee();
            double lat, lon;
            var zone = AddCircleZone(out lat, out lon);
            var logic = NewLogic(employee);

            var inside = logic.Core.GetZoneDtoByCoordinates(employee.Employee, Coordinate(lat + 0.0003), Coordinate(lon), true);
            var outside = logic.Core.GetZoneDtoByCoordinates(employee.Employee, Coordinate(lat + 0.01), Coordinate(lon), true);

            Assert.True(inside.Success, inside.ErrorMessage);
            Assert.Equal(zone.IdZones, inside.Data.IdZones);
            Assert.False(outside.Success);
            Assert.Equal(ErrorType.InvalidZone, outside.ErrorType);
        }

        [Fact]
        public void GetScheduleFromDateGivesTheProfilesScheduleOnTheDay()
        {
            var employee = AddEmployee();
            var schedule = AddSchedule(6, 9, 18, 8, 20, breakFrom: 13, breakTo: 14);
            GiveSchedule(employee.Employee.IdEmployees, schedule.IdSchedules, Day);
            var logic = NewLogic(employee);

            var scheduleDto = logic.Core.GetScheduleFromDate(employee.Employee.IdEmployees, Day.AddHours(15));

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
        public void CheckIfDayIsLockedForAClosedDay()
        {
            var employee = AddEmployee();
            AddWorkResume(employee.Employee.IdEmployees, Day, closed: true, closedToEmployees: false);
            var logic = NewLogic(employee);

            Assert.True(logic.Core.CheckIfDayIsLocked(null, employee.Employee.IdEmployees, Day.AddHours(10)));
            Assert.False(logic.Core.CheckIfDayIsLocked(null, employee.Employee.IdEmployees, Day.AddDays(1).AddHours(10)));
        }

        #endregion

        #region Schedules and day locks

        [Fact]
        public void MovementAfterMidnightBelongsToTheNightShiftThatStartedTheDayBefore()
        {
            var employee = AddEmployee();
            var nightShift = AddSchedule(18, 22, 6, 21, 7);
            GiveSchedule(employee.Employee.IdEmployees, nightShift.IdSchedules, Day);
            var logic = NewLogic(employee);

            var scheduleDto = logic.Core.GetScheduleFromMovementDate(employee.Employee.IdEmployees, Day.AddDays(1).AddHours(3));

            Assert.True(scheduleDto.EmployeeHasSchedule);
            Assert.Equal(Day, scheduleDto.Date);
            Assert.Equal(Day.AddHours(22), scheduleDto.EntryHourDate);
            Assert.Equal(Day.AddDays(1).AddHours(6), scheduleDto.ExitHourDate);
            Assert.Equal(Day.AddDays(1).AddHours(7), scheduleDto.StopExitHourDate);
        }

        [Fact]
        public void ScheduleChangeReplacesTheDaysScheduleAndADayWithoutOneHasNone()
        {
            var employee = AddEmployee();
            var regular = AddSchedule(0, 9, 18, 8, 19);
            var changed = AddSchedule(0, 14, 22, 13, 23);
            GiveSchedule(employee.Employee.IdEmployees, regular.IdSchedules, Day, Day.AddDays(1));
            Assert.True(_fixture.Database.AddScheduleChangeDto(new ScheduleChangeDto
            {
                IdEmployee = employee.Employee.IdEmployees,
                Date = Day.AddDays(1),
                Year = Day.Year,
                Month = Day.Month,
                Day = Day.Day + 1,
                IdScheduleBefore = regular.IdSchedules,
                IdScheduleAfter = changed.IdSchedules,
                Status = 1
            }));
            var logic = NewLogic(employee);

            var changedDay = logic.Core.GetScheduleFromDate(employee.Employee.IdEmployees, Day.AddDays(1));
            var dayWithout = logic.Core.GetScheduleFromDate(employee.Employee.IdEmployees, Day.AddDays(2));

            Assert.Equal(regular.IdSchedules, logic.Core.GetScheduleFromDate(employee.Employee.IdEmployees, Day).IdSchedules);
            Assert.Equal(changed.IdSchedules, changedDay.IdSchedules);
            Assert.Equal(Day.AddDays(1).AddHours(14), changedDay.EntryHourDate);
            Assert.False(dayWithout.EmployeeHasSchedule);
            Assert.Equal(Day.AddDays(2), dayWithout.StartOfDay);
        }

        [Fact]
        public void DayClosedToEmployeesIsLockedOnlyForTheEmployeeOfTheSession()
        {
            var employee = AddEmployee();
            var manager = AddEmployee();
            AddWorkResume(employee.Employee.IdEmployees, Day, closed: false, closedToEmployees: true);

            Assert.True(NewLogic(employee).Core.CheckIfDayIsLocked(null, employee.Employee.IdEmployees, Day));
            Assert.False(NewLogic(manager).Core.CheckIfDayIsLocked(null, employee.Employee.IdEmployees, Day));
        }

        #endregion

        #region CheckMovementToAdd rules

        [Fact]
        public void UnknownEmployeeIsRefused()
        {
            var employee = AddEmployee();

            var result = NewLogic(employee).Core.CheckMovementToAdd(Guid.NewGuid(), MovementSource.Device, Day.AddHours(9));

            Assert.False(result.Success);
            Assert.Equal(ErrorType.EmployeeNotFound, result.ErrorType);
        }

        [Fact]
        public void MovementOnALockedDayIsRefused()
        {
            var employee = AddEmployee();
            AddWorkResume(employee.Employee.IdEmployees, Day, closed: true, closedToEmployees: false);

            var result = NewLogic(employee).Core.CheckMovementToAdd(employee.Employee.IdEmployees, MovementSource.Device, Day.AddHours(9));

            Assert.False(result.Success);
            Assert.Equal(ErrorType.LockedDay, result.ErrorType);
            Assert.Empty(MovementsOf(employee.Employee.IdEmployees));
        }

        [Fact]
        public void DisabledEmployeeIsRefusedWhenTheParameterAsksForIt()
        {
            var employee = AddEmployee(enable: false);

            using (SetParameters(("validateEmployeeEnable", "1")))
            {
                var result = NewLogic(employee).Core.CheckMovementToAdd(employee.Employee.IdEmployees, MovementSource.Device, Day.AddHours(9));

                Assert.False(result.Success);
                Assert.Equal(ErrorType.EmployeeDisabled, result.ErrorType);
            }
        }

        [Fact]
        public void SecondMovementWithinTheGracePeriodIsRefused()
        {
            var employee = AddEmployee();

            using (SetParameters(("timeBetweenMovs", "5")))
            {
                var core = NewLogic(employee).Core;
                Assert.True(core.CheckMovementToAdd(employee.Employee.IdEmployees, MovementSource.Device, Day.AddHours(9)).Success);

                var tooSoon = core.CheckMovementToAdd(employee.Employee.IdEmployees, MovementSource.Device, Day.AddHours(9).AddMinutes(3));
                var later = core.CheckMovementToAdd(employee.Employee.IdEmployees, MovementSource.Device, Day.AddHours(9).AddMinutes(10));

                Assert.False(tooSoon.Success);
                Assert.Equal(ErrorType.ExistMovementWithinGracePeriod, tooSoon.ErrorType);
                Assert.True(later.Success, later.ErrorMessage);
            }
        }

        [Fact]
        public void WorkCodeTurnsEntryAndExitIntoTaskStartAndStop()
        {
            var employee = AddEmployee();
            var task = AddTask();
            var core = NewLogic(employee).Core;

            var start = core.CheckMovementToAdd(employee.Employee.IdEmployees, MovementSource.Device, Day.AddHours(9), Oids.idMovimentsTypeEntryWork, workCode: task.Code);
            var stop = core.CheckMovementToAdd(employee.Employee.IdEmployees, MovementSource.Device, Day.AddHours(12), Oids.idMovimentsTypeExitWork, workCode: task.Code);

            Assert.True(start.Success, start.ErrorMessage);
            Assert.True(stop.Success, stop.ErrorMessage);
            var storedStart = _fixture.Database.GetMovementDto(start.Data.IdMoviments);
            var storedStop = _fixture.Database.GetMovementDto(stop.Data.IdMoviments);
            Assert.Equal(Oids.idMovimentsTypeTaskStart, storedStart.MovimentType);
            Assert.Equal(Oids.idMovimentsTypeTaskStop, storedStop.MovimentType);
            Assert.Equal(task.IdTaskManagement, storedStart.IdTaskManagement);
        }

        [Fact]
        public void TaskTypesWithoutAWorkCodeBecomeEntryAndExitOfWork()
        {
            var employee = AddEmployee();
            var core = NewLogic(employee).Core;

            var start = core.CheckMovementToAdd(employee.Employee.IdEmployees, MovementSource.Device, Day.AddHours(9), Oids.idMovimentsTypeTaskStart, manuallyClassified: true);
            var stop = core.CheckMovementToAdd(employee.Employee.IdEmployees, MovementSource.Device, Day.AddHours(17), Oids.idMovimentsTypeTaskStop, manuallyClassified: true);

            Assert.Equal(Oids.idMovimentsTypeEntryWork, _fixture.Database.GetMovementDto(start.Data.IdMoviments).MovimentType);
            Assert.Equal(Oids.idMovimentsTypeExitWork, _fixture.Database.GetMovementDto(stop.Data.IdMoviments).MovimentType);
        }

        [Fact]
        public void UnknownWorkCodeIsRefused()
        {
            var employee = AddEmployee();

            var result = NewLogic(employee).Core.CheckMovementToAdd(employee.Employee.IdEmployees, MovementSource.Device, Day.AddHours(9), workCode: "X" + Random.Next(100000, 999999));

            Assert.False(result.Success);
            Assert.Equal(ErrorType.TaskNotFound, result.ErrorType);
        }

        [Fact]
        public void DeviceMovementsAreClassifiedByTheirOrderInTheDay()
        {
            var employee = AddEmployee();
            var core = NewLogic(employee).Core;

            var ids = new[] { 9, 13, 14, 18 }
                .Select(hour => core.CheckMovementToAdd(employee.Employee.IdEmployees, MovementSource.Device, Day.AddHours(hour)).Data.IdMoviments)
                .ToList();

            Assert.Equal(
                new Guid?[] { Oids.idMovimentsTypeEntryWork, Oids.idMovimentsTypeExitForBreak, Oids.idMovimentsTypeEntryAfterBreak, Oids.idMovimentsTypeExitWork },
                ids.Select(id => _fixture.Database.GetMovementDto(id).MovimentType).ToArray());
        }

        [Fact]
        public void ManualMovementOfTheEmployeeWaitsForApproval()
        {
            var employee = AddEmployee();

            var result = NewLogic(employee).Core.CheckMovementToAdd(employee.Employee.IdEmployees, MovementSource.PortalRequest, Day.AddHours(9));

            Assert.True(result.Success, result.ErrorMessage);
            Assert.False(_fixture.Database.GetMovementDto(result.Data.IdMoviments).Approved);
            var approval = _fixture.Database.GetApprovalDtoByIdGeneral(result.Data.IdMoviments);
            Assert.Equal("moviments", approval.TypeOfApproval);
            Assert.Equal(0, approval.LevelOfApproval);
            Assert.NotNull(_fixture.Database.GetTrackingRequestDtoByIdGeneral(result.Data.IdMoviments));
        }

        [Fact]
        public void ManualMovementMadeByASuperiorIsApproved()
        {
            var employee = AddEmployee();
            var superior = AddEmployee();
            AddSuperior(employee.Employee.IdEmployees, superior.Employee.IdEmployees, 1);

            var result = NewLogic(superior).Core.CheckMovementToAdd(employee.Employee.IdEmployees, MovementSource.PortalRequest, Day.AddHours(9));

            Assert.True(result.Success, result.ErrorMessage);
            Assert.True(_fixture.Database.GetMovementDto(result.Data.IdMoviments).Approved);
            Assert.Null(_fixture.Database.GetApprovalDtoByIdGeneral(result.Data.IdMoviments));
            Assert.Null(_fixture.Database.GetTrackingRequestDtoByIdGeneral(result.Data.IdMoviments));
        }

        [Fact]
        public void ManualMovementApprovedByLevelsWaitsForTheHigherLevel()
        {
            var employee = AddEmployee();
            var firstLevel = AddEmployee();
            var secondLevel = AddEmployee();
            AddSuperior(employee.Employee.IdEmployees, firstLevel.Employee.IdEmployees, 1);
            AddSuperior(employee.Employee.IdEmployees, secondLevel.Employee.IdEmployees, 2);

            using (SetParameters(("approvalByLevels", "1"), ("approvalByLevelsMoviments", "1")))
            {
                var result = NewLogic(firstLevel).Core.CheckMovementToAdd(employee.Employee.IdEmployees, MovementSource.PortalRequest, Day.AddHours(9));

                Assert.True(result.Success, result.ErrorMessage);
                Assert.False(_fixture.Database.GetMovementDto(result.Data.IdMoviments).Approved);
                Assert.Equal(1, _fixture.Database.GetApprovalDtoByIdGeneral(result.Data.IdMoviments).LevelOfApproval);
            }
        }

        [Fact]
        public void PortalMobileAndOfflineMovementsNeedTheEmployeesPermission()
        {
            var allowed = AddEmployee();
            var noPortal = AddEmployee();
            var noMobile = AddEmployee();
            var noOffline = AddEmployee();
            AddEmployeeParameter(noPortal.Employee.IdEmployees, "allowPortalMovement", "0");
            AddEmployeeParameter(noMobile.Employee.IdEmployees, "allowMobileMovement", "0");
            AddEmployeeParameter(noOffline.Employee.IdEmployees, "allowOfflineMovements", "0");
            var core = NewLogic(allowed).Core;

            var portal = core.CheckMovementToAdd(allowed.Employee.IdEmployees, MovementSource.Portal, Day.AddHours(9));
            var portalRefused = core.CheckMovementToAdd(noPortal.Employee.IdEmployees, MovementSource.Portal, Day.AddHours(9));
            var mobileRefused = core.CheckMovementToAdd(noMobile.Employee.IdEmployees, MovementSource.APP, Day.AddHours(9));
            var offlineRefused = core.CheckMovementToAdd(noOffline.Employee.IdEmployees, MovementSource.APPOffline, Day.AddHours(9));

            Assert.True(portal.Success, portal.ErrorMessage);
            Assert.Equal(ErrorType.PortalMovementNotPermitted, portalRefused.ErrorType);
            Assert.Equal(ErrorType.MobileMovementNotPermitted, mobileRefused.ErrorType);
            Assert.Equal(ErrorType.NotPermittedOfflineMovements, offlineRefused.ErrorType);
            Assert.False(portalRefused.Success || mobileRefused.Success || offlineRefused.Success);
        }

        [Fact]
        public void EmployeeWhoMustBeInAZoneIsRefusedOutsideItsPolygon()
        {
            var employee = AddEmployee(allowAllZones: 0);
            var lat = 10 + Random.NextDouble() * 50;
            var lon = 10 + Random.NextDouble() * 50;
            var zone = AddZone(new DateTime(1900, 1, 1), new DateTime(1900, 1, 1, 23, 59, 59));
            var idPolygons = Guid.NewGuid();
            foreach (var corner in new[] { (lat, lon), (lat + 0.01, lon), (lat + 0.01, lon + 0.01), (lat, lon + 0.01) })
            {
                Assert.True(_fixture.Database.AddZoneGeofenceDto(new ZoneGeofenceDto
                {
                    IdZones = zone.IdZones,
                    IdPolygons = idPolygons,
                    Type = "polygon",
                    Coordinates = Coordinate(corner.Item1) + "," + Coordinate(corner.Item2)
                }));
            }
            Assert.True(_fixture.Database.AddEmployeeZoneDto(new EmployeeZoneDto { IdEmployees = employee.Employee.IdEmployees, IdZones = zone.IdZones }));
            AddEmployeeParameter(employee.Employee.IdEmployees, "needToBeInZoneForMovimentsBeAccepted", "1");
            var core = NewLogic(employee).Core;

            var inside = core.CheckMovementToAdd(employee.Employee.IdEmployees, MovementSource.Device, Day.AddHours(9), latitude: lat + 0.005, longitude: lon + 0.005);
            var outside = core.CheckMovementToAdd(employee.Employee.IdEmployees, MovementSource.Device, Day.AddHours(10), latitude: lat + 0.02, longitude: lon + 0.005);

            Assert.True(inside.Success, inside.ErrorMessage);
            Assert.Equal(zone.IdZones, _fixture.Database.GetMovementDto(inside.Data.IdMoviments).IdZones);
            Assert.False(outside.Success);
            Assert.Equal(ErrorType.NeedToBeInZoneForMovimentsBeAccepted, outside.ErrorType);
        }

        [Fact]
        public void EmployeeWhoMustBeInAZoneIsRefusedOutsideTheZonesHours()
        {
            var employee = AddEmployee();
            double lat, lon;
            var now = DateTime.Now;
            AddCircleZone(out lat, out lon, now.AddHours(2), now.AddHours(3));
            AddEmployeeParameter(employee.Employee.IdEmployees, "needToBeInZoneForMovimentsBeAccepted", "1");

            var result = NewLogic(employee).Core.CheckMovementToAdd(employee.Employee.IdEmployees, MovementSource.Device, Day.AddHours(9), latitude: lat, longitude: lon);

            Assert.False(result.Success);
            Assert.Equal(ErrorType.InvalidZoneHour, result.ErrorType);
        }

        [Fact]
        public void TaskOutsideTheEmployeesZoneIsRefused()
        {
            var employee = AddEmployee();
            var taskOfZone = AddTask();
            var otherTask = AddTask();
            double lat, lon;
            var zone = AddCircleZone(out lat, out lon);
            Assert.True(_fixture.Database.AddZoneTaskManagementDto(new ZoneTaskManagementDto { IdZones = zone.IdZones, IdTaskManagement = taskOfZone.IdTaskManagement }));
            AddEmployeeParameter(employee.Employee.IdEmployees, "needToBeInZoneForMovimentsBeAccepted", "1");
            var core = NewLogic(employee).Core;

            var accepted = core.CheckMovementToAdd(employee.Employee.IdEmployees, MovementSource.Device, Day.AddHours(9), workCode: taskOfZone.Code, latitude: lat, longitude: lon);
            var refused = core.CheckMovementToAdd(employee.Employee.IdEmployees, MovementSource.Device, Day.AddHours(10), workCode: otherTask.Code, latitude: lat, longitude: lon);

            Assert.True(accepted.Success, accepted.ErrorMessage);
            Assert.False(refused.Success);
            Assert.Equal(ErrorType.TaskNotInZone, refused.ErrorType);
        }

        [Fact]
        public void MovementOutsideTheScheduleWaitsForApprovalWhenTheEmployeeRequiresIt()
        {
            var employee = AddEmployee();
            var schedule = AddSchedule(0, 9, 18, 8, 19);
            GiveSchedule(employee.Employee.IdEmployees, schedule.IdSchedules, Day);
            AddEmployeeParameter(employee.Employee.IdEmployees, "requiredApprovalMovementsOutsideSchedule", "1");
            var core = NewLogic(employee).Core;

            var early = core.CheckMovementToAdd(employee.Employee.IdEmployees, MovementSource.Device, Day.AddHours(7));
            var onTime = core.CheckMovementToAdd(employee.Employee.IdEmployees, MovementSource.Device, Day.AddHours(9));

            Assert.False(_fixture.Database.GetMovementDto(early.Data.IdMoviments).Approved);
            Assert.True(_fixture.Database.GetMovementDto(onTime.Data.IdMoviments).Approved);
        }

        [Fact]
        public void MovementOfAPastDayRecalculatesItsWorkResume()
        {
            var employee = AddEmployee();
            var schedule = AddSchedule(0, 9, 17, 8, 20, breakFrom: 12, breakTo: 13);
            GiveSchedule(employee.Employee.IdEmployees, schedule.IdSchedules, Day);

            using (SetParameters(("automaticRecalcData", "1")))
            {
                var core = NewLogic(employee).Core;

                core.CheckMovementToAdd(employee.Employee.IdEmployees, MovementSource.Device, Day.AddHours(8));
                var afterEntry = WorkResumeOf(employee.Employee.IdEmployees, Day);
                core.CheckMovementToAdd(employee.Employee.IdEmployees, MovementSource.Device, Day.AddHours(18));
                var afterExit = WorkResumeOf(employee.Employee.IdEmployees, Day);

                Assert.True(afterEntry.HasExceptions);
                Assert.False(afterExit.HasExceptions);
                Assert.False(afterExit.Fault);
                Assert.Equal(schedule.IdSchedules, afterExit.IdSchedule);
                Assert.Equal(TimeSpan.FromHours(3), afterExit.ExtraHours.Value.TimeOfDay);
            }
        }

        #endregion

        #region CheckMovementToAdd: employee documents and local time

        [Fact]
        public void ExpiredIdentityTicketIsRefused()
        {
            var expired = AddEmployee(set: x => x.IdentityTicketDate = Encrypt("2024-03-04"));
            var valid = AddEmployee(set: x => x.IdentityTicketDate = Encrypt("2024-03-06"));

            using (SetParameters(("validateEmployeeIdentityTicketDate", "1")))
            {
                var core = NewLogic(valid).Core;
                var refused = core.CheckMovementToAdd(expired.Employee.IdEmployees, MovementSource.Device, Day.AddHours(9));
                var accepted = core.CheckMovementToAdd(valid.Employee.IdEmployees, MovementSource.Device, Day.AddHours(9));

                Assert.False(refused.Success);
                Assert.Equal(ErrorType.EmployeeIdentityTicketDateSurpassed, refused.ErrorType);
                Assert.True(accepted.Success, accepted.ErrorMessage);
            }
        }

        [Fact]
        public void A1DatePassedOrMissingIsRefused()
        {
            var expired = AddEmployee(set: x => x.A1 = Day);
            var missing = AddEmployee();
            var valid = AddEmployee(set: x => x.A1 = Day.AddDays(1));

            using (SetParameters(("validateEmployeeA1", "1")))
            {
                var core = NewLogic(valid).Core;
                var refused = new[] { expired, missing }.Select(x => core.CheckMovementToAdd(x.Employee.IdEmployees, MovementSource.Device, Day.AddHours(9))).ToList();
                var accepted = core.CheckMovementToAdd(valid.Employee.IdEmployees, MovementSource.Device, Day.AddHours(9));

                Assert.All(refused, x => Assert.Equal(ErrorType.EmployeeA1DateSurpassed, x.ErrorType));
                Assert.DoesNotContain(refused, x => x.Success);
                Assert.True(accepted.Success, accepted.ErrorMessage);
            }
        }

        [Fact]
        public void DisabledEmployeeWithoutAnAptitudeExamValidOnTheDayIsRefused()
        {
            var expired = AddEmployee(enable: false);
            var valid = AddEmployee(enable: false);
            var exam = new AptitudeExamDto { IdAptitudeExams = Guid.NewGuid(), Name = "Exam" };
            Assert.True(_fixture.Database.AddAptitudeExamDto(exam));
            foreach (var (employee, expiration) in new[] { (expired, Day), (valid, Day.AddDays(1)) })
            {
                Assert.True(_fixture.Database.AddAptitudeExamEmployeeDto(new AptitudeExamEmployeeDto
                {
                    IdAptitudeExam = exam.IdAptitudeExams,
                    IdEmployee = employee.Employee.IdEmployees,
                    ExameDate = Day.AddYears(-1),
                    ExpirationDate = expiration
                }));
            }

            using (SetParameters(("validateEmployeeAptitudeExams", "1")))
            {
                var core = NewLogic(valid).Core;
                var refused = core.CheckMovementToAdd(expired.Employee.IdEmployees, MovementSource.Device, Day.AddHours(9));
                var accepted = core.CheckMovementToAdd(valid.Employee.IdEmployees, MovementSource.Device, Day.AddHours(9));

                Assert.False(refused.Success);
                Assert.Equal(ErrorType.EmployeeInvalidAptitudeExams, refused.ErrorType);
                Assert.True(accepted.Success, accepted.ErrorMessage);
            }
        }

        [Fact]
        public void PortalMovementTakesTheCurrentTimeOfTheEmployeesZone()
        {
            var employee = AddEmployee();
            AddEmployeeParameter(employee.Employee.IdEmployees, "gmtTime", "Pacific/Kiritimati");

            var result = NewLogic(employee).Core.CheckMovementToAdd(employee.Employee.IdEmployees, MovementSource.Portal, Day.AddHours(9));

            var now = TimeZoneInfo.ConvertTimeBySystemTimeZoneId(DateTime.UtcNow, "Pacific/Kiritimati");
            Assert.True(result.Success, result.ErrorMessage);
            Assert.InRange(_fixture.Database.GetMovementDto(result.Data.IdMoviments).Date, now.AddMinutes(-1), now.AddMinutes(1));
        }

        #endregion

        #region Rows

        private sealed class EmployeeWithUser
        {
            public EmployeeDto Employee { get; set; }

            public UserDto User { get; set; }
        }

        private EmployeeWithUser AddEmployee(bool enable = true, int allowAllZones = 1, Action<EmployeeDto> set = null)
        {
            var department = new DepartmentDto { IdDepartment = Guid.NewGuid(), Name = "Department " + Random.Next() };
            Assert.True(_fixture.Database.AddDepartmentDto(department));

            var employee = new EmployeeDto
            {
                IdEmployees = Guid.NewGuid(),
                Number = Random.Next(1000, int.MaxValue),
                Name = "Employee",
                IdDepartment = department.IdDepartment,
                Enable = enable,
                AllowAllZones = allowAllZones
            };
            set?.Invoke(employee);
            Assert.True(_fixture.Database.AddEmployeeDto(employee));

            var user = new UserDto { IdUsers = Guid.NewGuid(), Username = "user" + employee.Number, Name = "User", IdEmployees = employee.IdEmployees, Active = true };
            Assert.True(_fixture.Database.AddUserDto(user));

            return new EmployeeWithUser { Employee = employee, User = user };
        }

        private Logic NewLogic(EmployeeWithUser employee)
        {
            return new Logic(_fixture.ConnectionString, _fixture.CloudConnectionString, employee.User.IdUsers);
        }

        private void AddEmployeeParameter(Guid idEmployees, string name, string value)
        {
            Assert.True(_fixture.Database.AddEmployeeParameterDto(new EmployeeParameterDto { IdEmployees = idEmployees, Name = name, Value = value }));
        }

        private void AddSuperior(Guid idEmployees, Guid idSuperior, int level)
        {
            Assert.True(_fixture.Database.AddEmployeeSuperiorDto(new EmployeeSuperiorDto { IdEmployees = idEmployees, IdEmployeesSuperior = idSuperior, Level = level, TypeOfLevel = "0,1,2" }));
        }

        private TaskManagementDto AddTask()
        {
            var task = new TaskManagementDto { IdTaskManagement = Guid.NewGuid(), Code = "T" + Random.Next(100000, 999999), Name = "Task" };
            Assert.True(_fixture.Database.AddTaskManagementDto(task));
            return task;
        }

        private ZoneDto AddZone(DateTime startHour, DateTime endHour)
        {
            var zone = new ZoneDto { IdZones = Guid.NewGuid(), Name = "Zone " + Random.Next(), StartHour = startHour, EndHour = endHour };
            Assert.True(_fixture.Database.AddZoneDto(zone));
            return zone;
        }

        /// <summary>
        /// A zone open all day (or in the hours given) whose circle of 100 m lies where no other test's zone does.
        /// </summary>
        private ZoneDto AddCircleZone(out double lat, out double lon, DateTime? startHour = null, DateTime? endHour = null)
        {
            lat = 10 + Random.NextDouble() * 50;
            lon = 10 + Random.NextDouble() * 50;
            var zone = AddZone(startHour ?? new DateTime(1900, 1, 1), endHour ?? new DateTime(1900, 1, 1, 23, 59, 59));
            Assert.True(_fixture.Database.AddZoneGeofenceDto(new ZoneGeofenceDto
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
            return value.ToString("0.000000", System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A schedule whose day starts at <paramref name="startDay"/>, with entry and exit hours, the earliest entry and
        /// latest exit accepted, and a break when its hours are given.
        /// </summary>
        private ScheduleDto AddSchedule(int startDay, int entry, int exit, int startEntry, int stopExit, int? breakFrom = null, int? breakTo = null)
        {
            var hour = new DateTime(1900, 1, 1);
            var schedule = new ScheduleDto
            {
                IdSchedules = Guid.NewGuid(),
                Name = "Schedule " + Random.Next(),
                StartDayHour = hour.AddHours(startDay),
                EntryHour = hour.AddHours(entry),
                ExitHour = hour.AddHours(exit),
                StartEntryHour = hour.AddHours(startEntry),
                StopExitHour = hour.AddHours(stopExit)
            };
            Assert.True(_fixture.Database.AddScheduleDto(schedule));

            if (breakFrom.HasValue)
            {
                var breakType = new BreakTypeDto { IdBreakType = Guid.NewGuid(), Name = "Lunch" };
                Assert.True(_fixture.Database.AddBreakTypeDto(breakType));
                Assert.True(_fixture.Database.AddBreakDto(new BreakDto
                {
                    IdSchedules = schedule.IdSchedules,
                    BreakType = breakType.IdBreakType,
                    ExitHour = hour.AddHours(breakFrom.Value),
                    EntryHour = hour.AddHours(breakTo.Value)
                }));
            }

            return schedule;
        }

        /// <summary>
        /// Gives the employee a profile for the days' month whose month schedule has the schedule on those days.
        /// </summary>
        private void GiveSchedule(Guid idEmployee, Guid idSchedules, params DateTime[] days)
        {
            var month = new DateTime(days[0].Year, days[0].Month, 1);
            var profile = new ProfileDto { IdProfile = Guid.NewGuid(), Name = "Profile " + Random.Next() };
            Assert.True(_fixture.Database.AddProfileDto(profile));
            Assert.True(_fixture.Database.AddEmployeeProfileDto(new EmployeeProfileDto
            {
                IdEmployee = idEmployee,
                IdProfile = profile.IdProfile,
                DataInit = month,
                DataEnd = month.AddMonths(1).AddDays(-1)
            }));

            var monthSchedule = new MonthScheduleDto { IdMonthSchedules = Guid.NewGuid() };
            foreach (var day in days)
            {
                typeof(MonthScheduleDto).GetProperty("Day" + day.Day).SetValue(monthSchedule, (Guid?)idSchedules);
            }
            Assert.True(_fixture.Database.AddMonthScheduleDto(monthSchedule));
            Assert.True(_fixture.Database.AddProfileMonthScheduleDto(new ProfileMonthScheduleDto
            {
                IdProfile = profile.IdProfile,
                IdMonthSchedules = monthSchedule.IdMonthSchedules,
                Year = month.Year,
                Month = month.Month
            }));
        }

        private void AddWorkResume(Guid idEmployee, DateTime day, bool closed, bool closedToEmployees)
        {
            Assert.True(_fixture.Database.AddWorkResumeDto(new WorkResumeDto
            {
                IdEmployee = idEmployee,
                Date = day,
                StartOfDay = day,
                EndOfDay = day.AddDays(1).AddSeconds(-1),
                Closed = closed,
                ClosedToEmployees = closedToEmployees
            }));
        }

        private WorkResumeDto WorkResumeOf(Guid idEmployee, DateTime day)
        {
            return _fixture.Database.GetWorkResumeListDto(new List<Guid> { idEmployee }, day, day.AddDays(1).AddSeconds(-1)).Single();
        }

        private List<MovementDto> MovementsOf(Guid idEmployee)
        {
            return _fixture.Database.GetMovementListDto(new List<Guid> { idEmployee }, Day.AddDays(-1), Day.AddDays(2), false);
        }

        /// <summary>
        /// Sets system parameters (rows of Parameters by name) until disposed, then puts their values back.
        /// </summary>
        private IDisposable SetParameters(params (string Name, string Value)[] values)
        {
            var previous = new List<ParameterDto>();
            foreach (var value in values)
            {
                var row = _fixture.Database.GetAllParameterDto().Single(x => string.Equals(x.Name, value.Name, StringComparison.OrdinalIgnoreCase));
                previous.Add(new ParameterDto { IdParameters = row.IdParameters, Name = row.Name, Value = row.Value, DefaultValue = row.DefaultValue, CreatedAt = row.CreatedAt });
                row.Value = value.Value;
                Assert.True(_fixture.Database.UpdateParameterDto(row));
            }

            return new Restore(() => previous.ForEach(row => _fixture.Database.UpdateParameterDto(row)));
        }

        /// <summary>A value stored as the encrypted fields are (base64 of the IV and the AES-256-CBC text, key from EncryptionKey).</summary>
        private static string Encrypt(string text)
        {
            using (var aes = Aes.Create())
            using (var sha = SHA256.Create())
            {
                aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(ConfigurationManager.AppSettings["EncryptionKey"]));
                aes.GenerateIV();
                using (var encryptor = aes.CreateEncryptor())
                {
                    var plain = Encoding.UTF8.GetBytes(text);
                    return Convert.ToBase64String(aes.IV.Concat(encryptor.TransformFinalBlock(plain, 0, plain.Length)).ToArray());
                }
            }
        }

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
