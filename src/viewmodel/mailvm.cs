/*
 * Loads the SMTP settings and a registration mail template from the "mail" configuration section
 * and exposes them as change-notifying, validated properties for a settings screen. SaveCommand
 * writes them back, commits the shared database context and then raises SaveHandler with the
 * number of rows affected. SendNotifyMailToHost uses the same values to fill the template for a
 * visit and e-mail it to the visit's host. Settings are read only once, in the constructor, so a
 * later send uses whatever values this instance holds at that moment. Send failures are logged,
 * not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using nornelio.data;
using nornelio.common;
using System.Data.Objects;
using System.Net.Mail;
using System.IO;
using System.Net;




namespace nornelio.viewmodel
{
    /// <summary>
    /// Besides exposing settings, the class acts as the IDataErrorInfo source that bindings query
    /// per property, which in turn drives whether SaveCommand is enabled.
    /// </summary>
    public class mailvm : basevm, System.ComponentModel.IDataErrorInfo
    {
        /// <summary>
        /// Delegate.Combine and Delegate.Remove accept a null delegate, so the first subscriber is
        /// stored as is, and removing the last subscriber sets this back to null.
        /// </summary>
        private EventHandler<SaveEventArgs> _saveHandler;
        public event EventHandler<SaveEventArgs> SaveHandler
        {
            add
            {
                _saveHandler = (EventHandler<SaveEventArgs>)Delegate.Combine(_saveHandler, value);
            }
            remove
            {
                _saveHandler = (EventHandler<SaveEventArgs>)Delegate.Remove(_saveHandler, value);
            }
        }

        /// <summary>
        /// Created on first access of SaveCommand and reused afterwards.
        /// </summary>
        RelayCommand _saveCommand = null;

        string _smtpservername = null;
        int? _smtpport = null;
        bool _smtpEnableSSL = false;
        /// <summary>
        /// Holds true only until the constructor overwrites it from configuration.
        /// </summary>
        bool _smtpIsAuthModeWindows = true;
        string _smtpuserName = null;
        string _smtppassword = null;

        /// <summary>
        /// HTML body template containing %Name% placeholders that SendNotifyMailToHost replaces.
        /// </summary>
        string _mailtmpeRegEmp = null;

        /// <summary>
        /// Each value is assigned through its property, so PropertyChanged fires for it. The
        /// Windows-auth key is spelled "smtpisathmodewin", and Save must use that exact key too.
        /// </summary>
        public mailvm()
        {
            smtpservername = Helper.GetConfValue<string>("smtpservername", "mail");
            smtpport = Helper.GetConfValue<int?>("smtpport", "mail");
            smtpisauthmodewindows = Helper.GetConfValue<bool>("smtpisathmodewin", "mail");
            smtpusername = Helper.GetConfValue<string>("smtpusername", "mail");
            smtppassword = Helper.GetConfValue<string>("smtppassword", "mail"); 
            smtpenablessl = Helper.GetConfValue<bool>("smtpenablessl", "mail");
            mailTmplRegEmp = Helper.GetConfValue<string>("mailtmplregemp", "mail");
        }

        public string smtpservername
        {
            get { return _smtpservername; }
            set
            {
                // Returning early on an equal value keeps PropertyChanged from firing when nothing
                // changed.
                if (value == _smtpservername) return;
                _smtpservername = value;
                base.OnPropertyChanged("smtpservername");
            }
        }

        public int? smtpport
        {
            get { return _smtpport; }
            set
            {
                if (value == _smtpport) return;
                _smtpport = value;
                base.OnPropertyChanged("smtpport");
            }
        }

        public bool smtpenablessl
        {
            get { return _smtpEnableSSL; }
            set
            {
                if (value == _smtpEnableSSL) return;
                _smtpEnableSSL = value;
                base.OnPropertyChanged("smtpenablessl");
            }
        }
        public bool smtpisauthmodewindows
        {
            get { return _smtpIsAuthModeWindows; }
            set
            {
                if (value == _smtpIsAuthModeWindows) return;
                _smtpIsAuthModeWindows = value;
                base.OnPropertyChanged("smtpisauthmodewindows");
            }
        }
        public string smtpusername
        {
            get { return _smtpuserName; }
            set
            {
                if (value == _smtpuserName) return;
                _smtpuserName = value;
                base.OnPropertyChanged("smtpusername");
            }
        }

        public string smtppassword
        {
            get { return _smtppassword; }
            set
            {
                if (value == _smtppassword) return;
                _smtppassword = value;
                base.OnPropertyChanged("smtppassword");
            }
        }

        public string mailTmplRegEmp
        {
            get { return _mailtmpeRegEmp; }
            set
            {
                if (value == _mailtmpeRegEmp) return;
                _mailtmpeRegEmp = value;
                base.OnPropertyChanged("mailTmplRegEmp");
            }
        }

        /// <summary>
        /// Returning null means no object-level error; all checks are per property.
        /// </summary>
        public string Error { get { return null; } }
        /// <summary>
        /// Bindings call this for each validated property. Invalidating requery makes WPF ask the
        /// command again, so the Save button's state follows the latest validation result.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                string error = GetValidationError(columnName);
                CommandManager.InvalidateRequerySuggested();
                return error;
            }
        }

        /// <summary>
        /// Returns a localized message for the first failed rule, or null. User name and password
        /// are only required when Windows authentication is off. For example, smtpisauthmodewindows
        /// false with an empty smtpusername gives "User Name is required"; with it true, the same
        /// empty name passes.
        /// </summary>
        string GetValidationError(string propertyName)
        {
            string error = null;
            switch (propertyName)
            {
                case "smtpservername":
                    {
                        if (string.IsNullOrEmpty(this.smtpservername))
                            error = LangHelper.ToLocal("Server Name is required");
                        break;
                    }
                case "smtpport":
                    {
                        if (!this.smtpport.HasValue)
                            error = LangHelper.ToLocal("Port is required");
                        break;
                    }
                case "smtpusername":
                    {
                        if (this.smtpisauthmodewindows == false)
                            if (string.IsNullOrEmpty(this.smtpusername))
                                error = LangHelper.ToLocal("User Name is required");
                        break;
                    }
                case "smtppassword":
                    {
                        if (this.smtpisauthmodewindows == false)
                            if (string.IsNullOrEmpty(this.smtppassword))
                                error = LangHelper.ToLocal("Password is required");
                        break;
                    }
            }
            return error;
        }

        /// <summary>
        /// Only these four names are checked by CanSave. The SSL flag and the template have no
        /// rule.
        /// </summary>
        string[] _propertyToValidate
        {
            get
            {
                return new string[] { "smtpservername","smtpport","smtpusername","smtppassword"};
            }
        }

        /// <summary>
        /// Reuses the same rules as the indexer, so a value flagged on screen also blocks saving.
        /// </summary>
        bool CanSave
        {
            get
            {
                foreach (var p in _propertyToValidate)
                {
                    // Is the specified column invalid?
                    if (GetValidationError(p) != null)
                        return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Writes the backing fields under the same keys the constructor reads, then commits the
        /// context. The event fires only after SaveChanges returns, and only if someone has
        /// subscribed.
        /// </summary>
        void Save()
        {

            Helper.SetConfValue<string>("smtpservername", "mail", this._smtpservername);
            Helper.SetConfValue<int?>("smtpport", "mail", this._smtpport);
            Helper.SetConfValue<string>("smtpusername", "mail", this._smtpuserName);
            Helper.SetConfValue<string>("smtppassword", "mail", this._smtppassword);
            Helper.SetConfValue<bool>("smtpenablessl", "mail", this._smtpEnableSSL);
            Helper.SetConfValue<bool>("smtpisathmodewin", "mail", this._smtpIsAuthModeWindows);
            Helper.SetConfValue<string>("mailtmplregemp", "mail", this._mailtmpeRegEmp);

            // AcceptAllChangesAfterSave resets the tracked entities to unchanged after the commit.
            // The returned count is what the event reports.
            int NoOfRowsAffected = Helper.DBContext.SaveChanges(SaveOptions.AcceptAllChangesAfterSave);

            if (_saveHandler != null)
            {
                _saveHandler(this, new SaveEventArgs()
                {
                    IsSaved = true,
                    Title = LangHelper.ToLocal("Mail Server Settings"),
                    Message = LangHelper.ToLocal("Mail Server Settings Updated Successfully"),
                    NoOfRowsAffected = NoOfRowsAffected
                });
            }
        }

        public ICommand SaveCommand
        {
            get
            {
                // The execute delegate ignores its parameter. CanSave is re-evaluated whenever WPF
                // requeries, which the indexer triggers.
                return _saveCommand ??
                    (_saveCommand = new RelayCommand(param => Save(), param => CanSave));
            }
        }

        #region Notification Mail

        /// <summary>
        /// Returns after a debug log when no server name is set. Only notifyType "mailtmplregemp"
        /// builds a body. Every exception inside, including lookup, formatting and SMTP errors, is
        /// caught at the end.
        /// </summary>
        public void SendNotifyMailToHost(visit visit, string notifyType)
        {
            try
            {
                if (string.IsNullOrEmpty(smtpservername))
                {
                    Logger.LogDebug("SMTP Server Not Configured");
                    return;
                }


                // The host is found by the visit's hostoid, and the sender details come from the
                // user stored as "LoggedInUser".
                var host = Helper.DBContext.hosts.Where(x => x.oid == visit.hostoid).FirstOrDefault();
                var op = Cons.GetValue<nornelio.data.host>("LoggedInUser");


                string html = null;
                AlternateView av = null;

                switch (notifyType)
                {
                    case "mailtmplregemp":
                        {

                            // Every visitor, host and operator value is HTML-encoded before
                            // insertion, so text such as "<b>" appears literally rather than as
                            // markup. Start and end use .Value, so both dates must be set, and
                            // they are shown in local time with the default format. The photo
                            // placeholder becomes an image that refers to content id vphoto.
                            html = this.mailTmplRegEmp
                                .Replace("%VisitorGivenName%", WebUtility.HtmlEncode(visit.givenname))
                                .Replace("%VisitorLastName%", WebUtility.HtmlEncode(visit.lastname))
                                .Replace("%VisitorCompany%", WebUtility.HtmlEncode(visit.company))
                                .Replace("%VisitorMobile%", WebUtility.HtmlEncode(visit.mobile))
                                .Replace("%VisitorEmail%", WebUtility.HtmlEncode(visit.emailid))
                                .Replace("%VisitorWebsite%", WebUtility.HtmlEncode(visit.website))
                                .Replace("%Purpose%", WebUtility.HtmlEncode(visit.meetingpurpose))
                                .Replace("%HostGivenName%", WebUtility.HtmlEncode(host.givenname))
                                .Replace("%HostLastName%", WebUtility.HtmlEncode(host.lastname))
                                .Replace("%OperatorGivenName%", WebUtility.HtmlEncode(op.givenname))
                                .Replace("%OperatorLastName%", WebUtility.HtmlEncode(op.lastname))
                                .Replace("%OperatorPhone%", WebUtility.HtmlEncode(op.phone))
                                .Replace("%StartTime%", WebUtility.HtmlEncode(visit.startdate.Value.ToLocalTime().ToString()))
                                .Replace("%EndTime%", WebUtility.HtmlEncode(visit.expirydate.Value.ToLocalTime().ToString()))
                                .Replace("%VisitorPhoto%", "<img src='cid:vphoto' height='250' width='250'>");

                            // The HTML body becomes an alternate view so that an embedded image
                            // can be attached to it. A null encoding argument leaves the choice of
                            // encoding to the framework.
                            av = AlternateView
                               .CreateAlternateViewFromString(html, null, "text/html");

                            // The photo bytes become a linked resource whose ContentId matches the
                            // "cid:vphoto" reference in the image tag. Without a photo, that image
                            // tag has nothing to resolve to.
                            if (visit.photo != null)
                            {
                                MemoryStream stream = new MemoryStream(visit.photo);
                                LinkedResource theEmailImage = new LinkedResource(stream);
                                theEmailImage.ContentId = "vphoto";
                                av.LinkedResources.Add(theEmailImage);
                            }
                            break;
                        }
                }


                // The port is set only when one is configured, otherwise SmtpClient keeps its
                // default. Authentication uses either the configured user name and password or the
                // process's default credentials.
                SmtpClient smtp = new SmtpClient(smtpservername);

                if (smtpport != null)
                    smtp.Port = smtpport.Value;

                if (smtpisauthmodewindows == false)
                    smtp.Credentials = new NetworkCredential(smtpusername, smtppassword);
                else
                    smtp.UseDefaultCredentials = true;

                // The SSL flag is applied as configured, whichever authentication mode is used.
                smtp.EnableSsl = smtpenablessl;

                MailMessage mail = new MailMessage();

                // The sender is the logged-in operator, or the company's e-mail when the operator
                // has none (the local login), and the recipient is the visit's host.
                mail.From = new MailAddress(string.IsNullOrEmpty(op.emailid) ? Helper.GetConfValue<string>("companymailid", "ci") : op.emailid);
                // The host's e-mail address becomes the single recipient.
                mail.To.Add(host.emailid);

                // For example, given name "Ann", last name "Lee" and company "Acme" give "Ann Lee
                // from Acme requested to meet you".
                mail.Subject = string.Format("{0} {1} from {2} requested to meet you",
                    visit.givenname, visit.lastname, visit.company
                    );

                // The alternate view carries the HTML body and its linked photo.
                mail.AlternateViews.Add(av);

                mail.IsBodyHtml = true;

                // Send is synchronous, so the calling thread waits for the SMTP exchange.
                smtp.Send(mail);
                // Disposing the message also disposes its views, the photo resource and its stream.
                mail.Dispose();
                // Not reached if Send throws; control then goes straight to the catch.
                smtp.Dispose();

            }
            catch (Exception ex)
            {
                // The error is only logged; the caller gets no sign that the mail was not sent.
                Logger.LogError(ex);
            }
        }

        #endregion
    }
}
