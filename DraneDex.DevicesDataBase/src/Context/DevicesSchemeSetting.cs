using System;
using System.IO;

namespace DraneDex.DevicesDataBase.Context
{
    public class DevicesSchemeSetting
    {
        private static string _connectionString;

        /// <summary>
        /// Static and shared by the whole process, so one assignment serves every context created
        /// later.
        /// </summary>
        public static string ConnectionString
        {
            get => _connectionString ?? throw new NullReferenceException("ConnectionString is not set");
            set => _connectionString = value;
        }

        /// <summary>
        /// The device catalogue file beside the add-in assembly.
        /// </summary>
        public static string DefaultConnectionString =>
            "Data Source=" + Path.Combine(
                Path.GetDirectoryName(new Uri(typeof(DevicesSchemeSetting).Assembly.CodeBase).LocalPath) ?? string.Empty,
                "SytaDorDevices.sdf");

        /// <summary>
        /// When set, the catalogue is built from the product data the first time the database is
        /// used in the process.
        /// </summary>
        public static bool InitializeDatabase { get; set; } = true;
    }
}
