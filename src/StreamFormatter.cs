/*
 * Converts between text of [section] headers with key=value lines and a table mapping each section
 * name to a table of its keys and values, which write prints back in the same shape.
 */
using System.Collections;
using System.IO;

namespace Utilities {
    public class StreamFormatter {
        public Hashtable read(string fileName) {
            Hashtable table = new Hashtable();
            Hashtable section = null;
            foreach (string line in File.ReadAllLines(fileName)) {
                string text = line.Trim();
                int equals = text.IndexOf('=');
                if (text.StartsWith("[") && text.EndsWith("]")) {
                    section = new Hashtable();
                    // A repeated header replaces the earlier section's table, so that section's
                    // keys are lost.
                    table[text.Substring(1, text.Length - 2)] = section;
                } else if (section != null && equals >= 0) {
                    // Splits at the first '=' and trims both sides, so "Port=80" stores Port as
                    // "80".
                    section[text.Substring(0, equals).Trim()] = text.Substring(equals + 1).Trim();
                }
            }
            return table;
        }

        public void write(string fileName, Hashtable table) {
            using (StreamWriter writer = new StreamWriter(fileName)) {
                foreach (DictionaryEntry section in table) {
                    writer.WriteLine("[" + section.Key + "]");
                    foreach (DictionaryEntry entry in (Hashtable) section.Value) {
                        writer.WriteLine(entry.Key + "=" + entry.Value);
                    }
                }
            }
        }
    }
}
