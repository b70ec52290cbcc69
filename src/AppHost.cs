using System;
using System.Windows.Forms;

/// <summary>
/// Entry point: the tray form runs the trial check as it is made, then the message loop runs until
/// ExitMessageLoop() ends it.
/// </summary>
internal static class AppHost {
    [STAThread]
    public static void Main() {
        Application.EnableVisualStyles();
        TrayForm trayForm = new TrayForm();
        Application.Run();
        GC.KeepAlive(trayForm);
    }

    public static void ExitMessageLoop() {
        Application.ExitThread();
    }
}
