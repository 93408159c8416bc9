/*
 * Shows the purchase enquiry dialog. The constructor creates the buynowvm and subscribes to its
 * BuyHandler. Loaded then makes the view model the DataContext and localizes the title and
 * controls, and the handler shows the result message, closing the dialog on success.
 */
using nornelio.common;
using nornelio.viewmodel;
using System;
using System.Windows;
using System.Windows.Controls;

namespace nornelio.usercontrol
{
    /// <summary>
    /// Interaction logic for buynow.xaml
    /// </summary>
    public partial class buynow : Window
    {
        private buynowvm mbuynowvm;

        public buynow()
        {
            InitializeComponent();

            mbuynowvm = new buynowvm();
            mbuynowvm.BuyHandler += new EventHandler<SaveEventArgs>(mbuynowvm_BuyHandler);
            this.FlowDirection = Helper.FlowDirection();
        }

        void mbuynowvm_BuyHandler(object sender, SaveEventArgs e)
        {
            // Only a result of true counts as success; any other value shows the message with the
            // error icon and leaves the dialog open for another try.
            if (e.IsSaved == true && e.IsSaved != null)
            {
                MessageBox.Show(e.Message, e.Title, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                DialogResult = true;
            }
            else
            {
                MessageBox.Show(e.Message, e.Title, MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }
        #region Events
        #region Window
        private void buynow_Loaded(object sender, RoutedEventArgs e)
        {
            this.DataContext = mbuynowvm;
            this.Title = LangHelper.ToLocal("Buy Now");
            LangHelper.ToLocal(buyheader);
            LangHelper.ToLocal(stkp);
        }
        #endregion        
        #endregion Events
    }
}
