/*
 * Holds the process-wide connection string that NkuContext uses. Reading it before it is set
 * throws.
 */
using System;

namespace NkuSelector.Context
{
    public class NkuSchemeSetting
    {
        private static string _connectionString;

        public static string ConnectionString
        {
            get => _connectionString ?? throw new NullReferenceException("ConnectionString is not set");
            set => _connectionString = value;
        }
    }
}
