/*
 * Shows and saves the active field definitions for the Visit and Host tables. The constructor
 * loads both lists from the shared Helper.DBContext and puts each displayname into the local
 * language for the grid. It also keeps that translation from being marked as a pending change,
 * while any changes already pending stay pending. SaveCommand writes every pending change in the
 * context and reports the row count through SaveHandler.
 */
using System;
using System.Data.Objects;
using System.Linq;
using System.Windows.Input;
using nornelio.common;
using nornelio.data;

namespace nornelio.viewmodel
{
    public class fieldvm : basevm
    {
        public event EventHandler<SaveEventArgs> SaveHandler;

        public fieldvm()
        {
            // Only rows with status "A" are taken. ToArray runs the query once, so the same
            // tracked entities back the grid and are the ones SaveChanges later writes.
            this.fdvisitlist = Helper.DBContext.fields.Where(fd => fd.tablename == "Visit" && fd.status == "A")
                                                  .ToArray();
            foreach (field fd in fdvisitlist)
            {
                // GetObjectStateEntry throws if fd is not tracked by this same context.
                ObjectStateEntry entry = Helper.DBContext.ObjectStateManager.GetObjectStateEntry(fd);
                // Taken before AcceptChanges, which clears the modified flags this array
                // remembers.
                string[] edited = entry.GetModifiedProperties().ToArray();
                fd.displayname = LangHelper.ToLocal(fd.displayname);
                // The translation is for the grid only, so it is not stored; edits made before it
                // stay pending.
                entry.AcceptChanges();
                // Example: if status was edited earlier, edited holds "status". AcceptChanges
                // marks the entry unchanged, and this call flags status as modified again, but not
                // the translated displayname.
                Array.ForEach(edited, entry.SetModifiedProperty);
            }

            // Same steps as the Visit list, for the active Host rows.
            fdhostlist = Helper.DBContext.fields.Where(fd => fd.tablename == "Host" && fd.status == "A")
                                                      .ToArray();
            foreach (field fd in fdhostlist)
            {
                ObjectStateEntry entry = Helper.DBContext.ObjectStateManager.GetObjectStateEntry(fd);
                string[] edited = entry.GetModifiedProperties().ToArray();
                fd.displayname = LangHelper.ToLocal(fd.displayname);
                // The translation is for the grid only, so it is not stored; edits made before it
                // stay pending.
                entry.AcceptChanges();
                Array.ForEach(edited, entry.SetModifiedProperty);
            }
        }

        #region Properties

        public field[] fdvisitlist
        {
            get { return _fdvisitlist; }
            set
            {
                // The check is by reference, so assigning the same array raises no
                // PropertyChanged.
                if (value == _fdvisitlist)
                {
                    return;
                }

                _fdvisitlist = value;
                OnPropertyChanged("fdvisitlist");
            }
        }


        public field[] fdhostlist
        {
            get { return _fdhostlist; }
            set
            {
                // The check is by reference, so assigning the same array raises no
                // PropertyChanged.
                if (value == _fdhostlist)
                {
                    return;
                }

                _fdhostlist = value;
                OnPropertyChanged("fdhostlist");
            }
        }

        #endregion

        #region Commands

        #region Save

        /// <summary>
        /// Method called by SaveCommand
        /// </summary>
        private void Save()
        {
            // Writes all pending changes in the shared context, not only these fields, then resets
            // their entries to unchanged. result is the number of objects written.
            int result = Helper.DBContext.SaveChanges(SaveOptions.AcceptAllChangesAfterSave);
            // With no subscriber, the save still happens but nothing is reported.
            if (SaveHandler != null)
            {
                SaveHandler(this, new SaveEventArgs
                {
                    IsSaved = true,
                    Title = LangHelper.ToLocal("Field Settings"),
                    Message = LangHelper.ToLocal("Field Settings Updated Successfully"),
                    NoOfRowsAffected = result
                });
            }
        }

        /// <summary>
        /// Returns SaveCommand if it is defined, if not returns the command.
        /// </summary>
        public ICommand SaveCommand
        {
            get
            {
                // Created on first read and reused after that. CanExecute is always true, so Save
                // can run even with nothing changed.
                return _saveCommand ??
                       (_saveCommand = new RelayCommand(param => Save(), param => true));
            }
        }

        #endregion Save

        #endregion

        #region Fields

        private RelayCommand _saveCommand;
        private field[] _fdvisitlist;
        private field[] _fdhostlist;

        #endregion
    }
}
