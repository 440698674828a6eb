using System.Windows.Forms;

internal sealed partial class MainApplicationContext : ApplicationContext
 {
    private LicenseStatusForm statusForm;

    public MainApplicationContext()
    {
        statusForm = new LicenseStatusForm();
        // Subscribe before ShowDialog, which blocks until the form is closed.
        statusForm.FormClosed += new FormClosedEventHandler(OnStatusFormClosed);
        statusForm.ShowDialog();
        // An expired, unregistered trial ends the program. The exit is posted now that the dialog's
        // own loop has returned, so it runs in the loop that Application.Run starts.
        if (MainForm == null)
        {
            System.Threading.SynchronizationContext.Current.Post(state => ExitThread(), null);
        }
    }

    /// <summary>
    /// A registered user or a running trial gets the main window, which ends the program when it
    /// closes. Otherwise MainForm stays null and the constructor ends the program.
    /// </summary>
    private void OnStatusFormClosed(object sender, FormClosedEventArgs e)
    {
        if (RegistrationHelper.IsRegistered() || LicenseProvider.TrialPeriod.State != LicenseProvider.TrialPeriodState.Expired)
        {
            MainForm = new MainForm();
        }
    }
}
