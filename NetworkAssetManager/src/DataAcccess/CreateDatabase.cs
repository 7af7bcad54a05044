/*
 * Makes sure a SQL Server Compact database file exists for the configured connection string, then
 * runs a setup script from the application's resources against it. VerifyDatabaseExists creates
 * the file only when it is missing, but always hands off to CreateInitialDatabaseObjects, which
 * splits the script into statements and runs them one by one on a single open connection.
 */
using NetworkAssetManager.Properties;
using System;
using System.Data.SqlServerCe;
using System.IO;
using System.Text.RegularExpressions;
using log4net;

namespace NetworkAssetManager.DataAcccess
{
    class CreateDatabase
    {
        private static readonly ILog _logger = LogManager.GetLogger(typeof(CreateDatabase));
        /// <summary>
        /// This will verify the database exists and if it doesn't create it
        /// </summary>
        public static void VerifyDatabaseExists()
        {
            string Connection = Settings.Default.NetworkAssetManagerConnectionString;
            _logger.Info("Updating the database");
            using (SqlCeConnection currentConnection = new SqlCeConnection(Connection))
            {
                // The path checked is the connection's Database property, and the engine is asked
                // to create a file only when nothing is found there.
                if (File.Exists(currentConnection.Database) == false)
                {
                    using (SqlCeEngine engine = new SqlCeEngine(Connection))
                    {
                        _logger.Info("Creating the database");
                        engine.CreateDatabase();
                    }
                }
                // This runs on every call, even for an existing database, so a statement that
                // fails, for example because its object already exists, is logged by the catch
                // below rather than stopping setup.
                CreateInitialDatabaseObjects(Connection);
            }
        }
        
        
        private static void CreateInitialDatabaseObjects(string connString)
        {
            using (SqlCeConnection sqlCon = new SqlCeConnection(connString))
            {
                // Each piece between GO markers is then run as one command.
                string[] sqlQueries = Regex.Split(Resources.DBGenerateSql, "GO");
                SqlCeCommand sqlCommand = new SqlCeCommand();
                sqlCommand.Connection = sqlCon;
                sqlCon.Open();
                foreach (string sql in sqlQueries)
                {
                    string concattedSql = String.Empty;
                    concattedSql = sql.Replace("\r\n", "");
                    // Newlines are removed before this check, so a chunk is skipped as a comment
                    // only if it begins exactly with --.
                    if (!concattedSql.StartsWith("--"))
                    {
                        _logger.Info("Executing query: " + concattedSql);
                        sqlCommand.CommandText = concattedSql;
                        try
                        {
                            sqlCommand.ExecuteNonQuery();
                        }
                        catch (Exception e)
                        {
                            // Only the message is logged, and the loop goes on to the next
                            // statement.
                            _logger.Error(e.Message);
                        }
                    }
                }
                sqlCon.Close();
                sqlCommand.Dispose();
            }
        }
    }
}
