using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.InventoryRequests;
using DAL.Workflow.Models;
using Microsoft.EntityFrameworkCore;
using SST.ExtensionMethods;
using SST.ExtensionMethods.Paging;
using System.Linq;

namespace DAL.Workflow.Repositories
{
    // Store-transaction requests: master requests of type 24 with their store-transaction row.
    public partial class StoreTransactionRequestRepo
    {
        // RequestTypeCode of store-transaction requests.
        private const int StoreTransactionRequestType = 24;

        private readonly WorkflowContext _context;

        public StoreTransactionRequestRepo(WorkflowContext context)
        {
            _context = context;
        }

        // The requests with their store-transaction row, and the parent's row for a request built
        // on a parent.
        private IQueryable<WfMasterRequest> Requests()
        {
            return _context.WF_MasterRequests.Where(p => p.RequestTypeCode == StoreTransactionRequestType)
                .Include(p => p.StoreTransactionRequestNavigations)
                .Include(p => p.ParentRequestNavigation).ThenInclude(p => p.StoreTransactionRequestNavigations);
        }

        /// <summary>
        /// The page of the requests that match the search (of its request type, employee and request
        /// dates, each when given), newest first.
        /// </summary>
        public PagingResult<WfMasterRequest> GetAll(RequestSearchModel search)
        {
            var fromDay = search.SrchFromDate?.Date;
            var toDay = search.SrchToDate?.Date.AddDays(1);
            return _context.WF_MasterRequests
                .WhereIf(search.SrchRequestType.HasValue, p => p.RequestTypeCode == search.SrchRequestType)
                .WhereIf(search.SrchEmployeeId.HasValue, p => p.EmployeeCode == search.SrchEmployeeId)
                .WhereIf(search.SrchFromDate.HasValue, p => p.RequestDate >= fromDay)
                .WhereIf(toDay.HasValue, p => p.RequestDate < toDay)
                .Include(p => p.StoreTransactionRequestNavigations)
                .Include(p => p.ParentRequestNavigation).ThenInclude(p => p.StoreTransactionRequestNavigations)
                .OrderByDescending(p => p.MasterRequestCode)
                .ToPagingResult(search.PagingRequest);
        }

        /// <summary>
        /// The request with its signatures, or null.
        /// </summary>
        public WfMasterRequest GetById(int id)
        {
            return Requests().Include(p => p.WfMasterRequestsSignatures).FirstOrDefault(p => p.MasterRequestCode == id);
        }

        public WfMasterRequest GetDetails(int id)
        {
            return GetById(id);
        }

        public WfMasterRequest GetWithOutSigById(int id)
        {
            return Requests().FirstOrDefault(p => p.MasterRequestCode == id);
        }

        public void Add(StoreTransactionRequest entity)
        {
            _context.WF_StoreTransactionRequest.Add(entity);
        }

        /// <summary>
        /// The stored row takes the edited values; a request that had no row gets this one.
        /// </summary>
        public void Edit(StoreTransactionRequest entity)
        {
            var stored = _context.WF_StoreTransactionRequest.Find(entity.MasterRequestCode);
            if (stored == null)
                _context.WF_StoreTransactionRequest.Add(entity);
            else
                _context.Entry(stored).CurrentValues.SetValues(entity);
        }

        /// <summary>
        /// Removes the request's store-transaction row (the request itself is removed apart).
        /// </summary>
        public void Remove(WfMasterRequest entity)
        {
            if (entity.StoreTransactionRequestNavigations != null)
                _context.WF_StoreTransactionRequest.Remove(entity.StoreTransactionRequestNavigations);
        }
    }
}
