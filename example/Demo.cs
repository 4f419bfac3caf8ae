/*
 * Loads the config named by the second argument from the first argument's location, prints its
 * topics and three typed settings, then saves it.
 */
#:project ../src/Utilities.csproj
using System;
using System.Collections;
using Utilities;

class Demo {
    static void Main(string[] args) {
        ProtocolConfig config = new ProtocolConfig();
        // The name is set before load, the same order the tests use.
        config.configName = args[1];
        config.load(args[0]);
        foreach (DictionaryEntry topic in config.topicTable) {
            Console.WriteLine("topic " + topic.Key + ": " + topic.Value);
        }
        Console.WriteLine("Title: " + config.appPropertyValue("Title"));
        Console.WriteLine("Port: " + config.appPropertyInt("Port"));
        Console.WriteLine("Logging: " + config.appPropertyBoolean("Logging"));
        config.save();
    }
}
