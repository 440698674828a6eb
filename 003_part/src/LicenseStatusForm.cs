/*
 * Tells the user about the trial state and offers purchase, registration or continuing. The
 * constructor picks the heading and detail text from LicenseProvider.TrialPeriod. Purchase opens
 * the website and then, through its OK DialogResult, closes the form. Register shows
 * RegistrationForm and then closes with OK, and Continue closes with Cancel.
 */
using System;
using System.Windows.Forms;

internal sealed class LicenseStatusForm : Form
{
    public LicenseStatusForm() {
        InitializeComponent();
        // The expired state sets its own text, relabels Continue and returns before the trial text
        // is applied. Otherwise TrialPeriod.DaysLeft fills {0} in the trial detail format.
        if ( LicenseProvider.TrialPeriod.State == LicenseProvider.TrialPeriodState.Expired ) {
            m_lblHeading.Text = ResourceStrings.GetExpiredHeading();
            m_lblDetail.Text = ResourceStrings.GetExpiredDetail();
            m_btnContinue.Text = StringTable.GetString( 1872874429 );
            return;
        }
        m_lblHeading.Text = ResourceStrings.GetTrialHeading();
        m_lblDetail.Text = String.Format( ResourceStrings.GetTrialDetailFormat(), LicenseProvider.TrialPeriod.DaysLeft );
    }

    private void m_btnPurchase_Click( Object sender, EventArgs e ) {
        // Because the button's DialogResult is OK, the form closes with OK after this handler
        // returns.
        RegistrationHelper.OpenWebsite();
    }

    private void m_btnRegister_Click( Object sender, EventArgs e ) {
        var dlg = new RegistrationForm();
        // The registration dialog's result is not read, so OK from this form does not by itself
        // mean a valid key was entered.
        dlg.ShowDialog();
        this.DialogResult = System.Windows.Forms.DialogResult.OK;
        Close();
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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( LicenseStatusForm ) );
        this.m_btnPurchase = new System.Windows.Forms.Button();
        this.m_btnRegister = new System.Windows.Forms.Button();
        this.m_btnContinue = new System.Windows.Forms.Button();
        this.m_lblHeading = new System.Windows.Forms.Label();
        this.m_lblDetail = new System.Windows.Forms.Label();
        this.m_picIcon = new System.Windows.Forms.PictureBox();
        this.m_header = new SilverXControls.ControlHost();
        ( (System.ComponentModel.ISupportInitialize)( this.m_picIcon ) ).BeginInit();
        this.SuspendLayout();
        // 
        // m_btnPurchase
        // 
        this.m_btnPurchase.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.m_btnPurchase.Location = new System.Drawing.Point( 12, 168 );
        this.m_btnPurchase.Name = "m_btnPurchase";
        this.m_btnPurchase.Size = new System.Drawing.Size( 129, 23 );
        this.m_btnPurchase.TabIndex = 1;
        this.m_btnPurchase.Text = StringTable.GetString( 1872873839 );
        this.m_btnPurchase.UseVisualStyleBackColor = true;
        this.m_btnPurchase.Click += new System.EventHandler( this.m_btnPurchase_Click );
        // 
        // m_btnRegister
        // 
        this.m_btnRegister.Location = new System.Drawing.Point( 144, 168 );
        this.m_btnRegister.Name = "m_btnRegister";
        this.m_btnRegister.Size = new System.Drawing.Size( 145, 23 );
        this.m_btnRegister.TabIndex = 2;
        this.m_btnRegister.Text = StringTable.GetString( 1872873757 );
        this.m_btnRegister.UseVisualStyleBackColor = true;
        this.m_btnRegister.Click += new System.EventHandler( this.m_btnRegister_Click );
        // 
        // m_btnContinue
        // 
        this.m_btnContinue.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.m_btnContinue.Location = new System.Drawing.Point( 295, 168 );
        this.m_btnContinue.Name = "m_btnContinue";
        this.m_btnContinue.Size = new System.Drawing.Size( 123, 23 );
        this.m_btnContinue.TabIndex = 3;
        this.m_btnContinue.Text = StringTable.GetString( 1872873135 );
        this.m_btnContinue.UseVisualStyleBackColor = true;
        // 
        // m_lblHeading
        // 
        this.m_lblHeading.AutoSize = true;
        this.m_lblHeading.Font = new System.Drawing.Font( StringTable.GetString( 1872873028 ), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 204 ) ) );
        this.m_lblHeading.Location = new System.Drawing.Point( 43, 85 );
        this.m_lblHeading.Name = "m_lblHeading";
        this.m_lblHeading.Size = new System.Drawing.Size( 177, 16 );
        this.m_lblHeading.TabIndex = 4;
        this.m_lblHeading.Text = StringTable.GetString( 1872872964 );
        // 
        // m_lblDetail
        // 
        this.m_lblDetail.AutoSize = true;
        this.m_lblDetail.Font = new System.Drawing.Font( StringTable.GetString( 1872873028 ), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 204 ) ) );
        this.m_lblDetail.Location = new System.Drawing.Point( 14, 106 );
        this.m_lblDetail.Name = "m_lblDetail";
        this.m_lblDetail.Size = new System.Drawing.Size( 177, 16 );
        this.m_lblDetail.TabIndex = 5;
        this.m_lblDetail.Text = StringTable.GetString( 1872878024 );
        // 
        // m_picIcon
        // 
        this.m_picIcon.Image = ImageResources.StatusIcon();
        this.m_picIcon.Location = new System.Drawing.Point( 17, 83 );
        this.m_picIcon.Name = "m_picIcon";
        this.m_picIcon.Size = new System.Drawing.Size( 20, 20 );
        this.m_picIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
        this.m_picIcon.TabIndex = 7;
        this.m_picIcon.TabStop = false;
        // 
        // m_header
        // 
        this.m_header.BackgroundImage = ImageResources.StatusHeader();
        this.m_header.Location = new System.Drawing.Point( 0, 0 );
        this.m_header.Name = "m_header";
        this.m_header.Size = new System.Drawing.Size( 430, 42 );
        this.m_header.TabIndex = 6;
        this.m_header.Text = StringTable.GetString( 1872874298 );
        // 
        // LicenseStatusForm
        // 
        this.AcceptButton = this.m_btnContinue;
        this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.Color.White;
        this.CancelButton = this.m_btnPurchase;
        this.ClientSize = new System.Drawing.Size( 430, 213 );
        this.Controls.Add( this.m_picIcon );
        this.Controls.Add( this.m_header );
        this.Controls.Add( this.m_lblDetail );
        this.Controls.Add( this.m_lblHeading );
        this.Controls.Add( this.m_btnContinue );
        this.Controls.Add( this.m_btnRegister );
        this.Controls.Add( this.m_btnPurchase );
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
        this.Icon = ( (System.Drawing.Icon)( resources.GetObject( "$this.Icon" ) ) );
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = StringTable.GetString( 1872877980 );
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = StringTable.GetString( 1872878007 );
        ( (System.ComponentModel.ISupportInitialize)( this.m_picIcon ) ).EndInit();
        this.ResumeLayout( false );
        this.PerformLayout();
    }

    #endregion

    private System.ComponentModel.IContainer components;
    private Button m_btnPurchase;
    private Button m_btnRegister;
    private Button m_btnContinue;
    private Label m_lblHeading;
    private Label m_lblDetail;
    private SilverXControls.ControlHost m_header;
    private PictureBox m_picIcon;
}
