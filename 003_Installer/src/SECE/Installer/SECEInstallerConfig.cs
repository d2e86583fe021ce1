/*
 * Holds the two install paths the main window remembers, stored as indented JSON that
 * Newtonsoft.Json maps by property name.
 */
using Newtonsoft.Json;
using System.IO;

namespace SECE.Installer
{
    public class SECEInstallerConfig
    {
        public string SECEPath { get; set; }
        public string SEPath { get; set; }

        internal static SECEInstallerConfig LoadFrom(string filename)
        {
            return JsonConvert.DeserializeObject<SECEInstallerConfig>(File.ReadAllText(filename));
        }

        internal void SaveTo(string filename)
        {
            File.WriteAllText(filename, JsonConvert.SerializeObject(this, Formatting.Indented));
        }
    }
}
