/*
 * Reads and writes rows of the Scan table through the SQL Server Compact connection inherited from
 * BaseDB, turning each row into an EntScan. Inserts stamp the row with the local time and return
 * the new identity value, or -1 on failure. Every method swallows exceptions, so callers get an
 * empty list, null or -1 instead of an error, and cannot tell a failure from a missing row. All
 * reads map columns through one private helper, so the MachineID, ScanID and ScanDate columns must
 * exist under those names.
 */
#region Using Directives

using System;
using System.Collections.Generic;

using System.Data;
using System.Data.SqlServerCe;
using NetworkAssetManager.Entity;


#endregion

namespace NetworkAssetManager.DataAccess
{
    public class ScanDb : BaseDB
    {
        /// <summary>
        /// Adds one scan row for scan.MachineID and returns its identity value; the entity's own
        /// Date and ScanID are not read. Any exception, from the insert or from the identity
        /// lookup, yields -1, so callers should treat -1 as failure.
        /// </summary>
        public int InsertScan(EntScan scan)
        {
            int scanID = -1;
            
            try
            {
                using (SqlCeTransaction transaction = Connection.BeginTransaction())
                {
                    using (SqlCeCommand cmd = Connection.CreateCommand())
                    {
                        // The placeholders are positional, so the parameters are bound in the
                        // order they are added: MachineID must be added before ScanDate.
                        cmd.CommandText = @"
                            INSERT INTO Scan    
                                (MachineID, ScanDate)
                                 VALUES (?, ?);";
                        cmd.Parameters.Add(new SqlCeParameter("MachineID", SqlDbType.Int, 4)).Value = scan.MachineID;
                        // The stored date is the local clock at insert time; the
                        // GetLatestScanDetails overload that takes a date only finds this row when
                        // given this exact value.
                        cmd.Parameters.Add(new SqlCeParameter("ScanDate", SqlDbType.DateTime)).Value = DateTime.Now;

                        cmd.ExecuteNonQuery();
                        // The same command is reused on the same connection right after the
                        // insert, so @@identity reports the identity created by that insert; the
                        // parameters still attached are not used by this query.
                        cmd.CommandText = "select @@identity ";
                        scanID = Convert.ToInt32(cmd.ExecuteScalar());
                    }
                    // Commit happens only after the identity is read; if anything above throws,
                    // the using block disposes the transaction without committing it.
                    transaction.Commit();
                }
            }
            catch (Exception)
            {
                scanID = -1;
            }

            return scanID;
        }

        /// <summary>
        /// Returns every scan of every machine; if reading fails partway, the catch keeps the rows
        /// already added and returns them.
        /// </summary>
        public List<EntScan> GetScans()
        {
            List<EntScan> lstscans = new List<EntScan>();

            try
            {
                using (SqlCeCommand cmd = Connection.CreateCommand())
                {
                    cmd.CommandText = @"
                          SELECT * FROM [Scan] ";
                    using (SqlCeDataReader objReader = cmd.ExecuteReader())
                    {
                        while (objReader.Read())
                        {
                            lstscans.Add(DataReaderToObject(objReader));
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            return lstscans;
        }

        /// <summary>
        /// Same as GetScans but limited to one machine; a machineID with no scans gives an empty
        /// list.
        /// </summary>
        public List<EntScan> GetScanDetails(int machineID)
        {
            List<EntScan> lstscans = new List<EntScan>();
            
            try
            {
                using (SqlCeCommand cmd = Connection.CreateCommand())
                {
                    cmd.CommandText = @"
                          SELECT * FROM [Scan] where MachineID = ?";
                    cmd.Parameters.Add(new SqlCeParameter("MachineID", SqlDbType.Int, 4)).Value = machineID;

                    using (SqlCeDataReader objReader = cmd.ExecuteReader())
                    {
                        while (objReader.Read())
                        {
                            lstscans.Add(DataReaderToObject(objReader));
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            return lstscans;
        }

        /// <summary>
        /// Returns the newest scan of the machine by ScanDate, or null when it has none or the
        /// query fails. TOP (1) means the loop assigns at most once.
        /// </summary>
        public EntScan GetLatestScanDetails(int machineID)
        {
            EntScan scan = null;

            try
            {
                using (SqlCeCommand cmd = Connection.CreateCommand())
                {
                    cmd.CommandText = @"
                          SELECT TOP (1) * FROM [scan] where MachineID = ? ORDER BY [ScanDate] desc;";
                    cmd.Parameters.Add(new SqlCeParameter("MachineID", SqlDbType.Int, 4)).Value = machineID;

                    using (SqlCeDataReader objReader = cmd.ExecuteReader())
                    {
                        while (objReader.Read())
                        {
                            scan = DataReaderToObject(objReader);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            return scan;
        }

        /// <summary>
        /// Matches ScanDate exactly instead of taking the newest; if several rows share the machine
        /// and date, the loop keeps the last one read.
        /// </summary>
        public EntScan GetLatestScanDetails(int machineID, DateTime scanDate)
        {
            EntScan scan = null;

            try
            {
                using (SqlCeCommand cmd = Connection.CreateCommand())
                {
                    cmd.CommandText = @"SELECT * FROM [scan] where MachineID = ? and ScanDate = ?;";
                    cmd.Parameters.Add(new SqlCeParameter("MachineID", SqlDbType.Int, 4)).Value = machineID;
                    cmd.Parameters.Add(new SqlCeParameter("ScanDate", SqlDbType.DateTime)).Value = scanDate;

                    using (SqlCeDataReader objReader = cmd.ExecuteReader())
                    {
                        while (objReader.Read())
                        {
                            scan = DataReaderToObject(objReader);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            return scan;
        }

        /// <summary>
        /// Removes every scan of the machine inside a transaction; errors are swallowed, so nothing
        /// tells the caller whether rows were deleted.
        /// </summary>
        public void DeleteScans(int machineID)
        {
            try
            {
                using (SqlCeTransaction transaction = Connection.BeginTransaction())
                {
                    using (SqlCeCommand cmd = Connection.CreateCommand())
                    {
                        cmd.CommandText = @"
                              DELETE FROM [Scan] where MachineID = ?";
                        cmd.Parameters.Add(new SqlCeParameter("MachineID", SqlDbType.Int, 4)).Value = machineID;

                        // The delete runs when the reader is opened; the empty block only disposes
                        // the reader before the commit.
                        using (SqlCeDataReader objReader = cmd.ExecuteReader())
                        {
                        }
                    }
                    transaction.Commit();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Maps the reader's current row; columns are found by name, so their order in SELECT *
        /// does not matter, but a NULL in any of the three columns throws, which the callers' catch
        /// blocks absorb.
        /// </summary>
        private EntScan DataReaderToObject(SqlCeDataReader reader)
        {
            EntScan scan = new EntScan
            {
                MachineID = reader.GetInt32(reader.GetOrdinal("MachineID")),
                ScanID = reader.GetInt32(reader.GetOrdinal("ScanID")),
                Date = reader.GetDateTime(reader.GetOrdinal("ScanDate"))
            };

            return scan;
        }
    }
}
