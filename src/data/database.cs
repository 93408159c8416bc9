using System;
using System.Configuration;
using System.Data.Common;
using System.Data.EntityClient;
using System.IO;
using System.Linq;
using nornelio.common;

namespace nornelio.data
{
    /// <summary>
    /// Makes the database on first start: the file the renranorEntities connection string names,
    /// its tables from renranor.sql beside the exe, and the rows a first start needs. The compact
    /// database engine is reached by reflection and its provider factory, so nothing here needs a
    /// compile-time reference to it.
    /// </summary>
    public static class database
    {
        #region Fields

        private const string provider = "System.Data.SqlServerCe.3.5";
        private const string engine = "System.Data.SqlServerCe.SqlCeEngine, System.Data.SqlServerCe, Version=3.5.1.0, Culture=neutral, PublicKeyToken=89845dcd8080cc91";

        /// <summary>
        /// The password the "ya" account starts with; loginv prefills it and then forces a change.
        /// </summary>
        private const string defaultpassword = "DEFAULT_PASSWORD_PLACEHOLDER";

        /// <summary>
        /// Host notify mail; mailvm.SendNotifyMailToHost replaces the %...% placeholders.
        /// </summary>
        private const string mailtmplregemp =
            "<p>Dear %HostGivenName% %HostLastName%,</p>" +
            "<p>%VisitorGivenName% %VisitorLastName% of %VisitorCompany% is at the reception to see you.</p>" +
            "<p>Purpose: %Purpose%<br/>From: %StartTime%<br/>To: %EndTime%</p>" +
            "<p>Mobile: %VisitorMobile%<br/>Email: %VisitorEmail%<br/>Website: %VisitorWebsite%</p>" +
            "<p>%VisitorPhoto%</p>" +
            "<p>Reception: %OperatorGivenName% %OperatorLastName%, %OperatorPhone%</p>";

        /// <summary>
        /// One row per name that visitvm / hostvm validate: table, fieldname, displayname.
        /// </summary>
        private static readonly string[][] fields =
        {
            new[] { "Visit", "category", "Visitor Category" }, new[] { "Visit", "givenname", "Given Name" },
            new[] { "Visit", "lastname", "Last Name" }, new[] { "Visit", "title", "Title" },
            new[] { "Visit", "company", "Company" }, new[] { "Visit", "emailid", "Email" },
            new[] { "Visit", "mobile", "Mobile" }, new[] { "Visit", "phone", "Telephone" },
            new[] { "Visit", "fax", "Fax" }, new[] { "Visit", "website", "Website" },
            new[] { "Visit", "address", "Address" }, new[] { "Visit", "country", "Country" },
            new[] { "Visit", "state", "State" }, new[] { "Visit", "city", "City" },
            new[] { "Visit", "zipcode", "Postal Code" }, new[] { "Visit", "citizenship", "Citizenship" },
            new[] { "Visit", "building", "Building" }, new[] { "Visit", "hostoid", "Host Name" },
            new[] { "Visit", "meetinglocation", "Meeting Location" }, new[] { "Visit", "meetingpurpose", "Meeting Purpose" },
            new[] { "Visit", "escortoid", "Escort" }, new[] { "Visit", "prooftype", "Proof Type" },
            new[] { "Visit", "proofid", "Proof Identifier" }, new[] { "Visit", "make", "Vehicle Make" },
            new[] { "Visit", "model", "Vehicle Model" }, new[] { "Visit", "year", "Vehicle Year" },
            new[] { "Visit", "color", "Vehicle Color" }, new[] { "Visit", "plateno", "Vehicle Plate Number" },
            new[] { "Visit", "type", "Vehicle Type" }, new[] { "Visit", "insurer", "Vehicle Insurer Number" },
            new[] { "Visit", "policyno", "Vehicle Policy Number" }, new[] { "Visit", "parkingspace", "Vehicle Parking Space" },
            new[] { "Visit", "note", "Note" }, new[] { "Visit", "expirytime", "End Time" },
            new[] { "Visit", "photo", "Photograph" }, new[] { "Visit", "signature", "Signature" },
            new[] { "Host", "givenname", "Given Name" }, new[] { "Host", "lastname", "Last Name" },
            new[] { "Host", "title", "Title" }, new[] { "Host", "designation", "Designation" },
            new[] { "Host", "emailid", "Email" }, new[] { "Host", "mobile", "Mobile" },
            new[] { "Host", "phone", "Telephone" }, new[] { "Host", "website", "Website" },
            new[] { "Host", "address", "Address" }, new[] { "Host", "country", "Country" },
            new[] { "Host", "state", "State" }, new[] { "Host", "city", "City" },
            new[] { "Host", "zipcode", "Postal Code" }, new[] { "Host", "building", "Building" },
            new[] { "Host", "managerid", "Manager Name" }, new[] { "Host", "location", "Location" },
            new[] { "Host", "doj", "Date Of joining" }, new[] { "Host", "make", "Vehicle Make" },
            new[] { "Host", "model", "Vehicle Model" }, new[] { "Host", "year", "Vehicle Year" },
            new[] { "Host", "color", "Vehicle Color" }, new[] { "Host", "plateno", "Vehicle Plate No" },
            new[] { "Host", "type", "Vehicle Type" }, new[] { "Host", "insurer", "Vehicle Insurer" },
            new[] { "Host", "policyno", "Vehicle Policy No" }, new[] { "Host", "parkingspace", "Vehicle Parking Space" },
            new[] { "Host", "photo", "Photograph" }, new[] { "Host", "sign", "Sign" },
            new[] { "Host", "department", "Department" }, new[] { "Host", "grade", "Grade" },
            new[] { "Host", "id", "Id" }
        };

        /// <summary>
        /// The fields that start as required (table.fieldname); every other one starts optional.
        /// </summary>
        private static readonly string[] required = { "Visit.givenname", "Visit.lastname", "Visit.hostoid", "Host.givenname", "Host.lastname" };

        #endregion

        #region Methods

        /// <summary>
        /// Creates the database file with its tables and first rows when it does not exist yet;
        /// an existing file is left as it is. |DataDirectory| in the Data Source is the
        /// DataDirectory of the AppDomain, else the exe folder.
        /// </summary>
        public static void CreateIfMissing()
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = new EntityConnectionStringBuilder(ConfigurationManager.ConnectionStrings["renranorEntities"].ConnectionString).ProviderConnectionString;
            string file = (string)builder["Data Source"];
            if (file.StartsWith("|DataDirectory|", StringComparison.OrdinalIgnoreCase))
            {
                string folder = AppDomain.CurrentDomain.GetData("DataDirectory") as string ?? AppDomain.CurrentDomain.BaseDirectory;
                file = Path.Combine(folder, file.Substring("|DataDirectory|".Length).TrimStart('\\', '/'));
            }
            if (File.Exists(file))
            {
                return;
            }

            builder["Data Source"] = file;
            object sqlce = Activator.CreateInstance(Type.GetType(engine, true), builder.ConnectionString);
            using ((IDisposable)sqlce)
            {
                sqlce.GetType().GetMethod("CreateDatabase", Type.EmptyTypes).Invoke(sqlce, null);
            }

            try
            {
                using (DbConnection con = DbProviderFactories.GetFactory(provider).CreateConnection())
                {
                    con.ConnectionString = builder.ConnectionString;
                    con.Open();
                    // The engine runs one statement per command.
                    foreach (string statement in File.ReadAllText(Path.Combine(Helper.ExePath, "data", "renranor.sql")).Split(';').Where(s => s.Trim().Length > 0))
                    {
                        using (DbCommand cmd = con.CreateCommand())
                        {
                            cmd.CommandText = statement;
                            cmd.ExecuteNonQuery();
                        }
                    }
                    Seed(con);
                }
            }
            catch
            {
                // A half made file would be taken as the database on the next start.
                File.Delete(file);
                throw;
            }
        }

        /// <summary>
        /// The "ya" login with the default password, the trial counter at 37 (stored as
        /// Helper.SetConfValue stores byte[]: Base64 text), the host notify mail template and the
        /// field definitions.
        /// </summary>
        private static void Seed(DbConnection con)
        {
            DateTime now = DateTime.Now;
            string[] confcolumns = { "oid", "name", "type", "value", "status", "createdat" };

            Insert(con, "host", new[] { "oid", "loginid", "password", "source", "givenname", "status", "createdat" },
                   Guid.NewGuid(), "ya", StringEncryptor.Encrypt(defaultpassword), "lf", "Administrator", "A", now);
            Insert(con, "conf", confcolumns, Guid.NewGuid(), "docot", "doc", Convert.ToBase64String(StringEncryptor.Encrypt("37")), "A", now);
            Insert(con, "conf", confcolumns, Guid.NewGuid(), "mailtmplregemp", "mail", mailtmplregemp, "A", now);
            foreach (string[] f in fields)
            {
                Insert(con, "field", new[] { "oid", "tablename", "fieldname", "displayname", "isrequired", "status", "createdat" },
                       Guid.NewGuid(), f[0], f[1], f[2], required.Contains(f[0] + "." + f[1]), "A", now);
            }
        }

        /// <summary>
        /// Inserts one row; the values go in as parameters @p0, @p1, ... in column order.
        /// </summary>
        private static void Insert(DbConnection con, string table, string[] columns, params object[] values)
        {
            using (DbCommand cmd = con.CreateCommand())
            {
                cmd.CommandText = string.Format("INSERT INTO [{0}] ([{1}]) VALUES ({2})", table, string.Join("], [", columns),
                                                string.Join(", ", columns.Select((c, i) => "@p" + i)));
                for (int i = 0; i < values.Length; i++)
                {
                    DbParameter p = cmd.CreateParameter();
                    p.ParameterName = "@p" + i;
                    p.Value = values[i];
                    cmd.Parameters.Add(p);
                }
                cmd.ExecuteNonQuery();
            }
        }

        #endregion
    }
}
