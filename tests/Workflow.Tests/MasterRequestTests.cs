/*
 * Runs the master request and store transaction request services against a shared database and
 * checks the signature chains, numbers and errors they produce. The constructor seeds users,
 * employees and three tracks only while no track exists, because xUnit builds the class anew for
 * each test while the database lives for the whole class. Every test uses its own day offset from
 * a fixed date, so requests by the same employee never overlap, whatever order the tests run in.
 * Services get a new unit of work per call and results are read through a separate context, so
 * checks see only committed rows.
 */
using BLL.Workflow.AppServices;
using BLL.Workflow.AppServices.InventoryRequests;
using DAL.Workflow;
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AccessPrivileges;
using Models.Workflow;
using Models.Workflow.InventoryRequests.Dto;
using Models.Workflow.Resource;
using SST.Exceptions;
using SST.ExtensionMethods.Paging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xunit;
using static Workflow.Tests.WfCommonLookupTests;

namespace Workflow.Tests
{
    /// <summary>
    /// Master requests and store-transaction requests. Employee 100 asks on track 1:
    /// its own step, the HR head (user 20), a fixed user who is the employee himself (user 10), a
    /// skippable personnel step nobody holds, finance (user 30). Track 2 has a required personnel
    /// step. Track 3 (store transactions): HR head, finance.
    /// </summary>
    public class MasterRequestTests : IClassFixture<DatabaseFixture>
    {
        /// <summary>
        /// Offsets used so far for employee 100 are 0 to 4, 7 and 8; store requests use 0, 5 and 6
        /// for employee 101 and 0 to 2 for employee 102.
        /// </summary>
        private static readonly DateTime Day = new DateTime(2026, 3, 1);

        public MasterRequestTests(DatabaseFixture db)
        {
            // Language and country are static settings; English makes user type names and messages
            // match the English texts asserted below.
            AppConfiguration.CurrentLanguage = Languages.English;
            AppConfiguration.CountryCode = "SA";
            using (var context = new WorkflowContext())
            {
                // The seed has fixed keys, so seeding twice on the shared database would insert
                // duplicates.
                if (context.WF_Track.Any())
                    return;
            }
            Seed(new UserType { UserTypeCode = 1, Name = "Employee" },
                new UserType { UserTypeCode = 3, Name = "Finance" },
                new UserType { UserTypeCode = 4, Name = "Personnel" },
                new UserType { UserTypeCode = 5, Name = "HR head" },
                new UserType { UserTypeCode = 6, Name = "Personnel superviser" },
                new Employee { EmployeeCode = 100, Name = "Sara", SectionCode = "S1" },
                new Employee { EmployeeCode = 101, Name = "Adel", SectionCode = "S1" },
                new Employee { EmployeeCode = 102, Name = "Mona", SectionCode = "S1" },
                new Employee { EmployeeCode = 200, Name = "Hadi", SectionCode = "S1" },
                new Employee { EmployeeCode = 300, Name = "Fadi", SectionCode = "S2" },
                new SecurityUser { SecurityUserCode = 10, EmployeeCode = 100, UserTypeCode = 1, Active = true },
                new SecurityUser { SecurityUserCode = 11, EmployeeCode = 101, UserTypeCode = 1, Active = true },
                new SecurityUser { SecurityUserCode = 12, EmployeeCode = 102, UserTypeCode = 1, Active = true },
                new SecurityUser { SecurityUserCode = 20, EmployeeCode = 200, UserTypeCode = 5, Active = true },
                new SecurityUser { SecurityUserCode = 30, EmployeeCode = 300, UserTypeCode = 3, Active = true },
                new WfTrack { TrackId = 1, RequestTypeId = 19, WfTrackDetails = new List<WfTrackDetail>
                {
                    new WfTrackDetail { StepNumber = 1, UserTypeId = 1 },
                    new WfTrackDetail { StepNumber = 2, UserTypeId = 5 },
                    new WfTrackDetail { StepNumber = 3, UserTypeId = 6, UserId = 10 },
                    new WfTrackDetail { StepNumber = 4, UserTypeId = 4, Skippable = true },
                    new WfTrackDetail { StepNumber = 5, UserTypeId = 3 }
                } },
                new WfTrack { TrackId = 2, RequestTypeId = 19, WfTrackDetails = new List<WfTrackDetail>
                {
                    new WfTrackDetail { StepNumber = 1, UserTypeId = 5 },
                    new WfTrackDetail { StepNumber = 2, UserTypeId = 4 }
                } },
                new WfTrack { TrackId = 3, RequestTypeId = 24, WfTrackDetails = new List<WfTrackDetail>
                {
                    new WfTrackDetail { StepNumber = 1, UserTypeId = 5 },
                    new WfTrackDetail { StepNumber = 2, UserTypeId = 3 }
                } },
                new WfEmployeeTrack { EmployeeTrackId = 1, EmployeeCode = 100, TrackId = 1 },
                new WfEmployeeTrack { EmployeeTrackId = 2, EmployeeCode = 100, TrackId = 2 },
                new WfEmployeeTrack { EmployeeTrackId = 3, EmployeeCode = 101, TrackId = 3 },
                new WfEmployeeTrack { EmployeeTrackId = 4, EmployeeCode = 102, TrackId = 3 });
        }

        private static WfMasterRequestDto Request(int trackCode, DateTime requestDate)
        {
            // Request type 19 matches tracks 1 and 2; user 10 is employee 100's own security user,
            // which makes the creator the request owner.
            return new WfMasterRequestDto { RequestTypeCode = 19, TrackCode = trackCode, EmployeeCode = 100, RequestDate = requestDate, CreationDate = DateTime.Now, CreatedBy = 10 };
        }

        // Adds the request and commits it; returns its code.
        private static int AddRequest(WfMasterRequestDto dto)
        {
            var unitOfWork = new UnitOfWork(new WorkflowContext());
            // Commit follows Add so the request and its signatures are written before the code is
            // returned and read through other contexts.
            var entity = new MasterRequestsAppService(unitOfWork, CreateMapper()).Add(dto, out _);
            unitOfWork.Commit();
            return entity.MasterRequestCode;
        }

        private static WfMasterRequestDto StoreRequest(int employeeCode, int userCode, DateTime requestDate, string description)
        {
            // Type 24 and track 3 match the store transaction track, whose two steps are the HR
            // head and finance.
            return new WfMasterRequestDto
            {
                RequestTypeCode = 24, TrackCode = 3, EmployeeCode = employeeCode, RequestDate = requestDate, CreationDate = DateTime.Now, CreatedBy = userCode,
                StoreTransactionRequestNavigations = new StoreTransactionRequestDto { Description = description }
            };
        }

        private static StoreTransactionRequestAppService StoreService()
        {
            return new StoreTransactionRequestAppService(new UnitOfWork(new WorkflowContext()), CreateMapper());
        }

        [Fact]
        public void Add_BuildsTheChainWithoutTheOwnerAndTheSkippableMissingStep()
        {
            var unitOfWork = new UnitOfWork(new WorkflowContext());
            var entity = new MasterRequestsAppService(unitOfWork, CreateMapper()).Add(Request(1, Day), out var mailAddresses);
            unitOfWork.Commit();

            // Only the first turn is mailed, and that is user 20's employee, 200.
            Assert.Equal(200, mailAddresses.Single().EmployeeCode);
            using (var context = new WorkflowContext())
            {
                var chain = context.WF_MasterRequestsSignature.Where(p => p.MasterRequestCode == entity.MasterRequestCode).OrderBy(p => p.StepNumber).ToList();
                // Of the five track steps only the HR head and finance remain, renumbered 1 and 2,
                // with turns 0 and 1 and no approval yet.
                Assert.Equal(new[] { 20, 30 }, chain.Select(p => p.UserCode));
                Assert.Equal(new[] { 1, 2 }, chain.Select(p => p.StepNumber));
                Assert.Equal(new[] { 0, 1 }, chain.Select(p => p.Turn));
                Assert.Equal(new int?[] { 5, 3 }, chain.Select(p => p.UserTypeCode));
                Assert.All(chain, p => Assert.Equal(0, p.Approved));
                Assert.False(string.IsNullOrEmpty(context.WF_MasterRequests.Find(entity.MasterRequestCode).MasterRequestNo));
            }
        }

        [Fact]
        public void SaveRenewContractRequestSignatures_NumbersTheChainFromOne()
        {
            var code = AddRequest(Request(1, Day.AddDays(7)));
            var unitOfWork = new UnitOfWork(new WorkflowContext());

            // Rebuilding the chain of an already added request must still number the two signers 1
            // and 2, checked as pairs sorted by user code.
            new MasterRequestsAppService(unitOfWork, CreateMapper()).SaveRenewContractRequestSignatures(unitOfWork.MasterRequestRepo.GetById(code), true, out _);
            unitOfWork.Commit();

            using (var context = new WorkflowContext())
                Assert.Equal(new[] { (20, 1), (30, 2) }, context.WF_MasterRequestsSignature.Where(p => p.MasterRequestCode == code)
                    .OrderBy(p => p.UserCode).Select(p => new { p.UserCode, p.StepNumber }).AsEnumerable().Select(p => (p.UserCode, p.StepNumber)));
        }

        [Fact]
        public void Edit_KeepsARequestWithoutEmployeeUnassigned()
        {
            var dto = Request(1, Day.AddDays(8));
            // The request has no employee; the test checks that editing keeps it that way and
            // still mails the HR head's employee.
            dto.EmployeeCode = null;
            dto.MasterRequestCode = AddRequest(dto);
            dto.ModifiedBy = 10;
            dto.ModificationDate = DateTime.Now;
            // The setting is shared by every test through the database, so the finally block sets
            // it back to False even when an assertion fails.
            SetConfig(ConfigParametersKeys.WFDeleteSignatureAndAddInRequestModified, "True");
            try
            {
                var unitOfWork = new UnitOfWork(new WorkflowContext());
                var entity = new MasterRequestsAppService(unitOfWork, CreateMapper()).Edit(dto, out var mailAddresses);
                unitOfWork.Commit();

                Assert.Null(entity.EmployeeCode);
                Assert.Equal(200, mailAddresses.Single().EmployeeCode);
            }
            finally
            {
                SetConfig(ConfigParametersKeys.WFDeleteSignatureAndAddInRequestModified, "False");
            }
        }

        [Fact]
        public void Add_RefusesARequiredStepWithoutSigner()
        {
            var service = new MasterRequestsAppService(new UnitOfWork(new WorkflowContext()), CreateMapper());

            // Track 2 needs a Personnel signer, type 4, and no security user has that type, so Add
            // throws and nothing is committed.
            var error = Assert.Throws<CustomException>(() => service.Add(Request(2, Day.AddDays(1)), out _));

            Assert.Equal(string.Format(ValidationMessageRes.MsgEmployeeInTrackNotFound, "Personnel"), error.Message);
        }

        [Fact]
        public void Add_RefusesAnOverlappingRequest()
        {
            AddRequest(Request(1, Day.AddDays(2)));
            var service = new MasterRequestsAppService(new UnitOfWork(new WorkflowContext()), CreateMapper());

            // Nine hours later on the same day still overlaps the committed request.
            var error = Assert.Throws<CustomException>(() => service.Add(Request(1, Day.AddDays(2).AddHours(9)), out _));

            Assert.Equal(ValidationMessageRes.MsgEmployeeHaveOverlappedRequests, error.Message);
        }

        [Fact]
        public void Edit_IsRefusedOnceASignerApproved()
        {
            var code = AddRequest(Request(1, Day.AddDays(3)));
            using (var context = new WorkflowContext())
            {
                // Approving step 1 directly in the database stands for a signer having acted,
                // which Edit must refuse.
                context.WF_MasterRequestsSignature.First(p => p.MasterRequestCode == code && p.StepNumber == 1).Approved = 1;
                context.SaveChanges();
            }
            var dto = Request(1, Day.AddDays(3));
            dto.MasterRequestCode = code;
            dto.ModifiedBy = 10;
            dto.ModificationDate = DateTime.Now;

            var error = Assert.Throws<CustomException>(() => new MasterRequestsAppService(new UnitOfWork(new WorkflowContext()), CreateMapper()).Edit(dto, out _));

            Assert.Equal(WorkflowCommonRes.MsgCantEditRequestHaveAction, error.Message);
        }

        [Fact]
        public async Task Remove_ByOtherThanTheCreatorIsRefused()
        {
            var code = AddRequest(Request(1, Day.AddDays(4)));
            var unitOfWork = new UnitOfWork(new WorkflowContext());
            var entity = unitOfWork.MasterRequestRepo.GetById(code);

            // User 20 is a signer, not the creator 10, so removal is refused with a conflict.
            var error = await Assert.ThrowsAsync<ConflictException>(() => new MasterRequestsAppService(unitOfWork, CreateMapper()).Remove(entity, 20));

            Assert.Equal(WorkflowCommonRes.MsgCantDeleteRequestHaveAction, error.Message);
        }

        [Fact]
        public async Task SaveStoreTransactionRequest_AddsThenEdits()
        {
            var dto = StoreRequest(101, 11, Day, "Two boxes of paper");
            // The first save has no master request code and adds; the test relies on the code
            // being written back to the dto, since the second save and the checks below use it.
            await StoreService().SaveStoreTransactionRequest(dto);

            dto.StoreTransactionRequestNavigations.Description = "Three boxes of paper";
            dto.ModifiedBy = 11;
            dto.ModificationDate = DateTime.Now;
            await StoreService().SaveStoreTransactionRequest(dto);

            using (var context = new WorkflowContext())
            {
                Assert.Equal("Three boxes of paper", context.WF_StoreTransactionRequest.Single(p => p.MasterRequestCode == dto.MasterRequestCode).Description);
                // Two signatures after the edit mean the edit did not add a second chain for the
                // two track steps.
                Assert.Equal(2, context.WF_MasterRequestsSignature.Count(p => p.MasterRequestCode == dto.MasterRequestCode));
            }
        }

        [Fact]
        public async Task GetAll_PagesAndThrowsWhenNothingMatches()
        {
            for (int i = 0; i < 3; i++)
                await StoreService().SaveStoreTransactionRequest(StoreRequest(102, 12, Day.AddDays(i), "Item " + i));
            // Three requests for employee 102 with page size 2 give a total count of 3 and two
            // items on page 1.
            var search = new RequestSearchDto { SrchEmployeeId = 102, SrchUserId = 12, PagingRequest = new PagingRequest { PageNumber = 1, PageSize = 2 } };

            var page = await StoreService().GetAll(search);

            Assert.Equal(3, page.Count);
            Assert.Equal(2, page.Items.Count);
            Assert.All(page.Items, p => Assert.True(p.IsEdit));
            // The request saved last, dated two days after the first, comes first.
            Assert.Equal("Item 2", page.Items[0].StoreTransactionRequestNavigations.Description);
            // An employee with no requests makes GetAll throw instead of returning an empty page.
            await Assert.ThrowsAsync<NotExistException>(() => StoreService().GetAll(new RequestSearchDto { SrchEmployeeId = 999 }));
        }

        [Fact]
        public async Task GetDetails_NamesTheSignersUserTypes()
        {
            var dto = StoreRequest(101, 11, Day.AddDays(5), "Toner");
            await StoreService().SaveStoreTransactionRequest(dto);

            var details = await StoreService().GetDetails(dto.MasterRequestCode.Value);

            // Names are sorted before comparing, because the signature order is not what is
            // checked here.
            Assert.Equal(new[] { "Finance", "HR head" }, details.WfMasterRequestsSignatures.Select(p => p.UserTypeName).OrderBy(p => p));
            Assert.Equal("Adel", details.EmployeeInfo.EmployeeName);
        }

        [Fact]
        public async Task Remove_DeletesTheRequest()
        {
            var dto = StoreRequest(101, 11, Day.AddDays(6), "Chairs");
            await StoreService().SaveStoreTransactionRequest(dto);

            await StoreService().Remove(dto.MasterRequestCode.Value, 11);

            using (var context = new WorkflowContext())
            {
                // Removal must delete the master row, its store transaction row and its signatures
                // alike.
                Assert.False(context.WF_MasterRequests.Any(p => p.MasterRequestCode == dto.MasterRequestCode));
                Assert.False(context.WF_StoreTransactionRequest.Any(p => p.MasterRequestCode == dto.MasterRequestCode));
                Assert.False(context.WF_MasterRequestsSignature.Any(p => p.MasterRequestCode == dto.MasterRequestCode));
            }
        }
    }
}
