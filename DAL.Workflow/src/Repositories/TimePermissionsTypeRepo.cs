using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities.BasicData;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DAL.Workflow.Repositories
{
    public class TimePermissionsTypeRepo : Repository<TimePermissionsType>
    {
        public TimePermissionsTypeRepo(WorkflowContext context) : base(context)
        {
        }

        public List<TimePermissionsType> GetPermissionsTypes()
        {
            return _context.TimePermissionsType.OrderBy(p => p.TimePermissionCode).ToList();
        }

        /// <summary>
        /// The permission types as the attendance data knows them: from the payroll database when
        /// ReadTimeAttandancePayRoll is set (as for the attendance reads of EmployeeRepo), else
        /// from the branch database.
        /// </summary>
        public List<TimePermissionsType> GetPermissionTypesByPayrollConfig()
        {
            bool readFromPayroll = Convert.ToBoolean(_context.GetSqlQueryScalar(string.Format(ConfigParametersKeys.QueryGetConfigParameterValueByKey, ConfigParametersKeys.ReadTimeAttandancePayRoll)));
            if (!readFromPayroll)
                return GetPermissionsTypes();

            return BranchQuery.Run(_context, ConnectionManager.PayrollConnectionString,
                context => context.TimePermissionsType.AsNoTracking().OrderBy(p => p.TimePermissionCode).ToList());
        }
    }
}
