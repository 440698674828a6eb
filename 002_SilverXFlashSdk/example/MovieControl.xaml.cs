/*
 * Builds the control's XAML content first, then hands the control to
 * SilverXFlashSdk.SilverXApplication.Run.
 */
namespace Example
{
    public partial class MovieControl : System.Windows.Controls.UserControl
    {
        public MovieControl()
        {
            InitializeComponent();
            SilverXFlashSdk.SilverXApplication.Run(this);
        }
    }
}
