/*
 * Localizes the heading when the control loads, then fills the category chart through ChartHelper,
 * but only if both range dates were set beforehand.
 */
using nornelio.common;
using System;
using System.Windows;
using System.Windows.Controls;
using AmCharts.Windows;


namespace nornelio.usercontrol
{
    /// <summary>
    /// Interaction logic for chartcategory.xaml
    /// </summary>
    public partial class chartcategory : UserControl
    {
        /// <summary>
        /// Both dates must be set before Loaded fires; if either is null the chart stays empty.
        /// </summary>
        public DateTime? fromDate;
        public DateTime? toDate;

        public chartcategory()
        {
            InitializeComponent();            
        }
        private void categorychart_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            LangHelper.ToLocal(heading);
            if (this.fromDate.HasValue && this.toDate.HasValue)
            {
                ChartHelper.SetCategoryWiseDataGraph(this.fromDate.Value, this.toDate.Value, ref this.chartCategory);
            }
        }
    }
}
