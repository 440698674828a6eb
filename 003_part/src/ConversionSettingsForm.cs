/*
 * Edits the Silverlight conversion options kept in Settings.Default. When the dialog is shown,
 * LoadUISettings copies the stored values into the controls, and only then is the fetch-names
 * checkbox hooked to UpdateControls, which disables the project and namespace boxes while that box
 * is checked. OK runs ValidateSettings, which joins every problem into one warning; only when it
 * passes are the values written back, saved and the dialog closed with OK. EnsureOutputDirectory
 * is a separate static step that supplies a default output folder when none is stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SilverXApp.Properties;
using System.IO;
using System.Text.RegularExpressions;

internal sealed class ConversionSettingsForm : Form
{
    public ConversionSettingsForm() {
        InitializeComponent();

        this.Shown += new EventHandler(ConversionSettingsForm_Shown);
    }

    /// <summary>
    /// When the stored output directory is null or empty, creates a folder under the user's
    /// Documents folder, named by a string table entry, and stores its path. Nothing is saved here,
    /// and a failure to create the folder propagates to the caller.
    /// </summary>
    internal static void EnsureOutputDirectory( SilverXApp.Properties.Settings settings ) {
        if (Settings.Default.SilverlightOutputDirectory == null || Settings.Default.SilverlightOutputDirectory.Length == 0 ) {
            string myDocs = Environment.GetFolderPath( Environment.SpecialFolder.Personal );
            var homeDir = Path.Combine( myDocs, StringTable.GetString( 1872871707 ) );
            if ( !Directory.Exists( homeDir ) ) {
                Directory.CreateDirectory( homeDir );
            }
            Settings.Default.SilverlightOutputDirectory = homeDir;
        }

    }

    private void ConversionSettingsForm_Shown( Object sender, EventArgs e ) {
        LoadUISettings(Settings.Default);
        // Hooked after loading, so setting Checked in LoadUISettings does not reach this handler;
        // that method calls UpdateControls itself instead.
        m_cbFetchNamesFromFileName.CheckedChanged += new EventHandler( m_cbFetchNamesFromFileName_CheckedChanged );
    }

    private void m_btnOK_Click( Object sender, EventArgs e ) {
        if (!ValidateSettings()) {
            // The dialog stays open and the stored settings stay untouched; only a passed check
            // closes it.
            return;
        }
        // The combo index is cast straight to the enum, so the item order must match the enum
        // values; the enum name, not the number, is stored.
        var outputType = (SilverXSdk.ConversionOutputType)m_cmbOutputType.SelectedIndex;
        Settings.Default.OutputType = outputType.ToString();
        Settings.Default.SilverlightOutputDirectory = m_txtDestination.Text;
        Settings.Default.FetchNamesFromSwfFileName = m_cbFetchNamesFromFileName.Checked;
        Settings.Default.ProjectName = m_txtProjectName.Text;
        Settings.Default.NamespaceName = m_txtNamespaceName.Text;
        Settings.Default.UserControlClassName = m_txtUserControlClassName.Text;
        // Persists the settings at once rather than waiting for the exit handler.
        Settings.Default.Save();
        this.DialogResult = System.Windows.Forms.DialogResult.OK;
    }

    private void m_btnDestination_Click( Object sender, EventArgs e ) {
        // The folder browser opens at the typed path; cancelling leaves the text unchanged.
        m_dlgSilverlightOutput.SelectedPath = m_txtDestination.Text;
        DialogResult dr = m_dlgSilverlightOutput.ShowDialog();
        if ( dr == DialogResult.OK ) {
            m_txtDestination.Text = m_dlgSilverlightOutput.SelectedPath;
        }
    }

    private void m_btnOutputType_CheckedChanged( Object sender, EventArgs e ) {
        UpdateControls();
    }

    private void m_cbFetchNamesFromFileName_CheckedChanged( Object sender, EventArgs e ) {
        UpdateControls();
    }

    private void m_cmbOutputType_SelectedIndexChanged( Object sender, EventArgs e ) {
        UpdateControls();
    }

    private void LoadUISettings(Settings settings) {
        m_txtDestination.Text = settings.SilverlightOutputDirectory;
        m_cbFetchNamesFromFileName.Checked = settings.FetchNamesFromSwfFileName;
        m_txtProjectName.Text = settings.ProjectName;
        m_txtNamespaceName.Text = settings.NamespaceName;
        m_txtUserControlClassName.Text = settings.UserControlClassName;
        SilverXSdk.ConversionOutputType ct;
        // If the stored text does not parse, ct keeps its default of zero and the first item is
        // selected; for example, an empty OutputType shows item 0.
        Enum.TryParse( SilverXApp.Properties.Settings.Default.OutputType, out ct );
        // The parsed value must be a valid index into the seven items, or SelectedIndex throws.
        m_cmbOutputType.SelectedIndex = (int)ct;
        UpdateControls();
    }

    private Boolean ValidateSettings() {
        Boolean destinationIsGood = false;
        //Path must be rooted so we can check the directory name without the path
        if ( Path.IsPathRooted(m_txtDestination.Text )) { 
            //Path must exist, or we need to try to create it
            if ( Directory.Exists( m_txtDestination.Text ) ) {
                destinationIsGood = true;
            } else {
                //Try to create it
                try {
                    // CreateDirectory also makes missing parent folders, and the folder is created
                    // here even if a name check below later keeps the dialog open.
                    Directory.CreateDirectory( m_txtDestination.Text );
                    destinationIsGood = true;
                } catch ( Exception ) {
                    //Leave destinationIsGood set to false, the test below will catch it
                }
            }
        }
        // Each failed check appends its text, so an empty message afterwards means every check
        // passed.
        String failureMessage = String.Empty;
        if ( !destinationIsGood ) {
            failureMessage = StringTable.GetString( 1872871741 );
        } 
        // Disabled boxes are skipped: with names fetched from the file name, only the user control
        // class name, which UpdateControls never disables, is checked.
        if ( m_txtProjectName.Enabled ) {
            if ( m_txtProjectName.Text.Length == 0 ) {
                failureMessage += StringTable.GetString( 1872871580 );
            } else if ( !CheckName( m_txtProjectName.Text, false ) ) {
                failureMessage += StringTable.GetString( 1872871488 );
            }
        }
        if ( m_txtNamespaceName.Enabled ) {
            if ( m_txtNamespaceName.Text.Length == 0 ) {
                failureMessage += StringTable.GetString( 1872871436 );
            } else if ( !CheckName( m_txtNamespaceName.Text, true ) ) {
                failureMessage += StringTable.GetString( 1872871482 );
            }
        }
        if( m_txtUserControlClassName.Enabled ) {
            if ( m_txtUserControlClassName.Text.Length == 0 ) {
                failureMessage += StringTable.GetString( 1872872429 );
            } else if ( !CheckName( m_txtUserControlClassName.Text, false ) ) {
                failureMessage += StringTable.GetString( 1872872356 );
            }
        }
        if ( failureMessage != String.Empty ) {
            // The heading text is added only once, in front of the joined failures.
            failureMessage = StringTable.GetString( 1872872299 ) + failureMessage;
            MessageBox.Show( failureMessage, StringTable.GetString( 1872872236 )
                , MessageBoxButtons.OK, MessageBoxIcon.Warning );
            return false;
        }

        return true;
    }
    private void UpdateControls() {
        m_txtProjectName.Enabled = !m_cbFetchNamesFromFileName.Checked;
        m_txtNamespaceName.Enabled = !m_cbFetchNamesFromFileName.Checked;
    }

    /// <summary>
    /// An identifier is a letter or underscore followed by letters, underscores or digits;
    /// ECMAScript mode limits \d to 0-9. With canStartWithRoot, dot-joined identifiers are allowed:
    /// "App.Views_2" passes only then, while "2App", "a..b" and "a." fail either way.
    /// </summary>
    private Boolean CheckName( String test, Boolean canStartWithRoot ) {
        String identifierTest = @"([A-Za-z]|_)([A-Za-z]|_|\d)*";
        if ( !canStartWithRoot ) {
            return Regex.IsMatch( test, @"^" + identifierTest + @"$", RegexOptions.ECMAScript );
        }
        return Regex.IsMatch( test, @"^" + identifierTest + @"(\." + identifierTest + @")*$",
            RegexOptions.ECMAScript );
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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( ConversionSettingsForm ) );
        this.m_lblOutputLocation = new System.Windows.Forms.Label();
        this.m_btnDestination = new System.Windows.Forms.Button();
        this.m_btnOK = new System.Windows.Forms.Button();
        this.m_btnCancel = new System.Windows.Forms.Button();
        this.m_grpOutputLocation = new System.Windows.Forms.GroupBox();
        this.m_txtDestination = new System.Windows.Forms.TextBox();
        this.m_dlgSilverlightOutput = new System.Windows.Forms.FolderBrowserDialog();
        this.m_grpProperties = new System.Windows.Forms.GroupBox();
        this.m_txtNamespaceName = new System.Windows.Forms.TextBox();
        this.m_lblUserControlClassName = new System.Windows.Forms.Label();
        this.m_txtUserControlClassName = new System.Windows.Forms.TextBox();
        this.m_lblNamespaceName = new System.Windows.Forms.Label();
        this.m_cmbOutputType = new System.Windows.Forms.ComboBox();
        this.m_lblOutputType = new System.Windows.Forms.Label();
        this.m_cbFetchNamesFromFileName = new System.Windows.Forms.CheckBox();
        this.m_txtProjectName = new System.Windows.Forms.TextBox();
        this.m_lblProjectName = new System.Windows.Forms.Label();
        this.m_grpOutputLocation.SuspendLayout();
        this.m_grpProperties.SuspendLayout();
        this.SuspendLayout();
        // 
        // m_lblOutputLocation
        // 
        this.m_lblOutputLocation.AutoSize = true;
        this.m_lblOutputLocation.Location = new System.Drawing.Point( 12, 27 );
        this.m_lblOutputLocation.Name = "m_lblOutputLocation";
        this.m_lblOutputLocation.Size = new System.Drawing.Size( 131, 13 );
        this.m_lblOutputLocation.TabIndex = 0;
        this.m_lblOutputLocation.Text = "Silverlight output directory";
        // 
        // m_btnDestination
        // 
        this.m_btnDestination.Location = new System.Drawing.Point( 464, 53 );
        this.m_btnDestination.Name = "m_btnDestination";
        this.m_btnDestination.Size = new System.Drawing.Size( 75, 23 );
        this.m_btnDestination.TabIndex = 2;
        this.m_btnDestination.Text = "Browse...";
        this.m_btnDestination.UseVisualStyleBackColor = true;
        this.m_btnDestination.Click += new System.EventHandler( this.m_btnDestination_Click );
        // 
        // m_btnOK
        // 
        this.m_btnOK.Location = new System.Drawing.Point( 412, 282 );
        this.m_btnOK.Name = "m_btnOK";
        this.m_btnOK.Size = new System.Drawing.Size( 75, 23 );
        this.m_btnOK.TabIndex = 8;
        this.m_btnOK.Text = "OK";
        this.m_btnOK.UseVisualStyleBackColor = true;
        this.m_btnOK.Click += new System.EventHandler( this.m_btnOK_Click );
        // 
        // m_btnCancel
        // 
        this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.m_btnCancel.Location = new System.Drawing.Point( 494, 282 );
        this.m_btnCancel.Name = "m_btnCancel";
        this.m_btnCancel.Size = new System.Drawing.Size( 75, 23 );
        this.m_btnCancel.TabIndex = 9;
        this.m_btnCancel.Text = "Cancel";
        this.m_btnCancel.UseVisualStyleBackColor = true;
        // 
        // m_grpOutputLocation
        // 
        this.m_grpOutputLocation.Controls.Add( this.m_txtDestination );
        this.m_grpOutputLocation.Controls.Add( this.m_lblOutputLocation );
        this.m_grpOutputLocation.Controls.Add( this.m_btnDestination );
        this.m_grpOutputLocation.Location = new System.Drawing.Point( 12, 12 );
        this.m_grpOutputLocation.Name = "m_grpOutputLocation";
        this.m_grpOutputLocation.Size = new System.Drawing.Size( 557, 91 );
        this.m_grpOutputLocation.TabIndex = 0;
        this.m_grpOutputLocation.TabStop = false;
        this.m_grpOutputLocation.Text = "Location";
        // 
        // m_txtDestination
        // 
        this.m_txtDestination.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
        this.m_txtDestination.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystemDirectories;
        this.m_txtDestination.Location = new System.Drawing.Point( 13, 53 );
        this.m_txtDestination.Name = "m_txtDestination";
        this.m_txtDestination.Size = new System.Drawing.Size( 445, 20 );
        this.m_txtDestination.TabIndex = 1;
        // 
        // m_dlgSilverlightOutput
        // 
        this.m_dlgSilverlightOutput.Description = "Select the output location for the Silverlight projects";
        // 
        // m_grpProperties
        // 
        this.m_grpProperties.Controls.Add( this.m_txtNamespaceName );
        this.m_grpProperties.Controls.Add( this.m_lblUserControlClassName );
        this.m_grpProperties.Controls.Add( this.m_txtUserControlClassName );
        this.m_grpProperties.Controls.Add( this.m_lblNamespaceName );
        this.m_grpProperties.Controls.Add( this.m_cmbOutputType );
        this.m_grpProperties.Controls.Add( this.m_lblOutputType );
        this.m_grpProperties.Controls.Add( this.m_cbFetchNamesFromFileName );
        this.m_grpProperties.Controls.Add( this.m_txtProjectName );
        this.m_grpProperties.Controls.Add( this.m_lblProjectName );
        this.m_grpProperties.Location = new System.Drawing.Point( 12, 109 );
        this.m_grpProperties.Name = "m_grpProperties";
        this.m_grpProperties.Size = new System.Drawing.Size( 557, 156 );
        this.m_grpProperties.TabIndex = 0;
        this.m_grpProperties.TabStop = false;
        this.m_grpProperties.Text = "Silverlight project settings";
        // 
        // m_txtNamespaceName
        // 
        this.m_txtNamespaceName.Location = new System.Drawing.Point( 150, 72 );
        this.m_txtNamespaceName.Name = "m_txtNamespaceName";
        this.m_txtNamespaceName.Size = new System.Drawing.Size( 284, 20 );
        this.m_txtNamespaceName.TabIndex = 5;
        // 
        // m_lblUserControlClassName
        // 
        this.m_lblUserControlClassName.AutoSize = true;
        this.m_lblUserControlClassName.Location = new System.Drawing.Point( 39, 128 );
        this.m_lblUserControlClassName.Name = "m_lblUserControlClassName";
        this.m_lblUserControlClassName.Size = new System.Drawing.Size( 96, 13 );
        this.m_lblUserControlClassName.TabIndex = 0;
        this.m_lblUserControlClassName.Text = "Top level UC name";
        // 
        // m_txtUserControlClassName
        // 
        this.m_txtUserControlClassName.Location = new System.Drawing.Point( 150, 121 );
        this.m_txtUserControlClassName.Name = "m_txtUserControlClassName";
        this.m_txtUserControlClassName.Size = new System.Drawing.Size( 284, 20 );
        this.m_txtUserControlClassName.TabIndex = 7;
        // 
        // m_lblNamespaceName
        // 
        this.m_lblNamespaceName.AutoSize = true;
        this.m_lblNamespaceName.Location = new System.Drawing.Point( 12, 79 );
        this.m_lblNamespaceName.Name = "m_lblNamespaceName";
        this.m_lblNamespaceName.Size = new System.Drawing.Size( 123, 13 );
        this.m_lblNamespaceName.TabIndex = 0;
        this.m_lblNamespaceName.Text = "Applications\' namespace";
        // 
        // m_cmbOutputType
        // 
        this.m_cmbOutputType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.m_cmbOutputType.FormattingEnabled = true;
        this.m_cmbOutputType.Items.AddRange( new object[] {
            StringTable.GetString( 1872872614 ),
            StringTable.GetString( 1872872515 ),
            StringTable.GetString( 1872872553 ),
            StringTable.GetString( 1872872465 ),
            StringTable.GetString( 1872872503 ),
            StringTable.GetString( 1872873431 ),
            StringTable.GetString( 1872873471 )} );
        this.m_cmbOutputType.Location = new System.Drawing.Point( 150, 19 );
        this.m_cmbOutputType.Name = "m_cmbOutputType";
        this.m_cmbOutputType.Size = new System.Drawing.Size( 284, 21 );
        this.m_cmbOutputType.TabIndex = 3;
        // 
        // m_lblOutputType
        // 
        this.m_lblOutputType.AutoSize = true;
        this.m_lblOutputType.Location = new System.Drawing.Point( 70, 27 );
        this.m_lblOutputType.Name = "m_lblOutputType";
        this.m_lblOutputType.Size = new System.Drawing.Size( 65, 13 );
        this.m_lblOutputType.TabIndex = 0;
        this.m_lblOutputType.Text = StringTable.GetString( 1872873296 );
        // 
        // m_cbFetchNamesFromFileName
        // 
        this.m_cbFetchNamesFromFileName.AutoSize = true;
        this.m_cbFetchNamesFromFileName.Checked = true;
        this.m_cbFetchNamesFromFileName.CheckState = System.Windows.Forms.CheckState.Checked;
        this.m_cbFetchNamesFromFileName.Location = new System.Drawing.Point( 150, 98 );
        this.m_cbFetchNamesFromFileName.Name = "m_cbFetchNamesFromFileName";
        this.m_cbFetchNamesFromFileName.Size = new System.Drawing.Size( 320, 17 );
        this.m_cbFetchNamesFromFileName.TabIndex = 6;
        this.m_cbFetchNamesFromFileName.Text = "Fetch all options from the input Flash\'s file name when it is converted";
        this.m_cbFetchNamesFromFileName.UseVisualStyleBackColor = true;
        // 
        // m_txtProjectName
        // 
        this.m_txtProjectName.Location = new System.Drawing.Point( 150, 46 );
        this.m_txtProjectName.Name = "m_txtProjectName";
        this.m_txtProjectName.Size = new System.Drawing.Size( 284, 20 );
        this.m_txtProjectName.TabIndex = 4;
        // 
        // m_lblProjectName
        // 
        this.m_lblProjectName.AutoSize = true;
        this.m_lblProjectName.Location = new System.Drawing.Point( 63, 53 );
        this.m_lblProjectName.Name = "m_lblProjectName";
        this.m_lblProjectName.Size = new System.Drawing.Size( 72, 13 );
        this.m_lblProjectName.TabIndex = 0;
        this.m_lblProjectName.Text = "Project name";
        // 
        // ConversionSettingsForm
        // 
        this.AcceptButton = this.m_btnOK;
        this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.CancelButton = this.m_btnCancel;
        this.ClientSize = new System.Drawing.Size( 581, 323 );
        this.Controls.Add( this.m_grpProperties );
        this.Controls.Add( this.m_grpOutputLocation );
        this.Controls.Add( this.m_btnCancel );
        this.Controls.Add( this.m_btnOK );
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.Icon = ( (System.Drawing.Icon)( resources.GetObject( "$this.Icon" ) ) );
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "OptionsDialog";
        this.ShowInTaskbar = false;
        this.Text = "Conversion options";
        this.m_grpOutputLocation.ResumeLayout( false );
        this.m_grpOutputLocation.PerformLayout();
        this.m_grpProperties.ResumeLayout( false );
        this.m_grpProperties.PerformLayout();
        this.ResumeLayout( false );

    }

    #endregion

    private System.ComponentModel.IContainer components;
    private Label m_lblOutputLocation;
    private Button m_btnDestination;
    private Button m_btnOK;
    private Button m_btnCancel;
    private GroupBox m_grpOutputLocation;
    private TextBox m_txtDestination;
    private FolderBrowserDialog m_dlgSilverlightOutput;
    private GroupBox m_grpProperties;
    private TextBox m_txtProjectName;
    private Label m_lblProjectName;
    private CheckBox m_cbFetchNamesFromFileName;
    private Label m_lblOutputType;
    private ComboBox m_cmbOutputType;
    private Label m_lblNamespaceName;
    private TextBox m_txtUserControlClassName;
    private TextBox m_txtNamespaceName;
    private Label m_lblUserControlClassName;
}
