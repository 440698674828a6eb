/*
 * Tells the user how many trial days are left, or that the trial has ended, and offers to buy,
 * register or go on. Each activation re-reads the shared trial state and sets the two message
 * lines and the label of the continue button. The static IsShown flag records that a notification
 * has been activated during this process. The value passed to Close is true only when the user
 * chooses to continue a running trial.
 */
using System;
using Microsoft.Expression.Framework.Controls;
using System.Windows.Controls;
using System.Windows;

namespace ExpressionBlendAddin.Dialogs
{
    internal partial class TrialNotificationDialog : Dialog
    {
        /// <summary>
        /// Both text blocks are filled on activation, from the expired or running strings.
        /// </summary>
        TextBlock trialNotificationMessageTextBlock1;
        TextBlock trialNotificationMessageTextBlock2;

        Button purchaseButton;
        Button registerButton;
        Button continueButton;

        /// <summary>
        /// Static, so it is shared by every instance; the shown code only sets it to true and never
        /// back to false.
        /// </summary>
        static bool isShown = false;

        public TrialNotificationDialog()
        {
            InitializeComponent();

            trialNotificationMessageTextBlock1 = FindName("TrialNotificationMessageTextBlock1") as TextBlock;
            trialNotificationMessageTextBlock2 = FindName("TrialNotificationMessageTextBlock2") as TextBlock;

            purchaseButton = FindName("PurchaseButton") as Button;
            registerButton = FindName("RegisterButton") as Button;
            continueButton = FindName("ContinueButton") as Button;

            purchaseButton.Click += new RoutedEventHandler(purchaseButton_Click);
            registerButton.Click += new RoutedEventHandler(registerButton_Click);
            continueButton.Click += new RoutedEventHandler(continueButton_Click);
        }

        public static bool IsShown
        {
            get { return isShown; }
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);

            // Set on activation rather than in the constructor, so creating a dialog that is never
            // shown leaves IsShown false.
            isShown = true;

            if (LicenseProvider.TrialPeriod.State == LicenseProvider.TrialPeriodState.Expired)
            {
                trialNotificationMessageTextBlock1.Text = StringTable.TrialPeriodExpired1;
                trialNotificationMessageTextBlock2.Text = StringTable.TrialPeriodExpired2;
                // With the trial over there is nothing to continue, so the same button is
                // relabelled and only closes the dialog.
                continueButton.Content = "Close";
            }
            else
            {
                // DaysLeft is formatted into the first line; for example, 5 days left gives the
                // running text with 5 inserted.
                trialNotificationMessageTextBlock1.Text = string.Format(StringTable.TrialPeriodRunning1, LicenseProvider.TrialPeriod.DaysLeft);
                trialNotificationMessageTextBlock2.Text = StringTable.TrialPeriodRunning2;
                continueButton.Content = "Continue trial";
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
            // This dialog is closed with false before the modal registration dialog opens, so
            // closing to register never reports a continued trial.
            Close(false);

            var registerDialog = new RegisterDialog();
            registerDialog.ShowDialog();
        }

        // "Continue button" clicked
        void continueButton_Click(object sender, RoutedEventArgs e)
        {
            // The trial state is checked again on click rather than taken from activation time, so
            // a trial that expires while the dialog is open closes with false.
            if (LicenseProvider.TrialPeriod.State == LicenseProvider.TrialPeriodState.Expired)
            {
                Close(false);
            }
            else
            {
                Close(true);
            }
        }
    }
}
