using DAL.Workflow.ApplicationContext;
using Npgsql;
using System;
using System.IO;
using Xunit;

// The code reads its connection strings from static settings, so test classes run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Workflow.Tests
{
    /// <summary>
    /// A fresh database for each test class on the server that WORKFLOW_DB names: the schema from
    /// the model plus the SQL Server built-ins.
    /// </summary>
    public class DatabaseFixture : IDisposable
    {
        public static readonly string BuiltinsSql = File.ReadAllText("sqlserver-builtins.sql");
        public string ConnectionString { get; }

        public DatabaseFixture()
        {
            ConnectionString = CreateDatabase();
            ConnectionManager.BranchConnectionString = ConnectionString;
            using (var context = new WorkflowContext())
                context.Database.EnsureCreated();
            Execute(ConnectionString, BuiltinsSql);
        }

        public static string CreateDatabase()
        {
            var server = Environment.GetEnvironmentVariable("WORKFLOW_DB")
                ?? throw new InvalidOperationException("WORKFLOW_DB must name a PostgreSQL server");
            var name = "wf_" + Guid.NewGuid().ToString("N");
            Execute(server + ";Database=postgres", "create database " + name);
            return new NpgsqlConnectionStringBuilder(server) { Database = name, SearchPath = "dbo" }.ConnectionString;
        }

        public static void Execute(string connectionString, string sql)
        {
            using (var connection = new NpgsqlConnection(connectionString))
            {
                connection.Open();
                using (var command = new NpgsqlCommand(sql, connection))
                    command.ExecuteNonQuery();
            }
        }

        public void Execute(string sql) => Execute(ConnectionString, sql);

        public void Dispose()
        {
            NpgsqlConnection.ClearAllPools();
        }
    }
}
