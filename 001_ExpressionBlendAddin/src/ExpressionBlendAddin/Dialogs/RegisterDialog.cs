/*
 * Dialog that takes a registration name and product key and checks the key against the one derived
 * from the name and the add-in's product code. On success it stores both in user settings and
 * accepts. Otherwise it shows an error and stays open.
 */
using System;
using System.Windows;
using Microsoft.Expression.Framework.Controls;
using LicenseProvider;

namespace ExpressionBlendAddin.Dialogs
{
  class RegisterDialog : Dialog
  {
    private string registrationName;
    private string productKey;

    public RegisterDialog()
    {
      InitializeComponent();
    }

    private void InitializeComponent()
    {
      System.Uri resourceLocater = new System.Uri("/ExpressionBlendAddin;component/Dialogs/RegisterDialog.xaml", System.UriKind.Relative);
      System.Windows.Application.LoadComponent(this, resourceLocater);
    }

    public string RegistrationName
    {
      get { return registrationName; }
      set { registrationName = value; }
    }

    public string ProductKey
    {
      get { return productKey; }
      set { productKey = value; }
    }

    /// <summary>
    /// The base accept runs only for a valid key, so a wrong entry neither closes the dialog nor
    /// changes the stored settings.
    /// </summary>
    protected override void OnAcceptButtonExecute()
    {
      if (LicenseProvider.LicenseProvider.IsValidLicenseKey(this.productKey, this.registrationName, ProductRegistrationHelper.DorteTroExpressionProductCode))
      {
        MessageBox.Show("Thank you for registering DorteTro Expression 1.5!", "DorteTro Expression is now registered.", MessageBoxButton.OK, MessageBoxImage.Asterisk);

        Settings.Default.RegistrationName = registrationName;
        Settings.Default.ProductKey = productKey;
        base.OnAcceptButtonExecute();
      }
      else
      {
        MessageBox.Show("You have entered invalid registration details.", "Registration failed.", MessageBoxButton.OK, MessageBoxImage.Exclamation);
      }
    }
  }
}
