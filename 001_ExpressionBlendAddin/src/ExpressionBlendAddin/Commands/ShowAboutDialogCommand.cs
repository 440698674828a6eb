/*
 * Host command that shows the About dialog modally; it always reports itself as enabled, while
 * availability follows the base command.
 */
using Microsoft.Expression.Framework.Commands;
using ExpressionBlendAddin.Dialogs;

namespace ExpressionBlendAddin.Commands
{
  class ShowAboutDialogCommand : Command
  {
    public override void Execute()
    {
      AboutDialog aboutDialog = new AboutDialog();
      aboutDialog.ShowDialog();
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
