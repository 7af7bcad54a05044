/*
 * Stores and reads rows of the Discover table in a SQL Server Compact database through the
 * inherited Connection, converting them to and from EntDiscover objects. Each write method opens a
 * transaction, runs one parameterized statement with positional ? placeholders, commits, and
 * reports the outcome as a DBCode instead of throwing. The read methods run their commands without
 * a transaction and turn each row into an entity through DataReaderToObject. Writes that set
 * LastChecked use the current local time at the moment of the call, except UpdateLastScan, which
 * uses the time the caller passes in.
 */
using System;
using System.Collections.Generic;
using System.Text;
using NetworkAssetManager.General;
using System.Data.SqlServerCe;
using NetworkAssetManager.Entity;
using System.Data;

namespace NetworkAssetManager.DataAccess
{
    /// <summary>
    /// Every public method catches all exceptions itself, so callers learn of a failure only
    /// through the returned DBCode, a shorter or empty list, or null.
    /// </summary>
    public class DiscoverDb : BaseDB
    {
        /// <summary>
        /// Sets LastChecked to the given time on the row whose MachineID matches. The affected-row
        /// count is ignored, so an ID with no row still returns DBCode.Ok.
        /// </summary>
        public DBCode UpdateLastScan(int machineID, DateTime scanTime)
        {
            DBCode result = DBCode.Ok;
            try
            {
                using (SqlCeTransaction dataTransaction = Connection.BeginTransaction())
                {
                    using (SqlCeCommand cmd = Connection.CreateCommand())
                    {
                        cmd.CommandText = @"
                            UPDATE Discover SET LastChecked = ? WHERE MachineID = ?";
                        // The ? placeholders are bound by position, so parameters must be added in
                        // the same order as their ? markers appear in the SQL.
                        cmd.Parameters.Add(new SqlCeParameter("LastChecked", SqlDbType.DateTime)).Value = scanTime;
                        cmd.Parameters.Add(new SqlCeParameter("MachineID", SqlDbType.Int)).Value = machineID;

                        cmd.ExecuteNonQuery();
                    }
                    dataTransaction.Commit();
                    result = DBCode.Ok;
                }
            }
            catch (Exception ex)
            {
                // Any exception skips Commit, so the transaction is disposed uncommitted and
                // nothing from this call is kept.
                result = DBCode.Error;
            }
            return result;
        }

        /// <summary>
        /// Adds a new Discover row from the entity's fields. MachineID is not supplied, and
        /// LastChecked is set to the current time rather than taken from the entity.
        /// </summary>
        public DBCode InsertDiscover(EntDiscover discover)
        {
            DBCode result = DBCode.Ok;
            try
            {
                using (SqlCeTransaction dataTransaction = Connection.BeginTransaction())
                {
                    using (SqlCeCommand cmd = Connection.CreateCommand())
                    {
                        cmd.CommandText = @"
                            INSERT INTO Discover    
                                (IPAddress, LastChecked, Discovered, StatusMessage, DomainName, MachineName, CredentialID)
                                 VALUES (?, ?, ?, ?, ?, ?, ?)";
                        // The seven parameters fill the seven ? markers from left to right, so
                        // this list follows the column list above.
                        cmd.Parameters.Add(new SqlCeParameter("IPAddress", SqlDbType.NVarChar, 20)).Value = discover.IPAddr;
                        cmd.Parameters.Add(new SqlCeParameter("LastChecked", SqlDbType.DateTime)).Value = DateTime.Now;
                        cmd.Parameters.Add(new SqlCeParameter("Discovered", SqlDbType.Bit)).Value = discover.Discovered;
                        cmd.Parameters.Add(new SqlCeParameter("StatusMessage", SqlDbType.NVarChar, 512)).Value = discover.StatusMessage;
                        cmd.Parameters.Add(new SqlCeParameter("DomainName", SqlDbType.NVarChar, 200)).Value = discover.DomainName;
                        cmd.Parameters.Add(new SqlCeParameter("MachineName", SqlDbType.NVarChar, 200)).Value = discover.MachineName;
                        cmd.Parameters.Add(new SqlCeParameter("CredentialID", SqlDbType.Int)).Value = discover.CredentialID;
                        cmd.ExecuteNonQuery();
                    }
                    dataTransaction.Commit();
                    result = DBCode.Ok;
                }
            }
            catch (Exception ex)
            {
                result = DBCode.Error;
            }
            return result;
        }

        /// <summary>
        /// Changes only LastChecked, Discovered and StatusMessage on the row identified by
        /// discover.MachineID. The stored address, names and credential stay as they are.
        /// </summary>
        public DBCode UpdateDiscover(EntDiscover discover)
        {
            DBCode result = DBCode.Ok;
            try
            {
                using (SqlCeTransaction dataTransaction = Connection.BeginTransaction())
                {
                    using (SqlCeCommand cmd = Connection.CreateCommand())
                    {
                        cmd.CommandText = @"
                            UPDATE Discover SET LastChecked = ?, Discovered = ?, StatusMessage = ? WHERE MachineID = ?";
                        cmd.Parameters.Add(new SqlCeParameter("LastChecked", SqlDbType.DateTime)).Value = DateTime.Now;
                        cmd.Parameters.Add(new SqlCeParameter("Discovered", SqlDbType.Bit)).Value = discover.Discovered;
                        cmd.Parameters.Add(new SqlCeParameter("StatusMessage", SqlDbType.NVarChar, 512)).Value = discover.StatusMessage;
                        cmd.Parameters.Add(new SqlCeParameter("MachineID", SqlDbType.Int)).Value = discover.MachineID;
                        cmd.ExecuteNonQuery();
                    }
                    dataTransaction.Commit();
                    result = DBCode.Ok;
                }
            }
            catch (Exception ex)
            {
                result = DBCode.Error;
            }
            return result;
        }

        /// <summary>
        /// For each entity in the list, overwrites every stored column except MachineID, matching
        /// rows on MachineID, all inside one transaction.
        /// </summary>
        public DBCode UpdateDiscover(List<EntDiscover> discoverMachList)
        {
            DBCode result = DBCode.Ok;
            try
            {
                // If any row's update throws, control skips Commit and the disposed transaction
                // rolls back the rows already updated, so the batch is applied whole or not at
                // all. An empty list commits nothing and returns DBCode.Ok.
                using (SqlCeTransaction dataTransaction = Connection.BeginTransaction())
                {
                    foreach (EntDiscover discover in discoverMachList)
                    {
                        using (SqlCeCommand cmd = Connection.CreateCommand())
                        {
                            // Enlisted, so the row's update is part of the one transaction.
                            cmd.Transaction = dataTransaction;
                            cmd.CommandText = @" UPDATE [Discover] SET    
                                IPAddress = ?, LastChecked = ?, Discovered = ?, StatusMessage = ?, DomainName = ?, MachineName = ?, CredentialID = ? WHERE MachineID = ?";
                            cmd.Parameters.Add(new SqlCeParameter("IPAddress", SqlDbType.NVarChar, 20)).Value = discover.IPAddr;
                            // DateTime.Now is read again for each row, so rows in one batch can
                            // get slightly different LastChecked values.
                            cmd.Parameters.Add(new SqlCeParameter("LastChecked", SqlDbType.DateTime)).Value = DateTime.Now;
                            cmd.Parameters.Add(new SqlCeParameter("Discovered", SqlDbType.Bit)).Value = discover.Discovered;
                            cmd.Parameters.Add(new SqlCeParameter("StatusMessage", SqlDbType.NVarChar, 512)).Value = discover.StatusMessage;
                            cmd.Parameters.Add(new SqlCeParameter("DomainName", SqlDbType.NVarChar, 200)).Value = discover.DomainName;
                            cmd.Parameters.Add(new SqlCeParameter("MachineName", SqlDbType.NVarChar, 200)).Value = discover.MachineName;
                            cmd.Parameters.Add(new SqlCeParameter("CredentialID", SqlDbType.Int)).Value = discover.CredentialID;
                            cmd.Parameters.Add(new SqlCeParameter("MachineID", SqlDbType.Int)).Value = discover.MachineID;
                            cmd.ExecuteNonQuery();
                        }
                    }
                    dataTransaction.Commit();
                    result = DBCode.Ok;
                }
            }
            catch (Exception ex)
            {
                result = DBCode.Error;
            }
            return result;
        }

        /// <summary>
        /// Removes every row whose MachineName equals the argument, so rows that share a name are
        /// all deleted. If nothing matches, it still returns DBCode.Ok.
        /// </summary>
        public DBCode DeleteDiscover(string machineName)
        {
            DBCode result = DBCode.Ok;
            try
            {
                using (SqlCeTransaction dataTransaction = Connection.BeginTransaction())
                {
                    using (SqlCeCommand cmd = Connection.CreateCommand())
                    {
                        cmd.CommandText = @"
                            DELETE Discover WHERE MachineName = ?;";
                        cmd.Parameters.Add(new SqlCeParameter("MachineName", SqlDbType.NVarChar, 200)).Value = machineName;
                        cmd.ExecuteNonQuery();
                    }
                    dataTransaction.Commit();
                    result = DBCode.Ok;
                }
            }
            catch (Exception ex)
            {
                result = DBCode.Error;
            }
            return result;
        }

        /// <summary>
        /// Returns the rows for one machine name, or every row when machineName is null.
        /// </summary>
        public List<EntDiscover> GetDiscover(string machineName)
        {
            List<EntDiscover> discoverMachList = new List<EntDiscover>();
            try
            {
                using (SqlCeCommand cmd = Connection.CreateCommand())
                {
                    // Only null selects the whole table. Any other value, including an empty
                    // string, is used as an exact-match filter.
                    if (machineName != null)
                    {
                        cmd.CommandText = @"
                          SELECT * FROM [Discover] where MachineName = ?";
                        cmd.Parameters.Add(new SqlCeParameter("MachineName", SqlDbType.NVarChar, 200)).Value = machineName;
                    }
                     else
                    {
                        cmd.CommandText = @"
                          SELECT * FROM [Discover] ";
                    }
                    using (SqlCeDataReader dataReader = cmd.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            discoverMachList.Add(DataReaderToObject(dataReader));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
            // An exception while reading ends the loop, and the rows mapped up to that point are
            // returned as they are, possibly none.
            return discoverMachList;
        }

        /// <summary>
        /// Looks up one machine by name and returns null when no row matches or the query fails.
        /// </summary>
        public EntDiscover GetMachineDetails(string machineName)
        {
            EntDiscover discoverMach = null;
            try
            {
                using (SqlCeCommand cmd = Connection.CreateCommand())
                {
                    cmd.CommandText = @"
                          SELECT * FROM [Discover] where MachineName = ?";
                    cmd.Parameters.Add(new SqlCeParameter("MachineName", SqlDbType.NVarChar, 200)).Value = machineName;
                    using (SqlCeDataReader dataReader = cmd.ExecuteReader())
                    {
                        // Each matching row replaces the previous one, so when names are
                        // duplicated the last row the reader yields is returned.
                        while (dataReader.Read())
                        {
                            discoverMach = DataReaderToObject(dataReader);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
            return discoverMach;
        }

        /// <summary>
        /// Converts the reader's current row into an entity. Callers must first call Read and get
        /// true.
        /// </summary>
        private EntDiscover DataReaderToObject(SqlCeDataReader reader)
        {
            // Columns are located by name through GetOrdinal, so the column order produced by
            // SELECT * does not matter. A NULL in any of these columns makes its typed getter
            // throw, and the callers' catch blocks absorb that exception.
            return new EntDiscover()
            {
                MachineID = reader.GetInt32(reader.GetOrdinal("MachineID")),
                IPAddr = reader.GetString(reader.GetOrdinal("IPAddress")),
                LastChecked = reader.GetDateTime(reader.GetOrdinal("LastChecked")),
                Discovered = reader.GetBoolean(reader.GetOrdinal("Discovered")),
                StatusMessage = reader.GetString(reader.GetOrdinal("StatusMessage")),
                DomainName = reader.GetString(reader.GetOrdinal("DomainName")),
                MachineName = reader.GetString(reader.GetOrdinal("MachineName")),
                CredentialID = reader.GetInt32(reader.GetOrdinal("CredentialID"))
            };
        }

    }
}
