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
    }

    /// <summary>
    /// A registered user or a running trial gets the main window, which ends the program when it
    /// closes. An expired trial ends the program: the exit is posted, because this runs inside
    /// ShowDialog, before Application.Run has started.
    /// </summary>
    private void OnStatusFormClosed(object sender, FormClosedEventArgs e)
    {
        if (RegistrationHelper.IsRegistered() || LicenseProvider.TrialPeriod.State != LicenseProvider.TrialPeriodState.Expired)
        {
            MainForm = new MainForm();
        }
        else
        {
            System.Threading.SynchronizationContext.Current.Post(state => ExitThread(), null);
        }
    }
}
