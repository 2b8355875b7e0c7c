/*
 * Loads the external XML config file that the desktop program and the service share: a root
 * element whose child elements are the settings, for example <DbServer>localhost</DbServer>.
 */
using System.Linq;
using System.Xml.Linq;
using Configuration.Models;

namespace Configuration
{
    public static class ConfigurationManager
    {
        public static Config LoadConfiguration(string path)
        {
            return new Config(XDocument.Load(path).Root.Elements().ToDictionary(e => e.Name.LocalName, e => e.Value));
        }
    }
}
