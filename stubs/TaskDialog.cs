// Stand-in for Microsoft.WindowsAPICodePack.Dialogs (Windows-only, served by no registry here):
// only the members SettingsForm uses. Show() shows caption and text modally in a plain WinForms
// dialog with an OK button; Close() closes it when it is open.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.WindowsAPICodePack.Dialogs
{
    public enum TaskDialogStandardIcon { None, Information }

    public enum TaskDialogStartupLocation { CenterScreen, CenterOwner }

    [Flags]
    public enum TaskDialogStandardButtons { None = 0, Ok = 1 }

    public class TaskDialogHyperlinkClickedEventArgs : EventArgs
    {
        public string LinkText { get; set; }
    }

    public class TaskDialog : IDisposable
    {
        private Form form;

        public bool HyperlinksEnabled { get; set; }
        public string Caption { get; set; }
        public string Text { get; set; }
        public TaskDialogStandardIcon Icon { get; set; }
        public TaskDialogStartupLocation StartupLocation { get; set; }
        public TaskDialogStandardButtons StandardButtons { get; set; }

        public event EventHandler<TaskDialogHyperlinkClickedEventArgs> HyperlinkClick;

        public void Show()
        {
            using (form = new Form())
            {
                Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
                form.Text = Caption;
                form.ClientSize = new Size(420, 220);
                form.StartPosition = FormStartPosition.CenterScreen;
                form.Controls.Add(new Label { Text = Text, Dock = DockStyle.Fill, Padding = new Padding(10) });
                form.Controls.Add(ok);
                form.AcceptButton = ok;
                form.ShowDialog();
            }
            form = null;
        }

        public void Close()
        {
            form?.Close();
        }

        public void Dispose()
        {
            Close();
        }
    }
}
