/*
 * Data for an air ticket request: employee lookups, air ticket conditions and airlines. It also
 * carries the employee's airline code, which may be null, and a consumed air ticket record.
 */
using Models.Workflow.BasicData.Dto;
using System.Collections.Generic;

namespace Models.Workflow.FinancialRequests.Dto
{
    public class AirTicketRequestAllCommonDto
    {
        public List<EmployeeLookupDto> EmployeeLookupListDto { get; set; }
        public List<AirTicketConditionDto> AirTicketConditionDto { get; set; }
        public List<AirlineDto> AirlineDto { get; set; }
        public int? EmployeeAirlineCode { get; set; }
        public SaveAirTicketDto ConsumedAirTicketRequest { get; set; }
    }
}
