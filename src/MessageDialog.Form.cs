/*
 * Builds and shows a modal message box sized to its text. ShowMessage fills a new form's caption,
 * text, icon and up to three buttons, and picks the button labels by language. It then measures
 * the text against the screen's working area, sizes the form, right-aligns the buttons and focuses
 * the default one before showing the form. It returns the clicked button's result, and the form is
 * disposed when it returns.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed partial class MessageDialog
{
    private sealed partial class MessageDialogForm
    {
        /// <summary>
        /// The result of each button, in DialogChoice's order like the label rows.
        /// </summary>
        private static readonly DialogResult[] ChoiceResults = { DialogResult.OK, DialogResult.Cancel, DialogResult.Yes, DialogResult.No, DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore };

        private const int Gap = 12;
        private const int IconSize = 32;
        private const int ButtonGap = 8;
        private const int MinButtonWidth = 80;
        private const int TextRoom = 8;

        public static DialogResult ShowMessage(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            using (MessageDialogForm form = new MessageDialogForm())
            {
                // The text box gets the same font that TextRenderer measures with below, so the
                // wrapping in the box matches the measure.
                form.Font = DialogFont;
                form.MessageText.Font = DialogFont;
                form.Text = caption;
                form.MessageText.Text = text;
                form.defaultButton = defaultButton;

                // Hand, Stop and Error share one value, as do Exclamation and Warning, and
                // Asterisk and Information.
                bool hasIcon = true;
                // Any other icon value, such as None, hides the picture box, and the text then
                // starts at the left gap instead of beside the icon.
                switch (icon)
                {
                    case MessageBoxIcon.Error:
                        form.IconBox.Image = SystemIcons.Error.ToBitmap();
                        break;
                    case MessageBoxIcon.Question:
                        form.IconBox.Image = SystemIcons.Question.ToBitmap();
                        break;
                    case MessageBoxIcon.Warning:
                        form.IconBox.Image = SystemIcons.Warning.ToBitmap();
                        break;
                    case MessageBoxIcon.Information:
                        form.IconBox.Image = SystemIcons.Information.ToBitmap();
                        break;
                    default:
                        hasIcon = false;
                        form.IconBox.Visible = false;
                        break;
                }

                DialogChoice[] choices;
                // OK and any value not listed give a single OK button; no case gives more than
                // three choices, the number of button places.
                switch (buttons)
                {
                    case MessageBoxButtons.OKCancel:
                        choices = new[] { DialogChoice.OK, DialogChoice.CANCEL };
                        break;
                    case MessageBoxButtons.AbortRetryIgnore:
                        choices = new[] { DialogChoice.ABORT, DialogChoice.RETRY, DialogChoice.IGNORE };
                        break;
                    case MessageBoxButtons.YesNoCancel:
                        choices = new[] { DialogChoice.YES, DialogChoice.NO, DialogChoice.CANCEL };
                        break;
                    case MessageBoxButtons.YesNo:
                        choices = new[] { DialogChoice.YES, DialogChoice.NO };
                        break;
                    case MessageBoxButtons.RetryCancel:
                        choices = new[] { DialogChoice.RETRY, DialogChoice.CANCEL };
                        break;
                    default:
                        choices = new[] { DialogChoice.OK };
                        break;
                }
                form.buttoncount = choices.Length;

                string[] labels;
                switch (form.lang)
                {
                    case DialogLanguage.de:
                        labels = DeButtonLabels;
                        break;
                    case DialogLanguage.es:
                        labels = EsButtonLabels;
                        break;
                    case DialogLanguage.it:
                        labels = ItButtonLabels;
                        break;
                    default:
                        labels = EnButtonLabels;
                        break;
                }

                // The button places are filled in order; the ones not needed stay hidden.
                Button[] places = { form.OkButton, form.CancelButton, form.DetailsButton };
                // Example: a font 15 px high gives max(28, 27) = 28, and one 22 px high gives 34.
                int buttonHeight = Math.Max(28, DialogFont.Height + 12);
                int buttonsWidth = 0;
                for (int i = 0; i < places.Length; i++)
                {
                    if (i >= form.buttoncount)
                    {
                        places[i].Visible = false;
                        continue;
                    }
                    // The label and the result are both looked up by the choice's value, so each
                    // array must keep DialogChoice's order.
                    places[i].Text = labels[(int)choices[i]];
                    // A button with a DialogResult closes the modal form with that result when
                    // clicked, and ShowDialog then returns it from ShowMessage.
                    places[i].DialogResult = ChoiceResults[(int)choices[i]];
                    places[i].Font = DialogFont;
                    // Each button is its label's width plus 20, but at least 80; with the gap
                    // between them, two 80 px buttons take 80 + 8 + 80 = 168.
                    places[i].Size = new Size(Math.Max(MinButtonWidth, TextRenderer.MeasureText(places[i].Text, DialogFont).Width + 20), buttonHeight);
                    buttonsWidth += places[i].Width + (i > 0 ? ButtonGap : 0);
                }

                // The text wraps at WarnRatio of the screen's working width and scrolls beyond
                // AlertRatio of its height. TextRoom is kept for the text box's own inner margin,
                // so its wrapping matches the measure.
                Screen screen = owner != null ? Screen.FromHandle(owner.Handle) : Screen.PrimaryScreen;
                Rectangle area = screen.WorkingArea;
                // With an icon the text starts at 12 + 32 + 12 = 56, where the designer puts it;
                // without one it starts at 12.
                int textLeft = hasIcon ? Gap + IconSize + Gap : Gap;
                int panelHeight = buttonHeight + 2 * Gap;
                // Both limits have floors, so even a very small screen leaves room for one button
                // width and one button height of text.
                int maxTextWidth = Math.Max(MinButtonWidth, (int)(area.Width * WarnRatio) - textLeft - Gap - TextRoom);
                int maxTextHeight = Math.Max(buttonHeight, (int)(area.Height * AlertRatio) - panelHeight - 2 * Gap);
                TextFormatFlags flags = TextFormatFlags.WordBreak | TextFormatFlags.TextBoxControl;
                // The width is capped and the height left open, so the result is the full height
                // of the wrapped text.
                Size textSize = TextRenderer.MeasureText(text, DialogFont, new Size(maxTextWidth, int.MaxValue), flags);
                int scrollBarWidth = 0;
                if (textSize.Height + TextRoom > maxTextHeight)
                {
                    // The scroll bar is set only here: Mono's text box otherwise may take its
                    // width and wrap earlier than measured.
                    scrollBarWidth = SystemInformation.VerticalScrollBarWidth;
                    form.MessageText.ScrollBars = RichTextBoxScrollBars.Vertical;
                    // The text is measured again without the scroll bar's width, because it now
                    // wraps in that narrower space.
                    textSize = TextRenderer.MeasureText(text, DialogFont, new Size(maxTextWidth - scrollBarWidth, int.MaxValue), flags);
                }
                int textWidth = textSize.Width + TextRoom + scrollBarWidth;
                // Longer text is cut to the limit here, and the user reaches the rest with the
                // scroll bar.
                int textHeight = Math.Min(textSize.Height + TextRoom, maxTextHeight);

                // The form takes the wider of the text block and the button row: with an icon and
                // 200 px of text, 268 beats 168 + 24 = 192.
                int clientWidth = Math.Max(textLeft + textWidth + Gap, buttonsWidth + 2 * Gap);
                int bodyHeight = Math.Max(textHeight, hasIcon ? IconSize : 0);
                form.ClientSize = new Size(clientWidth, Gap + bodyHeight + Gap + panelHeight);
                form.MessageText.Bounds = new Rectangle(textLeft, Gap, textWidth, textHeight);
                form.ButtonPanel.Height = panelHeight;

                // The shown buttons sit at the right of the panel, in order.
                int x = clientWidth - Gap - buttonsWidth;
                for (int i = 0; i < form.buttoncount; i++)
                {
                    // The places are children of the docked panel, so y is measured from its top;
                    // for that 268 px form x starts at 268 - 12 - 168 = 88, then 176.
                    places[i].Location = new Point(x, Gap);
                    x += places[i].Width + ButtonGap;
                }

                // A default button beyond the shown ones falls back to the first.
                int defaultIndex = form.defaultButton == MessageBoxDefaultButton.Button3 ? 2 : form.defaultButton == MessageBoxDefaultButton.Button2 ? 1 : 0;
                // Example: Button3 with only OK and Cancel gives index 2, which is not below 2, so
                // the first button is used.
                if (defaultIndex >= form.buttoncount)
                {
                    defaultIndex = 0;
                }
                form.ActiveControl = places[defaultIndex];

                // Without an owner, the text was measured against the primary screen, and the form
                // is centred on the screen rather than on a parent.
                if (owner == null)
                {
                    form.StartPosition = FormStartPosition.CenterScreen;
                    return form.ShowDialog();
                }
                return form.ShowDialog(owner);
            }
        }

        private void MessageDialogForm_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.C)
            {
                // The copied text is the caption, a line break, then the message.
                Clipboard.SetText(this.Text + Environment.NewLine + this.MessageText.Text);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Sizes and places here are only a starting point: ShowMessage lays the form out for its
        /// text and buttons, in pixels, so the form does not scale itself.
        /// </summary>
        private void InitializeComponent()
        {
            this.MessageText = new RichTextBox();
            this.IconBox = new PictureBox();
            this.ButtonPanel = new Panel();
            this.OkButton = new Button();
            this.CancelButton = new Button();
            this.DetailsButton = new Button();
            ((ISupportInitialize)this.IconBox).BeginInit();
            this.ButtonPanel.SuspendLayout();
            this.SuspendLayout();
            this.MessageText.BackColor = Color.White;
            this.MessageText.BorderStyle = BorderStyle.None;
            this.MessageText.Location = new Point(56, 12);
            this.MessageText.Name = "MessageText";
            this.MessageText.ReadOnly = true;
            this.MessageText.ScrollBars = RichTextBoxScrollBars.None;
            this.MessageText.Size = new Size(292, 32);
            this.MessageText.TabIndex = 3;
            this.MessageText.TabStop = false;
            this.MessageText.Text = DefaultLabel;
            this.IconBox.Location = new Point(12, 12);
            this.IconBox.Name = "IconBox";
            this.IconBox.Size = new Size(32, 32);
            this.IconBox.SizeMode = PictureBoxSizeMode.CenterImage;
            this.IconBox.TabIndex = 4;
            this.IconBox.TabStop = false;
            this.OkButton.BackColor = Color.FromArgb(230, 230, 230);
            this.OkButton.FlatAppearance.BorderSize = 0;
            this.OkButton.FlatAppearance.MouseDownBackColor = Color.Silver;
            this.OkButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(218, 218, 218);
            this.OkButton.FlatStyle = FlatStyle.Flat;
            this.OkButton.Location = new Point(92, 12);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new Size(80, 28);
            this.OkButton.TabIndex = 0;
            this.OkButton.UseVisualStyleBackColor = false;
            this.CancelButton.BackColor = Color.FromArgb(230, 230, 230);
            this.CancelButton.FlatAppearance.BorderSize = 0;
            this.CancelButton.FlatAppearance.MouseDownBackColor = Color.Silver;
            this.CancelButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(218, 218, 218);
            this.CancelButton.FlatStyle = FlatStyle.Flat;
            this.CancelButton.Location = new Point(180, 12);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new Size(80, 28);
            this.CancelButton.TabIndex = 1;
            this.CancelButton.UseVisualStyleBackColor = false;
            this.DetailsButton.BackColor = Color.FromArgb(230, 230, 230);
            this.DetailsButton.FlatAppearance.BorderSize = 0;
            this.DetailsButton.FlatAppearance.MouseDownBackColor = Color.Silver;
            this.DetailsButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(218, 218, 218);
            this.DetailsButton.FlatStyle = FlatStyle.Flat;
            this.DetailsButton.Location = new Point(268, 12);
            this.DetailsButton.Name = "DetailsButton";
            this.DetailsButton.Size = new Size(80, 28);
            this.DetailsButton.TabIndex = 2;
            this.DetailsButton.UseVisualStyleBackColor = false;
            this.ButtonPanel.Controls.Add(this.OkButton);
            this.ButtonPanel.Controls.Add(this.CancelButton);
            this.ButtonPanel.Controls.Add(this.DetailsButton);
            this.ButtonPanel.Dock = DockStyle.Bottom;
            this.ButtonPanel.Location = new Point(0, 56);
            this.ButtonPanel.Name = "ButtonPanel";
            this.ButtonPanel.Size = new Size(360, 52);
            this.ButtonPanel.TabIndex = 5;
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            this.ClientSize = new Size(360, 108);
            this.Controls.Add(this.MessageText);
            this.Controls.Add(this.IconBox);
            this.Controls.Add(this.ButtonPanel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MessageDialogForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = DefaultCaption;
            ((ISupportInitialize)this.IconBox).EndInit();
            this.ButtonPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
