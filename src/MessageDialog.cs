/*
 * Offers MessageBox-style Show overloads that all forward to the private
 * MessageDialogForm.ShowMessage. Any argument an overload leaves out is filled with no owner, an
 * empty caption, an OK button, no icon and the first button as default. The form picks its button
 * labels from the UI culture's two-letter language, with one label array per supported language,
 * each ordered like DialogChoice. Key presses reach the form before its controls because
 * KeyPreview is on.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

public sealed partial class MessageDialog
{
    public static double WarnRatio = 0.7d;
    public static double AlertRatio = 0.9d;
    public static Font DialogFont = SystemFonts.MessageBoxFont;

    /// <summary>
    /// The shortest overload passes no owner, an empty caption, OK only, no icon and Button1 as
    /// default. Each longer overload replaces one more of these defaults with a caller's argument.
    /// </summary>
    public static DialogResult Show(string text)
    {
        return MessageDialogForm.ShowMessage(null, text, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
    }

    public static DialogResult Show(IWin32Window owner, string text)
    {
        return MessageDialogForm.ShowMessage(owner, text, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
    }

    public static DialogResult Show(string text, string caption)
    {
        return MessageDialogForm.ShowMessage(null, text, caption, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
    }

    public static DialogResult Show(IWin32Window owner, string text, string caption)
    {
        return MessageDialogForm.ShowMessage(owner, text, caption, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
    }

    public static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
    {
        return MessageDialogForm.ShowMessage(null, text, caption, buttons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
    }

    public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons)
    {
        return MessageDialogForm.ShowMessage(owner, text, caption, buttons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
    }

    public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
    {
        return MessageDialogForm.ShowMessage(null, text, caption, buttons, icon, MessageBoxDefaultButton.Button1);
    }

    public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
    {
        return MessageDialogForm.ShowMessage(owner, text, caption, buttons, icon, MessageBoxDefaultButton.Button1);
    }

    public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
    {
        return MessageDialogForm.ShowMessage(null, text, caption, buttons, icon, defaultButton);
    }

    public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
    {
        return MessageDialogForm.ShowMessage(owner, text, caption, buttons, icon, defaultButton);
    }

    private sealed partial class MessageDialogForm : System.Windows.Forms.Form
    {
        public static readonly string DefaultCaption = "|";
        public static readonly string DefaultLabel = "|\n";

        /// <summary>
        /// Index i of each label array names the button for DialogChoice value i, so OK is index 0
        /// and IGNORE is index 6. Every array must keep seven entries in that order.
        /// </summary>
        public static readonly string[] EnButtonLabels = { "OK", "Cancel", "Yes", "No", "Abort", "Retry", "Ignore" };
        /// <summary>
        /// German uses the same word for Cancel and Abort, at indexes 1 and 4.
        /// </summary>
        public static readonly string[] DeButtonLabels = { "OK", "Abbrechen", "Ja", "Nein", "Abbrechen", "Wiederholen", "Ignorieren" };
        public static readonly string[] EsButtonLabels = { "Aceptar", "Cancelar", "Sí", "No", "Abortar", "Reintentar", "Omitir" };
        public static readonly string[] ItButtonLabels = { "OK", "Annulla", "Sì", "No", "Interruzione", "Riprova", "Ignora" };

        public enum DialogChoice { OK, CANCEL, YES, NO, ABORT, RETRY, IGNORE }
        /// <summary>
        /// Member names are lowercase to match TwoLetterISOLanguageName, which the constructor
        /// parses into this enum.
        /// </summary>
        public enum DialogLanguage { en, de, es, it }

        private IContainer components = null;
        public Button OkButton;
        public RichTextBox MessageText;
        public Panel ButtonPanel;
        public PictureBox IconBox;
        /// <summary>
        /// new hides Form.CancelButton, so through this class the name means this button field, not
        /// the form's cancel-button property.
        /// </summary>
        public new Button CancelButton;
        public Button DetailsButton;
        private MessageBoxDefaultButton defaultButton;
        private int buttoncount;
        private DialogLanguage lang;

        private MessageDialogForm()
        {
            InitializeComponent();
            // When the culture's language is not one of the four members, for example fr, TryParse
            // leaves lang at its default value, en.
            Enum.TryParse(CultureInfo.CurrentUICulture.TwoLetterISOLanguageName, out lang);
            // With KeyPreview on, the form raises KeyUp for keys pressed in any child control, and
            // MessageDialogForm_KeyUp handles them.
            this.KeyPreview = true;
            this.KeyUp += MessageDialogForm_KeyUp;
        }

        protected override void Dispose(bool disposing)
        {
            // components holds designer-created parts and is disposed only on explicit disposal,
            // not when called from the finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
