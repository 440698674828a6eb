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
}
