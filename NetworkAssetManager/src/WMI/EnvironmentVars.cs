/*
 * Reads every Win32_Environment instance through a connected WMI scope and turns each into an
 * EntEnvironmentVars. GetEnvironmentVarsDetails runs the query, hands each returned object to
 * FillDetails and then disposes it. FillDetails copies the name, status, system flag, user name
 * and value, guarding each read on its own. A failure in Get or during enumeration is logged, and
 * the list comes back holding the variables gathered before it.
 */
using System;
using System.Collections.Generic;
using System.Management;
using NetworkAssetManager.Entity;
using log4net;

namespace NetworkAssetManager.WMI
{
    /// <summary>
    /// Reads the environment variables (Win32_Environment) of a remote machine through WMI.
    /// </summary>
    class EnvironmentVars
    {
        static readonly ILog _logger = LogManager.GetLogger(typeof(EnvironmentVars));

        /// <summary>
        /// Each property is read in its own try so that one missing property leaves its default
        /// and does not drop the whole variable.
        /// </summary>
        static EntEnvironmentVars FillDetails(ManagementBaseObject obj)
        {
            EntEnvironmentVars objVar = new EntEnvironmentVars();

            try
            {
                objVar.Name = WMIUtil.ToString(obj["Name"]);
            }
            catch (Exception)
            {
                objVar.Name = "";
            }
            try
            {
                objVar.Status = WMIUtil.ToString(obj["Status"]);
            }
            catch (Exception)
            {
                objVar.Status = "";
            }
            try
            {
                // Unboxing throws NullReferenceException when the property is null and
                // InvalidCastException when it is not a bool; either lands in the catch below and
                // gives false.
                objVar.SystemVariable = (bool)obj["SystemVariable"];
            }
            catch (Exception)
            {
                objVar.SystemVariable = false;
            }
            try
            {
                objVar.UserName = WMIUtil.ToString(obj["UserName"]);
            }
            catch (Exception)
            {
                objVar.UserName = "";
            }
            try
            {
                objVar.VariableValue = WMIUtil.ToString(obj["VariableValue"]);
            }
            catch (Exception)
            {
                objVar.VariableValue = "";
            }

            return objVar;
        }

        /// <summary>
        /// This method collects environment variable details
        /// </summary>
        public static List<EntEnvironmentVars> GetEnvironmentVarsDetails(ManagementScope scope)
        {
            _logger.Info("Collecting environment variables for machine " + scope.Path.Server);

            ObjectQuery objQuery = null;
            ManagementObjectSearcher objSearcher = null;
            ManagementObjectCollection objCollection = null;

            List<EntEnvironmentVars> lstVars = new List<EntEnvironmentVars>();

            try
            {
                objQuery = new ObjectQuery("Select * from Win32_Environment");
                objSearcher = new ManagementObjectSearcher(scope, objQuery);
                objCollection = objSearcher.Get();

                // Pre-sizes the list to the number of instances returned, so the adds below do not
                // regrow it.
                lstVars.Capacity = objCollection.Count;
                foreach (ManagementBaseObject obj in objCollection)
                {
                    lstVars.Add(FillDetails(obj));
                    // FillDetails has already copied the values it needs, so each WMI object is
                    // released as soon as it is mapped.
                    obj.Dispose();
                }
            }
            catch (Exception ex)
            {
                // The error is not rethrown, so apart from this log entry the caller cannot tell a
                // failed query from a machine with no variables.
                _logger.Error("Exception is environment variable collection " + ex.Message);
            }
            finally
            {
                // The collection is null when Get threw, hence the check.
                if (objCollection != null) objCollection.Dispose();
                objSearcher.Dispose();
            }

            return lstVars;
        }
    }
}
