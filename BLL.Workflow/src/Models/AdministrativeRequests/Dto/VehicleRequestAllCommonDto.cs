/*
 * Holds the employee, direction and vehicle type lists a vehicle request form offers in one
 * response.
 */
using Models.Workflow.BasicData.Dto;
using System.Collections.Generic;

namespace Models.Workflow.AdministrativeRequests.Dto
{
    public class VehicleRequestAllCommonDto
    {
        public List<EmployeeLookupDto> EmployeeLookupListDto { get; set; }
        public List<DirectionDto> directionDto { get; set; }
        public List<VehicleTypeDto> VehicleTypeDto { get; set; }
    }
}
