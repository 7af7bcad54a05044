using System;
using System.Data.SqlServerCe;
using NetworkAssetManager.Properties;

namespace NetworkAssetManager.DataAccess
{
    /// <summary>
    /// Base of the data access classes: they share one connection to the database that
    /// CreateDatabase sets up, opened on first use and kept for the process.
    /// </summary>
    public abstract class BaseDB
    {
        private static SqlCeConnection _connection;

        protected SqlCeConnection Connection
        {
            get
            {
                lock (typeof(BaseDB))
                {
                    if (_connection == null)
                    {
                        SqlCeConnection connection = new SqlCeConnection(Settings.Default.NetworkAssetManagerConnectionString);
                        connection.Open();
                        _connection = connection;
                    }
                }
                return _connection;
            }
        }
    }
}
