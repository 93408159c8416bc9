/*
 * Reads user accounts from an LDAP directory and checks sign-in credentials against a domain.
 * GetNewlyAddedUsers searches a container for user objects and drops those created before the last
 * sync time or whose mail already belongs to a stored host. It maps the rest onto new host
 * objects, reading every attribute through GetPropertyValue. ValidateCredentials builds a context
 * through GetPrincipalContext and disposes it after one check.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;
using System.Linq;
using nornelio.data;

namespace nornelio.common
{
    public class ActiveDirectory
    {
        #region ValidateLogin
        /// <summary>
        /// Binds to the domain with simple bind under the given account; with a null username and
        /// password the context uses the credentials of the running process.
        /// </summary>
        public static PrincipalContext GetPrincipalContext(string domainName, string container, string username, string password)
        {
            return new PrincipalContext(ContextType.Domain, domainName, container, ContextOptions.SimpleBind, username, password);
        }

        public static bool ValidateCredentials(string domainName, string container, string sUserName, string sPassword)
        {
            // The context is opened without an account, so only sUserName and sPassword are
            // checked, and it is disposed whether the check passes or fails.
            using (PrincipalContext ctx = GetPrincipalContext(domainName, container, null, null))
            {
                return ctx.ValidateCredentials(sUserName, sPassword);
            }
        }
        #endregion
        #region GetNewlyAddedUsers

        /// <summary>
        /// Returns users created at or after lastSyncDateTime whose mail is not yet on a stored
        /// host. A null lastSyncDateTime (no import yet) takes every user.
        /// </summary>
        public static List<host> GetNewlyAddedUsers(string domainName, string container, string username, string password, DateTime? lastSyncDateTime)
        {
            List<host> hostList = new List<host>();
            var entry = new DirectoryEntry("LDAP://" + domainName + "/" + container);
            // Unless both a username and a password are given, the entry keeps binding as the
            // running process; otherwise it is disposed and replaced by one bound with that
            // account.
            if (!String.IsNullOrEmpty(username) && !String.IsNullOrEmpty(password))
            {
                entry.Dispose();
                entry = new DirectoryEntry("LDAP://" + domainName + "/" + container, username, password);
            }

            using (entry)
            using (DirectorySearcher searcher = new DirectorySearcher(entry))
            {
                // A nonzero page size makes the search paged, so a container holding more entries
                // than the server returns at once is still read in full.
                searcher.PageSize = 1000;
                // Only user objects that carry a surname (sn) attribute are returned.
                searcher.Filter = "(&(objectclass=user)(sn=*))";
                using (var results = searcher.FindAll())
                {
                    foreach (SearchResult result in results)
                    {
                        host empObj = new host();
                        DateTime whenCreateDate = DateTime.UtcNow;
                        // When parsing fails, TryParse sets the date to DateTime.MinValue. The
                        // account is then skipped unless there is no sync time yet.
                        if (DateTime.TryParse(GetPropertyValue<string>(result, "whencreated"), out whenCreateDate))
                        {
                            empObj.doj = whenCreateDate;
                        }
                        // Only strictly earlier creation times are skipped, so an account created
                        // exactly at lastSyncDateTime is kept.
                        if (lastSyncDateTime.HasValue && whenCreateDate < lastSyncDateTime.Value)
                        {
                            continue;
                        }
                        empObj.givenname = GetPropertyValue<string>(result, "givenName");
                        // Initials and surname are joined by a space, so "J" and "Smith" give "J
                        // Smith"; missing initials read as null and leave a leading space, as in "
                        // Smith".
                        empObj.lastname = String.Format("{0} {1}", GetPropertyValue<string>(result, "initials"), GetPropertyValue<string>(result, "sn"));

                        if (!String.IsNullOrEmpty(GetPropertyValue<string>(result, "mail")))
                        {
                            empObj.emailid = GetPropertyValue<string>(result, "mail");
                        }
                        // Accounts without a mail value are never added. The lookup checks only
                        // stored hosts, not hostList, so two accounts with the same mail found in
                        // one search are both returned.
                        if (!String.IsNullOrEmpty(empObj.emailid))
                        {
                            host host = Helper.DBContext.hosts.Where(e => e.emailid == empObj.emailid).FirstOrDefault();
                            if (host == null)
                            {
                                empObj.phone = GetPropertyValue<string>(result, "telephonenumber");
                                empObj.mobile = GetPropertyValue<string>(result, "mobile");
                                empObj.address = GetPropertyValue<string>(result, "telephonenumber");
                                empObj.address = GetPropertyValue<string>(result, "homePostalAddress");
                                if (String.IsNullOrEmpty(empObj.address))
                                {
                                    empObj.address = GetPropertyValue<string>(result, "streetaddress");
                                }
                                empObj.country = GetPropertyValue<string>(result, "co");
                                empObj.city = GetPropertyValue<string>(result, "l");

                                empObj.zipcode = GetPropertyValue<string>(result, "postalCode");
                                empObj.department = GetPropertyValue<string>(result, "department");

                                empObj.loginid = GetPropertyValue<string>(result, "samaccountname");
                                // id starts as the login name and is replaced by the distinguished
                                // name whenever one is present.
                                empObj.id = empObj.loginid;
                                empObj.designation = GetPropertyValue<string>(result, "title");

                                if (!String.IsNullOrEmpty(GetPropertyValue<string>(result, "distinguishedname")))
                                {
                                    empObj.id = GetPropertyValue<string>(result, "distinguishedname");
                                }
                                empObj.managerid = GetPropertyValue<string>(result, "manager");
                                hostList.Add(empObj);
                            }
                        }
                    }
                }
            }
            return hostList;
        }
        /// <summary>
        /// Reads only the first value of an attribute, trims it and converts it with
        /// Convert.ChangeType. A missing attribute or any exception gives default(T), which is null
        /// for string, so callers treat absent and unreadable values alike.
        /// </summary>
        static T GetPropertyValue<T>(SearchResult searchResult, string propertyName)
        {
            try
            {
                if (searchResult.Properties.Contains(propertyName))
                {

                    string value = searchResult.Properties[propertyName][0].ToString().Trim();
                    return (T)Convert.ChangeType(value, typeof(T));
                }
                return default(T);
            }
            catch
            {
                return default(T);
            }
        }
        #endregion
    }
}
