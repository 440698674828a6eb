/*
 * Shows a fixed dialog whose client area is sized to the given width and height and filled by a
 * web browser navigated to a URL. The browser is configured and sized in the constructor but is
 * only added to Controls when a document finishes loading, so the window stays blank until then.
 * Dispose frees the browser itself for the case where it was never added.
 */
using System;
using System.Windows.Forms;

internal sealed class BrowserForm : Form
{
    public BrowserForm( UInt32 width, UInt32 height, String url ) {
        InitializeComponent();

        m_browser = new WebBrowser();
        m_browser.ScriptErrorsSuppressed = true;
        m_browser.ScrollBarsEnabled = false;
        m_browser.WebBrowserShortcutsEnabled = false;
        m_browser.IsWebBrowserContextMenuEnabled = false;

        // Set after InitializeComponent so the given size replaces the designer's 470 by 389.
        this.ClientSize = new System.Drawing.Size( (Int32)width, (Int32)height );
        m_browser.Width = (Int32)width;
        m_browser.Height = (Int32)height;
        m_browser.Navigate( url );


        m_browser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler( BrowserForm_DocumentCompleted );
    }

    private void BrowserForm_DocumentCompleted( Object sender, WebBrowserDocumentCompletedEventArgs e ) {
        this.Controls.Add( m_browser );
    }

    protected override void Dispose( Boolean disposing ) {
        if ( disposing && ( components != null ) ) {
            components.Dispose();
        }
        // The browser may not have joined Controls yet, so it is disposed here.
        if ( disposing ) {
            m_browser.Dispose();
        }
        base.Dispose( disposing );

    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( BrowserForm ) );
        this.SuspendLayout();
        // 
        // BrowserForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size( 470, 389 );
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.Icon = ( (System.Drawing.Icon)( resources.GetObject( "$this.Icon" ) ) );
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "SimpleBrowserDialog";
        this.ShowInTaskbar = false;
        this.ResumeLayout( false );
    }

    #endregion

    private WebBrowser m_browser;
    private System.ComponentModel.IContainer components;
}
