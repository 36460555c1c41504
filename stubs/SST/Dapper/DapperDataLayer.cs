// Stand-in for the maker's shared library (SST.Dapper): runs raw SQL through Dapper on PostgreSQL.
using Dapper;
using Npgsql;
using System.Collections.Generic;

namespace SST.Dapper
{
    public static class DapperDataLayer
    {
        public static IEnumerable<T> Query<T>(string connectionString, string sql, object param = null)
        {
            using (var connection = new NpgsqlConnection(connectionString))
            {
                return connection.Query<T>(sql, param);
            }
        }

        // Named parameters given as a dictionary; keys may keep their "@" prefix ("@ClientCode").
        public static IEnumerable<T> Query<T>(string connectionString, string sql, Dictionary<string, object> param)
        {
            return Query<T>(connectionString, sql, param == null ? null : new DynamicParameters(param));
        }
    }
}
