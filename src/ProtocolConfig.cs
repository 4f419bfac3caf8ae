/*
 * Loads and saves a configuration hashtable through StreamFormatter, at a path joined from the
 * folder, name and extension fields. After loading, the Topics and AppConfig sections are kept as
 * separate tables. The typed lookups read the AppConfig table and give an empty string, zero or
 * false when a key is absent. The app table starts null, so load must run, or AppTable be set,
 * before any lookup.
 */
using System;
using System.Collections;

namespace Utilities {
    public class ProtocolConfig {
        public string configExtension = ".acf";
        /// <summary>
        /// Concatenated directly with configName, so it must end in a separator: "..\\cfg\\" +
        /// "plant" + ".acf" gives ..\cfg\plant.acf.
        /// </summary>
        public string configPath = "..\\cfg\\";
        public string propertyKey = "";
        public string propertyValue = "";
        public Hashtable configTable = null;

        private Hashtable _topicTable = null;
        private Hashtable _appTable = null;

        public Hashtable topicTable {
            set { _topicTable = value; }
            get { return _topicTable; }
        }

        public Hashtable AppTable {
            set { _appTable = value; }
            get { return _appTable; }
        }

        public ProtocolElement selectedField = null;

        public string configName = "";

        public string appPropertyValue(string propertyName) {
            if (_appTable[propertyName] != null) {
                return Convert.ToString(_appTable[propertyName]);
            } else return "";
        }

        public int appPropertyInt(string propertyName) {
            if (_appTable[propertyName] != null) {
                // A stored value that isn't numeric makes Convert throw rather than return 0.
                return Convert.ToInt32(_appTable[propertyName]);
            } else return 0;
        }

        public bool appPropertyBoolean(string propertyName) {
            if (_appTable[propertyName] != null) {
                return Convert.ToBoolean(_appTable[propertyName]);
            } else return false;
        }

        /// <summary>
        /// The new folder stays in configPath, so a later save writes there too.
        /// </summary>
        public void load(string _configPath) {
            configPath = _configPath;
            load();
        }

        public void load() {
            StreamFormatter reader = new StreamFormatter();

            configTable = reader.read(configPath + configName + configExtension);

            // Support old file format:
            Hashtable listenerTable = (Hashtable) configTable["Listeners"];
            if (listenerTable != null) {
                // Overwrites any existing Topics entry, and a later save writes only the new name.
                configTable["Topics"] = listenerTable;
                configTable.Remove("Listeners");  // Eliminate old format
            }

            // A missing Topics section leaves that table null; a missing AppConfig gets an empty
            // one, so the appProperty lookups give their defaults.
            _topicTable = (Hashtable) configTable["Topics"];
            // ??= also stores the empty table in configTable, so saving adds an AppConfig section.
            _appTable = (Hashtable) (configTable["AppConfig"] ??= new Hashtable());
        }

        public void save() {
            StreamFormatter writer = new StreamFormatter();

            writer.write(configPath + configName + configExtension, configTable);
        }
    }
}
