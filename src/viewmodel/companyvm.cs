/*
 * Edits the company details. The constructor reads the name, address, website, telephone, mail id
 * and logo through Helper.GetConfValue under the "ci" key, and bound properties change them in
 * memory. Save writes all six back with Helper.SetConfValue, commits Helper.DBContext and reports
 * the result through SaveHandler. Only the company name is validated, and the save command stays
 * disabled while it is empty.
 */
using System;
using System.Linq.Expressions;
using System.Windows.Input;
using nornelio.common;
using nornelio.data;
using System.ComponentModel;
using System.Data.Objects;

namespace nornelio.viewmodel
{
    public class companyvm : basevm,IDataErrorInfo
    {
        #region Declaration

        #region Events
        public event EventHandler<SaveEventArgs> SaveHandler;
        #endregion Events

        #region Member Variables

        private RelayCommand _saveCommand;
        private string _companyname;
        private string _companyaddress;
        private string _companywebsite;
        private string _companytelephone;
        private string _companymailid;
        private byte[] _companylogo;
        #endregion

        #region Public Members
        
        #endregion Public Members

        #endregion Declaration

        #region Constructor

        public companyvm()
        {
            // The fields are assigned directly, bypassing the setters, so loading raises no change
            // notifications.
            _companyname = Helper.GetConfValue<string>("companyname", "ci");
            _companyaddress =Helper.GetConfValue<string>("companyaddress", "ci");
            _companywebsite = Helper.GetConfValue<string>("companywebsite", "ci");
            _companytelephone = Helper.GetConfValue<string>("companytelephone", "ci");
            _companymailid = Helper.GetConfValue<string>("companymailid", "ci");
            _companylogo = Helper.GetConfValue<byte[]>("companylogo", "ci");
        }

        #endregion Constructor

        #region Public Properties

        public string companyname
        {
            get { return _companyname; }
            set
            {
                if (value == _companyname)
                    return;
                else
                {
                    _companyname = value;
                    OnPropertyChanged("companyname");
                }
            }
        }
        public string companyaddress
        {
            get { return _companyaddress; }
            set
            {
                if (value == _companyaddress)
                    return;
                else
                {
                    _companyaddress = value;
                    OnPropertyChanged("companyaddress");
                }
            }
        }
        public string companywebsite
        {
            get { return _companywebsite; }
            set
            {
                if (value == _companywebsite)
                    return;
                else
                {
                    _companywebsite = value;
                    OnPropertyChanged("companywebsite");
                }
            }
        }
        public string companytelephone
        {
            get { return _companytelephone; }
            set
            {
                if (value == _companytelephone)
                    return;
                else
                {
                    _companytelephone = value;
                    OnPropertyChanged("companytelephone");
                }
            }
        }
        public string companymailid
        {
            get { return _companymailid; }
            set
            {
                if (value == _companymailid)
                    return;
                else
                {
                    _companymailid = value;
                    OnPropertyChanged("companymailid");
                }
            }
        }
        public byte[] companylogo
        {
            get { return _companylogo; }
            set
            {
                // For a byte array, == compares references: a new array with identical bytes
                // counts as a change, while bytes edited inside the same array raise no
                // notification.
                if (value == _companylogo)
                    return;
                else
                {
                    _companylogo = value;
                    OnPropertyChanged("companylogo");

                }
            }
        }
        #endregion Public Properties

        #region IDataErrorInfo Members

        public string Error
        {
            get { return null; }
        }

        /// <summary>
        /// WPF queries this for each bound field; the call to InvalidateRequerySuggested makes
        /// commands re-query CanExecute, so the save button follows the name field.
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
        /// Only companyname has a rule; any other name returns null and never blocks saving.
        /// </summary>
        private string GetValidationError(string propertyName)
        {

            string error = null;

            switch (propertyName)
            {
                case "companyname":
                    if (string.IsNullOrEmpty(companyname))
                        error = LangHelper.ToLocal("Company Name is required");
                    break;
            }

            return error;
        }

        #endregion
        
        #region Private Properties
        /// <summary>
        /// A new array on each read lists the fields CanSave checks; a name added here also needs a
        /// case in GetValidationError, or it never fails.
        /// </summary>
        private string[] _propertyToValidate
        {
            get
            {
                return new String[]
                {
                    "companyname"
                };
            }
        }
        #endregion Private Properties

        #region Methods

        /// <summary>
        /// All six values are written back whether or not they changed, before a single SaveChanges
        /// commits them.
        /// </summary>
        private void Save()
        {
            Helper.SetConfValue<string>("companyname", "ci", _companyname);
            Helper.SetConfValue<string>("companyaddress", "ci", _companyaddress);
            Helper.SetConfValue<string>("companywebsite", "ci", _companywebsite);
            Helper.SetConfValue<string>("companytelephone", "ci", _companytelephone);
            Helper.SetConfValue<string>("companymailid", "ci", _companymailid);
            Helper.SetConfValue<byte[]>("companylogo", "ci", _companylogo);

            // If SaveChanges throws, the exception leaves Save and no event is raised.
            int noofRowsAffected = Helper.DBContext.SaveChanges(SaveOptions.AcceptAllChangesAfterSave);
            // IsSaved is reported true whatever count SaveChanges returns; the count goes along in
            // NoOfRowsAffected.
            if (SaveHandler != null)
                SaveHandler(this, new SaveEventArgs() { IsSaved = true, Title = LangHelper.ToLocal("Company Info"), Message = LangHelper.ToLocal("Company Information Updated Successfully"), NoOfRowsAffected = noofRowsAffected });
        }
        
        #endregion Methods

        #region Commands

        /// <summary>
        /// Walks _propertyToValidate and returns false at the first field with an error, so an
        /// empty company name disables saving.
        /// </summary>
        private bool CanSave
        {
            get
            {
                foreach (var columnName in _propertyToValidate)
                {
                    if (this.GetValidationError(columnName) != null)
                    return false;
                }
                return true;
            }
        }
        
        /// <summary>
        /// Created once on first access; later reads return the same command.
        /// </summary>
        public ICommand SaveCommand
        {
            get
            {

                if (_saveCommand == null)
                {
                    _saveCommand = new RelayCommand((param) => this.Save(),
                                                         (param) => this.CanSave);

                }
                return _saveCommand;
            }
        }
        #endregion Commands
    }
}
