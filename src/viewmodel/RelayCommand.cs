using System;
using System.Windows.Input;

namespace nornelio.viewmodel
{
    /// <summary>
    /// A command that hands Execute and CanExecute to the delegates it was given. WPF asks
    /// CanExecute again whenever it re-queries commands.
    /// </summary>
    public class RelayCommand : ICommand
    {
        #region Members
        readonly Action<object> _execute;
        readonly Predicate<object> _canExecute;
        #endregion

        #region Constructor
        public RelayCommand(Action<object> execute, Predicate<object> canExecute)
        {
            _execute = execute;
            _canExecute = canExecute;
        }
        #endregion

        #region ICommand Members

        public bool CanExecute(object parameter)
        {
            return _canExecute == null || _canExecute(parameter);
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public void Execute(object parameter)
        {
            _execute(parameter);
        }

        #endregion
    }
}
