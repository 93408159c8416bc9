/*
 * WPF user control that builds its own view model, takes its flow direction from Helper, and shows
 * an alert whenever the view model reports a successful save. On Loaded it binds the view model
 * and localizes the named grids, tabs and apply element.
 */
using nornelio.common;
using nornelio.uicontrols;
using nornelio.viewmodel;
using System;
using System.Windows;
using System.Windows.Controls;

namespace nornelio.usercontrol
{
    /// <summary>
    /// Interaction logic for fieldv.xaml
    /// </summary>
    public partial class fieldv : UserControl
    {
        fieldvm fieldvm;
        public fieldv()
        {
            InitializeComponent();
            fieldvm = new fieldvm();
            // Subscribed once per control instance, before any save can be raised.
            fieldvm.SaveHandler += new EventHandler<SaveEventArgs>(EventBus_OnSettingsAppliedHandler);
            this.FlowDirection = Helper.FlowDirection();
        }

        #region Event
        private void EventBus_OnSettingsAppliedHandler(object sender, SaveEventArgs e)
        {
            // Unsuccessful saves show nothing.
            if (e.IsSaved == true)
            {
                alert alert = new alert()
                {
                    Title = e.Title,
                    Message = e.Message
                };
                alert.Show();
            }
        }
        #endregion

        private void fielddefinitionv_Loaded(object sender, RoutedEventArgs e)
        {
            // Loaded can fire again after re-entering the visual tree, which rebinds the same view
            // model and relocalizes.
            this.DataContext = fieldvm;
            LangHelper.ToLocal(grdHost);
            LangHelper.ToLocal(grdRegistration);
            LangHelper.ToLocal(tabHost);
            LangHelper.ToLocal(tabReg);
            LangHelper.ToLocal(apply);
        }
    }
}
