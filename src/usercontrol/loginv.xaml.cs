/*
 * Login window whose DialogResult tells the caller whether login succeeded. loginvm checks the
 * credentials and raises LoginHandler. A valid login closes the window with true, unless the typed
 * password equals the fixed default string; in that case the changepassword dialog must succeed
 * first. Loaded fills the language combo and pre-fills account "ya" when its stored password
 * decrypts to the default. Changing the language switches the thread cultures and relabels the
 * controls.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using nornelio.common;
using nornelio.data;
using nornelio.viewmodel;
using System.Threading;
using System.Globalization;
namespace nornelio.usercontrol
{
    /// <summary>
    /// Interaction logic for loginv.xaml
    /// </summary>
    public partial class loginv : Window
    {
        #region Properties
        private  loginvm   mloginvm;
       
        #endregion
        #region Constructor
        public loginv()
        {
            InitializeComponent();
            mloginvm = new loginvm();
            mloginvm.LoginHandler += new EventHandler<LoginCompletedEventArgs>(EventBus_LogonCompleted);
            this.FlowDirection = Helper.FlowDirection();
        }
        #endregion
        #region Methods
        private void EventBus_LogonCompleted(object sender, LoginCompletedEventArgs e)
        {
            if (e.IsValidCredential)
            {
                // Compares the password the user typed, held in the view model, not the stored
                // one.
                if(mloginvm.password == "DEFAULT_PASSWORD_PLACEHOLDER")
                {
                    var dlgresult = new changepassword(mloginvm.username).ShowDialog();
                    // A cancelled or closed dialog returns null or false, which closes the login
                    // window with false.
                    if (dlgresult.HasValue == true && dlgresult.Value == true)
                    {
                        this.DialogResult = true;
                    }
                    else
                    {
                        this.DialogResult = false;
                    }
                }
                else
                {
                    this.DialogResult = true;
                }

            }
            else
            {
                // The window stays open for another attempt.
                MessageBox.Show(e.Message, e.Title, MessageBoxButton.OK, MessageBoxImage.Error);
                
            }
        }

        private void loginv_Loaded(object sender, RoutedEventArgs e)
        {
            
            cmblang.ItemsSource = LangHelper.AvailableLanguages;
            // If the current culture is not offered, both thread cultures switch to culture 1033,
            // so the combo box still has a valid selection.
            if (LangHelper.AvailableLanguages.Contains(Thread.CurrentThread.CurrentCulture))
            {
                cmblang.SelectedItem = Thread.CurrentThread.CurrentCulture;
            }
            else
            {
                Thread.CurrentThread.CurrentCulture = CultureInfo.GetCultureInfo(1033);
                Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo(1033);
                // Changing SelectedItem raises cmblang_SelectionChanged, which applies the culture
                // to the labels.
                cmblang.SelectedItem = Thread.CurrentThread.CurrentCulture;
            }

            // Only the active account with login id "ya" is checked, and only to pre-fill the
            // form.
            var user = Helper.DBContext.hosts.Where(usr => usr.loginid == "ya" && usr.status == "A").FirstOrDefault();
            if(user != null)
            {
                var decrp = StringEncryptor.Decrypt(user.password);
                if(decrp == "DEFAULT_PASSWORD_PLACEHOLDER")
                {
                    mloginvm.username = "ya";
                    mloginvm.password = "DEFAULT_PASSWORD_PLACEHOLDER";
                }
            }
            
            this.DataContext = mloginvm;
            grd1.ToLocal();
            btnLogin.ToLocal();
            lblHead.ToLocal();
        }

        #endregion

        private void cmblang_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Thread.CurrentThread.CurrentCulture = cmblang.SelectedItem as CultureInfo;
            Thread.CurrentThread.CurrentUICulture = cmblang.SelectedItem as CultureInfo;
            btnLogin.Content = "Login".ToLocal();
            lblUserName.Content = "User Name".ToLocal();
            lblPassword.Content = "Password".ToLocal();
            lblHead.Content = "Login".ToLocal();
            // Flow direction is computed again because the new culture may read in the other
            // direction.
            this.FlowDirection = Helper.FlowDirection();
            txtUserName.Focus();
        }

        private void pwdPassword_PasswordChanged(object sender, RoutedEventArgs e)
        {
            // PasswordBox.Password is not a dependency property and cannot be data-bound, so it is
            // copied into the view model on every change.
            mloginvm.password = pwdPassword.Password;
        }

    }
}
