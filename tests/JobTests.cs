/*
 * Tests for the trial countdown, the tray's menu commands and the settings dialogs, driven through
 * reflection on the forms' private fields. Each test points the settings folder at a fresh
 * temporary directory, so Config.Load starts from defaults. Dialogs that open modally are handled
 * by timers queued beforehand, which fire inside the dialog's own message loop. Tests that start a
 * tray pass the trial window through its accept button and dispose the tray icon themselves when
 * they finish.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test has its own settings folder; a tray is started through the trial window's Accept.
public class JobTests {
    private readonly String folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

    public JobTests() {
        Directory.CreateDirectory(this.folder);
        // On this platform the application data folder follows XDG_CONFIG_HOME, so Config's file
        // lands in this test's folder. The variable is process-wide, which is why test
        // parallelization is off.
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", this.folder);
    }

    private static T Get<T>(Object owner, String name) {
        // GetField returns null for a misspelt name, so a wrong field name fails here with a
        // NullReferenceException.
        return (T) owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
    }

    private static void Click(Object owner, String name) {
        Get<Button>(owner, name).PerformClick();
    }

    private static void Set(Object owner, String name, String text) {
        Get<TextBox>(owner, name).Text = text;
    }

    private static T Find<T>() where T : Form {
        foreach (Form form in Application.OpenForms) {
            if (form is T) {
                return (T) form;
            }
        }

        return null;
    }

    // Runs action once on the UI thread as soon as condition holds; a modal dialog's loop runs it.
    private static void When(Func<Boolean> condition, Action action) {
        // A Windows Forms timer ticks on the UI thread, so it fires from whichever message loop is
        // running, modal ones included.
        Timer timer = new Timer { Interval = 100 };
        timer.Tick += (sender, e) => {
            if (condition()) {
                // Disposing before the action matters: the action may open a modal loop that keeps
                // pumping ticks, which would run it again.
                timer.Dispose();
                action();
            }
        };
        timer.Start();
    }

    private static TrayForm StartTray() {
        // The TrayForm constructor shows the trial window modally and blocks, so the click must be
        // queued before the constructor runs.
        When(() => Find<CountdownForm>() != null, () => Click(Find<CountdownForm>(), "acceptButton"));
        return new TrayForm();
    }

    private static void Menu(TrayForm tray, String name) {
        Get<ToolStripMenuItem>(tray, name).PerformClick();
    }

    private static Int32 StartTrial(Int32 days) {
        Config config = new Config();
        config.TrialStart = DateTime.Today.AddDays(days);
        config.Save();
        // For example, days -3 gives 14 - 3 = 11; -30 gives -16, clamped to 0; +5 gives 19,
        // clamped to 14.
        return Countdown.hu();
    }

    [Fact]
    public void TrialCountsDaysLeftFromItsFirstUse() {
        // With no saved file yet, this first call records today as the trial start.
        Assert.Equal(14, Countdown.hu());
        Assert.Equal(DateTime.Today, Config.Load().TrialStart);
        Assert.Equal(11, StartTrial(-3));
        Assert.Equal(0, StartTrial(-30));
        Assert.Equal(14, StartTrial(5));
    }

    [Fact]
    public void TrialWindowDisablesAcceptWithNoDaysLeft() {
        foreach (Int32 days in new Int32[] { -14, -4 }) {
            StartTrial(days);
            CountdownForm form = new CountdownForm(null);
            form.Show();
            Assert.Equal(days == -4, Get<Button>(form, "acceptButton").Enabled);
            // At -14 no days are left and accept is off. At -4 ten remain. Both times the bar
            // shows days used.
            Assert.Equal(-days, Get<ProgressBar>(form, "remainingProgressBar").Value);
        }
    }

    [Fact]
    public void StartAcceptedThenExitEndsTheLoop() {
        TrayForm tray = null;
        When(() => Find<CountdownForm>() != null, () => {
            // Main creates the tray itself, so the test reads it from the trial window's field.
            tray = Get<TrayForm>(Find<CountdownForm>(), "trayForm");
            Click(Find<CountdownForm>(), "acceptButton");
        });
        // The Exit item is clicked only once the icon is visible, so the loop has started. Ending
        // the loop lets Main return.
        When(() => tray != null && Get<NotifyIcon>(tray, "notifyIcon").Visible, () => Menu(tray, "menuItem7"));
        AppHost.Main();
        Assert.True(tray.IsDisposed);
    }

    [Fact]
    public void AboutShowsProductVersionAndCompany() {
        TrayForm tray = StartTray();
        String details = null;
        When(() => Find<AboutForm>() != null, () => {
            details = Get<TextBox>(Find<AboutForm>(), "detailsTextBox").Text;
            Find<AboutForm>().Close();
        });
        Menu(tray, "menuItem6");
        Assert.Equal(AppInfo.GetProductName() + " " + AppInfo.GetProductVersion() + Environment.NewLine + AppInfo.GetCompanyName(), details);
        Get<NotifyIcon>(tray, "notifyIcon").Dispose();
    }

    [Fact]
    public void CaptureSavesCopiesAndSavesAs() {
        Config config = new Config();
        config.Folder = this.folder;
        config.Prefix = "shot-";
        // Index 2 is JPEG, which the file extension and raw format checks below confirm.
        config.Format = 2;
        config.ShowNotice = false;
        config.Save();
        TrayForm tray = StartTray();
        Clipboard.Clear();
        Menu(tray, "menuItem2");
        Menu(tray, "menuItem3");
        // Save as and Copy before any capture leave the clipboard without an image.
        Assert.False(Clipboard.ContainsImage());
        Menu(tray, "menuItem1");
        String file = Assert.Single(Directory.GetFiles(this.folder, "shot-*"));
        // One file: the prefix, eight digits, a dash, six digits and the format's extension.
        Assert.Matches(@"shot-\d{8}-\d{6}\.jpg$", file);
        Assert.Equal(ImageFormat.Jpeg, Image.FromFile(file).RawFormat);
        Menu(tray, "menuItem3");
        Assert.True(Clipboard.ContainsImage());
        SaveFileDialog dialog = Get<SaveFileDialog>(tray, "saveFileDialog");
        dialog.FileName = Path.Combine(this.folder, "saved.png");
        // FilterIndex counts from 1, so 4 selects the PNG entry of the filter.
        dialog.FilterIndex = 4;
        // The save dialog opens as a form of its own, and the timer presses its accept button.
        When(() => Application.OpenForms.Count > 0, () => ((Button) Application.OpenForms[0].AcceptButton).PerformClick());
        Menu(tray, "menuItem2");
        Assert.Equal(ImageFormat.Png, Image.FromFile(dialog.FileName).RawFormat);
        Get<Config>(tray, "config").Folder = Path.Combine(this.folder, "missing");
        // A folder that does not exist makes saving a capture throw.
        Assert.ThrowsAny<Exception>(() => tray.SaveCapture());
        Get<NotifyIcon>(tray, "notifyIcon").Dispose();
    }

    [Fact]
    public void OptionsOkWritesTheControlsBackAndCancelDoesNot() {
        Config config = new Config();
        // Cancel runs first; the Prefix check at the loop's top shows it left the settings alone.
        // OK then both applies the controls and saves them to disk.
        foreach (String button in new String[] { "button2", "button1" }) {
            Assert.Equal("capture-", config.Prefix);
            OptionsForm form = new OptionsForm(config);
            form.Show();
            Get<RadioButton>(form, "radioButton2").Checked = true;
            Get<RadioButton>(form, "radioButton7").Checked = true;
            Set(form, "textBox1", this.folder);
            Set(form, "textBox2", "p-");
            Get<ComboBox>(form, "comboBox1").SelectedItem = 5;
            Get<CheckBox>(form, "checkBox1").Checked = false;
            Click(form, button);
        }

        config = Config.Load();
        Assert.True(config.AllScreens);
        Assert.Equal(4, config.Format);
        Assert.Equal(this.folder, config.Folder);
        Assert.Equal("p-", config.Prefix);
        Assert.Equal(5, config.Delay);
        Assert.False(config.ShowNotice);
    }

    [Fact]
    public void ConnectionOkSavesWhatTheLicenceCheckSends() {
        // The default settings have an empty server, so the check fails without connecting.
        Assert.False(Countdown.ju());
        // Port 0 lets the system pick a free port.
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        Task<String> request = Task.Run(() => {
            using (TcpClient client = listener.AcceptTcpClient()) {
                StreamReader reader = new StreamReader(client.GetStream());
                String lines = reader.ReadLine() + "/" + reader.ReadLine();
                client.GetStream().Write(new Byte[] { 82, 10 }, 0, 2);
                return lines;
            }
        });
        ConnectionForm form = new ConnectionForm();
        form.Show();
        Set(form, "textBox1", "127.0.0.1");
        Set(form, "textBox2", "no number");
        Set(form, "textBox3", "alice");
        Set(form, "textBox4", "secret");
        Click(form, "button1");
        // A port that is not a number stops OK from saving anything.
        Assert.Equal("", Config.Load().Server);
        Set(form, "textBox2", ((IPEndPoint) listener.LocalEndpoint).Port.ToString());
        Click(form, "button1");
        // The listener's reply is not GRANTED, so the check is refused even though it connected
        // and sent both lines.
        Assert.False(Countdown.ju());
        Assert.Equal("alice/secret", request.Result);
        form = new ConnectionForm();
        form.Show();
        Set(form, "textBox1", "localhost");
        Click(form, "button2");
        // Cancel on a second window keeps the server that was saved earlier.
        Assert.Equal("127.0.0.1", Config.Load().Server);
    }
}
