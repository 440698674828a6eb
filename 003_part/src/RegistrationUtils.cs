/*
 * Checks and records product registration. RegistrationHelper reads a validation secret and
 * website URL from the string table and tests the name and key stored in Settings.Default with
 * LicenseProvider. RegistrationForm lets the user type a name and key and tests them the same way.
 * On success it stores them and closes with OK, while Cancel closes it with Cancel.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using SilverXApp.Properties;

///<summary>
///Utility class to encapsulate the logic for Licensing of code
///</summary>
internal sealed class RegistrationHelper
{
    /// <summary>
    /// Read once when the type initializes. The same value is given to TrialPeriod.Init at startup
    /// and to every key check.
    /// </summary>
    public readonly static String ValidationSecret = StringTable.GetString( 1872877604 );
    /// <summary>
    /// Process.Start hands this text to the shell, which opens it with the associated program.
    /// </summary>
    public readonly static String WebsiteUrl = StringTable.GetString( 1872873917 );

    /// <summary>
    /// Says whether the code is registered
    /// </summary>
    public static Boolean IsRegistered() {
        Boolean result = false;
        //Try to ensure that the strings are not null, then validate
        if ( Settings.Default.ProductKey.Length != 0 && Settings.Default.RegistrationName.Length != 0 ) {
            // Arguments go key, name, secret; the form uses the same order, so a pair it accepts
            // is accepted here on the next start.
            if ( LicenseProvider.LicenseProvider.IsValidLicenseKey( Settings.Default.ProductKey, Settings.Default.RegistrationName, ValidationSecret ) ) {
                result = true;
            }
        }
        return result;
    }

    public static void OpenWebsite() {
        Process.Start( WebsiteUrl );
    }
}

/// <summary>
/// Dialog for entering a registration name and product key.
/// </summary>
internal sealed class RegistrationForm : Form
{
    public RegistrationForm() {
        InitializeComponent();
    }

    /// <summary>
    /// A valid name and key go into Settings.Default but are not saved here; the exit handler saves
    /// them. On failure the dialog stays open for correction.
    /// </summary>
    private void m_btnOK_Click( Object sender, EventArgs e ) {
        var name = m_txtRegistrationName.Text;
        var key = m_txtProductKey.Text;
        if ( LicenseProvider.LicenseProvider.IsValidLicenseKey( key, name, RegistrationHelper.ValidationSecret ) ) {
            MessageBox.Show( StringTable.GetString( 1872877922 ), StringTable.GetString( 1872877847 ),
              MessageBoxButtons.OK, MessageBoxIcon.Information );
            Settings.Default.RegistrationName = name;
            Settings.Default.ProductKey = key;
            // Setting DialogResult closes the modal dialog; the values reach disk only through a
            // later Save.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        } else {
            var dlg = MessageBox.Show( "The registration information you have provided does not validate. Please check to make sure the information is entered correctly, or contact MindFusion if you have further questions.",
              "Invalid Registration", MessageBoxButtons.OK, MessageBoxIcon.Warning );
        }
    }

    protected override void Dispose( Boolean disposing ) {
        if ( disposing && ( components != null ) ) {
            components.Dispose();
        }
        base.Dispose( disposing );

    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( RegistrationForm ) );
        this.m_lblProductKey = new System.Windows.Forms.Label();
        this.m_txtRegistrationName = new System.Windows.Forms.TextBox();
        this.m_txtProductKey = new System.Windows.Forms.TextBox();
        this.m_btnOK = new System.Windows.Forms.Button();
        this.m_btnCancel = new System.Windows.Forms.Button();
        this.m_lblRegistrationName = new System.Windows.Forms.Label();
        this.SuspendLayout();
        // 
        // m_lblProductKey
        // 
        this.m_lblProductKey.AutoSize = true;
        this.m_lblProductKey.Location = new System.Drawing.Point( 50, 49 );
        this.m_lblProductKey.Name = "m_lblProductKey";
        this.m_lblProductKey.Size = new System.Drawing.Size( 68, 13 );
        this.m_lblProductKey.TabIndex = 0;
        this.m_lblProductKey.Text = "Product key";
        // 
        // m_txtRegistrationName
        // 
        this.m_txtRegistrationName.Location = new System.Drawing.Point( 123, 17 );
        this.m_txtRegistrationName.Name = "m_txtRegistrationName";
        this.m_txtRegistrationName.Size = new System.Drawing.Size( 248, 20 );
        this.m_txtRegistrationName.TabIndex = 1;
        // 
        // m_txtProductKey
        // 
        this.m_txtProductKey.Location = new System.Drawing.Point( 123, 46 );
        this.m_txtProductKey.Name = "m_txtProductKey";
        this.m_txtProductKey.Size = new System.Drawing.Size( 248, 20 );
        this.m_txtProductKey.TabIndex = 2;
        // 
        // m_btnOK
        // 
        this.m_btnOK.Location = new System.Drawing.Point( 215, 77 );
        this.m_btnOK.Name = "m_btnOK";
        this.m_btnOK.Size = new System.Drawing.Size( 75, 23 );
        this.m_btnOK.TabIndex = 3;
        this.m_btnOK.Text = "OK";
        this.m_btnOK.UseVisualStyleBackColor = true;
        this.m_btnOK.Click += new System.EventHandler( this.m_btnOK_Click );
        // 
        // m_btnCancel
        // 
        this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.m_btnCancel.Location = new System.Drawing.Point( 296, 77 );
        this.m_btnCancel.Name = "m_btnCancel";
        this.m_btnCancel.Size = new System.Drawing.Size( 75, 23 );
        this.m_btnCancel.TabIndex = 4;
        this.m_btnCancel.Text = "Cancel";
        this.m_btnCancel.UseVisualStyleBackColor = true;
        // 
        // m_lblRegistrationName
        // 
        this.m_lblRegistrationName.AutoSize = true;
        this.m_lblRegistrationName.Location = new System.Drawing.Point( 21, 24 );
        this.m_lblRegistrationName.Name = "m_lblRegistrationName";
        this.m_lblRegistrationName.Size = new System.Drawing.Size( 97, 13 );
        this.m_lblRegistrationName.TabIndex = 0;
        this.m_lblRegistrationName.Text = "Registration name";
        // 
        // RegistrationForm
        // 
        this.AcceptButton = this.m_btnOK;
        this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.CancelButton = this.m_btnCancel;
        this.ClientSize = new System.Drawing.Size( 390, 112 );
        this.Controls.Add( this.m_lblRegistrationName );
        this.Controls.Add( this.m_btnCancel );
        this.Controls.Add( this.m_btnOK );
        this.Controls.Add( this.m_txtProductKey );
        this.Controls.Add( this.m_txtRegistrationName );
        this.Controls.Add( this.m_lblProductKey );
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
        this.Icon = ( (System.Drawing.Icon)( resources.GetObject( "$this.Icon" ) ) );
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "RegistrationDialog";
        this.ShowInTaskbar = false;
        this.Text = "Enter registration information";
        this.ResumeLayout( false );
        this.PerformLayout();

    }

    #endregion

    private System.ComponentModel.IContainer components;
    private Label m_lblProductKey;
    private TextBox m_txtRegistrationName;
    private TextBox m_txtProductKey;
    private Button m_btnOK;
    private Button m_btnCancel;
    private Label m_lblRegistrationName;
}
