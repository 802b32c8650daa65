/*
 * Shows a modal message box with fixed Persian button labels, built on frmMessageBox's three
 * buttons and icon image list. The full Show overload picks an icon image and fills the text and
 * caption. It then assigns labels, results, and accept and cancel buttons for the chosen button
 * set, applies the default button and focuses it. Finally it shows the form modally and disposes
 * it. Shorter overloads pass no icon and Button1 as the default. The two string-returning ones
 * also fix the buttons to OK and return an empty string instead of the result.
 */
using System.Windows.Forms;
using System.Drawing;

namespace EVRILIX.Windows.Dialogs
{
    public class MessageBoxFarsi
    {
        #region Constants
        /// <summary>
        /// Abort reuses the Cancel label, so AbortRetryIgnore shows that label on its Abort button.
        /// </summary>
        private const string _OkText = "تاييد";
        private const string _YesText = "بله";
        private const string _NoText = "خير";
        private const string _CancelText = "انصراف";
        private const string _AbortText = _CancelText;
        private const string _RetryText = "سعي مجدد";
        private const string _IgnoreText = "صرفنظر";
        #endregion

        public MessageBoxFarsi()
        {
        }

        public static DialogResult Show(string text, string caption,
            MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            int img_index;
            frmMessageBox dlg;

            dlg = new frmMessageBox();
            // An index of -1 means no icon, which clears the picture box.
            img_index = GetImageIndex(icon);
            if (img_index >= 0)
            {
                dlg.picIcon.Image = dlg.imgIcons.Images[img_index];
            }
            else
            {
                dlg.picIcon.Image = null;
            }
            dlg.lblText.Text = text;
            // An empty caption becomes a single space rather than an empty title.
            if (caption != "")
            {
                dlg.Text = caption;
            }
            else
            {
                dlg.Text = " ";
            }
            // Fills btn3, btn2 and btn1 in that order and hides any unused button. btn3 becomes
            // the AcceptButton, except with OK alone, where the only visible button is btn2.
            switch (buttons)
            {
                case MessageBoxButtons.AbortRetryIgnore:
                    dlg.btn3.Text = _AbortText;
                    dlg.btn3.DialogResult = DialogResult.Abort;
                    dlg.AcceptButton = dlg.btn3;
                    dlg.btn2.Text = _RetryText;
                    dlg.btn2.DialogResult = DialogResult.Retry;
                    dlg.btn1.Text = _IgnoreText;
                    dlg.btn1.DialogResult = DialogResult.Ignore;
                    break;
                // The single OK button is both accept and cancel button, so Enter and Escape both
                // close with OK.
                case MessageBoxButtons.OK:
                    dlg.btn3.Visible = false;
                    dlg.btn2.Text = _OkText;
                    dlg.btn2.DialogResult = DialogResult.OK;
                    dlg.AcceptButton = dlg.btn2;
                    dlg.CancelButton = dlg.btn2;
                    dlg.btn1.Visible = false;
                    break;
                case MessageBoxButtons.OKCancel:
                    dlg.btn3.Text = _OkText;
                    dlg.btn3.DialogResult = DialogResult.OK;
                    dlg.AcceptButton = dlg.btn3;
                    dlg.btn2.Text = _CancelText;
                    dlg.btn2.DialogResult = DialogResult.Cancel;
                    dlg.CancelButton = dlg.btn2;
                    dlg.btn1.Visible = false;
                    break;
                case MessageBoxButtons.RetryCancel:
                    dlg.btn3.Text = _RetryText;
                    dlg.btn3.DialogResult = DialogResult.Retry;
                    dlg.AcceptButton = dlg.btn3;
                    dlg.btn2.Text = _CancelText;
                    dlg.btn2.DialogResult = DialogResult.Cancel;
                    dlg.CancelButton = dlg.btn2;
                    dlg.btn1.Visible = false;
                    break;
                case MessageBoxButtons.YesNo:
                    dlg.btn3.Text = _YesText;
                    dlg.btn3.DialogResult = DialogResult.Yes;
                    dlg.AcceptButton = dlg.btn3;
                    dlg.btn2.Text = _NoText;
                    dlg.btn2.DialogResult = DialogResult.No;
                    dlg.btn1.Visible = false;
                    break;
                case MessageBoxButtons.YesNoCancel:
                    dlg.btn3.Text = _YesText;
                    dlg.btn3.DialogResult = DialogResult.Yes;
                    dlg.AcceptButton = dlg.btn3;
                    dlg.btn2.Text = _NoText;
                    dlg.btn2.DialogResult = DialogResult.No;
                    dlg.btn1.Text = _CancelText;
                    dlg.btn1.DialogResult = DialogResult.Cancel;
                    // Here Cancel sits on btn1, the third button.
                    dlg.CancelButton = dlg.btn1;
                    break;
            }
            // The buttons stand btn3, btn2, btn1 from the right, so the second default is btn2 and
            // the third btn1 where they are shown. The default takes the focus, so Enter picks it.
            if (defaultButton == MessageBoxDefaultButton.Button2 && buttons != MessageBoxButtons.OK)
            {
                // Applies to every set except OK, whose only button is already btn2.
                dlg.AcceptButton = dlg.btn2;
            }
            else if (defaultButton == MessageBoxDefaultButton.Button3 && (buttons == MessageBoxButtons.AbortRetryIgnore || buttons == MessageBoxButtons.YesNoCancel))
            {
                // Only the three-button sets have a third button; for the others, Button3 keeps
                // btn3 as the default. Example: YesNoCancel with Button3 makes Cancel the default.
                dlg.AcceptButton = dlg.btn1;
            }
            dlg.ActiveControl = (Control)dlg.AcceptButton;
            DialogResult result = dlg.ShowDialog();
            // A form shown with ShowDialog is hidden, not disposed, when it closes, so it is
            // disposed here after the result is read.
            dlg.Dispose();
            return result;
        }

        public static DialogResult Show(string text, string caption,
            MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return Show(text, caption, buttons, icon, MessageBoxDefaultButton.Button1);
        }
        public static DialogResult Show(string text, string caption,
            MessageBoxButtons buttons)
        {
            return Show(text, caption, buttons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
        }
        /// <summary>
        /// Discards the dialog result and always returns an empty string.
        /// </summary>
        public static string Show(string text, string caption)
        {
            Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
            return "";
        }
        public static string Show(string text)
        {
            // Passes a single space as the caption, the same title an empty caption would get.
            Show(text, " ", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
            return "";
        }

        /// <summary>
        /// Maps an icon to its slot in the form's image list: 0 Hand, 1 Asterisk, 2 Question, 3
        /// Exclamation. Error and Stop share Hand's value, Information shares Asterisk's and
        /// Warning shares Exclamation's, so they map to the same slots. Anything else gives -1,
        /// meaning no image.
        /// </summary>
        private static int GetImageIndex(MessageBoxIcon iconType)
        {
            switch (iconType)
            {
                case MessageBoxIcon.Asterisk:
                    return 1;
                case MessageBoxIcon.Hand:
                    return 0;
                case MessageBoxIcon.Exclamation:
                    return 3;
                case MessageBoxIcon.None:
                    return -1;
                case MessageBoxIcon.Question:
                    return 2;
                default:
                    return -1;
            }
        }
    }
}
