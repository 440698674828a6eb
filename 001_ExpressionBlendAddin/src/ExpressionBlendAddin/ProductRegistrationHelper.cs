/*
 * Decides whether the stored registration name and product key form a valid pair for this add-in,
 * and opens the purchase page.
 */
using LicenseProvider;

namespace ExpressionBlendAddin
{
  class ProductRegistrationHelper
  {
    public static readonly string DorteTroExpressionProductCode = "sxe1x";
    public static readonly string DorteTroExpressionPurchaseUrl = @"http://www.addin-vendor.example";

    public static bool IsProductRegistered()
    {
      bool result = false;

      // Empty settings, which are the default, short-circuit to unregistered without a key being
      // computed.
      if (Settings.Default.ProductKey.Length != 0 && Settings.Default.RegistrationName.Length != 0)
      {
        if (LicenseProvider.LicenseProvider.IsValidLicenseKey(Settings.Default.ProductKey, Settings.Default.RegistrationName, ProductRegistrationHelper.DorteTroExpressionProductCode))
        {
          result = true;
        }
      }

      return result;
    }

    public static void OpenProductPurchaseWebPage()
    {
      System.Diagnostics.Process.Start(ProductRegistrationHelper.DorteTroExpressionPurchaseUrl);
    }    
  }
}
