/*
 * Pairs a search criteria string with the SearchType it applies to.
 */
using Microsoft.Win32;
using NetworkAssetManager.Entity;
using System.Management;
using System.Net.NetworkInformation;
using System.Windows.Forms;

namespace NetworkAssetManager.Network {
   class MyParams
   {
        public string criteria;
        public SearchType type;
    }
}
