/*
 * Hosts the company form, with a companyvm as data context, and shows each successful save as a
 * desktop alert. A camera capture program can supply the logo. The view model is created in the
 * constructor but is bound only on Loaded, and the grid and finish area are localized at that
 * point.
 */
using nornelio.common;
using nornelio.uicontrols;
using nornelio.viewmodel;
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace nornelio.usercontrol
{
    /// <summary>
    /// Interaction logic for companyv.xaml
    /// </summary>
    public partial class companyv : UserControl
    {
        private companyvm _companyvm;
        public companyv()
        {
            InitializeComponent();
            _companyvm = new companyvm();
            _companyvm.SaveHandler += new EventHandler<SaveEventArgs>(_companyvm_SaveHandler);
            this.FlowDirection = Helper.FlowDirection();
        }

        void _companyvm_SaveHandler(object sender, SaveEventArgs e)
        {
            // Only successful saves raise an alert; a save event with IsSaved false shows nothing
            // here.
            if (e.IsSaved == true)
            {
                alert alert = new alert();
                alert.Title = e.Title;
                alert.Message = e.Message;
                alert.Show();
            }
        }      
        private void companyv_Loaded_1(object sender, RoutedEventArgs e)
        {
            this.DataContext = _companyvm;
            LangHelper.ToLocal(grd1);
            LangHelper.ToLocal(finish);
        }

        private void companyv_IsVisibleChanged_1(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (this.Visibility == Visibility.Visible)
            {
                // Focus is queued at Render priority instead of being set at once, so it runs
                // after the visibility change has been processed and the text box can accept it.
                Dispatcher.BeginInvoke(new Action(
                    delegate
                    {
                        Keyboard.Focus(txtCompanyName);
                    }), System.Windows.Threading.DispatcherPriority.Render);
            }
        }

        private void btnPreview_Click(object sender, RoutedEventArgs e)
        {
            //capture
            ProcessStartInfo info = new ProcessStartInfo();
            info.CreateNoWindow = false;
            info.UseShellExecute = false;
            info.FileName = Path.Combine(Helper.ExePath, "CaptureCam", "CaptureCam.exe");
            info.WindowStyle = ProcessWindowStyle.Hidden;
            // A photo left by an earlier capture is removed first, so only this capture is shown.
            File.Delete(Path.Combine(Helper.ExePath, "CaptureCam", "photo.bmp"));
            using (Process process = Process.Start(info))
            {
                // Blocks the UI thread until the capture program exits, so the photo check below
                // runs only after the program has finished.
                process.WaitForExit();
            }

            // If the capture produced no photo, the current logo is left unchanged.
            if (File.Exists(Path.Combine(Helper.ExePath, "CaptureCam", "photo.bmp")))
            {
                string snapFile = Path.Combine(Helper.ExePath, "CaptureCam", "photo.bmp");
                // The image is bound to the view model's logo, so this shows it and Save stores it.
                _companyvm.companylogo = Helper.ImageToByteArray(snapFile);
            }
        }
    }
}
