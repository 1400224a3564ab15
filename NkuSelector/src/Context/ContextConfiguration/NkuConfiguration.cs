/*
 * Code-based Entity Framework configuration that registers both the SQL Server and SQL Server
 * Compact providers, so a context can work against either database.
 */
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.SqlServer;
using System.Data.Entity.SqlServerCompact;
using System.Data.SqlServerCe;

namespace NkuSelector.Context.ContextConfiguration
{
    public class NkuConfiguration : DbConfiguration
    {
        public NkuConfiguration()
        {
            // Provider services are keyed by invariant name, and a connection string that names a
            // provider without a registered entry cannot be served.
            SetProviderServices(SqlProviderServices.ProviderInvariantName,
                SqlProviderServices.Instance);
            SetProviderServices(SqlCeProviderServices.ProviderInvariantName,
                SqlCeProviderServices.Instance);
            // Registering the Compact ADO.NET factory here means the application config file does
            // not have to list it.
            SetProviderFactory(SqlCeProviderServices.ProviderInvariantName,
                (DbProviderFactory)new SqlCeProviderFactory());
            // A connection string without a provider (the database file beside the add-in) goes
            // to SQL Server Compact.
            SetDefaultConnectionFactory(new SqlCeConnectionFactory(SqlCeProviderServices.ProviderInvariantName));
        }
    }
}
