/*
 * Reads and writes rows of the Credential table through the Connection inherited from BaseDB,
 * mapping each row to an EntCredential. Each writer opens a transaction on that connection, runs
 * one parameterised command and commits. Any exception is caught and turned into a return code or
 * an empty result rather than passed to the caller. UpdateCredentials drives the three writers
 * from one list, picking one per entry by its Operation flag. The two readers share
 * DataReaderToObject to turn result rows into entities. None of these methods opens or closes the
 * connection itself.
 */
using NetworkAssetManager.Entity;
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Text;
using NetworkAssetManager.General;

namespace NetworkAssetManager.DataAccess
{
    /// <summary>
    /// Return codes are mixed: InsertCredential, DeleteCredentials and DeleteAllCredentials return
    /// 0 or -1, while UpdateCredential and UpdateCredentials return DBCode, and UpdateCredentials
    /// maps all three writers onto DBCode.
    /// </summary>
    public class CredentialDB : BaseDB
    {
        /// <summary>
        /// Adds one credential row inside its own transaction. Returns 0 when the row was added and
        /// -1 when any step threw.
        /// </summary>
        public int InsertCredential(EntCredential credential)
        {
            try
            {
                // Commit runs only after ExecuteNonQuery returns. If an exception skips it,
                // disposing the uncommitted transaction at the end of the using block undoes the
                // pending work.
                using (var tran = Connection.BeginTransaction())
                {
                    using (var cmd = Connection.CreateCommand())
                    {
                        // The ? markers are positional, so the three Add calls below must stay in
                        // the same order as the column list.
                        cmd.CommandText = @"
                            INSERT INTO Credential
                                (Username, Password, CredentialName)
                                 VALUES (?, ?, ?)";

                        cmd.Parameters.Add(new SqlCeParameter("Username", System.Data.SqlDbType.NVarChar,255)).Value = credential.Username;
                        cmd.Parameters.Add(new SqlCeParameter("Password", System.Data.SqlDbType.NVarChar, 255)).Value = credential.Password;
                        cmd.Parameters.Add(new SqlCeParameter("CredentialName", System.Data.SqlDbType.NVarChar, 255)).Value = credential.CredentialName;

                        cmd.ExecuteNonQuery();
                    }
                    tran.Commit();
                }
            }
            catch (Exception e)
            {
                // The exception is discarded, so a caller learns only that the insert failed, not
                // why.
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Deletes the row matching cred.CredentialID. No match deletes nothing and returns 0; an
        /// error returns -1.
        /// </summary>
        public int DeleteCredentials(EntCredential cred)
        {
            try
            {
                using (var tran = Connection.BeginTransaction())
                {
                    using (var cmd = Connection.CreateCommand())
                    {
                        cmd.CommandText = @"
                            DELETE FROM [Credential] where CredentialID = ?";

                        cmd.Parameters.Add(new SqlCeParameter("CredentialID", System.Data.SqlDbType.Int, 255)).Value = cred.CredentialID;
                        // The affected-row count from ExecuteNonQuery is ignored, which is why an
                        // ID that matches nothing still reports 0.
                        cmd.ExecuteNonQuery();
                    }
                    tran.Commit();
                }
            }
            catch(Exception ex)
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Removes every credential row in one transaction. Like the other writers, it returns 0 on
        /// success and -1 on failure.
        /// </summary>
        public int DeleteAllCredentials()
        {
            try
            {
                using (var tran = Connection.BeginTransaction())
                {
                    using (var cmd = Connection.CreateCommand())
                    {
                        // With no WHERE clause the whole table is cleared. An already empty table
                        // still returns 0.
                        cmd.CommandText = @"
                            DELETE from [Credential];";

                       
                        cmd.ExecuteNonQuery();
                    }
                    tran.Commit();
                }
            }
            catch (Exception ex)
            {
                return -1;
            }

            return 0;
        }


        /// <summary>
        /// Returns every credential row as a list. If an exception occurs, the catch leaves the
        /// list as it stood, so the caller gets the rows read before the failure, or an empty list,
        /// and cannot tell this from a short table.
        /// </summary>
        public List<EntCredential>  GetAllCredentials()
        {
            List<EntCredential> lstCredentials = new List<EntCredential>();
            try
            {
                using (var cmd = Connection.CreateCommand())
                {
                    cmd.CommandText = @"
                          SELECT * FROM [Credential] ";

                    using (var reader = cmd.ExecuteReader())
                    {

                        while (reader.Read())
                        {

                            lstCredentials.Add(DataReaderToObject(reader));

                        }

                    }

                } 
            }
            catch (Exception ex)
            {
            }

            return lstCredentials;

        }

        /// <summary>
        /// Looks up one credential by ID and returns null when no row matches or when the query
        /// throws. If several rows matched, each pass of the loop would overwrite the previous one,
        /// so the last row read is returned.
        /// </summary>
        public EntCredential GetCredential(int credentialID)
        {
            EntCredential credential = null;
            try
            {
                 
                using (var cmd = Connection.CreateCommand())
                {
                    cmd.CommandText = @"
                          SELECT * FROM [Credential] where CredentialID = ?";

                    // This must be the only parameter, filling the single ? in the WHERE clause.
                    cmd.Parameters.Add(new SqlCeParameter("CredentialID", System.Data.SqlDbType.Int, 255)).Value = credentialID;
                    using (var reader = cmd.ExecuteReader())
                    {

                        while (reader.Read())
                        {
                            credential = DataReaderToObject(reader);
                        }

                    }

                } 
            }
            catch (Exception ex)
            {
            }

            return credential;

        }

        /// <summary>
        /// Returns DBCode.Error when any step throws, including BeginTransaction or Commit.
        /// </summary>
        public DBCode UpdateCredential(EntCredential cred)
        {
            DBCode code = DBCode.Ok;
           
            try
            {
                using (var tran = Connection.BeginTransaction())
                {
                    using (var cmd = Connection.CreateCommand())
                    {
                        cmd.CommandText = @"
                            UPDATE [Credential] SET Username = ?, Password = ?, CredentialName = ? WHERE CredentialID = ?";

                        // The order of these four Add calls matches the ? markers: the three SET
                        // columns first, then the ID for the WHERE clause.
                        cmd.Parameters.Add(new SqlCeParameter("Username", System.Data.SqlDbType.NVarChar,255)).Value = cred.Username;
                        cmd.Parameters.Add(new SqlCeParameter("Password", System.Data.SqlDbType.NVarChar,255)).Value = cred.Password;
                        cmd.Parameters.Add(new SqlCeParameter("CredentialName", System.Data.SqlDbType.NVarChar, 255)).Value = cred.CredentialName;
                        cmd.Parameters.Add(new SqlCeParameter("CredentialID", System.Data.SqlDbType.Int,4)).Value = cred.CredentialID;
                        cmd.ExecuteNonQuery();
                    }
                    tran.Commit();
                    code = DBCode.Ok;
                }
            }
            catch (Exception ex)
            {
                // This is also reached when BeginTransaction or Commit throws. By then the using
                // blocks have already disposed the command and transaction.
                code = DBCode.Error;
            }
           

            return code;
        }

        /// <summary>
        /// Applies each entry according to its Operation flag. Entries with any other Operation are
        /// skipped. Each entry commits separately, so a failure part-way leaves the earlier entries
        /// applied; DBCode.Error is returned when any entry failed.
        /// </summary>
        public DBCode UpdateCredentials(List<EntCredential> lstCredentials)
        {
            DBCode code = DBCode.Ok;
            // A null list throws here, outside any catch, whereas failures inside a single entry
            // only change the returned code.
            foreach (EntCredential cred in lstCredentials)
            {
                switch(cred.Operation)
                {
                    case DBOperations.Insert:
                        // The loop keeps going after a failed entry. Example: [Insert succeeds,
                        // Delete fails, Update succeeds] leaves the first and third applied and
                        // returns DBCode.Error.
                        if (InsertCredential(cred) != 0) code = DBCode.Error;
                        break;
                    case DBOperations.Delete :
                        if (DeleteCredentials(cred) != 0) code = DBCode.Error;
                        break;
                    case DBOperations.Update :
                        if (UpdateCredential(cred) != DBCode.Ok) code = DBCode.Error;
                        break;

                }
            }
            return code;
        }

        


        /// <summary>
        /// A NULL Username, Password or CredentialName is read as null, so such a row does not stop
        /// the calling query's read.
        /// </summary>
        private EntCredential DataReaderToObject(SqlCeDataReader reader)
        {
            EntCredential cred = new EntCredential();
            // Columns are found by name, so the mapping does not depend on the column order of
            // SELECT *. CredentialID is read with GetInt32, which expects a non-NULL integer in
            // that column.
            int columnIndex = reader.GetOrdinal("CredentialID");
            cred.CredentialID = reader.GetInt32(columnIndex);

            columnIndex = reader.GetOrdinal("Username");
            cred.Username = reader.GetValue(columnIndex) as string;

            columnIndex = reader.GetOrdinal("Password");
            cred.Password = reader.GetValue(columnIndex) as string;

            columnIndex = reader.GetOrdinal("CredentialName");
            cred.CredentialName = reader.GetValue(columnIndex) as string;

            return cred;
        }

    }
}
