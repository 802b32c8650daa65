namespace EVRILIX.Support
{
    /// <summary>
    /// <workflow_hint>
    ///  برای استفاده باید حتما در ابتدای برنامه معرفی برنامه و بعد معرفی وب سایت صورت
    /// گیرد و بعد این کلاس در قالب متد های استاتیک مورد استفاده قرار گیرد
    /// </workflow_hint>
    /// <workflow_hint>
    /// اصولا برای تحقق این متد گیرنده ای روی سایت اصلی نیاز است لذا باید یک
    /// 
    /// virtual_dir
    /// 
    /// روی سایت اصلی ایجاد شود که مسئولیت دریافت را بر عهده داشته باشد و در نهایت سبب
    /// به وجود آمدن دو عدد پارامتر های زیر شود
    /// 
    /// SendURL
    /// 
    /// AspxSend
    /// 1234-5678
    /// </workflow_hint>
    /// </summary>
    public class WebSite
    {
        /// <summary>
        /// All settings are static and shared by the whole process, and Send reads them at call
        /// time.
        /// </summary>
        private static string applicationID = "";
        private static string softwareID = "";
        private static string regInfo = "";
        /// <summary>
        /// Used unless SendURL is assigned before Send is called.
        /// </summary>
        private static string sendUrl = "http://www.reports.example/Send.aspx";

        /// <summary>
        /// These public fields are the same storage the ProxyIP and ProxyPort properties read and
        /// write, so either route changes the value used by Send.
        /// </summary>
        public static string proxyIP = "";
        /// <summary>
        /// The starting port value is -1 and the IP starts empty; SendForm decides what these mean.
        /// </summary>
        public static int proxyPort = -1;


        /// <summary>
        /// Every member is static, so an instance carries no state.
        /// </summary>
        public WebSite()
        {
        }

        /// <summary>
        /// <subsystem_name> تابع SendURL </subsystem_name>
        /// <inp> رشته ای که حاوی یک نشانی است که اگر پارامتر سند آی دی به آن افزوده شود مشخصات نرم
        /// افزار به برنامه عقر ارسال می گردد </inp>
        /// <out> - </out>
        /// <objective>
        /// نشانی این برنامه که اگر نشانی و سند آی دی را بهم بچسبانیم یک عدد نشانی برای ارسال داده ها
        /// به وجود می آید
        /// 
        /// نکته:
        /// در نشانی فوق از سند آی دی این طوری استفاده شده است
        /// </objective>
        /// <result>
        /// سند آی دی
        /// "AspxSend"
        /// و به آن با علامت علامت سوال مقدار داده شده است
        /// </result>
        /// <workflow>
        /// اگر پارامتر سند آی دی
        /// 1234-5678
        /// باشد
        /// و این پارمتر با نقطه ویرگول از بقیه پارامترها جدا باشد
        /// در مثل فوق
        /// AspxSend=12345678
        /// استفاده شده است
        /// در نتیجه این متد آدرسی که حاوی فراخوانی های سمت سرور است را بر می گرداند
        /// و فراخوانی
        /// </workflow>
        /// <history>
        /// start_version<ver>1.0</ver>
        /// </history>
        /// </summary>
        public static string SendURL
        {
            get
            {
                return sendUrl;
            }
            set
            {
                sendUrl = value;
            }
        }

        /// <summary>
        /// <subsystem_name> متغیر SoftwareID </subsystem_name>
        /// <inp> عددی که شناسه این نرم افزار می باشد </inp>
        /// <out> - </out>
        /// <objective>
        /// برنامه که با بقیه برنامه ها و موقعیت ها تفاوت داردیکی از تفاوت های مهم برای گزارش این 
        /// محصول از یکدیگر به وسیله این شناسه می باشد
        /// </objective>
        /// <workflow>
        /// از شماره ثبت نرم افزار به عنوان این متغیر استفاده خواهد شد
        /// </workflow>
        /// <history>
        /// start_version<ver>1.0</ver>
        /// </history>
        /// </summary>
        public static string SoftwareID
        {
            get
            {
                return softwareID;
            }
            set
            {
                softwareID = value;
            }
        }

        /// <summary>
        /// <subsystem_name> شناسه کاربر</subsystem_name>
        /// </summary>
        public static string ApplicationID
        {
            get
            {
                return applicationID;
            }
            set
            {
                applicationID = value;
            }
        }

        /// <summary>
        /// <subsystem_name> اطلاعات ثبت نرم افزار</subsystem_name>
        /// </summary>
        public static string RegInfo
        {
            get
            {
                return regInfo;
            }
            set
            {
                regInfo = value;
            }
        }

        /// <summary>
        /// <subsystem_name>آدرس آی پی پراکسی در شبکه داخلی </subsystem_name>
        /// </summary>
        public static string ProxyIP
        {
            get
            {
                return proxyIP;
            }
            set
            {
                proxyIP = value;
            }
        }

        /// <summary>
        /// <subsystem_name>شماره پورت پراکسی در شبکه داخلی</subsystem_name>
        /// </summary>
        public static int ProxyPort
        {
            get
            {
                return proxyPort;
            }
            set
            {
                proxyPort = value;
            }
        }

        /// <summary>
        /// SendURL   شماره نجات را به نشانی شخصا نوشته می شود           
        /// </summary>
        /// <param name="itemID">نجات</param>
        /// <param name="itemBody">به صورت متن آزاد علت نجات گزارش شده</param>
        /// <returns></returns>
        public static bool Send(string itemID, string itemBody)
        {
            // A fresh SendForm gets a copy of the current settings, so later changes to the
            // statics do not touch a send already started. Any ID or RegInfo never assigned is
            // copied as an empty string.
            SendForm aSender = new SendForm();
            aSender.sendUrl=sendUrl;
            aSender.applicationID=applicationID;
            aSender.softwareID=softwareID;
            aSender.regInfo=regInfo;
            aSender.itemBody=itemBody;
            aSender.itemID=itemID;
            aSender.proxyIP=proxyIP;
            aSender.proxyPort=proxyPort;

            // StartSend's result is returned as is. Nothing here catches exceptions, so failures
            // from SendForm reach the caller.
            return aSender.StartSend();
        }

    }
}
