/*
 * The values of the external config file by name.
 */
using System.Collections.Generic;

namespace Configuration.Models
{
    public class Config
    {
        private readonly Dictionary<string, string> _values;

        public Config(Dictionary<string, string> values)
        {
            _values = values;
        }

        /// <summary>
        /// Null when the file has no such setting.
        /// </summary>
        public string GetString(string key)
        {
            string value;
            return _values.TryGetValue(key, out value) ? value : null;
        }
    }
}
