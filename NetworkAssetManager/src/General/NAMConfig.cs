/*
 * Exposes three string settings, Language, DiskUsagePercentage and Other, as a custom
 * configuration section. Each is read and written through the base class indexer under the same
 * attribute name.
 */
using System.Configuration;

namespace NetworkAssetManager.General {
    public class NAMConfig : ConfigurationSection {
        public NAMConfig() {
        }

        [ConfigurationProperty("Language")]
        public string Language { get { return (string)this["Language"]; } set { this["Language"] = value; } }

        [ConfigurationProperty("DiskUsagePercentage")]
        public string DiskUsagePercentage { get { return (string)this["DiskUsagePercentage"]; } set { this["DiskUsagePercentage"] = value; } }

        [ConfigurationProperty("Other")]
        public string Other { get { return (string)this["Other"]; } set { this["Other"] = value; } }
    }
}
