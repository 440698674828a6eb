/*
 * Modal dialog that starts the import on its first activation and shows the importer's fractional
 * progress on a 0–1000 bar. It closes itself when the importer signals completion, and until then
 * every attempt to close it is cancelled.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Expression.Framework.Controls;
using System.Globalization;
using System;
using System.ComponentModel;
using System.Windows.Threading;

namespace ExpressionBlendAddin.Dialogs
{ 
  class ImportProgressDialog : Dialog
  {
    private SwfImporter swfImporter;
    private bool conversionCompleted = false;
    private bool conversionStarted = false;
    private ProgressBar conversionProgressBar;

    public ImportProgressDialog(SwfImporter swfImporter)
    {
      this.swfImporter = swfImporter;

      InitializeComponent();

      Title = string.Format(CultureInfo.CurrentCulture, StringTable.ImportingAdobeFlashFile, swfImporter.SwfFileName, swfImporter.TargetProject.Name);

      conversionProgressBar = FindName("ConversionProgressBar") as ProgressBar;
      conversionProgressBar.Minimum = 0;
      conversionProgressBar.Maximum = 1000;

      this.swfImporter.Completed += new EventHandler(swfImporter_Completed);
      this.swfImporter.Progress += new SwfImportProgressEventHandler(swfImporter_Progress);
    }

    /// <summary>
    /// The bar is updated through the dispatcher so it is touched only on its own thread; a
    /// Progress of 0.25 sets Value to 0.25 × 1000 = 250.
    /// </summary>
    void swfImporter_Progress(object sender, SwfImportProgressEventArgs e)
    {
      Dispatcher.Invoke(DispatcherPriority.Normal, new System.Action(
        delegate()
        {
          this.conversionProgressBar.Value = e.Progress * (conversionProgressBar.Maximum - conversionProgressBar.Minimum);
        }));
    }

    /// <summary>
    /// The flag is set before Close so that OnClosing lets this close go through.
    /// </summary>
    void swfImporter_Completed(object sender, EventArgs e)
    {
      conversionCompleted = true;
      this.Close();
    }

    /// <summary>
    /// The flag keeps later activations from starting the import a second time.
    /// </summary>
    protected override void OnActivated(EventArgs e)
    {
      if (!conversionStarted)
      {
        swfImporter.StartImport();
        conversionStarted = true;
      }
    }

    protected override void OnClosing(CancelEventArgs e)
    {
      base.OnClosing(e);

      if (!conversionCompleted)
      {
        e.Cancel = true;
      }
    }

    private void InitializeComponent()
    {
      System.Uri resourceLocater = new System.Uri("/ExpressionBlendAddin;component/Dialogs/ImportProgressDialog.xaml", System.UriKind.Relative);
      System.Windows.Application.LoadComponent(this, resourceLocater);
    }
  }
}
