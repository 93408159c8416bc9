/*
 * Checks a login name and password against the hosts table and reports the outcome through
 * LoginHandler. A host whose source is "lf" is checked against its stored, encrypted password. A
 * host whose source is "ad" is checked with ActiveDirectory, using the domainname and container
 * values from the "ad" configuration. On success the host is stored under "LoggedInUser" before
 * the handler runs. Through IDataErrorInfo, a missing username or password shows as an error and
 * keeps LoginCommand disabled.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using nornelio.common;
using nornelio.data;

namespace nornelio.viewmodel
{
    public class loginvm : basevm, IDataErrorInfo
    {
        public event EventHandler<LoginCompletedEventArgs> LoginHandler;

        #region Properties

        public string username
        {
            get { return _userName; }
            set
            {
                if (value == _userName)
                {
                    return;
                }

                _userName = value;

                OnPropertyChanged("username");
            }
        }

        public string password
        {
            get { return _password; }
            set
            {
                if (value == _password)
                {
                    return;
                }

                _password = value;

                OnPropertyChanged("password");
            }
        }

        #endregion

        /// <summary>
        /// Loads user information
        /// </summary>
        public void Authenticate()
        {
            bool isValid = false;
            // FirstOrDefault gives null when no host has this loginid, and that ends in the
            // failure branch.
            host user = Helper.DBContext.hosts.Where(emp => emp.loginid == username).FirstOrDefault();

            // The stored password is decrypted and compared with the typed one, with case
            // counting. Any source other than "lf" or "ad" can never succeed.
            if (user != null && user.source == "lf")
            {
                if (String.Compare(password, StringEncryptor.Decrypt(user.password), false) == 0)
                {
                    isValid = true;
                }
            }
            else if (user != null && user.source == "ad" && ActiveDirectory.ValidateCredentials(Helper.GetConfValue<string>("domainname", "ad"), Helper.GetConfValue<string>("container", "ad"), user.loginid, password))
            {
                // Here the password is never compared locally; only ActiveDirectory's answer
                // counts.
                isValid = true;
            }

            if (isValid == true)
            {
                // Stored before the handler is raised, so a subscriber can already read the
                // logged-in host.
                Cons.SetValue("LoggedInUser", user);
                if (LoginHandler != null)
                {
                    // The sender is null rather than this view model, and no Title or Message is
                    // set on success.
                    LoginHandler(null, new LoginCompletedEventArgs
                    {
                        IsValidCredential = isValid
                    }); ;
                }
            }
            else
            {
                // One message covers every failure: an unknown login, an unknown source, or a
                // wrong password.
                if (LoginHandler != null)
                {
                    LoginHandler(null, new LoginCompletedEventArgs
                    {
                        IsValidCredential = isValid,
                        Title = LangHelper.ToLocal("Login Failed"),
                        Message = LangHelper.ToLocal("Invalid User Name or Password")
                    });
                }
            }
        }

        private bool CanAuthenticate
        {
            get
            {
                // The same names the indexer validates. A property missing here would not block
                // the command.
                string[] lst = { "username", "password" };

                for (int i = 0; i < lst.Length; i++)
                {
                    if (GetValidationError(lst[i]) != null)
                    {
                        return false;
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// Returns null when the value is valid. Any name not in the switch also gives null.
        /// </summary>
        private string GetValidationError(String propertyName)
        {
            string error = null;

            switch (propertyName)
            {
                case "username":
                    if (string.IsNullOrEmpty(username)) error = LangHelper.ToLocal("User Name is required");
                    break;

                case "password":
                    if (string.IsNullOrEmpty(password)) error = LangHelper.ToLocal("Password is required");
                    break;

            }

            return error;
        }

        #region Commands

        #region Authenticate Command

        public ICommand LoginCommand
        {
            get
            {
                // CanAuthenticate is checked each time WPF requeries, so the command is enabled
                // only when both fields are filled.
                return _logonCommand ??
                       (_logonCommand = new RelayCommand(param => Authenticate(), param => CanAuthenticate));
            }
        }

        #endregion Authenticate Command

        #endregion Commands

        #region IDataErrorInfo

        public string Error
        {
            get
            {
                // Always null, so no error is reported for the object as a whole.
                return null;
            }
        }

        public string this[string columnName]
        {
            get
            {
                string error = GetValidationError(columnName);
                // Validation runs as the user types, and this makes WPF ask LoginCommand's
                // CanExecute again straight away.
                CommandManager.InvalidateRequerySuggested();
                return error;
            }
        }

        #endregion  IDataErrorInfo

        #region Fields

        private RelayCommand _logonCommand;
        private string _userName;
        private string _password;

        #endregion
    }
}
