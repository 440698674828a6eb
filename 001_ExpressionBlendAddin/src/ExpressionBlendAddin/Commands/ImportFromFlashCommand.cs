/*
 * Host command that runs a Flash import. The user picks one SWF file, and a trial notice may then
 * be shown or the import stopped. Next comes the options dialog, and if it is accepted, the
 * progress dialog that performs the import. Both dialogs share one SwfImporter. The command is
 * enabled only while SwfImporter finds a project to import into.
 */
using Microsoft.Expression.Extensibility;
using Microsoft.Expression.Framework.Commands;
using Microsoft.Expression.Framework.Controls;
using ExpressionBlendAddin.Dialogs;
using System.Globalization;
using LicenseProvider;

namespace ExpressionBlendAddin.Commands
{
  class ImportFromFlashCommand : Command
  {
    private IServices services;

    public ImportFromFlashCommand(IServices services)
    {
      this.services = services;
    }

    public override void Execute()
    {
      ExpressionOpenFileDialog openFileDialog = new ExpressionOpenFileDialog();
      openFileDialog.Multiselect = false;
      openFileDialog.PickFolders = false;
      // The filter has the form "description|pattern", and the description is the localized
      // template filled in with the pattern.
      openFileDialog.Filter = string.Format(CultureInfo.CurrentCulture, StringTable.SwfFileTypeDescription, "*.swf") + "|*.swf";

      if (openFileDialog.ShowDialog() == true)
      {
        // Show Trial notification dialog, unless already shown during this session,
        // or product is registered and trial period is up.
        if (!ProductRegistrationHelper.IsProductRegistered())
        {
          if (!TrialNotificationDialog.IsShown || TrialPeriod.State == TrialPeriodState.Expired)
          {
            TrialNotificationDialog trialDialog = new TrialNotificationDialog();
            trialDialog.ShowDialog();
          }
        }

        // Should import operation be canceled?
        if (!ProductRegistrationHelper.IsProductRegistered() && TrialPeriod.State == TrialPeriodState.Expired)
        {
          return;
        }

        // Proceed with import operation
        SwfImporter swfImporter = new SwfImporter(services, openFileDialog.FileName);

        ImportDialog importDialog = new ImportDialog(swfImporter);
        bool? dialogResult = importDialog.ShowDialog();
        // The options dialog is disposed before the progress dialog opens, which releases its
        // Flash preview control.
        importDialog.Dispose();

        if (dialogResult == true)
        {
          ImportProgressDialog progressDialog = new ImportProgressDialog(swfImporter);
          progressDialog.ShowDialog();
        }
      }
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
        return base.IsEnabled && SwfImporter.GetProjectToImportInto(services) != null;
      }
    }
  }
}
