/*
 * Tests startup, licensing, the settings dialog and window behaviour against shared static state:
 * Settings.Default, the trial start written into the sandbox, and TrialPeriod, which StartTrial
 * initialises from that start. The constructor clears the stored product key and registration name
 * before every test, so no test depends on what an earlier test saved. Modal dialogs are answered
 * by handlers registered with Modal.WhenShown before the call that shows them. Checks that must
 * follow a click inside a dialog are deferred with Ui.AfterLoopTurns.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using LicenseProvider;
using SilverXApp.Properties;
using Xunit;

public class DesktopTests
{
    public DesktopTests()
    {
        // The sandbox folder must exist before any test writes settings or folders into it.
        Directory.CreateDirectory(Sandbox.Root);
        Settings.Default.ProductKey = "";
        Settings.Default.RegistrationName = "";
    }

    /// <summary>Starts the trial as Program does, with the stored start a number of days back.</summary>
    static void StartTrial(int daysAgo)
    {
        // The start must be written before Init reads it. With the 14-day trial, starting 4 days
        // back leaves 10 days, and starting 20 days back is expired.
        Sandbox.SetTrialStart(RegistrationHelper.ValidationSecret, DateTime.Now.AddDays(-daysAgo));
        TrialPeriod.Init(RegistrationHelper.ValidationSecret);
    }

    static string TextOf(Form form, string field)
    {
        return Member.Get<System.Windows.Forms.Control>(form, field).Text;
    }

    [Fact]
    public void RunningTrialShowsDaysLeftAndContinueOpensTheMainWindow()
    {
        StartTrial(4);
        Ui.Run(() =>
        {
            string detail = null;
            Modal.WhenShown("LicenseStatusForm", form =>
            {
                detail = TextOf(form, "m_lblDetail");
                Member.Get<System.Windows.Forms.Button>(form, "m_btnContinue").PerformClick();
            });
            // Creating the context shows the license status dialog modally. The handler above
            // reads the dialog and presses Continue, and only then does the context create the
            // main window.
            var context = new MainApplicationContext();
            // 4 days into the 14-day trial leaves 10, the number formatted into the detail text.
            Assert.Equal(string.Format(ResourceStrings.GetTrialDetailFormat(), 10), detail);
            Assert.IsType<MainForm>(context.MainForm);
            context.MainForm.Dispose();
        });
    }

    [Fact]
    public void ExpiredTrialRelabelsContinueAndEndsTheProgram()
    {
        StartTrial(20);
        Ui.Run(() =>
        {
            string heading = null, continueText = null;
            Modal.WhenShown("LicenseStatusForm", form =>
            {
                heading = TextOf(form, "m_lblHeading");
                continueText = TextOf(form, "m_btnContinue");
                Member.Get<System.Windows.Forms.Button>(form, "m_btnContinue").PerformClick();
            });
            var context = new MainApplicationContext();
            Assert.Equal(ResourceStrings.GetExpiredHeading(), heading);
            // Once the trial has expired, the Continue button carries the string-table entry with
            // this id instead of its usual text.
            Assert.Equal(StringTable.GetString(1872874429), continueText);
            // No main window is created for an expired trial, so the program has nothing left to
            // run.
            Assert.Null(context.MainForm);
            // The program's message loop ends by itself; the guard ends it otherwise after 5 s.
            bool guardFired = false;
            var guard = new Timer { Interval = 5000 };
            guard.Tick += (s, e) => { guardFired = true; guard.Stop(); Application.ExitThread(); };
            guard.Start();
            Application.Run(context);
            guard.Stop();
            // The flag stays false only if Run returned on its own before the timer ticked.
            Assert.False(guardFired);
        });
    }

    [Fact]
    public void WrongRegistrationIsRefusedAndTheFormStaysOpen()
    {
        Ui.Run(() =>
        {
            bool stayedOpen = false;
            Modal.WhenShown("RegistrationForm", form =>
            {
                var key = Member.Get<TextBox>(form, "m_txtProductKey");
                Member.Get<TextBox>(form, "m_txtRegistrationName").Text = "Jane Doe";
                // The key has the grouped shape of a key, but the validator refuses it, as
                // LicenseTests also shows.
                key.Text = "22222-33333-44444-55555-66666";
                // The refusal shows a message box, so this handler is registered before OK is
                // pressed and closes the box when it appears.
                Modal.WhenShown("MessageBoxForm", box => box.Close());
                Member.Get<System.Windows.Forms.Button>(form, "m_btnOK").PerformClick();
                // Deferred until the click has been handled, so the checks see the form as it is
                // after the refusal.
                Ui.AfterLoopTurns(form, () =>
                {
                    stayedOpen = form.Visible && key.Text == "22222-33333-44444-55555-66666";
                    Member.Get<System.Windows.Forms.Button>(form, "m_btnCancel").PerformClick();
                });
            });
            // ShowDialog returns Cancel because the deferred step pressed Cancel, and the stored
            // key staying empty shows that nothing was saved.
            Assert.Equal(DialogResult.Cancel, new RegistrationForm().ShowDialog());
            Assert.True(stayedOpen);
            Assert.Equal("", Settings.Default.ProductKey);
        });
    }

    [Fact]
    public void SettingsDialogShowsAllProblemsInOneWarningAndSavesOnlyValidValues()
    {
        // The dialog must load this value and still hold it after the first, refused OK.
        Settings.Default.ProjectName = "Before";
        string folder = Path.Combine(Sandbox.Root, "settings-" + Guid.NewGuid().ToString("N"));
        Ui.Run(() =>
        {
            var dialog = new ConversionSettingsForm();
            string loaded = null, warning = null;
            bool enabled = false, stayedOpen = false, labelsBesideTheirBoxes = false;
            Modal.WhenShown("ConversionSettingsForm", form =>
            {
                loaded = Member.Get<TextBox>(form, "m_txtProjectName").Text;
                Func<string, int> top = field => Member.Get<System.Windows.Forms.Control>(form, field).Top;
                // A label counts as beside its box when their tops differ by less than 10 pixels.
                labelsBesideTheirBoxes = Math.Abs(top("m_lblNamespaceName") - top("m_txtNamespaceName")) < 10
                    && Math.Abs(top("m_lblUserControlClassName") - top("m_txtUserControlClassName")) < 10;
                // Unchecking the option must enable the project name box, and enabled records
                // whether it did.
                Member.Get<CheckBox>(form, "m_cbFetchNamesFromFileName").Checked = false;
                enabled = Member.Get<TextBox>(form, "m_txtProjectName").Enabled;
                // Three invalid values are entered at once: a relative destination, a project name
                // starting with a digit and a namespace with an empty part.
                Member.Get<TextBox>(form, "m_txtDestination").Text = "relative";
                Member.Get<TextBox>(form, "m_txtProjectName").Text = "1Project";
                Member.Get<TextBox>(form, "m_txtNamespaceName").Text = "My..App";
                // The warning text is read from the message box's msgbox_text field before the box
                // is closed.
                Modal.WhenShown("MessageBoxForm", box => { warning = Member.Get<string>(box, "msgbox_text"); box.Close(); });
                // A single OK click must produce one warning that lists all three problems, and
                // the dialog must stay open.
                Member.Get<Button>(form, "m_btnOK").PerformClick();
                Ui.AfterLoopTurns(form, () =>
                {
                    // Nothing may have been saved yet, and the user's input must still be in the
                    // boxes.
                    stayedOpen = form.Visible && Settings.Default.ProjectName == "Before"
                        && Member.Get<TextBox>(form, "m_txtProjectName").Text == "1Project";
                    // The destination folder does not exist yet, and the assertion after the
                    // dialog closes shows that OK creates it.
                    Member.Get<TextBox>(form, "m_txtDestination").Text = folder;
                    Member.Get<TextBox>(form, "m_txtProjectName").Text = "After";
                    Member.Get<TextBox>(form, "m_txtNamespaceName").Text = "My.App";
                    Member.Get<Button>(form, "m_btnOK").PerformClick();
                });
            });
            Assert.Equal(DialogResult.OK, dialog.ShowDialog());
            Assert.Equal("Before", loaded);
            Assert.True(enabled && stayedOpen && labelsBesideTheirBoxes);
            // The string for each of these ids must appear in the one warning.
            foreach (int problem in new[] { 1872871741, 1872871488, 1872871482 })
                Assert.Contains(StringTable.GetString(problem), warning);
            Assert.Equal("After", Settings.Default.ProjectName);
            Assert.Equal("My.App", Settings.Default.NamespaceName);
            Assert.True(Directory.Exists(folder));

            // The same dialog is shown a second time, and Cancel must discard the edited project
            // name.
            Modal.WhenShown("ConversionSettingsForm", form =>
            {
                Member.Get<TextBox>(form, "m_txtProjectName").Text = "Cancelled";
                Member.Get<Button>(form, "m_btnCancel").PerformClick();
            });
            dialog.ShowDialog();
            Assert.Equal("After", Settings.Default.ProjectName);
        });
    }

    [Fact]
    public void SettingsKeepTheirDefaultsAfterASave()
    {
        // A first run: nothing is stored yet.
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Sandbox.Root, Guid.NewGuid().ToString("N")));
        // With the data directory pointed at a new empty folder, the settings start from their
        // defaults. Saving and reloading must keep UserControlClassName and OutputType at those
        // defaults.
        var settings = new Settings();
        Assert.Equal("MainControl", settings.UserControlClassName);
        settings.Save();
        settings.Reload();
        Assert.Equal("MainControl", settings.UserControlClassName);
        Assert.Equal("Silverlight4", settings.OutputType);
    }

    [Fact]
    public void AboutShowsTheTrialExpiryDate()
    {
        StartTrial(1);
        Ui.Run(() =>
        {
            var about = new AboutDialog();
            // The label is the trial heading followed by the detail text formatted with the
            // trial's end time.
            Assert.Equal(ResourceStrings.GetTrialHeading() + string.Format(ResourceStrings.GetTrialDetailFormat(), TrialPeriod.EndTime),
                TextOf(about, "labelTrialDate"));
            about.Dispose();
        });
    }

    [Fact]
    public void PressingAndMovingOverALabelDragsTheWindow()
    {
        Ui.Run(() =>
        {
            var form = new MainForm();
            form.Show();
            form.Location = new Point(100, 100);
            var label = Member.Get<System.Windows.Forms.Control>(form, "_MenuLabel1");
            // A press at (5,5) and a move to (25,15) give an offset of (20,10), so the window
            // moves from (100,100) to (120,110).
            Member.Raise(label, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            Member.Raise(label, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 25, 15, 0));
            Assert.Equal(new Point(120, 110), form.Location);
            Member.Raise(label, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 25, 15, 0));
            // Once the button is released, moving the mouse must leave the window where it is.
            Member.Raise(label, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 50, 50, 0));
            Assert.Equal(new Point(120, 110), form.Location);
            form.Close();
        });
    }

    /// <summary>
    /// Spaces and hyphens become underscores, a leading digit gets an underscore in front, and a
    /// name with a non-ASCII letter gives null.
    /// </summary>
    [Theory]
    [InlineData("/movies/Intro.swf", "Intro")]
    [InlineData("/movies/my movie-2.swf", "my_movie_2")]
    [InlineData("/movies/3d.swf", "_3d")]
    [InlineData("/movies/caf\u00e9.swf", null)]
    public void NamesComeFromTheFileName(string file, string expected)
    {
        Ui.Run(() =>
        {
            var form = new MainForm();
            // GetCorrectFileName is called on the form by name.
            Assert.Equal(expected, Member.Call(form, "GetCorrectFileName", file));
            form.Dispose();
        });
    }
}
