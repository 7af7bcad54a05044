/*
 * Reads the IPv4 routing table of a machine reached through a WMI ManagementScope and turns each
 * row into an EntIPRoutes entity. GetIPRoutesDetails runs a select on Win32_IP4RouteTable, passes
 * each returned object to FillDetails, and disposes the object once its values are copied.
 * FillDetails maps the numeric protocol and route type codes to the names in the two enums. Both
 * methods catch conversion and query exceptions, substitute defaults or log them, and still return
 * a result.
 */
using System;
using System.Management;
using System.Collections.Generic;
using NetworkAssetManager.Entity;
using log4net;
///
/// Additional resources used:
/// WMI Reference: http://msdn.microsoft.com/en-us/library/aa394353(VS.85).aspx
/// 
namespace NetworkAssetManager.WMI
{
    class IPRoutes
    {
        private static readonly ILog _logger = LogManager.GetLogger(typeof(IPRoutes));
        #region Enums
        //Based off of the MSFT_NetRoute  CIM class and Computer Network by Peterson and Davie
        public enum ProtocolValues
        {
            Other = 1,
            Local = 2,
            Netmgmt = 3,
            icmp = 4,
            egp = 5,
            ggp = 6,
            hello = 7,
            rip = 8,
            is_is = 9,
            es_is = 10,
            CiscoIgrp = 11,
            bbnSpfIgp = 12,
            ospf = 13,
            bgp = 14
        }

        /// <summary>
        /// Codes for the route's Type property, turned into a name in the same way as
        /// ProtocolValues.
        /// </summary>
        public enum RouteTypeValues
        {
            Other = 1,
            Invalid = 2,
            Direct = 3,
            Indirect = 4
        }
        #endregion Enums

        #region FillDetails
        /// <summary>
        /// Each property is read in its own try block, so one missing or unconvertible value falls
        /// back to a default instead of losing the whole route: 0 for Age, -1 for each metric, an
        /// empty string for text fields and "Other" for Protocol and RouteType.
        /// </summary>
        private static EntIPRoutes FillDetails(ManagementBaseObject obj)
        {
            EntIPRoutes theRoute = new EntIPRoutes();
            try
            {
                theRoute.Age = WMIUtil.ToInteger(obj["Age"]);
            }
            catch (System.Exception)
            {
                theRoute.Age = 0;
            }
            try
            {
                theRoute.Description = WMIUtil.ToString(obj["Description"]);
            }
            catch (System.Exception)
            {
                theRoute.Description = "";
            }
            try
            {
                theRoute.Destination = WMIUtil.ToString(obj["Destination"]);
            }
            catch (System.Exception)
            {
                theRoute.Destination = "";
            }
            try
            {
                theRoute.Mask = WMIUtil.ToString(obj["Mask"]);
            }
            catch (System.Exception)
            {
                theRoute.Mask = "";
            }
            try
            {
                theRoute.Metric1 = WMIUtil.ToInteger(obj["Metric1"]);
            }
            catch (System.Exception)
            {
                theRoute.Metric1 = -1;
            }
            try
            {
                theRoute.Metric2 = WMIUtil.ToInteger(obj["Metric2"]);
            }
            catch (System.Exception)
            {
                theRoute.Metric2 = -1;
            }
            try
            {
                theRoute.Metric3 = WMIUtil.ToInteger(obj["Metric3"]);
            }
            catch (System.Exception)
            {
                theRoute.Metric3 = -1;
            }
            try
            {
                theRoute.Metric4 = WMIUtil.ToInteger(obj["Metric4"]);
            }
            catch (System.Exception)
            {
                theRoute.Metric4 = -1;
            }
            try
            {
                theRoute.Metric5 = WMIUtil.ToInteger(obj["Metric5"]);
            }
            catch (System.Exception)
            {
                theRoute.Metric5 = -1;
            }
            try
            {
                theRoute.Name = WMIUtil.ToString(obj["Name"]);
            }
            catch (System.Exception)
            {
                theRoute.Name = "";
            }
            try
            {
                theRoute.NextHop = WMIUtil.ToString(obj["NextHop"]);
            }
            catch (System.Exception)
            {
                theRoute.NextHop = "";
            }
            try
            {
                // Casting an integer that has no matching member does not throw, so an unknown
                // code such as 15 is stored as the text "15". The catch runs only when the
                // conversion itself fails.
                ProtocolValues p = (ProtocolValues)WMIUtil.ToInteger(obj["Protocol"]);
                theRoute.Protocol = p.ToString();
            }
            catch (System.Exception)
            {
                theRoute.Protocol = "Other";
            }
            try
            {
                // Same mapping as Protocol: code 3 gives "Direct" and 4 gives "Indirect".
                RouteTypeValues r = (RouteTypeValues)WMIUtil.ToInteger(obj["Type"]);
                theRoute.RouteType = r.ToString();
            }
            catch (System.Exception)
            {
                theRoute.RouteType = "Other";
            }
            try
            {
                theRoute.Status = WMIUtil.ToString(obj["Status"]);
            }
            catch (System.Exception)
            {
                theRoute.Status = "";
            }
            return theRoute;
        }
        #endregion FillDetails
        /// <summary>
        /// Queries the Win32_IP4RouteTable on the machine.
        /// </summary>
        /// <returns>List of IPRoutes</returns>
        public static List<EntIPRoutes> GetIPRoutesDetails(ManagementScope scope)
        {
            _logger.Info("Collecting IPRoutes for machine " + scope.Path.Server);
            ObjectQuery query = null;
            ManagementObjectSearcher search = null;
            ManagementObjectCollection result = null;
            List<EntIPRoutes> routes = new List<EntIPRoutes>();
            try
            {
                query = new ObjectQuery("Select * from Win32_IP4RouteTable");
                search = new ManagementObjectSearcher(scope, query);
                result = search.Get();
                // Sets the list's capacity to the number of returned rows, so adding them does not
                // make it grow again.
                routes.Capacity = result.Count;
                foreach (ManagementBaseObject obj in result)
                {
                    routes.Add(FillDetails(obj));
                    // Each WMI object is released as soon as its values have been copied into the
                    // entity.
                    obj.Dispose();
                }
            }
            catch (Exception ee)
            {
                // A failure during the query or the loop is only logged, so the caller receives
                // the routes gathered so far, which may be an empty list.
                _logger.Error("Exception is IPRoutes collection " + ee.Message);
            }
            finally
            {
                // result stays null if the query failed before Get returned, hence the null check.
                if (result != null) result.Dispose();
                search.Dispose();
            }
            return routes;
        }
    }
}
