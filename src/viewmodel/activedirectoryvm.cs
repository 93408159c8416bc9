/*
 * Edits the Active Directory import settings kept in the "ad" configuration section and imports
 * directory users as host records. The constructor loads the settings and the last sync time, the
 * bound properties raise change notifications, and the IDataErrorInfo indexer validates them for
 * the view. Both commands are enabled only while the four checked fields pass validation. Apply
 * writes the settings back and saves the shared DBContext. ApplyAndImport runs Apply first, then
 * fetches users created since the stored sync time, inserts them, and moves that time forward only
 * when at least one user was imported.
 */
using nornelio.common;
using nornelio.data;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Data.SqlClient;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace nornelio.viewmodel
{
    public class activedirectoryvm: basevm, IDataErrorInfo
    {
        /// <summary>
        /// Raised after Apply and after an import that found users, carrying the affected row count
        /// and a localized message; each raise first checks for null so it is skipped when nothing
        /// subscribes.
        /// </summary>
        public event EventHandler<SaveEventArgs> SaveHandler;

        /// <summary>
        /// Reads every setting from the "ad" section; the sync time is nullable and is passed
        /// unchanged to the directory query.
        /// </summary>
        public activedirectoryvm()
        {
            _domain = Helper.GetConfValue<string>("domainname", "ad");
            _container = Helper.GetConfValue<string>("container", "ad");
            _username = Helper.GetConfValue<string>("username", "ad");
            _password = Helper.GetConfValue<string>("password", "ad");
            _lastsyncdatetime = Helper.GetConfValue<DateTime?>("lastsyncdatetime", "ad");
            _winauth = Helper.GetConfValue<bool>("winauth", "ad");
        }

        #region Properties
        private string _domain;
        public string domainname
        {
            get
            {
                return _domain;
            }
            set
            {
                // Assigning and notifying only on a real change keeps the view from re-validating
                // and re-querying the commands on identical values.
                if (value != _domain)
                {
                    _domain = value;
                    OnPropertyChanged("domainname");
                }
            }
        }

        private string _container;
        public string container
        {
            get
            {
                return _container;
            }
            set
            {
                if (value != _container)
                {
                    _container = value;
                    OnPropertyChanged("container");
                }
            }
        }

        private bool _winauth;
        /// <summary>
        /// When true, validation no longer requires username and password, but both are still saved
        /// and passed to the directory query.
        /// </summary>
        public bool iswinathentication
        {
            get
            {
                return _winauth;
            }
            set
            {
                if (value != _winauth)
                {
                    _winauth = value;
                    OnPropertyChanged("iswinathentication");
                }
            }
        }

        private string _username;
        public string username
        {
            get
            {
                return _username;
            }
            set
            {
                if (value != _username)
                {
                    _username = value;
                    OnPropertyChanged("username");
                }
            }
        }

        private string _password;
        public string password
        {
            get
            {
                return _password;
            }
            set
            {
                if (value != _password)
                {
                    _password = value;
                    OnPropertyChanged("password");
                }
            }
        }

        /// <summary>
        /// Sync watermark with no public property; only ApplyAndImport changes it, and only after
        /// an import that found users.
        /// </summary>
        private DateTime? _lastsyncdatetime;
        #endregion

        #region Commands
        /// <summary>
        /// Returns false at the first field that has a validation error. For example, with Windows
        /// authentication on, domain "x", container "y" and an empty username, every check passes
        /// and this returns true.
        /// </summary>
        bool CanApply
        {
            get
            {
                string[] list = new string[] { "domainname", "container", "username", "password" };
                foreach (String column in list)
                {
                    if (this.GetValidationError(column) != null)
                    {
                        return false;
                    }
                }
                return true;
            }
        }
        private void Apply()
        {
            Helper.SetConfValue<string>("domainname", "ad", _domain);
            Helper.SetConfValue<string>("container", "ad", _container);
            Helper.SetConfValue<bool>("winauth", "ad", _winauth);
            Helper.SetConfValue<string>("username", "ad", _username);
            Helper.SetConfValue<string>("password", "ad", _password);

            // AcceptAllChangesAfterSave resets the context's tracked changes after the save, so
            // later SaveChanges calls do not send these changes again; the returned count goes
            // into the event.
            int noofrowsaffected = Helper.DBContext.SaveChanges(SaveOptions.AcceptAllChangesAfterSave);
            if (SaveHandler != null) SaveHandler(this, new SaveEventArgs() { IsSaved = true, NoOfRowsAffected = noofrowsaffected, Title = LangHelper.ToLocal("Host Import"), Message = string.Format(LangHelper.ToLocal("Successfully Update {0} records"), noofrowsaffected) });
        }
        private void ApplyAndImport()
        {
            // Runs first so the settings used for the query are stored before it starts; if the
            // directory query then fails, those settings remain saved.
            Apply();
            // The start time is taken in UTC, as the directory gives whencreated, and before querying
            // it, so users added while the import runs fall after the stored watermark and are
            // found again on the next sync.
            DateTime syncstart = DateTime.UtcNow;
            List<host> hosts = ActiveDirectory.GetNewlyAddedUsers(domainname, container, username, password, _lastsyncdatetime);
            if (hosts.Count > 0)
            {
                // Each imported user gets a new oid, the logged-in user as creator, source "ad",
                // status "A", and a default photo when it has none.
                for (int i = 0; i < hosts.Count; i++)
                {
                    host h = hosts[i];
                    h.createdat = DateTime.Now;
                    h.createdbyoid = Cons.GetValue<host>("LoggedInUser").oid;
                    h.oid = Guid.NewGuid();
                    h.source = "ad";
                    h.status = "A";
                    if (h.photo == null)
                        h.photo = Helper.GetResourceValue<byte[]>("blank_face");
                    Helper.DBContext.AddTohosts(h);
                    // Saves at indexes 0, 200, 400 and so on; with 450 hosts, index 0 is saved
                    // alone, then 1 to 200, then 201 to 400, and the save after the loop writes
                    // 401 to 449.
                    if (i % 200 == 0)
                        Helper.DBContext.SaveChanges(SaveOptions.AcceptAllChangesAfterSave);
                }
                Helper.DBContext.SaveChanges(SaveOptions.AcceptAllChangesAfterSave);
                if (SaveHandler != null) SaveHandler(this, new SaveEventArgs() { IsSaved = true, NoOfRowsAffected = hosts.Count, Title = "Host Import", Message = string.Format(LangHelper.ToLocal("Successfully imported {0} hosts"), hosts.Count) });
                // Reached only when hosts were found, so an empty result leaves the watermark as
                // it was and the next import queries from the same point.
                _lastsyncdatetime = syncstart;
                Helper.SetConfValue<DateTime?>("lastsyncdatetime", "ad", _lastsyncdatetime);
                // A separate save is needed because the watermark was written after the hosts were
                // saved.
                Helper.DBContext.SaveChanges(SaveOptions.AcceptAllChangesAfterSave);
            }
        }

        private RelayCommand _applyCommand;
        public ICommand ApplyCommand
        {
            get
            {
                // Created on first access and then reused; both commands use the same CanApply
                // check.
                if (_applyCommand == null)
                {
                    _applyCommand = new RelayCommand(
                        param => { Apply(); },
                        param => { return CanApply; }
                    );
                }
                return _applyCommand;
            }
        }

        private RelayCommand _applyandImportCommand;
        public ICommand ApplyAndImportCommand
        {
            get
            {
                if (_applyandImportCommand == null)
                {
                    _applyandImportCommand = new RelayCommand(
                        param => { ApplyAndImport(); },
                        param => { return CanApply; }
                    );
                }
                return _applyandImportCommand;
            }
        }
        #endregion

        #region for Validation

        /// <summary>
        /// Always null, so the view shows only the per-property messages from the indexer.
        /// </summary>
        public string Error
        {
            get { return null; }
        }


        /// <summary>
        /// WPF calls this for each bound property. InvalidateRequerySuggested then makes the
        /// CommandManager re-run CanExecute, so both commands enable or disable as fields change.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                String result = this.GetValidationError(columnName);
                CommandManager.InvalidateRequerySuggested();

                return result;
            }
        }

        /// <summary>
        /// Returns null for a valid value or for any property name not listed, and a localized
        /// message otherwise.
        /// </summary>
        private string GetValidationError(String propertyName)
        {
            String error = null;

            switch (propertyName)
            {
                case "domainname":
                    if (String.IsNullOrEmpty(this.domainname)) error = LangHelper.ToLocal("Domain Name is required");
                    break;

                case "container":
                    if (String.IsNullOrEmpty(this.container)) error = LangHelper.ToLocal("Container is required");
                    break;

                case "username":
                    // Required only without Windows authentication, so switching that flag alone
                    // can change whether the commands are enabled.
                    if (!iswinathentication && String.IsNullOrEmpty(this.username)) error = LangHelper.ToLocal("User Name is required");
                    break;

                case "password":
                    if (!iswinathentication && String.IsNullOrEmpty(this.password)) error = LangHelper.ToLocal("Password is required");
                    break;
            }
            return error;
        }
        #endregion
    }
}
