using System;
using System.Net.NetworkInformation;
using log4net;
using System.Net.Sockets;

namespace NetworkAssetManager.Network
{
    /// <summary>
    /// Provides infomation about the reachability of the IP or the Machine
    /// </summary>
    class NetworkPing
    {
        #region Private Member Variable

        /// <summary>
        /// Milliseconds each Send waits for a reply, so an unanswered host costs two seconds per
        /// ping.
        /// </summary>
        private const int timeout = 2000;

        #endregion

        #region Private Fields

        private string _IPorHostname = string.Empty;

        #endregion

        #region Constructor

        public NetworkPing() { }

        public NetworkPing(string IPorHostname)
        {
            _IPorHostname = IPorHostname;
        }

        #endregion

        #region Property
        /// <summary>
        /// Gets or sets the IP or the hostname against which the Ping works
        /// </summary>
        public string IPorHostname
        {
            get
            {
                return _IPorHostname;
            }
            set
            {
                _IPorHostname = value;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Checks whether the ipaddress of  hostname is reachable or not
        /// </summary>
        /// <param name="IPorHostname">the ipaddress or hostname to ping</param>
        /// <returns>returns true if ipaddress is reachable else returns false</returns>
        public static bool Available(string IPorHostname)
        {
            bool isReachable = false;

            Ping tempPing = new Ping();

            try
            {
                // Send throws on failures such as an unresolvable host name; the catch reports
                // these as unreachable, the same as a failed reply status.
                PingReply reply = tempPing.Send(IPorHostname, timeout);

                if (reply.Status == IPStatus.Success)
                {
                    isReachable = true;
                }
            }
            catch (Exception)
            {
                isReachable = false;
            }
            finally
            {
                // The Ping is disposed whether Send succeeded or threw.
                if (tempPing != null)
                {
                    tempPing.Dispose();
                    tempPing = null;
                }
            }
            return isReachable;
        }

        /// <summary>
        /// Returns the average ping time pertinent to an ip address or the hostname
        /// </summary>
        /// <param name="noOfPings">specify no of times a ping has to be sent</param>
        /// <returns>returns the average ping time</returns>
        public double AveragePingTime(int noOfPings)
        {
            double sum = 0;
            int replies = 0;

            using (Ping tempping = new Ping())
            {
                for (int i = 0; i < noOfPings; i++)
                {
                    PingReply reply = tempping.Send(_IPorHostname, timeout);

                    // Sending stops at the first reply that is not a success, so later pings are
                    // never sent.
                    if (reply.Status != IPStatus.Success)
                        break;

                    sum += reply.RoundtripTime;
                    replies++;
                    //a little sleep time
                    System.Threading.Thread.Sleep(100);
                }
            }

            // The average is over the pings answered: four pings answered in 10, 12, 11 and 13 ms
            // give 46 / 4 = 11.5 ms; with none answered it is 0.
            return replies == 0 ? 0 : sum / replies;

        }


        #endregion
    }
}
