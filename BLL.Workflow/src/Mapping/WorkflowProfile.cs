/*
 * Configures AutoMapper for the workflow services. The constructor first calls the per-area
 * methods of this partial class, then registers maps for employees, workflow records, organisation
 * units and basic-data lookups. Each map copies members whose names match. Employee and the
 * organisation units also fill Arabic_Name from ArabicName with an explicit MapFrom. The maps in
 * this file run one way, from entity or model to DTO; the reverse overtime maps are set up in
 * CreateOverTimeMaps.
 */
using AutoMapper;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AccessPrivileges;
using DAL.Workflow.Entities.BasicData;
using DAL.Workflow.Entities.FinancialRequests;
using DAL.Workflow.Entities.OrgStructure;
using DAL.Workflow.Entities.Salary;
using DAL.Workflow.Models;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using Models.Workflow.BasicData.Dto;
using Models.Workflow.FinancialRequests.Dto;

namespace BLL.Workflow.Mapping
{
    /// <summary>
    /// The AutoMapper profile that holds every map the app services use.
    /// </summary>
    public partial class WorkflowProfile : Profile
    {
        /// <summary>
        /// The maps are registered while the profile is constructed, and AutoMapper reads them when
        /// a configuration is built from this profile.
        /// </summary>
        public WorkflowProfile()
        {
            // Each call adds the maps of one area, defined in this profile's other partial files.
            CreateMasterRequestMaps();
            CreateNotificationMaps();
            CreateOverTimeMaps();
            CreateVacationMaps();

            // Employees and workflow
            CreateMap<Employee, EmployeeDto>().ForMember(d => d.Arabic_Name, o => o.MapFrom(s => s.ArabicName));
            // These three entities map to their DTOs by matching member names only.
            CreateMap<WfTrack, WfTrackDto>();
            CreateMap<WfRequestType, WfRequestTypeDto>();
            CreateMap<EmailNotificationLog, EmailNotificationLogDto>();
            // LabelsNameModel comes from DAL.Workflow.Models rather than an entity namespace, so
            // it is a model type being mapped rather than a table row.
            CreateMap<LabelsNameModel, LabelsNameDto>();

            // Organisation structure
            CreateMap<Department, DepartmentDto>().ForMember(d => d.Arabic_Name, o => o.MapFrom(s => s.ArabicName));
            // Division, Section, Position and Location follow the Department map: their ArabicName
            // is read into the DTO's Arabic_Name because the two names differ.
            CreateMap<Division, DivisionDto>().ForMember(d => d.Arabic_Name, o => o.MapFrom(s => s.ArabicName));
            CreateMap<Section, SectionDto>().ForMember(d => d.Arabic_Name, o => o.MapFrom(s => s.ArabicName));
            CreateMap<Position, PositionDto>().ForMember(d => d.Arabic_Name, o => o.MapFrom(s => s.ArabicName));
            CreateMap<Location, LocationDto>().ForMember(d => d.Arabic_Name, o => o.MapFrom(s => s.ArabicName));

            // Basic data
            CreateMap<AcademicTrackType, AcademicTrackTypeDto>();
            // Each lookup entity maps to its DTO by name convention. A member added to one side is
            // copied only if the other side has the same name and a convertible type; otherwise it
            // keeps its default.
            CreateMap<Airline, AirlineDto>();
            CreateMap<AirTicketCondition, AirTicketConditionDto>();
            CreateMap<Bank, BankDto>();
            CreateMap<BonusType, BonusTypeDto>();
            CreateMap<ConditionCategory, ConditionCategoryDto>();
            CreateMap<CostCenter, CostCenterDto>();
            // CostCenter has two maps, one to CostCenterDto and one to WfCostCenterDto. The
            // destination type given to Map picks which one is used.
            CreateMap<CostCenter, WfCostCenterDto>();
            CreateMap<Currency, CurrencyDto>();
            CreateMap<Direction, DirectionDto>();
            CreateMap<EmployeeDataType, EmployeeDataTypeDto>();
            CreateMap<FactorType, FactorTypeDto>();
            CreateMap<FinancialPaymentType, FinancialPaymentTypeDto>();
            CreateMap<FingerPrintType, FingerPrintTypeDto>();
            CreateMap<Foundation, FoundationDto>();
            CreateMap<GeneralRequestType, GeneralRequestTypeDto>();
            CreateMap<GeneralType, GeneralTypeDto>();
            CreateMap<HRStatus, HRStatusDto>();
            CreateMap<InsteadOFTimeSign, InsteadOFTimeSignDto>();
            CreateMap<JobType, JobTypeDto>();
            CreateMap<LetterAuthority, LetterAuthorityDto>();
            CreateMap<LetterType, letterTypeDto>();
            CreateMap<Level, LevelDto>();
            CreateMap<LoanType, LoanTypeDto>();
            CreateMap<MaintenanceType, MaintenanceTypeDto>();
            CreateMap<MaritalStatus, MaritalStatusDto>();
            CreateMap<MedicalInsuranceRequestStatus, MedicalInsuranceRequestStatusDto>();
            CreateMap<MissionPlace, MissionPlaceDto>();
            CreateMap<OverTimeType, OverTimeTypeDto>();
            CreateMap<PartShift, PartShiftDto>();
            CreateMap<PromotionReason, PromotionReasonDto>();
            CreateMap<RecommendationType, RecommendationTypeDto>();
            CreateMap<RelativeType, RelativeTypeDto>();
            CreateMap<ResidenceType, ResidenceTypeDto>();
            CreateMap<ResignationReason, ResignationReasonDto>();
            CreateMap<SubContractGroup, SubContractGroupDto>();
            CreateMap<TimePermissionsKind, TimePermissionsKindDto>();
            CreateMap<TimePermissionsType, TimePermissionsTypeDto>();
            // Only member names matter to the map, not type names, so the singular entity maps to
            // the plural-named DTO as usual.
            CreateMap<TypeResidencyFee, TypeResidencyFeesDto>();
            CreateMap<VacationType, VacationTypeDto>();
            CreateMap<VehicleType, VehicleTypeDto>();
            CreateMap<SecurityPrivilege, SecurityPrivilegeDto>();
            // BasisConfiguration maps to BasisDto even though the type names differ. Only the
            // members that share a name are copied.
            CreateMap<BasisConfiguration, BasisDto>();
            CreateMap<SaveAirTicket, SaveAirTicketDto>();
        }
    }
}
