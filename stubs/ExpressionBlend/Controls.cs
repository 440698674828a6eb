// Stand-in for the host program's (Expression Blend's) dialog and control classes: only what the
// add-in calls, doing the plainest work that lets the add-in run.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Expression.Project;

namespace Microsoft.Expression.Framework.Controls
{
    /// <summary>
    /// A modal window whose accept action (AcceptCommand, bound by an OK button) calls
    /// OnAcceptButtonExecute.
    /// </summary>
    public class Dialog : Window
    {
        public Dialog()
        {
            AcceptCommand = new RelayCommand(OnAcceptButtonExecute);
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            SizeToContent = SizeToContent.WidthAndHeight;
        }

        public ICommand AcceptCommand { get; private set; }

        protected virtual void OnAcceptButtonExecute()
        {
            Close(true);
        }

        public void Close(bool? dialogResult)
        {
            DialogResult = dialogResult;
        }

        private class RelayCommand : ICommand
        {
            private readonly System.Action execute;

            public RelayCommand(System.Action execute)
            {
                this.execute = execute;
            }

            public event System.EventHandler CanExecuteChanged { add { } remove { } }

            public bool CanExecute(object parameter)
            {
                return true;
            }

            public void Execute(object parameter)
            {
                execute();
            }
        }
    }

    public class ExpressionOpenFileDialog
    {
        public bool Multiselect { get; set; }
        public bool PickFolders { get; set; }
        public string Filter { get; set; }
        public string FileName { get; private set; }

        public bool? ShowDialog()
        {
            var dialog = new Microsoft.Win32.OpenFileDialog { Multiselect = Multiselect, Filter = Filter };
            bool? result = dialog.ShowDialog();
            FileName = dialog.FileName;
            return result;
        }
    }

    /// <summary>Shows the validator's verdict on a text box as its tooltip while the text changes.</summary>
    public class MessageBubbleHelper
    {
        public MessageBubbleHelper(TextBox textBox, Microsoft.Expression.Project.UserInterface.ProjectItemNameValidator validator)
        {
            textBox.TextChanged += (sender, e) =>
                textBox.ToolTip = validator.Validate(textBox.Text) ? null : "Not a valid name";
        }
    }
}
