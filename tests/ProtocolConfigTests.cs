/*
 * Tests ProtocolConfig against files written to fresh temporary folders: one test checks the typed
 * getters and their defaults, the other that edits survive save and that a Listeners section is
 * read as topics but saved as Topics.
 */
using System;
using System.IO;
using Utilities;
using Xunit;

public class ProtocolConfigTests {
    static string folderWith(string text) {
        // The trailing slash lets callers join a file name by plain concatenation.
        string folder = Directory.CreateTempSubdirectory().FullName + "/";
        File.WriteAllText(folder + "app.acf", text);
        return folder;
    }

    static ProtocolConfig load(string folder) {
        ProtocolConfig config = new ProtocolConfig();
        // The name "app" matches the app.acf file written by folderWith.
        config.configName = "app";
        config.load(folder);
        return config;
    }

    [Fact]
    public void loadGivesTypedSettings() {
        ProtocolConfig config = load(folderWith("[Topics]\nnews = on\n[AppConfig]\nTitle = Desk\nPort=80\nLogging=True\nBad=x\n"));
        Assert.Equal("on", config.topicTable["news"]);
        Assert.Equal("Desk", config.appPropertyValue("Title"));
        Assert.Equal(80, config.appPropertyInt("Port"));
        Assert.True(config.appPropertyBoolean("Logging"));
        // Absent keys fall back to an empty string, 0 and false rather than throwing.
        Assert.Equal("", config.appPropertyValue("None"));
        Assert.Equal(0, config.appPropertyInt("None"));
        Assert.False(config.appPropertyBoolean("None"));
        Assert.Throws<FormatException>(() => config.appPropertyInt("Bad"));
        // A file with no AppConfig section yields the same defaults.
        config = load(folderWith("[Topics]\n"));
        Assert.Equal("", config.appPropertyValue("Title"));
        Assert.Equal(0, config.appPropertyInt("Port"));
        Assert.False(config.appPropertyBoolean("Logging"));
    }

    [Fact]
    public void saveWritesListenersAsTopics() {
        string folder = folderWith("[Listeners]\nnews=on\n[AppConfig]\nPort=80\n");
        ProtocolConfig config = load(folder);
        Assert.Equal("on", config.topicTable["news"]);
        // Save writes this direct AppTable edit, which the reload below checks.
        config.AppTable["Port"] = "81";
        config.save();
        string saved = File.ReadAllText(folder + "app.acf");
        Assert.Contains("[Topics]", saved);
        Assert.DoesNotContain("Listeners", saved);
        config = load(folder);
        Assert.Equal("on", config.topicTable["news"]);
        Assert.Equal(81, config.appPropertyInt("Port"));
    }
}
