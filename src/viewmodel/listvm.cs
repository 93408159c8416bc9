using System;
using nornelio.common;
using System.Windows.Input;
using System.ComponentModel;

using nornelio.data;

namespace nornelio.viewmodel
{
    /// <summary>
    /// View model for adding or editing one lookup-list item (a type such as "Building" and one of
    /// its values). Setters write straight through to the wrapped entity, and Save sets the audit
    /// fields and persists.
    /// </summary>
    public class listvm : basevm, IDataErrorInfo
    {

        #region Members
        public list _list;
        #endregion

        #region Constructor

        /// <summary>
        /// Wraps an existing entity. Its oid is not empty, so Save treats the record as an update.
        /// </summary>
        public listvm(list list)
        {
            _list = list;
        }

        /// <summary>
        /// A new entity has an empty oid, which is what makes Save insert it.
        /// </summary>
        public listvm()
        {
            _list = new list();
        }

        #endregion

        #region Command Properties

        RelayCommand _saveCommand;
        public ICommand SaveCommand
        {
            get
            {
                if (_saveCommand == null)
                {
                    _saveCommand = new RelayCommand(
                        param => this.Save(), param => this.CanSave);
                }
                return _saveCommand;
            }
        }
        #endregion

        #region Events
        public event EventHandler<SaveEventArgs> SaveHandler;
        #endregion

        #region Public Properties

        public Guid oid
        {
            get
            {
                return _list.oid;
            }
            set
            {
                if (value == _list.oid)
                {
                    return;
                }

                _list.oid = value;

                base.OnPropertyChanged("oid");
            }
        }
        [Excel("Type")]
        public string type
        {
            get
            {
                return _list.type;
            }
            set
            {
                if (value == _list.type)
                {
                    return;
                }

                _list.type = value;

                base.OnPropertyChanged("type");
            }
        }
        [Excel("Value")]
        public string value
        {
            get
            {
                return _list.value;
            }
            set
            {
                if (value == _list.value)
                {
                    return;
                }

                _list.value = value;

                base.OnPropertyChanged("value");
            }
        }
        #endregion

        #region Private Methods

        private string[] _propertyToValidate
        {
            get
            {
                return new string[] { "type", "value" };
            }
        }

        /// <summary>
        /// Save stays disabled while the item has no type or no value.
        /// </summary>
        private bool CanSave
        {
            get
            {
                foreach (string property in _propertyToValidate)
                {
                    if (GetValidationError(property) != null)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// An empty oid marks an item that has never been stored: it is added with status "A".
        /// An existing item is already tracked, so SaveChanges alone writes its edits.
        /// </summary>
        private void Save()
        {
            if (this.oid == Guid.Empty)
            {
                this._list.createdat = DateTime.Now;
                this._list.createdbyoid = Cons.GetValue<host>("LoggedInUser").oid;
                this._list.status = "A";
                this._list.oid = Guid.NewGuid();

                Helper.DBContext.AddTolists(_list);
                int result = Helper.DBContext.SaveChanges();
                if (result > 0 && SaveHandler != null)
                {
                    SaveHandler(this, new SaveEventArgs {
                                IsSaved = true,
                                Title = LangHelper.ToLocal("List"),
                                Message = LangHelper.ToLocal("List Item Added Successfully")
                    });
                }
            }
            else
            {
                _list.modifiedat = DateTime.Now;
                _list.modifiedbyoid = Cons.GetValue<host>("LoggedInUser").oid;
                int result = Helper.DBContext.SaveChanges();
                if (result > 0 && SaveHandler != null)
                {
                    SaveHandler(this, new SaveEventArgs {
                                IsSaved = true,
                                Title = LangHelper.ToLocal("List"),
                                Message = LangHelper.ToLocal("List Item Updated Successfully")
                    });
                }
            }
        }

        /// <summary>
        /// Returns null when the field passes, or a localized message when it fails. Type and
        /// value are always required.
        /// </summary>
        string GetValidationError(string propertyName)
        {
            string error = null;
            switch (propertyName)
            {
                case "type":
                    if (string.IsNullOrEmpty(this.type))
                    {
                        error = LangHelper.ToLocal("List Type is required");
                    }
                    break;
                case "value":
                    if (string.IsNullOrEmpty(this.value))
                    {
                        error = LangHelper.ToLocal("Value is required");
                    }
                    break;
            }
            return error;
        }
        #endregion

        #region IDataErrorInfo Members

        public string Error
        {
            get { return null; }
        }

        public string this[string columnName]
        {
            get
            {
                string result = GetValidationError(columnName);
                // Re-querying commands makes the Save button follow the latest validation result.
                CommandManager.InvalidateRequerySuggested();
                return result;
            }
        }

        #endregion
    }
}
