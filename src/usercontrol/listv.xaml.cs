/*
 * Edit form for a single listvm, which becomes the DataContext when the control loads. After a
 * successful save the form shows an alert and swaps in a fresh, empty listvm with its own save
 * subscription, so it is ready for the next entry. When the control becomes visible, keyboard
 * focus moves to the type combo box.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using nornelio.common;
using nornelio.data;
using nornelio.uicontrols;
using nornelio.usercontrol;
using nornelio.viewmodel;
using System.Windows.Input;
using Microsoft.Win32;


namespace nornelio.usercontrol
{
    /// <summary>
    /// Interaction logic for listv.xaml
    /// </summary>
    public partial class listv : UserControl
    {

       private  listvm _listVM;


        public listv()
        {
            InitializeComponent();
            _listVM = new listvm();
            _listVM.SaveHandler += new EventHandler<SaveEventArgs>(_listVM_SaveHandler);
            this.FlowDirection = Helper.FlowDirection();
        }

        /// <summary>
        /// Only a successful save does anything here. A failed save shows nothing from this
        /// handler.
        /// </summary>
        private void _listVM_SaveHandler(object sender, SaveEventArgs e)
        {
            if (e.IsSaved == true)
            {
                alert alert = new alert { Title = e.Title, Message = e.Message };
                alert.Show();
                _listVM = new listvm();
                // The new view model needs its own subscription, otherwise the next save would go
                // unnoticed.
                _listVM.SaveHandler += new EventHandler<SaveEventArgs>(_listVM_SaveHandler);
                this.DataContext = _listVM;
            }
        }
        /// <summary>
        /// The chained this() has already created and subscribed an empty listvm. That one is
        /// dropped here in favour of the given one.
        /// </summary>
        public listv(listvm listvm) : this()
        {
            _listVM  = listvm;
            _listVM.SaveHandler += new EventHandler<SaveEventArgs>(_listVM_SaveHandler);
            
        }

        private void listv_Loaded_1(object sender, RoutedEventArgs e)
        {
            this.DataContext = _listVM;
            grd1.ToLocal();
            finish.ToLocal();
        }

        private void listv_IsVisibleChanged_1(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            // This tests the Visibility property rather than the new value carried by the event.
            if (this.Visibility == System.Windows.Visibility.Visible)
            {
                // Posting the focus call at Render priority lets it run after the visibility
                // change has been processed.
                this.Dispatcher.BeginInvoke((System.Threading.ThreadStart)delegate
                {
                    Keyboard.Focus(cmbListType);
                }, System.Windows.Threading.DispatcherPriority.Render);
            }
        }
    }
}
