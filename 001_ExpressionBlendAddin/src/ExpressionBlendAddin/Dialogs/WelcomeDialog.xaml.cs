using Microsoft.Expression.Extensibility;
using Microsoft.Expression.Framework.Controls;

namespace ExpressionBlendAddin.Dialogs
{
    /// <summary>
    /// Shown after the splash screen closes, unless the user chose not to see it again.
    /// </summary>
    internal partial class WelcomeDialog : Dialog
    {
        public WelcomeDialog(IServices services)
        {
            InitializeComponent();
        }

        public bool DoNotShowWelcomeDialog
        {
            get { return Settings.Default.DoNotShowWelcomeDialog; }
            set { Settings.Default.DoNotShowWelcomeDialog = value; }
        }
    }
}
