/*
 * Host command that opens the product web site through the shell's default handler; it always
 * reports itself as enabled.
 */
using Microsoft.Expression.Framework.Commands;

namespace ExpressionBlendAddin.Commands
{
  class OpenProductWebSiteCommand : Command
  {
    public override void Execute()
    {
      System.Diagnostics.Process.Start("http://www.addin-vendor.example");     
    }

    public override bool IsAvailable
    {
      get
      {
        return base.IsAvailable;
      }
    }

    public override bool IsEnabled
    {
      get
      {
        return true;
      }
    }
  }
}
