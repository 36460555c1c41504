/*
 * Checks that the migration adding a location code column to the transfer request table works both
 * ways. It drops the column, migrates to that named migration with EF Core's migrator, then
 * migrates back to "0", and after each step looks the column up in information_schema.
 */
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql;
using Xunit;

namespace Workflow.Tests
{
    public class MigrationTests : IClassFixture<DatabaseFixture>
    {
        private readonly DatabaseFixture _db;

        public MigrationTests(DatabaseFixture db)
        {
            _db = db;
        }

        private bool HasLocationCode()
        {
            using (var connection = new NpgsqlConnection(_db.ConnectionString))
            {
                connection.Open();
                // PostgreSQL's count(*) is a bigint that Npgsql returns as a long, so the pattern
                // must be 1L; an int 1 would never match.
                return new NpgsqlCommand("select count(*) from information_schema.columns where table_schema = 'dbo'" +
                    " and table_name = 'wf_transferrequest' and column_name = 'locationcode'", connection).ExecuteScalar() is 1L;
            }
        }

        [Fact]
        public void AddLocationToTransferRequest_AddsTheColumnAndRevertDropsIt()
        {
            // Dropping the column first means the following up-migration is what puts it back.
            _db.Execute("alter table dbo.wf_transferrequest drop column locationcode");
            using (var context = new WorkflowContext())
            {
                var migrator = context.GetService<IMigrator>();

                migrator.Migrate("20250429134451_addLocationToTransferRequest");
                Assert.True(HasLocationCode());

                // The target "0" makes EF Core revert every applied migration.
                migrator.Migrate("0");
                Assert.False(HasLocationCode());
            }
        }
    }
}
