using System;
using System.IO;
using System.Net.Sockets;

/// <summary>
/// The 14-day trial and the licence server's answer.
/// </summary>
internal static class Countdown {
    /// <summary>
    /// Days left of the trial, from 14 down to 0. The first call starts the trial today.
    /// </summary>
    public static Int32 hu() {
        Config config = Config.Load();
        if (config.TrialStart == DateTime.MinValue) {
            config.TrialStart = DateTime.Today;
            config.Save();
        }

        Int32 daysLeft = 14 - (Int32) (DateTime.Today - config.TrialStart.Date).TotalDays;
        return Math.Max(0, Math.Min(14, daysLeft));
    }

    /// <summary>
    /// True only when the licence server in the saved settings grants a licence.
    /// </summary>
    public static Boolean ju() {
        Config config = Config.Load();
        return ju(config.Server, config.Port, config.User, config.Password);
    }

    /// <summary>
    /// Sends the user line and the password line; a first reply line GRANTED grants a licence.
    /// Empty settings, any other reply and any failure give false.
    /// </summary>
    public static Boolean ju(String server, Int32 port, String user, String password) {
        if (String.IsNullOrEmpty(server)) {
            return false;
        }

        try {
            using (TcpClient client = new TcpClient()) {
                if (!client.ConnectAsync(server, port).Wait(5000)) {
                    return false;
                }

                client.ReceiveTimeout = 5000;
                NetworkStream stream = client.GetStream();
                StreamWriter writer = new StreamWriter(stream);
                writer.Write(user + "\n" + password + "\n");
                writer.Flush();
                return new StreamReader(stream).ReadLine() == "GRANTED";
            }
        } catch (Exception) {
            return false;
        }
    }
}
