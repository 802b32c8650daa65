namespace EVRILIX.ExceptionManagement {
    using System;
    using System.Data.Common;
    using System.IO;

    /// <summary>
    /// Gives the user a Persian message for the exceptions this library meets.
    /// </summary>
    public class ExceptionTranslator {
        /// <summary>
        /// [0] is the message for the user: Persian for a missing file or folder, denied access
        /// and a database error, the exception's own message otherwise. [1] is extra detail, the
        /// inner exception's message, or empty.
        /// </summary>
        public static string[] GetDescription(Exception ex) {
            string message;
            if(ex is FileNotFoundException || ex is DirectoryNotFoundException) {
                message = "فايل يا پوشه مورد نظر پيدا نشد";
            }
            else if(ex is UnauthorizedAccessException) {
                message = "اجازه دسترسي وجود ندارد";
            }
            else if(ex is DbException) {
                message = "خطا در ارتباط با بانك اطلاعاتي";
            }
            else {
                message = ex.Message;
            }

            string detail = "";
            if(ex.InnerException != null) {
                detail = string.Format("Inner Message : {0}\r\n", ex.InnerException.Message);
            }

            return new string[] { message, detail };
        }
    }
}
