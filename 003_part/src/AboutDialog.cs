/*
 * Shows an About window whose contents depend on whether the program is registered. The
 * constructor builds the controls, puts the executing assembly's version into the version label,
 * and then shows either the stored registration name and product key or a trial or expiry message,
 * hiding the other group of labels. The buttons and links open a registration form, a website or a
 * documentation target through Process.Start. After the registration form closes, this dialog also
 * closes with OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using System.Diagnostics;
using SilverXApp.Properties;

internal sealed class AboutDialog : Form
{
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Button buttonReg;
    private System.Windows.Forms.Button buttonBuy;
    private System.Windows.Forms.LinkLabel linkLabelDocs;
    private System.Windows.Forms.Label labelDocs;
    private System.Windows.Forms.Label labelCopyright;
    private System.Windows.Forms.Label labelProductKey;
    private System.Windows.Forms.Label labelProductKeyCaption;
    private System.Windows.Forms.Label labelRegName;
    private System.Windows.Forms.Label labelRegisteredTo;
    private System.Windows.Forms.Button buttonOk;
    private System.Windows.Forms.LinkLabel linkLabelBuy;
    private SilverXControls.ControlHost controlHostHeader;
    private System.Windows.Forms.Label labelTrialDate;
    private System.Windows.Forms.Label labelVersion;

    public AboutDialog()
    {
        // This must run first, because it creates the labels that the following lines change;
        // without it, every field would still be null.
        InitializeComponent();

        Version version = Assembly.GetExecutingAssembly().GetName().Version;
        labelVersion.Text = labelVersion.Text.Replace(StringTable.GetString(1872873868), version.ToString());

        if (RegistrationHelper.IsRegistered())
        {
            labelRegName.Text = SilverXApp.Properties.Settings.Default.RegistrationName;
            labelProductKey.Text = SilverXApp.Properties.Settings.Default.ProductKey;
            labelTrialDate.Visible = false;
            buttonReg.Visible = false;
            buttonBuy.Visible = false;
        }
        else
        {
            // Only the Expired state gets the fixed expiry message. Every other trial state shows
            // the trial end time.
            if (LicenseProvider.TrialPeriod.State == LicenseProvider.TrialPeriodState.Expired)
            {
                labelTrialDate.Text = ResourceStrings.GetExpiredHeading() + ResourceStrings.GetExpiredDetail();
            }
            else
            {
                // EndTime is inserted wherever the resource format string places argument {0}.
                labelTrialDate.Text = ResourceStrings.GetTrialHeading() + string.Format(ResourceStrings.GetTrialDetailFormat(), LicenseProvider.TrialPeriod.EndTime); 
            }
            labelRegName.Visible = false;
            labelProductKey.Visible = false;
            labelRegisteredTo.Visible = false;
            labelProductKeyCaption.Visible = false;
        }
    }

    private void OnBuyButtonClick(object sender, EventArgs e)
    {
        RegistrationHelper.OpenWebsite();
    }

    private void OnRegisterButtonClick(object sender, EventArgs e)
    {
        using (RegistrationForm dlg = new RegistrationForm())
        {
            dlg.ShowDialog();
        }

        // The dialog closes with OK whatever the registration form returned, so the caller cannot
        // tell from this result whether registration succeeded.
        DialogResult = DialogResult.OK;
        Close();
    }

    private void OnDocsLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        Process.Start(StringTable.GetString(1872873884));
    }

    private void OnBuyLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        Process.Start(RegistrationHelper.WebsiteUrl);
    }

    protected override void Dispose(bool disposing)
    {
        // The container is disposed only on an explicit Dispose, not during finalization.
        if (disposing && (components != null))
        {
            components.Dispose();
        }            

        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutDialog));
        this.buttonReg = new System.Windows.Forms.Button();
        this.buttonBuy = new System.Windows.Forms.Button();
        this.linkLabelDocs = new System.Windows.Forms.LinkLabel();
        this.labelDocs = new System.Windows.Forms.Label();
        this.labelCopyright = new System.Windows.Forms.Label();
        this.labelProductKey = new System.Windows.Forms.Label();
        this.labelProductKeyCaption = new System.Windows.Forms.Label();
        this.labelRegName = new System.Windows.Forms.Label();
        this.labelRegisteredTo = new System.Windows.Forms.Label();
        this.buttonOk = new System.Windows.Forms.Button();
        this.linkLabelBuy = new System.Windows.Forms.LinkLabel();
        this.labelTrialDate = new System.Windows.Forms.Label();
        this.labelVersion = new System.Windows.Forms.Label();
        this.controlHostHeader = new SilverXControls.ControlHost();
        this.SuspendLayout();
        // 
        // buttonReg
        // 
        this.buttonReg.Location = new System.Drawing.Point(22, 263);
        this.buttonReg.Name = "buttonReg";
        this.buttonReg.Size = new System.Drawing.Size(152, 23);
        this.buttonReg.TabIndex = 10;
        this.buttonReg.Text = "&Register SilverX";
        this.buttonReg.UseVisualStyleBackColor = true;
        this.buttonReg.Click += new System.EventHandler(OnRegisterButtonClick);
        // 
        // buttonBuy
        // 
        this.buttonBuy.Location = new System.Drawing.Point(180, 263);
        this.buttonBuy.Name = "buttonBuy";
        this.buttonBuy.Size = new System.Drawing.Size(161, 23);
        this.buttonBuy.TabIndex = 11;
        this.buttonBuy.Text = "&Buy now!";
        this.buttonBuy.UseVisualStyleBackColor = true;
        this.buttonBuy.Click += new System.EventHandler(OnBuyButtonClick);
        // 
        // linkLabeltodocs
        // 
        this.linkLabelDocs.AutoSize = true;
        this.linkLabelDocs.Location = new System.Drawing.Point(136, 191);
        this.linkLabelDocs.Name = "linkLabeltodocs";
        this.linkLabelDocs.Size = new System.Drawing.Size(100, 13);
        this.linkLabelDocs.TabIndex = 18;
        this.linkLabelDocs.TabStop = true;
        this.linkLabelDocs.Text = "silverx.example";
        this.linkLabelDocs.LinkClicked += new LinkLabelLinkClickedEventHandler(OnDocsLinkClicked);
        // 
        // labelDocs
        // 
        this.labelDocs.AutoSize = true;
        this.labelDocs.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(139)))), ((int)(((byte)(139)))));
        this.labelDocs.Location = new System.Drawing.Point(19, 191);
        this.labelDocs.Name = "labelDocs";
        this.labelDocs.Size = new System.Drawing.Size(111, 13);
        this.labelDocs.TabIndex = 17;
        this.labelDocs.Text = "Specification available at";
        // 
        // label5
        // 
        this.labelCopyright.AutoSize = true;
        this.labelCopyright.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(139)))), ((int)(((byte)(139)))));
        this.labelCopyright.Location = new System.Drawing.Point(19, 209);
        this.labelCopyright.Name = "label5";
        this.labelCopyright.Size = new System.Drawing.Size(284, 13);
        this.labelCopyright.TabIndex = 16;
        this.labelCopyright.Text = "copyright 2009-2012 - Contoso Ltd";
        // 
        // labelRegEmail
        // 
        this.labelProductKey.AutoSize = true;
        this.labelProductKey.Location = new System.Drawing.Point(93, 155);
        this.labelProductKey.Name = "labelRegEmail";
        this.labelProductKey.Size = new System.Drawing.Size(194, 13);
        this.labelProductKey.TabIndex = 15;
        this.labelProductKey.Text = "22222-33333-44444-55555-66666";
        // 
        // label3
        // 
        this.labelProductKeyCaption.AutoSize = true;
        this.labelProductKeyCaption.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(139)))), ((int)(((byte)(139)))));
        this.labelProductKeyCaption.Location = new System.Drawing.Point(19, 155);
        this.labelProductKeyCaption.Name = "label3";
        this.labelProductKeyCaption.Size = new System.Drawing.Size(68, 13);
        this.labelProductKeyCaption.TabIndex = 14;
        this.labelProductKeyCaption.Text = "Product key";
        // 
        // labelRegName
        // 
        this.labelRegName.AutoSize = true;
        this.labelRegName.Location = new System.Drawing.Point(93, 137);
        this.labelRegName.Name = "labelRegName";
        this.labelRegName.Size = new System.Drawing.Size(102, 13);
        this.labelRegName.TabIndex = 13;
        this.labelRegName.Text = "Some name here";
        // 
        // label1
        // 
        this.labelRegisteredTo.AutoSize = true;
        this.labelRegisteredTo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(139)))), ((int)(((byte)(139)))));
        this.labelRegisteredTo.Location = new System.Drawing.Point(19, 137);
        this.labelRegisteredTo.Name = "label1";
        this.labelRegisteredTo.Size = new System.Drawing.Size(65, 13);
        this.labelRegisteredTo.TabIndex = 12;
        this.labelRegisteredTo.Text = "Registered to";
        // 
        // buttonOk
        // 
        this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.buttonOk.Location = new System.Drawing.Point(375, 263);
        this.buttonOk.Name = "buttonOk";
        this.buttonOk.Size = new System.Drawing.Size(75, 23);
        this.buttonOk.TabIndex = 19;
        this.buttonOk.Text = "&OK";
        this.buttonOk.UseVisualStyleBackColor = true;
        // 
        // linkLabelbuy
        // 
        this.linkLabelBuy.AutoSize = true;
        this.linkLabelBuy.Location = new System.Drawing.Point(19, 227);
        this.linkLabelBuy.Name = "linkLabelbuy";
        this.linkLabelBuy.Size = new System.Drawing.Size(112, 13);
        this.linkLabelBuy.TabIndex = 6;
        this.linkLabelBuy.TabStop = true;
        this.linkLabelBuy.Text = "Buy at contoso.example";
        this.linkLabelBuy.LinkClicked += new LinkLabelLinkClickedEventHandler(OnBuyLinkClicked);
        // 
        // labelTrialDate
        // 
        this.labelTrialDate.AutoSize = true;
        this.labelTrialDate.Location = new System.Drawing.Point(19, 113);
        this.labelTrialDate.Name = "labelTrialDate";
        this.labelTrialDate.Size = new System.Drawing.Size(89, 13);
        this.labelTrialDate.TabIndex = 21;
        this.labelTrialDate.Text = "Trial until 12/31/2099";
        // 
        // labelVer
        // 
        this.labelVersion.AutoSize = true;
        this.labelVersion.Location = new System.Drawing.Point(19, 86);
        this.labelVersion.Name = "labelVer";
        this.labelVersion.Size = new System.Drawing.Size(104, 13);
        this.labelVersion.TabIndex = 22;
        this.labelVersion.Text = "SilverX Enterprise X";
        // 
        // controlHost1
        // 
        this.controlHostHeader.BackgroundImage = ImageResources.GetHeaderImage();
        this.controlHostHeader.Location = new System.Drawing.Point(0, 0);
        this.controlHostHeader.Name = "controlHost1";
        this.controlHostHeader.Size = new System.Drawing.Size(472, 65);
        this.controlHostHeader.TabIndex = 20;
        // 
        // AboutDlg
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.Color.White;
        this.ClientSize = new System.Drawing.Size(471, 301);
        this.Controls.Add(this.labelVersion);
        this.Controls.Add(this.labelTrialDate);
        this.Controls.Add(this.controlHostHeader);
        this.Controls.Add(this.buttonOk);
        this.Controls.Add(this.linkLabelDocs);
        this.Controls.Add(this.labelDocs);
        this.Controls.Add(this.labelCopyright);
        this.Controls.Add(this.labelProductKey);
        this.Controls.Add(this.labelProductKeyCaption);
        this.Controls.Add(this.labelRegName);
        this.Controls.Add(this.labelRegisteredTo);
        this.Controls.Add(this.buttonBuy);
        this.Controls.Add(this.buttonReg);
        this.Controls.Add(this.linkLabelBuy);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "AboutDlg";
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "SilverX - About Program";
        this.TransparencyKey = System.Drawing.Color.Magenta;
        this.ResumeLayout(false);
        this.PerformLayout();

    }
}
