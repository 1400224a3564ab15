// Stand-in for EF's SQL Server Compact provider (EntityFramework.SqlServerCompact): hands on to
// Effort's provider services.
using System.Data.Common;
using System.Data.Entity.Core.Metadata.Edm;
using Effort.Provider;

namespace System.Data.Entity.SqlServerCompact
{
    public sealed class SqlCeProviderServices : EffortProviderServices
    {
        public const string ProviderInvariantName = "System.Data.SqlServerCe.4.0";

        public static readonly SqlCeProviderServices Instance = new SqlCeProviderServices();

        // A database file an open connection holds is not deleted: the connection and those
        // opened later go on sharing one database, as they share one file.
        protected override void DbDeleteDatabase(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
        {
            if (connection.State != ConnectionState.Open)
                base.DbDeleteDatabase(connection, commandTimeout, storeItemCollection);
        }
    }
}
