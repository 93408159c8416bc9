/*
 * Changes the password of the host record whose loginid matches the given user name. The record is
 * looked up once in Helper.DBContext at construction. The dialog pushes both password box values
 * into the two properties, and validation checks them against each other and against the decrypted
 * stored password. The command writes the encrypted new password and saves the context, raising
 * ChangePasswordHandler only when rows were written.
 */
using System;
using System.Linq;
using nornelio.common;
using nornelio.data;
using System.Windows.Input;
using System.Data.Objects;
using System.ComponentModel;

namespace nornelio.viewmodel
{
    public class changepasswordvm : basevm, IDataErrorInfo
    {
        #region Declaration

        #region Events
        public event EventHandler<SaveEventArgs> ChangePasswordHandler;
        #endregion Events
        #region Member Variables
        
        private RelayCommand _changepasswordCommand;
        private string _username;
        private host _host;
        private string _newpassword;
        private string _confirmpassword;
        #endregion

        #region Public Members

        #endregion Public Members

        #endregion Declaration

        #region Constructor

        public changepasswordvm(string username)
        {
            this._username = username;
            // FirstOrDefault yields null when no loginid matches; validation and saving both read
            // _host.password, so the user name must belong to an existing host.
            _host = Helper.DBContext.hosts.Where(emp => emp.loginid == _username).FirstOrDefault();
        }

        #endregion Constructor

        #region Public Properties
        
        public string newpassword
        {
            get { return _newpassword; }
            set
            {
                if (value == _newpassword)
                    return;
                else
                {
                    _newpassword = value;
                    OnPropertyChanged("newpassword");
                }
            }
        }
        public string confirmpassword
        {
            get { return _confirmpassword; }
            set
            {
                if (value == _confirmpassword)
                    return;
                else
                {
                    _confirmpassword = value;
                    OnPropertyChanged("confirmpassword");
                }
            }
        }
        
        #endregion Public Properties
        #region Methods
        public void ChangePassword()
        {
            // Only the tracked entity changes here; nothing is stored until SaveChanges below.
            _host.password = StringEncryptor.Encrypt(newpassword);
            // SaveChanges writes every pending change tracked by Helper.DBContext, not only this
            // host, and returns the number of objects written.
            int noofrows = Helper.DBContext.SaveChanges(SaveOptions.AcceptAllChangesAfterSave);
            // When nothing was written no event is raised, so the dialog stays open without a
            // message.
            if (noofrows > 0)
            {
                if (ChangePasswordHandler != null)
                    ChangePasswordHandler(this, new SaveEventArgs() { IsSaved = true });
            }
        }

        /// <summary>
        /// Both fields must pass before the command can run; the first failure returns false.
        /// </summary>
        private bool CanChangePassword
        {
            get
            {
                foreach (var columnName in new String[]
                                               {
                                                   "newpassword",
                                                   "confirmpassword"
                                               })
                {
                    if (this.GetValidationError(columnName) != null)
                        return false;
                }
                return true;
            }
        }

        private string GetValidationError(string propertyName)
        {

            string error = null;

            switch (propertyName)
            {
               // Each later check overwrites the earlier message. For example, new "abc", stored
               // "abc", confirm "abd": the same-as-old error is set first, then replaced by the
               // mismatch error.
               case "newpassword":
                    if (string.IsNullOrEmpty(newpassword))
                        error = LangHelper.ToLocal("New Password is required");
                    else if(newpassword==StringEncryptor.Decrypt(_host.password))
                        error = LangHelper.ToLocal("New Password can not be same as old password");
                    if (!string.IsNullOrEmpty(newpassword) && newpassword != confirmpassword)
                        error = LangHelper.ToLocal("New Password and Confirm Password are not same");
                    break;

                // An empty confirm value only reports required; a non-empty one must equal
                // newpassword exactly.
                case "confirmpassword":
                    if (string.IsNullOrEmpty(confirmpassword))
                        error = LangHelper.ToLocal("Confirm Password is required");
                    else if (newpassword != confirmpassword)
                        error = LangHelper.ToLocal("New Password and Confirm Password are not same");                    
                        break;
            }

            return error;
        }

        #endregion Methods
        #region Commands
        
        public ICommand ChangePasswordCommand
        {
            get
            {

                if (_changepasswordCommand == null)
                {
                    _changepasswordCommand = new RelayCommand((param) => this.ChangePassword(),
                                                         (param) => this.CanChangePassword);

                }
                return _changepasswordCommand;
            }
        }
        #endregion Commands
        #region IDataErrorInfo Members

        public string Error
        {
            get { return null; }
        }

        public string this[string columnName]
        {
            get
            {
                string error = GetValidationError(columnName);

                // Each validation query also prompts commands to re-query CanExecute, so the
                // change button follows the input as the user types.
                CommandManager.InvalidateRequerySuggested();
                return error;
            }
        }

        #endregion
    }
}
