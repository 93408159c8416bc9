using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;
using nornelio.data;

namespace nornelio.common
{
    /// <summary>
    /// Shared helpers: the one database context of the program, the conf settings, paths, and the
    /// lists the screens offer.
    /// </summary>
    public static class Helper
    {
        #region Members
        private static renranorEntities _dbContext;
        #endregion

        #region Database

        /// <summary>
        /// One context for the whole program, created on first use. Entities fetched through it
        /// stay tracked, so a change made on one screen is written by the next SaveChanges.
        /// </summary>
        public static renranorEntities DBContext
        {
            get
            {
                if (_dbContext == null)
                {
                    // The database file is made here on first start, before the context opens it.
                    database.CreateIfMissing();
                    _dbContext = new renranorEntities();
                }
                return _dbContext;
            }
        }

        /// <summary>
        /// Reads the conf row of this name and type. A missing row or a null value gives
        /// default(T). byte[] is kept as Base64 text, other types as invariant text.
        /// </summary>
        public static T GetConfValue<T>(string name, string type)
        {
            conf row = DBContext.confs.Where(c => c.name == name && c.type == type).FirstOrDefault();
            if (row == null || row.value == null)
            {
                return default(T);
            }
            if (typeof(T) == typeof(byte[]))
            {
                return (T)(object)Convert.FromBase64String(row.value);
            }
            if (typeof(T) != typeof(string) && row.value.Length == 0)
            {
                return default(T);
            }
            return (T)Convert.ChangeType(row.value, Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Adds or updates the conf row of this name and type. Nothing is saved here: the caller
        /// saves the context.
        /// </summary>
        public static void SetConfValue<T>(string name, string type, T value)
        {
            string text = null;
            if (value != null)
            {
                text = (value is byte[]) ? Convert.ToBase64String((byte[])(object)value) : Convert.ToString(value, CultureInfo.InvariantCulture);
            }
            conf row = DBContext.confs.Where(c => c.name == name && c.type == type).FirstOrDefault();
            if (row == null)
            {
                row = new conf { oid = Guid.NewGuid(), name = name, type = type, status = "A", createdat = DateTime.Now };
                DBContext.AddToconfs(row);
            }
            else
            {
                row.modifiedat = DateTime.Now;
            }
            row.value = text;
        }

        #endregion

        #region Environment

        /// <summary>
        /// Right to left when the current UI culture writes that way.
        /// </summary>
        public static System.Windows.FlowDirection FlowDirection()
        {
            return Thread.CurrentThread.CurrentUICulture.TextInfo.IsRightToLeft ? System.Windows.FlowDirection.RightToLeft : System.Windows.FlowDirection.LeftToRight;
        }

        /// <summary>
        /// Folder of the running exe.
        /// </summary>
        public static string ExePath
        {
            get { return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location); }
        }

        /// <summary>
        /// The "log" folder under ExePath, created when missing.
        /// </summary>
        public static string LogPath
        {
            get { return Directory.CreateDirectory(Path.Combine(ExePath, "log")).FullName; }
        }

        /// <summary>
        /// True for a 32 bit process on 64 bit Windows.
        /// </summary>
        public static bool InternalCheckIsWow64()
        {
            return Environment.Is64BitOperatingSystem && !Environment.Is64BitProcess;
        }

        #endregion

        #region Strings

        public static bool IsValidEmail(string email)
        {
            return Regex.IsMatch(email, @"^[^@\s]+@[^@\s]+\.[^@\s]+$");
        }

        /// <summary>
        /// "main block" gives "Main Block" under the current culture; null stays null.
        /// </summary>
        public static string ToTitleCase(string value)
        {
            if (value == null)
            {
                return null;
            }
            return Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase(value);
        }

        public static bool Contains(this string source, string toCheck, StringComparison comp)
        {
            return source.IndexOf(toCheck, comp) >= 0;
        }

        #endregion

        #region Resources

        /// <summary>
        /// The bytes of an image file as they are on disk.
        /// </summary>
        public static byte[] ImageToByteArray(string path)
        {
            return File.ReadAllBytes(path);
        }

        /// <summary>
        /// Reads the embedded resource named key (its LogicalName in the project) as bytes, e.g.
        /// "blank_face" as byte[].
        /// </summary>
        public static T GetResourceValue<T>(string key)
        {
            using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(key))
            using (MemoryStream ms = new MemoryStream())
            {
                stream.CopyTo(ms);
                return (T)(object)ms.ToArray();
            }
        }

        private static XElement _countryList;

        /// <summary>
        /// The embedded countries.xml: country elements, some with state elements. It is read once,
        /// on first use, since every host and visit in a list asks for its states.
        /// </summary>
        private static XElement CountryList()
        {
            if (_countryList == null)
            {
                using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("countries.xml"))
                {
                    _countryList = XElement.Load(stream);
                }
            }
            return _countryList;
        }

        public static string[] Countries()
        {
            return CountryList().Elements("country").Select(c => (string)c.Attribute("name")).ToArray();
        }

        /// <summary>
        /// States of the named country, compared ignoring case; an unknown country has none.
        /// </summary>
        public static string[] StatesByCountry(string country)
        {
            return CountryList().Elements("country")
                                .Where(c => string.Equals((string)c.Attribute("name"), country, StringComparison.OrdinalIgnoreCase))
                                .Elements("state").Select(s => s.Value).ToArray();
        }

        #endregion

        #region Lists

        /// <summary>
        /// The day in half hours: 0 = "00:00", 14.5 = "14:30", up to 23.5.
        /// </summary>
        public static Dictionary<double, string> TimeList()
        {
            return TimeListWithHour(0);
        }

        /// <summary>
        /// 24 hours in half hours from the given hour. Keys past 24 are the next day and show the
        /// clock time: 22.5 gives 22.5 = "22:30" ... 24.5 = "00:30" ... 46 = "22:00".
        /// </summary>
        public static Dictionary<double, string> TimeListWithHour(double hour)
        {
            Dictionary<double, string> times = new Dictionary<double, string>();
            for (double h = hour; h < hour + 24; h += .5)
            {
                times.Add(h, string.Format("{0:00}:{1:00}", Math.Floor(h) % 24, (h - Math.Floor(h)) * 60));
            }
            return times;
        }

        /// <summary>
        /// The fields visitlistv searches; each fieldid is a case of its buildPredicate.
        /// </summary>
        public static List<SearchField> VisitSearchFields()
        {
            return new List<SearchField>
            {
                new SearchField("givenname"),
                new SearchField("lastname"),
                new SearchField("company"),
                new SearchField("lastsignin"),
                new SearchField("lastsignout"),
                new SearchField("category"),
                new SearchField("meetingpurpose"),
                new SearchField("meetinglocation"),
                new SearchField("building"),
                new SearchField("plateno"),
                new SearchField("type"),
                new SearchField("model"),
                new SearchField("parkingspace"),
                new SearchField("prooftype"),
                new SearchField("proofid"),
                new SearchField("startdate"),
                new SearchField("expirydate"),
                new SearchField("address"),
                new SearchField("country"),
                new SearchField("state"),
                new SearchField("city")
            };
        }

        /// <summary>
        /// The fields hostlistv searches; each fieldid is a case of its buildPredicate.
        /// </summary>
        public static List<SearchField> HostSearchFields()
        {
            return new List<SearchField>
            {
                new SearchField("givenname"),
                new SearchField("lastname"),
                new SearchField("building"),
                new SearchField("department"),
                new SearchField("designation"),
                new SearchField("location"),
                new SearchField("plateno"),
                new SearchField("type"),
                new SearchField("model"),
                new SearchField("parkingspace"),
                new SearchField("address"),
                new SearchField("country"),
                new SearchField("state"),
                new SearchField("city")
            };
        }

        #endregion
    }
}
