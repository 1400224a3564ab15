// Stand-in for SQL Server Compact 4.0 (System.Data.SqlServerCe): the connection hands on to an
// Effort in-memory database named after the file, kept for the life of the process.
using System.Data.Common;
using Effort.Provider;

namespace System.Data.SqlServerCe
{
    public class SqlCeConnection : EffortConnection
    {
        public override string ConnectionString
        {
            get => base.ConnectionString;
            set
            {
                var builder = new DbConnectionStringBuilder { ConnectionString = value };
                base.ConnectionString = builder.TryGetValue("Data Source", out var dataSource)
                    ? new EffortConnectionStringBuilder { InstanceId = (string)dataSource, IsTransient = false }.ConnectionString
                    : value;
            }
        }

        protected override DbProviderFactory DbProviderFactory => SqlCeProviderFactory.Instance;
    }
}
