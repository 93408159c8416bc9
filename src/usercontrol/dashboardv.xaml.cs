/*
 * Shows a category chart for a date range chosen with two date pickers. Each load resets the range
 * to run from the start of the current year to now. Apply replaces the chart with a new
 * chartcategory for the chosen dates.
 */
using nornelio.common;
using nornelio.viewmodel;
using Microsoft.Win32;
using System;
using System.Windows;
using System.Windows.Controls;

namespace nornelio.usercontrol
{
    /// <summary>
    /// Interaction logic for dashboardv.xaml
    /// </summary>
    public partial class dashboardv : UserControl
    {
       private chartcategory chartcategory;
        public dashboardv()
        {
            InitializeComponent();
            this.FlowDirection = Helper.FlowDirection();
        } 

        private void dashboard_Loaded_1(object sender, RoutedEventArgs e)
        { 
            chartcategory = new chartcategory();
            // The chained assignment gives the picker and the chart the same value, so both start
            // on the first day of this year.
            chartcategory.fromDate = dateFrom.SelectedDate = new DateTime(DateTime.Now.Year, 1, 1);
            chartcategory.toDate = dateTo.SelectedDate = DateTime.Now ;
            contentHolder.Content = chartcategory;
            LangHelper.ToLocal(grd1);
            LangHelper.ToLocal(apply);
        }

        private void btnFinish_Click(object sender, RoutedEventArgs e)
        {
            if (dateFrom != null)
            {
                if (dateFrom.SelectedDate != null)
                {
                    if (dateTo != null)
                    {
                        if (dateTo.SelectedDate != null)
                        {
                            // A new chart replaces the old one instead of updating it; if either
                            // date is unset, the current chart stays as it is.
                            chartcategory = new chartcategory();
                            chartcategory.fromDate = dateFrom.SelectedDate;
                            chartcategory.toDate = dateTo.SelectedDate;
                            contentHolder.Content = chartcategory;
                        }
                    }                    
                }
            }            
        }
    }
}
