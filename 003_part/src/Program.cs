/*
 * Starts the application. After visual style setup, it registers an exit handler that saves
 * settings and initialises the trial period with the validation secret. It then runs MainForm when
 * a valid registration is stored, and MainApplicationContext otherwise.
 */
using System;
using System.Windows.Forms;
using SilverXApp.Properties;

static class Program
{
    /// <summary>
    /// The main entry point for the application.
    /// </summary>
    [STAThread]
    static void Main() {
        
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false) ;
        Application.ApplicationExit += new EventHandler(Application_ApplicationExit);

        LicenseProvider.TrialPeriod.Init( RegistrationHelper.ValidationSecret );

        if( RegistrationHelper.IsRegistered() ) {
            Application.Run( new MainForm() );
        } else {
            Application.Run( new MainApplicationContext() );
        }            
    }

    static void Application_ApplicationExit( Object sender, EventArgs e ) {
        Settings.Default.Save();
    }
}
