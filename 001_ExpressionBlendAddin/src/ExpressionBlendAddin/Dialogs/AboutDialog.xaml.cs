/*
 * Shows product version and licence state in a dialog, and hands off to purchase, registration,
 * the web site or support mail. The constructor looks up the named XAML elements and wires their
 * click handlers. Each activation then refreshes the version label and chooses between the licence
 * panel and the trial panel from the registration check. The trial text properties read the shared
 * trial state each time they are read, so they follow it as days pass or the trial expires.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Microsoft.Expression.Framework.Controls;

namespace ExpressionBlendAddin.Dialogs
{
    internal partial class AboutDialog : Dialog
    {
        /// <summary>
        /// Filled by name lookup in the constructor; OnActivated later collapses the purchase and
        /// register buttons when the product is registered.
        /// </summary>
        Button purchaseButton;
        Button registerButton;
        Button closeButton;

        public AboutDialog()
        {
            // Has to run before the FindName calls below, because the named elements exist only
            // after the XAML has been loaded.
            this.InitializeComponent();

            this.purchaseButton = FindName("PurchaseButton") as Button;
            this.registerButton = FindName("RegisterButton") as Button;
            this.closeButton = FindName("CloseButton") as Button;

            this.purchaseButton.Click += new RoutedEventHandler(purchaseButton_Click);
            this.registerButton.Click += new RoutedEventHandler(registerButton_Click);
            this.closeButton.Click += new RoutedEventHandler(closeButton_Click);

            var webSiteLink = FindName("WebSiteLink") as Hyperlink;
            webSiteLink.Click += new RoutedEventHandler(WebSiteLink_Click);

            var supportLink = FindName("SupportLink") as Hyperlink;
            supportLink.Click += new RoutedEventHandler(SupportLink_Click);
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);

            var version = Assembly.GetExecutingAssembly().GetName().Version;

            var productVersionLabel = FindName("ProductVersionLabel") as Label;
            productVersionLabel.Content = version.ToString();

            // The registration check runs on every activation, so a product registered while the
            // dialog exists shows the licence panel the next time it is activated.
            if (ProductRegistrationHelper.IsProductRegistered())
            {
                var licenseInfoStackPanel = FindName("LicenseInfoStackPanel") as StackPanel;
                licenseInfoStackPanel.Visibility = System.Windows.Visibility.Visible;
                purchaseButton.Visibility = System.Windows.Visibility.Collapsed;
                registerButton.Visibility = System.Windows.Visibility.Collapsed;
            }
            else
            {
                var trialInfoStackPanel = FindName("TrialInfoStackPanel") as StackPanel;
                trialInfoStackPanel.Visibility = System.Windows.Visibility.Visible;
            }
        }

        /// <summary>
        /// Read from the stored settings on every access rather than cached, so it reflects the
        /// latest saved registration.
        /// </summary>
        public string RegistrationName
        {
            get { return Settings.Default.RegistrationName; }
        }

        public string ProductKey
        {
            get { return Settings.Default.ProductKey; }
        }

        /// <summary>
        /// Once the trial has expired, a fixed text is returned; otherwise DaysLeft is formatted
        /// into the running text, so 12 remaining days puts 12 into the format string.
        /// </summary>
        public string TrialInfoLine1
        {
            get
            {
                if (LicenseProvider.TrialPeriod.State == LicenseProvider.TrialPeriodState.Expired)
                {
                    return StringTable.TrialPeriodExpired1;
                }

                return string.Format(StringTable.TrialPeriodRunning1, LicenseProvider.TrialPeriod.DaysLeft);
            }
        }

        /// <summary>
        /// Follows the same expired or running split as TrialInfoLine1, but with no number to
        /// insert.
        /// </summary>
        public string TrialInfoLine2
        {
            get
            {
                if (LicenseProvider.TrialPeriod.State == LicenseProvider.TrialPeriodState.Expired)
                {
                    return StringTable.TrialPeriodExpired2;
                }

                return StringTable.TrialPeriodRunning2;
            }
        }

        // "Buy" button clicked
        void purchaseButton_Click(object sender, RoutedEventArgs e)
        {
            ProductRegistrationHelper.OpenProductPurchaseWebPage();
        }

        // "Register" button clicked
        void registerButton_Click(object sender, RoutedEventArgs e)
        {
            // This dialog is closed before the registration dialog opens; ShowDialog then blocks
            // until the registration dialog is closed.
            Close(false);

            var registerDialog = new RegisterDialog();
            registerDialog.ShowDialog();
        }

        // "Close" button clicked
        void closeButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        void WebSiteLink_Click(object sender, RoutedEventArgs e)
        {
            // Process.Start with a web address hands it to the system's default handler, normally
            // the browser.
            Process.Start("http://www.flash-converter.example");
        }

        void SupportLink_Click(object sender, RoutedEventArgs e)
        {
            // The mailto scheme makes Process.Start open the default mail client with the address
            // filled in.
            Process.Start("mailto:support@flash-converter.example");
        }
    }
}
