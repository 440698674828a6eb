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
        Directory.CreateDirectory(Sandbox.Root);
        Settings.Default.ProductKey = "";
        Settings.Default.RegistrationName = "";
    }

    /// <summary>Starts the trial as Program does, with the stored start a number of days back.</summary>
    static void StartTrial(int daysAgo)
    {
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
            var context = new MainApplicationContext();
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
            Assert.Equal(StringTable.ii(1872874429), continueText);
            Assert.Null(context.MainForm);
            // The program's message loop ends by itself; the guard ends it otherwise after 5 s.
            bool guardFired = false;
            var guard = new Timer { Interval = 5000 };
            guard.Tick += (s, e) => { guardFired = true; guard.Stop(); Application.ExitThread(); };
            guard.Start();
            Application.Run(context);
            guard.Stop();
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
                Member.Get<TextBox>(form, "m_txtRegistrationName").Text = "Jane Doe";
                Member.Get<TextBox>(form, "m_txtProductKey").Text = "22222-33333-44444-55555-66666";
                Modal.WhenShown("MessageBoxForm", box => box.Close());
                Member.Get<System.Windows.Forms.Button>(form, "m_btnOK").PerformClick();
                stayedOpen = form.DialogResult == DialogResult.None && form.Visible;
                form.Close();
            });
            new RegistrationForm().ShowDialog();
            Assert.True(stayedOpen);
            Assert.Equal("", Settings.Default.ProductKey);
        });
    }
}
