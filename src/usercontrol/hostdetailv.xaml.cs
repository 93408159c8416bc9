/*
 * Code-behind for a WPF user control that only sets its flow direction from Helper when
 * constructed and, once loaded, runs LangHelper.ToLocal over three grids and two tabs.
 */
using nornelio.common;
using System.Windows;
using System.Windows.Controls;

namespace nornelio.usercontrol
{
    /// <summary>
    /// Interaction logic for hostdetailv.xaml
    /// </summary>
    public partial class hostdetailv : UserControl
    {
        public hostdetailv()
        {
            InitializeComponent();
            this.FlowDirection = Helper.FlowDirection();
        }

        private void hostdetailv_Loaded_1(object sender, RoutedEventArgs e)
        {
            LangHelper.ToLocal(grdhost);
            LangHelper.ToLocal(grdSum);
            LangHelper.ToLocal(grdVehi);

            LangHelper.ToLocal(tabSum);
            LangHelper.ToLocal(tabVehi);
        }

    }
}
