/*
 * Persists and reloads hardware-inventory entity objects in a SQL Server Compact database by
 * reflection, and runs ad hoc queries into DataSets and DataTables. Insert builds an INSERT for
 * the table named by the entity's ClassName property, with one positional parameter per remaining
 * public property, and runs it under a transaction on the inherited Connection. GetEntity picks a
 * table from an EntityType, selects the rows for one scan ID and turns each row into a new entity
 * whose properties are set from same-named columns. ClassName, Icon and NodeName are skipped on
 * both paths, and a DateTime.MinValue written as NULL comes back as DateTime.MinValue.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlServerCe;

using NetworkAssetManager.General;
using NetworkAssetManager.Entity;
using NetworkAssetManager.DataAccess;

namespace NetworkAssetManager.DataAcccess
{
	public abstract class EntityBaseDb : BaseDB
	{
		#region Insert
		/// <summary>
		/// Returns DBCode.Ok when the command ran and the transaction committed, and DBCode.Error
		/// on any exception, which is swallowed here; the entity must expose a ClassName property
		/// naming its table.
		/// </summary>
		public DBCode Insert(object entity)
		{
			DBCode dbcode = DBCode.Ok;
			
			try
			{
				using (IDbTransaction dTrans = Connection.BeginTransaction())
				{
					using (SqlCeCommand dCommand = Connection.CreateCommand())
					{
						dCommand.CommandText = InsertQueryString(entity);

						Type t = entity.GetType();
						System.Reflection.PropertyInfo[] pis = t.GetProperties();
						SqlCeParameter myParam = null;
						// Parameters are added in the same GetProperties order and with the same
						// skips as the column list in InsertQueryString, because the ?
						// placeholders are filled by position rather than by name.
						foreach (System.Reflection.PropertyInfo pi in pis)
						{
							if(pi.Name == "ClassName" || pi.Name == "Icon" || pi.Name == "NodeName")
								continue;

							myParam = null;

							//If we have a date that is smaller than set the the value to null otherwise
							//get a constraint conflict in the database
							if (pi.PropertyType.Name == "DateTime")
							{
								// A MinValue date is sent as DBNull, and DataReaderToObject turns
								// that NULL back into MinValue, so an unset date survives a save
								// and reload unchanged.
								if (DateTime.MinValue == (DateTime)pi.GetValue(entity, null))
								{
									myParam = new SqlCeParameter(pi.Name, DBNull.Value);
								}
								else
								{
									myParam = new SqlCeParameter(pi.Name, pi.GetValue(entity, null));
								}
							}
							else
							{
								myParam = new SqlCeParameter(pi.Name, pi.GetValue(entity, null));
							}
							dCommand.Parameters.Add(myParam);
						}
						dCommand.ExecuteNonQuery();
					}
					// Commit is reached only after ExecuteNonQuery returns; an exception skips it
					// and goes straight to the catch below.
					dTrans.Commit();
					dbcode = DBCode.Ok;
				}
			}
			catch (Exception)
			{
                    dbcode = DBCode.Error;
			}

			return dbcode;
		}

		/// <summary>
		/// Example: for an entity whose ClassName is Processor and whose other properties are
		/// ScanID, DeviceID and Name, this yields "INSERT INTO [Processor] (ScanID, DeviceID, Name)
		/// VALUES (?, ?, ?);", with the column order following GetProperties.
		/// </summary>
		private string InsertQueryString(object entity)
		{
			StringBuilder queryStr = new StringBuilder("INSERT INTO ");
			string className = entity.GetType().GetProperty("ClassName").GetValue(entity, null).ToString();
			queryStr.AppendFormat("[{0}] (", className);

			Type t = entity.GetType();
			System.Reflection.PropertyInfo[] pis = t.GetProperties();
			string values = string.Empty;
			foreach (System.Reflection.PropertyInfo pi in pis)
			{
				if(pi.Name == "ClassName" || pi.Name == "Icon" || pi.Name == "NodeName")
					continue;
				values += pi.Name + ", ";
			}
			values = values.TrimEnd(new char[] { ',', ' ' });

			queryStr.AppendFormat("{0}) VALUES (", values);

			values = string.Empty;
			// The placeholder count is the total property count minus three, so it equals the
			// column count only when the type has all three of ClassName, Icon and NodeName.
			for (int i = 0; i < pis.Length-3; i++)
			{
				values += "?, ";
			}
			values = values.TrimEnd(new char[] { ',', ' ' });

			queryStr.AppendFormat("{0});", values);
			return queryStr.ToString();
		}
		#endregion Insert

		#region Get
		/// <summary>
		/// Appends one entity per row of the chosen table whose ScanID equals scanID to entData,
		/// keeping anything already in the list; it always returns 1, and any exception ends the
		/// read silently, leaving the rows added so far.
		/// </summary>
		public int GetEntity(int scanID, EntityType entity, ref System.Collections.ArrayList entData)
		{
			try
			{
				using (SqlCeCommand dCommand = Connection.CreateCommand())
				{
					// Example: scanID 5 with EntityType.Disk runs "SELECT * from [Disk] where
					// ScanID = ?;" with 5 bound to the single placeholder.
					dCommand.CommandText = SelectConditionalQueryString(entity, "where ScanID = ?");
					dCommand.Parameters.Add(new SqlCeParameter("ScanID", SqlDbType.Int, 4)).Value = scanID;
					using (SqlCeDataReader dReader = dCommand.ExecuteReader())
					{
						while (dReader.Read())
						{
							entData.Add(DataReaderToObject(dReader, entity));
						}
					}
				}
			}
			catch (Exception) { }
			return 1;
		}
		/// <summary>
		/// Maps the EntityType to its table name, then appends the condition and a semicolon;
		/// Hotfix, EnvironmentVar and UserGroup map to plural table names, a null condition selects
		/// the whole table, and an unlisted member leaves the name empty, giving "SELECT * from []
		/// ;".
		/// </summary>
		private string SelectConditionalQueryString(EntityType entity, string condition)
		{
			StringBuilder selectQuery = new StringBuilder("SELECT * from", 100);
			string className = string.Empty;
			switch (entity)
			{
				case EntityType.Processor:
					className = "Processor";
					break;
				case EntityType.OS:
					className = "OS";
					break;
				case EntityType.Bios:
					className = "Bios";
					break;
				case EntityType.MotherBoard:
					className = "MotherBoard";
					break;
				case EntityType.Disk:
					className = "Disk";
					break;
				case EntityType.Memory:
					className = "Memory";
					break;
				case EntityType.LogicalDrive:
					className = "LogicalDrive";
					break;
				case EntityType.CDRom:
					className = "CDRom";
					break;
				case EntityType.Video:
					className = "Video";
					break;
				case EntityType.Multimedia:
					className = "Multimedia";
					break;
				case EntityType.Monitor:
					className = "Monitor";
					break;
				case EntityType.Share:
					className = "Share";
					break;
				case EntityType.StartUp:
					className = "StartUp";
					break;
				case EntityType.Hotfix:
					className = "Hotfixes";
					break;
				case EntityType.Processes:
					className = "Processes";
					break;
				case EntityType.Softwares:
					className = "Softwares";
					break;
				case EntityType.Services:
					className = "Services";
					break;
				case EntityType.IPRoutes:
					className = "IPRoutes";
					break;
				case EntityType.EnvironmentVar:
					className = "EnvironmentVars";
					break;
				case EntityType.Computer:
					className = "Computer";
					break;
				case EntityType.Printer:
					className = "Printer";
					break;
				case EntityType.UserGroup:
					className = "UserGroups";
					break;
				case EntityType.NetworkAdapter:
					className = "NetworkAdapter";
					break;
			}

			selectQuery.AppendFormat(" [{0}] ", className);
			if (condition != null)
			{
				selectQuery.Append(condition);
			}
			selectQuery.Append(";");
			return selectQuery.ToString();
		}

		/// <summary>
		/// Creates the entity class matching the EntityType and fills each public property other
		/// than ClassName, Icon and NodeName from the column of the same name; an unlisted
		/// EntityType leaves obj null, so the GetType call throws and GetEntity's catch ends the
		/// read.
		/// </summary>
		private object DataReaderToObject(SqlCeDataReader reader, EntityType entity)
		{
			object obj = null;
			switch (entity)
			{
				case EntityType.Processor:
					obj = new EntProcessor();
					break;

				case EntityType.OS:
					obj = new EntOS();
					break;

				case EntityType.Bios:
					obj = new EntBios();
					break;

				case EntityType.MotherBoard:
					obj = new EntMotherBoard();
					break;

				case EntityType.Disk:
					obj = new EntDisk();
					break;

				case EntityType.Memory:
					obj = new EntMemory();
					break;

				case EntityType.LogicalDrive:
					obj = new EntLogicalDrive();
					break;

				case EntityType.CDRom:
					obj = new EntCDRom();
					break;

				case EntityType.Video:
					obj = new EntVideo();
					break;

				case EntityType.Multimedia:
					obj = new EntMultimedia();
					break;

				case EntityType.Monitor:
					obj = new EntMonitor();
					break;

				case EntityType.Share:
					obj = new EntShare();
					break;

				case EntityType.StartUp:
					obj = new EntStartUp();
					break;

				case EntityType.Hotfix:
					obj = new EntHotfixes();
					break;

				case EntityType.Processes:
					obj = new EntProcesses();
					break;

				case EntityType.Softwares:
					obj = new EntSoftwares();
					break;

				case EntityType.Services:
					obj = new EntServices();
					break;

				case EntityType.IPRoutes:
					obj = new EntIPRoutes();
					break;

				case EntityType.EnvironmentVar:
					obj = new EntEnvironmentVars();
					break;

				case EntityType.Computer:
					obj = new EntComputer();
					break;

				case EntityType.Printer:
					obj = new EntPrinter();
					break;

				case EntityType.UserGroup:
					obj = new EntUserGroups();
					break;

				case EntityType.NetworkAdapter:
					obj = new EntNetworkAdapter();
					break;
			}

			Type t = obj.GetType();

			System.Reflection.PropertyInfo[] pis = t.GetProperties();

			string strValue;
			int intValue;
			double doubleValue;
			DateTime dtValue;
			bool boolValue;
			foreach (System.Reflection.PropertyInfo pi in pis)
			{
				if(pi.Name == "ClassName" || pi.Name == "Icon" || pi.Name == "NodeName")
					continue;

                    // Only String, Int32, Double, DateTime and Boolean properties are read; a
                    // property of any other type keeps its constructor value, and a property with
                    // no matching column makes GetOrdinal throw.
                    switch (pi.PropertyType.Name)
                    {
                        case "String":
                            strValue = reader.GetString(reader.GetOrdinal(pi.Name));
                            pi.SetValue(obj, strValue, null);
                            break;
                        case "Int32":
                            intValue = reader.GetInt32(reader.GetOrdinal(pi.Name));
                            pi.SetValue(obj, intValue, null);
                            break;
                        case "Double":
                            doubleValue = reader.GetDouble(reader.GetOrdinal(pi.Name));
                            pi.SetValue(obj, doubleValue, null);
                            break;
                        case "DateTime":
                            dtValue = DateTime.MinValue;
                            // DateTime is the only case that checks for DBNull, mapping it to
                            // MinValue to mirror Insert, which stores MinValue as NULL.
                            if (reader.GetValue(reader.GetOrdinal(pi.Name)) == DBNull.Value)
                            {
                                dtValue = DateTime.MinValue;
                            }
                            else
                            {
                                dtValue = reader.GetDateTime(reader.GetOrdinal(pi.Name));
                            }
                            pi.SetValue(obj, dtValue, null);
                            break;
                        case "Boolean":
                            boolValue = reader.GetBoolean(reader.GetOrdinal(pi.Name));
                            pi.SetValue(obj, boolValue, null);
                            break;
                    }
				
			}
			return obj;
		}
		#endregion Get

        #region RunQuery
        /// <summary>
        /// Fills myDataSet under tableName with the rows of any SQL string; every exception is
        /// swallowed, so a failed query leaves the DataSet as it was or partly filled, with no
        /// signal to the caller.
        /// </summary>
        public void RunQuery(string query, ref DataSet myDataSet , string tableName)
        {
            try
            {
                using (SqlCeDataAdapter da = new SqlCeDataAdapter(query, Connection))
                {
                    da.Fill(myDataSet, tableName);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same as RunQuery but loads into a single DataTable; the ref parameter is filled in place
        /// and never reassigned.
        /// </summary>
        public void RunQueryTable(string query, ref DataTable myDataTable)
        {
            try
            {
                using (SqlCeDataAdapter da = new SqlCeDataAdapter(query, Connection))
                {
                    da.Fill(myDataTable);
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion RunQuery
	}
}
