using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

public class MessageDialogTests
{
    /// <summary>
    /// Shows the dialog on a UI thread in English and, once it is open, hands it to whileOpen,
    /// which must close it; returns what Show returned.
    /// </summary>
    private static DialogResult ShowAndUse(string text, string caption, MessageBoxButtons buttons, Action<Form> whileOpen)
    {
        DialogResult result = DialogResult.None;
        UiThread.Run(() =>
        {
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == caption);
                    if (dialog == null || !dialog.Visible)
                    {
                        return;
                    }
                    timer.Stop();
                    whileOpen(dialog);
                };
                timer.Start();
                result = MessageDialog.Show(null, text, caption, buttons);
            }
        });
        return result;
    }

    private static Button[] ShownButtons(Control parent)
    {
        return parent.Controls.Cast<Control>()
            .SelectMany(c => c is Button ? new[] { (Button)c } : ShownButtons(c))
            .Where(b => b.Visible)
            .OrderBy(b => b.Left)
            .ToArray();
    }

    [Fact]
    public void YesNoCancelShowsThreeEnglishButtonsAndReturnsTheOneClicked()
    {
        string[] labels = null;

        DialogResult result = ShowAndUse("Keep the rounds?", "Rounds", MessageBoxButtons.YesNoCancel, dialog =>
        {
            Button[] buttons = ShownButtons(dialog);
            labels = buttons.Select(b => b.Text).ToArray();
            buttons.Single(b => b.Text == "No").PerformClick();
        });

        Assert.Equal(new[] { "Yes", "No", "Cancel" }, labels);
        Assert.Equal(DialogResult.No, result);
    }

    [Fact]
    public void CtrlCCopiesCaptionAndText()
    {
        string copied = null;

        ShowAndUse("Keep the rounds?", "Rounds", MessageBoxButtons.OK, dialog =>
        {
            Clipboard.Clear();
            // Without a window manager under Xvfb no window is active, so SendKeys reaches
            // nothing: the key comes in through OnKeyUp, where a real key press arrives.
            typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(dialog, new object[] { new KeyEventArgs(Keys.Control | Keys.C) });
            copied = Clipboard.GetText();
            ShownButtons(dialog).Single().PerformClick();
        });

        Assert.Equal("Rounds" + Environment.NewLine + "Keep the rounds?", copied);
    }
}
