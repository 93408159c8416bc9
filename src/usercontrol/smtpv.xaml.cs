/*
 * Hosts the mail server settings form with a mailvm as data context. Saves that succeed show a
 * desktop alert, the server name box takes focus when the control becomes visible, and labels are
 * localized on load.
 */
using nornelio.common;
using nornelio.uicontrols;
using nornelio.viewmodel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace nornelio.usercontrol
{
    /// <summary>
    /// Interaction logic for smtpv.xaml
    /// </summary>
    public partial class smtpv : UserControl
    {
        private mailvm _mailvm;
        public smtpv()
        {
            InitializeComponent();
            _mailvm = new mailvm();
            _mailvm.SaveHandler += new EventHandler<SaveEventArgs>(_mailvm_SaveHandler);
            this.FlowDirection = Helper.FlowDirection();
        }

        void _mailvm_SaveHandler(object sender, SaveEventArgs e)
        {
            if (e.IsSaved == true)
            {
                alert alert = new alert();
                alert.Title = e.Title;
                alert.Message = e.Message;
                alert.Show();
            }
        }

        private void smtpv_IsVisibleChanged_1(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (this.Visibility == Visibility.Visible)
            {
                // Deferred to Render priority so that focus is set after the visibility change has
                // been processed.
                Dispatcher.BeginInvoke(new Action(
                    delegate
                    {
                        Keyboard.Focus(txtServerName);
                    }), System.Windows.Threading.DispatcherPriority.Render);
            }
        }

        private void smtpv_Loaded_1(object sender, RoutedEventArgs e)
        {
            this.DataContext = _mailvm;
            LangHelper.ToLocal(grd1);
            LangHelper.ToLocal(finish);
        }

        private void CheckBox_Checked_1(object sender, RoutedEventArgs e)
        {
            // While the box is checked, the SMTP user name and password boxes are disabled, and
            // unchecking it enables them again.
            txtsmtpusername.IsEnabled = false;
            txtsmtppassword.IsEnabled = false;
        }

        private void CheckBox_Unchecked_1(object sender, RoutedEventArgs e)
        {
            txtsmtpusername.IsEnabled = true;
            txtsmtppassword.IsEnabled = true;
        }
    }
}
