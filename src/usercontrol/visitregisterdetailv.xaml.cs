/*
 * Visit detail view that sets its flow direction when constructed and localizes its summary grid,
 * three other grids and two tabs when loaded. It has no data handling of its own.
 */
using System.Windows.Controls;

using nornelio.common;
using nornelio.viewmodel;
using Microsoft.Win32;
using System.Windows;
using nornelio.data;

namespace nornelio.usercontrol
{
    /// <summary>
    /// Interaction logic for visitregisterdetailv.xaml
    /// </summary>
    public partial class visitdetailv : UserControl
    {
        public visitdetailv()
        {
            InitializeComponent();
            FlowDirection = Helper.FlowDirection();
        }
        private void regDetail_Loaded_1(object sender, System.Windows.RoutedEventArgs e)
        {
            
            grdSummary.ToLocal();
            grdL.ToLocal();
            grdP.ToLocal();
            grdVehi.ToLocal();
            tabOthers.ToLocal();
            tabSummary.ToLocal();


        }
    }
}
