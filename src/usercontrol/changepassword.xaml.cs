/*
 * Shows the change-password dialog for the user name given to the constructor, which builds the
 * changepasswordvm and listens for its result. Password box contents are copied into the view
 * model on each change, and a successful save closes the dialog with true.
 */
using nornelio.common;
using nornelio.viewmodel;
using System;
using System.Windows;
using System.Windows.Controls;

namespace nornelio.usercontrol
{
    /// <summary>
    /// Interaction logic for changepassword.xaml
    /// </summary>
    public partial class changepassword : Window
    {
        changepasswordvm _changepasswordvm;
        public changepassword(string username)
        {
            InitializeComponent();
            _changepasswordvm = new changepasswordvm(username);
            _changepasswordvm.ChangePasswordHandler += new EventHandler<SaveEventArgs>(_changepasswordvm_ChangePasswordHandler);
            this.FlowDirection = Helper.FlowDirection();
        }

        void _changepasswordvm_ChangePasswordHandler(object sender, SaveEventArgs e)
        {
            // The view model raises this event only after a save that wrote rows, so closing here
            // reports success to the caller; no message is shown.
            if (e.IsSaved == true)
            {
                DialogResult = true;
            }
        }
        #region Events
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.DataContext = _changepasswordvm;
            LangHelper.ToLocal(grd1);
            LangHelper.ToLocal(btnChangePassword);
            LangHelper.ToLocal(lblChange);
        }

        /// <summary>
        /// PasswordBox.Password cannot be bound, so each change is pushed into the view model by
        /// hand, and that feeds its validation.
        /// </summary>
        private void pwdnewpasspord_PasswordChanged(object sender, RoutedEventArgs e)
        {
            _changepasswordvm.newpassword = pwdnewpasspord.Password;
        }

        private void pwdconfirmpassword_PasswordChanged(object sender, RoutedEventArgs e)
        {
            _changepasswordvm.confirmpassword = pwdconfirmpassword.Password;
        }
        #endregion Events
    }
}
