/*
 * Looks up a mobile app version from the command line. It points the workflow database at the
 * connection string given as the first argument and creates the schema if it is missing. It then
 * asks MobileAppVersionAppService about the app and API version numbers given as the next two
 * arguments. It prints the numeric and named status, the stored maximum, the enforce flag and the
 * message.
 */
using AutoMapper;
using BLL.Workflow.AppServices;
using BLL.Workflow.Mapping;
using DAL.Workflow;
using DAL.Workflow.ApplicationContext;
using System;

namespace VersionCheck
{
    /// <summary>
    /// Usage: VersionCheck "Host=...;Database=...;Search Path=dbo" APP_VERSION API_VERSION
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            ConnectionManager.BranchConnectionString = args[0];
            using (var context = new WorkflowContext())
            {
                context.Database.EnsureCreated();
                var mapper = new MapperConfiguration(cfg => cfg.AddProfile<WorkflowProfile>()).CreateMapper();
                var service = new MobileAppVersionAppService(new UnitOfWork(context), mapper);
                // Fewer than three arguments, or a version that is not a whole number, throws here
                // before any check runs.
                var result = service.CheckWorkFlowMobileAppVersionNumber(int.Parse(args[1]), int.Parse(args[2]));
                Console.WriteLine($"{(int)result.HttpStatusCode} {result.HttpStatusCode}: stored maximum {result.DbMaxVersionNumber}, enforced {result.IsEnforceUpdate}. {result.Message}");
            }
        }
    }
}
