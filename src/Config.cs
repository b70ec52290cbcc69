using System;
using System.IO;
using System.Xml.Serialization;

/// <summary>
/// The program's settings, kept as XML in the user's application data folder.
/// </summary>
public sealed class Config {
    public Boolean AllScreens;
    /// <summary>
    /// Index into BMP, GIF, JPEG, PNG, TIFF.
    /// </summary>
    public Int32 Format = 3;
    public String Folder = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
    public String Prefix = "capture-";
    public Int32 Delay;
    public Boolean ShowNotice = true;
    public String Server = "";
    public Int32 Port;
    public String User = "";
    public String Password = "";
    /// <summary>
    /// The day the trial began; MinValue until the first use.
    /// </summary>
    public DateTime TrialStart;

    private static String GetPath() {
        return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TrayCapture", "config.xml");
    }

    /// <summary>
    /// Reads the saved settings, or returns the defaults where none were saved yet.
    /// </summary>
    public static Config Load() {
        String path = GetPath();
        if (!File.Exists(path)) {
            return new Config();
        }

        using (FileStream stream = File.OpenRead(path)) {
            return (Config) new XmlSerializer(typeof(Config)).Deserialize(stream);
        }
    }

    public void Save() {
        String path = GetPath();
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        using (FileStream stream = File.Create(path)) {
            new XmlSerializer(typeof(Config)).Serialize(stream, this);
        }
    }
}
