using DAL.Workflow.Entities;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DAL.Workflow.Repositories
{
    // Adding, editing and removing master requests, and the checks made before.
    public partial class MasterRequestRepo
    {
        // Approved values of a signature (SetSignatureStatus).
        private const int SignatureWait = 0;
        private const int SignatureRefused = 2;

        /// <summary>
        /// Adds the request with the rows it carries, to be saved by the next commit. Its number is
        /// its request type and the next request code, such as "24-7".
        /// </summary>
        public void Add(WfMasterRequest entity)
        {
            entity.MasterRequestNo = entity.RequestTypeCode + "-" + ((_context.WF_MasterRequests.Max(p => (int?)p.MasterRequestCode) ?? 0) + 1);
            _context.WF_MasterRequests.Add(entity);
        }

        /// <summary>
        /// The stored request takes the edited values, except its number. Rows of other tables are
        /// saved by their own calls.
        /// </summary>
        public void Edit(WfMasterRequest entity)
        {
            var stored = _context.WF_MasterRequests.Find(entity.MasterRequestCode);
            entity.MasterRequestNo = stored.MasterRequestNo;
            _context.Entry(stored).CurrentValues.SetValues(entity);
        }

        // The request's signatures, files and conditions go with it.
        public void Remove(WfMasterRequest entity)
        {
            _context.WF_MasterRequests.Remove(entity);
        }

        /// <summary>
        /// The request with its signatures, or null.
        /// </summary>
        public WfMasterRequest GetById(int masterRequestCode)
        {
            return _context.WF_MasterRequests.Include(p => p.WfMasterRequestsSignatures)
                .FirstOrDefault(p => p.MasterRequestCode == masterRequestCode);
        }

        public WfRequestType GetRequestTypeById(int requestTypeId)
        {
            return new RequestTypeRepo(_context).GetById(requestTypeId, 0);
        }

        /// <summary>
        /// True when another request of the type for the employee stands in the way: with
        /// pendingOnly, one that a signer has still to act on; otherwise one on the same day. Refused
        /// requests and requests built on a parent do not count.
        /// </summary>
        public bool ValidateDuplicateRequest(int masterRequestCode, int requestTypeCode, int? employeeCode, DateTime? requestDate, bool pendingOnly)
        {
            var others = _context.WF_MasterRequests.Where(p => p.MasterRequestCode != masterRequestCode
                && p.RequestTypeCode == requestTypeCode && p.EmployeeCode == employeeCode && p.MainType == 0
                && !p.WfMasterRequestsSignatures.Any(s => s.Approved == SignatureRefused));
            if (pendingOnly)
                return others.Any(p => p.WfMasterRequestsSignatures.Any(s => s.Approved == SignatureWait));
            if (!requestDate.HasValue)
                return false;
            var day = requestDate.Value.Date;
            var nextDay = day.AddDays(1);
            return others.Any(p => p.RequestDate >= day && p.RequestDate < nextDay);
        }

        /// <summary>
        /// True when the request date lies within the days before and after today that the request
        /// type allows (each limit only when the type sets it); a request without a date passes.
        /// </summary>
        public bool ValidateBeforeAndAfterRequestDate(DateTime? requestDate, int requestTypeCode)
        {
            return !requestDate.HasValue || new WfCommenRepo(_context).RequestDateIsValid(requestDate.Value, DateTime.Today, requestTypeCode, 0);
        }

        /// <summary>
        /// Replaces the request's stored signatures with those it carries.
        /// </summary>
        public void SaveRequestSignatures(WfMasterRequest entity)
        {
            if (entity.MasterRequestCode != 0)
                _context.WF_MasterRequestsSignature.RemoveRange(_context.WF_MasterRequestsSignature.Where(p => p.MasterRequestCode == entity.MasterRequestCode));
            _context.WF_MasterRequestsSignature.AddRange(entity.WfMasterRequestsSignatures);
        }

        public void RemoveOldMasterRequestsFiles(int masterRequestCode)
        {
            _context.WF_MasterRequestsFiles.RemoveRange(_context.WF_MasterRequestsFiles.Where(p => p.MasterRequestCode == masterRequestCode));
        }

        public void AddMasterRequestsFiles(List<WfMasterRequestsFile> files)
        {
            _context.WF_MasterRequestsFiles.AddRange(files);
        }

        public void RemoveOldWfMasterRequestsCondition(int masterRequestCode)
        {
            _context.WF_MasterRequestsCondition.RemoveRange(_context.WF_MasterRequestsCondition.Where(p => p.MasterRequestCode == masterRequestCode));
        }

        public void AddWfMasterRequestsConditions(List<WfMasterRequestsCondition> conditions)
        {
            _context.WF_MasterRequestsCondition.AddRange(conditions);
        }

        /// <summary>
        /// The request's signatures in chain order.
        /// </summary>
        public List<WfMasterRequestsSignature> GetMasterRequestsSignatures(int masterRequestCode)
        {
            return _context.WF_MasterRequestsSignature.Where(p => p.MasterRequestCode == masterRequestCode)
                .OrderBy(p => p.StepNumber).ToList();
        }

        /// <summary>
        /// True when a request built on this one (a cancellation) exists.
        /// </summary>
        public bool TrackCanceledExist(int masterRequestCode)
        {
            return _context.WF_MasterRequests.Any(p => p.ParentRequestCode == masterRequestCode && p.MainType > 0);
        }
    }
}
