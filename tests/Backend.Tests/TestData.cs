using System;
using System.Configuration;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using DataLayer;
using time.track.logic;
using time.track.logic.Dtos;
using time.track.utils;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// The rows the tests make for themselves (new keys and numbers, so that tests sharing a database do not
    /// meet), and the program's logic as a user of an employee sees it.
    /// </summary>
    internal static class TestData
    {
        private static readonly Random Random = new Random();

        /// <summary>A number of its own (the portal's tests run beside the others).</summary>
        internal static int NewNumber()
        {
            lock (Random)
                return Random.Next(1000, int.MaxValue - 10);
        }

        /// <summary>The program's logic as a new user of the employee (changed by set) sees it.</summary>
        internal static Logic NewLogic(this DatabaseFixture fixture, EmployeeDto employee, Action<UserDto> set = null)
        {
            return new Logic(fixture.ConnectionString, fixture.CloudConnectionString, fixture.Database.AddUser(employee, set: set).IdUsers);
        }

        internal static DepartmentDto AddDepartment(this DataLayerDtos db)
        {
            var department = new DepartmentDto { IdDepartment = Guid.NewGuid(), Name = "D" + NewNumber() };
            Assert.True(db.AddDepartmentDto(department));
            return department;
        }

        /// <summary>An enabled employee, allowed in all zones, with a city and the department given or one of its own.</summary>
        internal static EmployeeDto AddEmployee(this DataLayerDtos db, DepartmentDto department = null, Action<EmployeeDto> set = null)
        {
            var city = new CityDto { IdCity = Guid.NewGuid(), Name = "Porto" };
            Assert.True(db.AddCityDto(city));
            int number = NewNumber();
            var employee = new EmployeeDto
            {
                IdEmployees = Guid.NewGuid(), Number = number, Name = "E" + number, IdDepartment = (department ?? db.AddDepartment()).IdDepartment,
                City = city.IdCity, Enable = true, AllowAllZones = 1
            };
            set?.Invoke(employee);
            Assert.True(db.AddEmployeeDto(employee));
            return employee;
        }

        /// <summary>An active user of the employee; a password given is stored as the login checks it.</summary>
        internal static UserDto AddUser(this DataLayerDtos db, EmployeeDto employee, string password = null, Action<UserDto> set = null)
        {
            var user = new UserDto
            {
                IdUsers = Guid.NewGuid(), Username = "u" + Guid.NewGuid().ToString("N"), UsernameAD = "ad" + Guid.NewGuid().ToString("N"),
                Password = password?.GetMd5Hash(), Name = employee.Name, IdEmployees = employee.IdEmployees, Active = true
            };
            set?.Invoke(user);
            Assert.True(db.AddUserDto(user));
            return user;
        }

        internal static void AddEmployeeParameter(this DataLayerDtos db, Guid idEmployees, string name, string value)
        {
            Assert.True(db.AddEmployeeParameterDto(new EmployeeParameterDto { IdEmployees = idEmployees, Name = name, Value = value }));
        }

        internal static void AddSuperior(this DataLayerDtos db, EmployeeDto employee, EmployeeDto superior, int level, string typeOfLevel = null)
        {
            Assert.True(db.AddEmployeeSuperiorDto(new EmployeeSuperiorDto { IdEmployees = employee.IdEmployees, IdEmployeesSuperior = superior.IdEmployees, Level = level, TypeOfLevel = typeOfLevel }));
        }

        internal static TaskManagementDto AddTask(this DataLayerDtos db)
        {
            var task = new TaskManagementDto { IdTaskManagement = Guid.NewGuid(), Code = "T" + NewNumber(), Name = "Task" };
            Assert.True(db.AddTaskManagementDto(task));
            return task;
        }

        internal static ReasonDto AddReason(this DataLayerDtos db, Action<ReasonDto> set = null)
        {
            var reason = new ReasonDto { IdReasons = Guid.NewGuid(), Name = "R" + NewNumber() };
            set?.Invoke(reason);
            Assert.True(db.AddReasonDto(reason));
            return reason;
        }

        /// <summary>
        /// A schedule whose day starts at startDay, with entry and exit hours, the earliest entry and latest exit
        /// accepted, and a break when its hours are given.
        /// </summary>
        internal static ScheduleDto AddSchedule(this DataLayerDtos db, int startDay = 0, int entry = 9, int exit = 18, int startEntry = 8, int stopExit = 20, int? breakFrom = null, int? breakTo = null, Action<ScheduleDto> set = null)
        {
            var hour = new DateTime(1900, 1, 1);
            var schedule = new ScheduleDto
            {
                IdSchedules = Guid.NewGuid(), Name = "S" + NewNumber(), StartDayHour = hour.AddHours(startDay), EntryHour = hour.AddHours(entry),
                ExitHour = hour.AddHours(exit), StartEntryHour = hour.AddHours(startEntry), StopExitHour = hour.AddHours(stopExit)
            };
            set?.Invoke(schedule);
            Assert.True(db.AddScheduleDto(schedule));

            if (breakFrom.HasValue)
            {
                var breakType = new BreakTypeDto { IdBreakType = Guid.NewGuid(), Name = "Lunch" };
                Assert.True(db.AddBreakTypeDto(breakType));
                Assert.True(db.AddBreakDto(new BreakDto { IdSchedules = schedule.IdSchedules, BreakType = breakType.IdBreakType, ExitHour = hour.AddHours(breakFrom.Value), EntryHour = hour.AddHours(breakTo.Value) }));
            }
            return schedule;
        }

        /// <summary>Gives the employee a profile for the days' month whose month schedule has the schedule on those days.</summary>
        internal static void GiveSchedule(this DataLayerDtos db, Guid idEmployee, Guid idSchedules, params DateTime[] days)
        {
            var month = new DateTime(days[0].Year, days[0].Month, 1);
            var profile = new ProfileDto { IdProfile = Guid.NewGuid(), Name = "P" + NewNumber() };
            Assert.True(db.AddProfileDto(profile));
            Assert.True(db.AddEmployeeProfileDto(new EmployeeProfileDto { IdEmployee = idEmployee, IdProfile = profile.IdProfile, DataInit = month, DataEnd = month.AddMonths(1).AddDays(-1) }));

            var monthSchedule = new MonthScheduleDto { IdMonthSchedules = Guid.NewGuid() };
            foreach (var day in days)
                typeof(MonthScheduleDto).GetProperty("Day" + day.Day).SetValue(monthSchedule, (Guid?)idSchedules);
            Assert.True(db.AddMonthScheduleDto(monthSchedule));
            Assert.True(db.AddProfileMonthScheduleDto(new ProfileMonthScheduleDto { IdProfile = profile.IdProfile, IdMonthSchedules = monthSchedule.IdMonthSchedules, Year = month.Year, Month = month.Month }));
        }

        internal static WorkResumeDto AddWorkResume(this DataLayerDtos db, Guid idEmployee, DateTime day, Action<WorkResumeDto> set = null)
        {
            var resume = new WorkResumeDto { IdWorkResume = Guid.NewGuid(), IdEmployee = idEmployee, Date = day, StartOfDay = day, EndOfDay = day.GetEndDay() };
            set?.Invoke(resume);
            Assert.True(db.AddWorkResumeDto(resume));
            return resume;
        }

        /// <summary>An approved vacation day (09:00 to 18:00).</summary>
        internal static VacationDto AddVacation(this DataLayerDtos db, EmployeeDto employee, DateTime day, Action<VacationDto> set = null)
        {
            var vacation = new VacationDto
            {
                IdVacations = Guid.NewGuid(), IdEmployees = employee.IdEmployees, DateOfProccess = day, StartDate = day.AddHours(9), EndDate = day.AddHours(18),
                TypeVacation = Oids.idVacationsDay, NumberDays = 1, Approved = true, ApprovedBySuperior = true, Observations = ""
            };
            set?.Invoke(vacation);
            Assert.True(db.AddVacationDto(vacation));
            return vacation;
        }

        /// <summary>A value stored as the encrypted fields are (base64 of the IV and the AES-256-CBC text, key from EncryptionKey).</summary>
        internal static string Encrypt(string text)
        {
            using (var aes = Aes.Create())
            using (var sha = SHA256.Create())
            {
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;
                aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(ConfigurationManager.AppSettings["EncryptionKey"]));
                aes.GenerateIV();
                using (var encryptor = aes.CreateEncryptor())
                {
                    var plain = Encoding.UTF8.GetBytes(text);
                    return Convert.ToBase64String(aes.IV.Concat(encryptor.TransformFinalBlock(plain, 0, plain.Length)).ToArray());
                }
            }
        }
    }
}
