/*
 * Turns an exception into a short message and a multi-line detail text, which callers read back
 * through Message and Detail after calling Format.
 */
namespace EVRILIX.ExceptionManagement {
    using System;

    public abstract class ExceptionFormatter {
        public string TextFormat = "";
        public string HTMLFormat = "";
        protected string message = "";
        protected string detail = "";

        protected string methodName = "";
        protected string className = "";
        protected string errorType = "";
        protected string errorDesc = "";
        protected string stackTrace = "";

        public ExceptionFormatter()
        {
        }

        public string Message => message;

        public string Detail => detail;

        /// <summary>
        /// Needs GetDescription to return at least two entries. The first becomes Message, and the
        /// second is appended after the error message and source lines. The type comes from the
        /// innermost exception, while message, source and stack trace come from ex itself.
        /// </summary>
        public virtual bool Format(Exception ex) {
            stackTrace = ex.StackTrace;
            errorType = ex.GetBaseException().GetType().ToString();

            string[] ExceptionDescription = ExceptionTranslator.GetDescription(ex);
            message = ExceptionDescription[0];

            detail = string.Format("Error Type : {0}\r\n", errorType);
            errorDesc = string.Format("Error Message : {0}\r\n", ex.Message);
            errorDesc += string.Format("Error Source : {0}\r\n", ex.Source);
            errorDesc += ExceptionDescription[1];

            detail += errorDesc;
            detail += "\r\n\r\nStackTrace : \r\n";
            detail += stackTrace;

            return true;
        }
        public string ToString() => ToString(this.TextFormat);
        public string ToString(string Format) {
            return "";
        }
    }

    public class HTMLFormatter : ExceptionFormatter {
        public HTMLFormatter() : base() { }

        public override bool Format(Exception ex) => true;
    }
}
