using System;
using System.Collections.Generic;
using System.Linq;
using DataLayer;
using time.track.logic.Dtos;

namespace time.track.logic
{
    /// <summary>
    /// The user a Logic works for: the user, its employee, its role and the departments it may see.
    /// </summary>
    public class EmployeeDetails
    {
        public UserDto User { get; }

        public EmployeeDto Employee { get; }

        public RoleDto Role { get; }

        public List<Guid> DepartmentIds { get; }

        public EmployeeDetails(DataLayerDtos database, UserDto user)
        {
            User = user;
            Employee = database.GetEmployeeDto(user.IdEmployees);
            Role = database.GetRoleByUserDto(user.IdUsers);
            DepartmentIds = database.GetDepartmentListDtoByUser(user.IdUsers, Role != null && Role.IsAdmin).Select(x => x.IdDepartment).ToList();
        }
    }
}
