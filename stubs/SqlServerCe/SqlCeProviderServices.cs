// Stand-in for EF's SQL Server Compact provider (EntityFramework.SqlServerCompact): hands on to
// Effort's provider services.
using System.Data.Entity.Core.Common;
using Effort.Provider;

namespace System.Data.Entity.SqlServerCompact
{
    public static class SqlCeProviderServices
    {
        public const string ProviderInvariantName = "System.Data.SqlServerCe.4.0";

        public static DbProviderServices Instance => EffortProviderServices.Instance;
    }
}
