namespace EVRILIX.ExceptionManagement {
    using System;
    using System.Windows.Forms;
    using EVRILIX.Windows.Dialogs;

    public class ExceptionManager {
        /// <summary>
        /// Shows the user the translated message of the exception, with the error icon.
        /// </summary>
        public static void Show(Exception ex) {
            ExceptionFormatter formatter = new MessageFormatter();
            formatter.Format(ex);
            MessageBoxFarsi.Show(formatter.Message, "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Keeps the base Format, the one that fills Message; HTMLFormatter skips it.
        /// </summary>
        private class MessageFormatter : ExceptionFormatter {
        }
    }
}
