/*
 * Pairs an employee-contract link row with the contract record it refers to.
 */
namespace time.track.logic.Dtos
{
    public class EmployeeContractAggregateDto
    {
        public EmployeeContractDto EmployeeContract { get; set; }
        public ContractDto Contract { get; set; }
    }
}
