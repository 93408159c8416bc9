/*
 * Code-behind for a WPF user control that owns one view model, created in the constructor but set
 * as DataContext only on Loaded. It localizes a grid and two buttons, reports failed saves,
 * focuses txtdomaine when shown and copies the password into the view model by hand.
 */
using nornelio.common;
using nornelio.viewmodel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Threading;

namespace nornelio.usercontrol
{
    public partial class activedirectoryv : UserControl
    {
        private activedirectoryvm activedrvm;

        public activedirectoryv()
        {
            InitializeComponent();
            activedrvm = new activedirectoryvm();
            activedrvm.SaveHandler += new System.EventHandler<SaveEventArgs>(this.EventBus_OnSaveHandler);
            this.FlowDirection = Helper.FlowDirection();
        }

        private void EventBus_OnSaveHandler(object sender, SaveEventArgs e)
        {
            // Only failed saves produce a message box; a successful save passes silently here.
            if (e.IsSaved == false) 
            {
                MessageBox.Show(e.Message, e.Title);
            }
        }

        private void employeeimportv_Loaded(object sender, RoutedEventArgs e)
        {
            this.DataContext = activedrvm;
            LangHelper.ToLocal(grd1);
            LangHelper.ToLocal(apply);
            LangHelper.ToLocal(applyimp);
        }
        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (this.Visibility == Visibility.Visible)
            {
                // Focus is queued at Render priority so the text box can take it after layout,
                // once the control has actually become visible.
                this.Dispatcher.BeginInvoke((System.Action)(() => Keyboard.Focus(txtdomaine)), DispatcherPriority.Render);
            }
        }

        private void chkAuthentication_Checked(object sender, RoutedEventArgs e)
        {
            txtUserName.IsEnabled = false;
            txtPassword.IsEnabled = false;
        }

        private void chkAuthentication_Unchecked(object sender, RoutedEventArgs e)
        {
            txtUserName.IsEnabled = true;
            txtPassword.IsEnabled = true;
        }

        private void txtPassword_PasswordChanged(object sender, RoutedEventArgs e)
        {
            // PasswordBox.Password is not a dependency property and cannot be bound, so each
            // change is pushed into the view model here.
            activedrvm.password = txtPassword.Password;
        }


    }
}
