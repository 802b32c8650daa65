/*
 * Switches the calling thread's current culture to a fa-IR culture whose calendar is solar, lunar
 * Hijri or Gregorian, with Saturday as the first day of the week. The constructor saves the
 * thread's culture, turns the component on and applies the solar calendar. Every property setter
 * reapplies the settings while Active is true, and turning Active off or disposing puts the saved
 * culture back. Each apply builds a fresh CultureInfo, so nothing set on an earlier culture object
 * carries over.
 */
namespace EVRILIX.Globalization {
    using System;
    using System.ComponentModel;
    using System.Threading;
    using System.Windows.Forms;
    using System.Globalization;
    public class PersianCalendar : System.ComponentModel.Component {
        private  string decimalSeperator = "/";
        /// <summary>
        /// Stays at its default, InParenthesis (0), until NumberNegativePattern is set.
        /// </summary>
        private  NegativePattern negPattern;
        private  bool active;
        private  CalendarFormatEnum calendarFormat;
        /// <summary>
        /// Captured once in the constructor. It is what Active = false and Dispose restore, even if
        /// the thread's culture was changed elsewhere in between.
        /// </summary>
        private CultureInfo originalCulture;
        public enum NegativePattern {
            InParenthesis = 0,
            BeforNumber = 1,
            BeforNumberWithSpace = 2,
            AfterNumber = 3,
            AfterNumberWithSpace = 4
        }
        private System.ComponentModel.Container components = null;
        public PersianCalendar() {
            InitializeComponent();
            // Must run before SetCalendar, which overwrites the thread's culture.
            originalCulture = Thread.CurrentThread.CurrentCulture;
            active = true;
            calendarFormat = CalendarFormatEnum.Shamsi;
            SetCalendar();
        }
        protected override void Dispose(bool disposing) {
            if(disposing) {
                if(components != null) {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
            // Sits outside the disposing check, so the culture is also restored on the
            // Dispose(false) path, and on whichever thread runs Dispose.
            Thread.CurrentThread.CurrentCulture = originalCulture;
        }
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
        }
        #region Public Properties
        [DefaultValue(true)]
        public bool Active {
            get => active;
            set {
                // Only a real change acts: turning on reapplies the current settings, and turning
                // off restores the saved culture.
                if(active != value) {
                    active = value;
                    if(active) {
                        SetCalendar();
                    }
                    else {
                        Thread.CurrentThread.CurrentCulture = originalCulture;
                    }
                }
            }
        }
        [DefaultValue(CalendarFormatEnum.Shamsi)]
        public CalendarFormatEnum CalendarFormat {
            get => calendarFormat;
            set {
                // There is no equality check, so assigning the same format again rebuilds and
                // reapplies the culture while active. While inactive, the value is only stored for
                // the next activation.
                calendarFormat = value;
                if(active) {
                    SetCalendar();
                }
            }
        }
        [DefaultValue("/")]
        public string DecimalSeperator {
            get => decimalSeperator;
            set {
                decimalSeperator = value;
                if(active) {
                    SetCalendar();
                }
            }
        }
        public NegativePattern NumberNegativePattern {
            get => negPattern;
            set {
                negPattern = value;
                if(active) {
                    SetCalendar();
                }
            }
        }
        #endregion
        #region Private Methods

        /// <summary>
        /// A value outside the three handled formats leaves the thread's culture as it is.
        /// </summary>
        private void SetCalendar() {
            switch(calendarFormat) {
                case CalendarFormatEnum.Shamsi:
                SetShamsi();
                break;
                case CalendarFormatEnum.Ghamari:
                SetGhamari();
                break;
                case CalendarFormatEnum.Miladi:
                SetMiladi();
                break;
                default:
                return;
            }
        }
        /// <summary>
        /// Only this path applies DecimalSeperator and NumberNegativePattern. SetGhamari and
        /// SetMiladi leave the number format of their new culture untouched.
        /// </summary>
        private void SetShamsi() {
            CultureInfo culture = GetShamsi();
            culture.NumberFormat.CurrencyDecimalSeparator = decimalSeperator;
            culture.NumberFormat.NumberDecimalSeparator = decimalSeperator;
            // The enum values 0 to 4 are cast straight to the .NET pattern number, and
            // NumberFormatInfo rejects values outside 0 to 4.
            culture.NumberFormat.NumberNegativePattern = (int)negPattern;
            Thread.CurrentThread.CurrentCulture = culture;
        }
        /// <summary>
        /// Public and static, so other code can get the solar culture without changing any thread's
        /// culture. The true argument lets user overrides from the system settings apply.
        /// </summary>
        public static CultureInfo GetShamsi() {
            CultureInfo culture = new CultureInfo("fa-IR", true);
            culture.DateTimeFormat.Calendar = new ShamsiCalendar();
            culture.DateTimeFormat.ShortDatePattern = "yyyy/M/d";
            culture.DateTimeFormat.LongDatePattern = "dddd dd MMMM yyyy";
            // Day-name arrays are indexed by DayOfWeek, so the first entry belongs to Sunday and
            // there must be exactly seven.
            culture.DateTimeFormat.AbbreviatedDayNames = new string[] {
                "ي",
                "د",
                "س",
                "چ",
                "پ",
                "ج",
                "ش"
            };
            culture.DateTimeFormat.DayNames = new string[] {
                "يكشنبه",
                "دوشنبه",
                "سه‌شنبه",
                "چهارشنبه",
                "پنجشنبه",
                "جمعه",
                "شنبه",
            };
            // DateTimeFormatInfo requires thirteen month names; the thirteenth slot is used only
            // by thirteen-month calendars.
            culture.DateTimeFormat.MonthNames = new string[]{
                "فروردين",
                "ارديبهشت",
                "خرداد",
                "تير",
                "مرداد",
                "شهريور",
                "مهر",
                "آبان",
                "آذر",
                "دي",
                "بهمن",
                "اسفند",
                "ماه"
            };
            // "dd MMMM" takes the genitive month names.
            culture.DateTimeFormat.MonthGenitiveNames = culture.DateTimeFormat.MonthNames;
            culture.DateTimeFormat.FirstDayOfWeek = DayOfWeek.Saturday;
            return culture;
        }
        private void SetGhamari() {
            CultureInfo culture = new CultureInfo("fa-IR", true);
            culture.DateTimeFormat.Calendar = new HijriCalendar();
            culture.DateTimeFormat.ShortDatePattern = "yyyy/M/d";
            culture.DateTimeFormat.LongDatePattern = "dddd dd MMMM yyyy";
            culture.DateTimeFormat.AbbreviatedDayNames = new string[] {
                "ي",
                "د",
                "س",
                "چ",
                "پ",
                "ج",
                "ش"
            };
            culture.DateTimeFormat.DayNames = new string[] {                 
                "يكشنبه",
                "دوشنبه",
                "سه‌شنبه",
                "چهارشنبه",
                "پنجشنبه",
                "جمعه",
                "شنبه"
            };
            culture.DateTimeFormat.MonthNames = new string[]{
                "محرم",
                "صفر",
                "ربيع الاول",
                "ربيع الثاني",
                "جمادي الاول",
                "جمادي الثاني",
                "رجب",
                "شعبان",
                "رمضان",
                "شوال",
                "ذيقعده",
                "ذيحجه",
                "ماه"
            };
            culture.DateTimeFormat.FirstDayOfWeek = DayOfWeek.Saturday;
            // Unlike GetShamsi, the lunar and Gregorian builders assign the culture to the thread
            // themselves and have no public counterpart.
            Thread.CurrentThread.CurrentCulture = culture;
        }
        private void SetMiladi() {
            CultureInfo culture = new CultureInfo("fa-IR", true);
            culture.DateTimeFormat.Calendar = new GregorianCalendar();
            culture.DateTimeFormat.ShortDatePattern = "yyyy/M/d";
            culture.DateTimeFormat.LongDatePattern = "dddd dd MMMM yyyy";
            culture.DateTimeFormat.AbbreviatedDayNames = new string[] {
                "ي",
                "د",
                "س",
                "چ",
                "پ",
                "ج",
                "ش"
            };
            culture.DateTimeFormat.DayNames = new string[] {                 
                "يكشنبه",
                "دوشنبه",
                "سه‌شنبه",
                "چهارشنبه",
                "پنجشنبه",
                "جمعه",
                "شنبه"
            };
            culture.DateTimeFormat.MonthNames = new string[]{
                "ژانويه",
                "فوريه",
                "مارس",
                "آوريل",
                "مي",
                "ژوئن",
                "ژوئيه",
                "اوت",
                "سپتامبر",
                "اكتبر",
                "نوامبر",
                "دسامبر",
                "ماه"
            };
            culture.DateTimeFormat.FirstDayOfWeek = DayOfWeek.Saturday;
            Thread.CurrentThread.CurrentCulture = culture;
        }
        #endregion
    }
}
