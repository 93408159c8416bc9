using nornelio.common;
using nornelio.uicontrols;
using nornelio.viewmodel;
using System;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

namespace nornelio.usercontrol
{
    /// <summary>
    /// Interaction logic for hostv.xaml
    /// </summary>
    public partial class hostv : UserControl
    {
        private hostvm _hostvm;
        public hostv()
        {
            InitializeComponent();
            _hostvm = new hostvm();
            _hostvm.SaveHandler += new System.EventHandler<SaveEventArgs>(_hostvm_SaveHandler);
            // Each stroke on the pad hands the signature so far to the current view model.
            visitorSign.sigPlusNET1.MouseUp += new System.Windows.Forms.MouseEventHandler(sigPlusNET1_MouseUp);
            this.FlowDirection = Helper.FlowDirection();
        }

        void sigPlusNET1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            _hostvm.sign = visitorSign.GetSignature();
        }

        /// <summary>
        /// After a successful save, the alert is shown and a fresh view model replaces the old one,
        /// clearing the form and the pad for the next host. The new one gets the same handler so
        /// later saves are still seen.
        /// </summary>
        void _hostvm_SaveHandler(object sender, SaveEventArgs e)
        {

            if (e.IsSaved == true)
            {
                alert Dt_Alert = new alert() { Title = e.Title, Message = e.Message };
                Dt_Alert.Show();
                _hostvm = new hostvm();
                _hostvm.SaveHandler += new System.EventHandler<SaveEventArgs>(this._hostvm_SaveHandler);
                this.DataContext = _hostvm;
                visitorSign.sigPlusNET1.ClearTablet();

            }

        }
        /// <summary>
        /// The chained constructor first builds and subscribes a default view model, then this one
        /// replaces it for binding.
        /// </summary>
        public hostv(hostvm hostvm)
            : this()
        {
            _hostvm = hostvm;
            _hostvm.SaveHandler += new System.EventHandler<SaveEventArgs>(this._hostvm_SaveHandler);
        }

        private void hostv_Loaded_1(object sender, RoutedEventArgs e)
        {
            this.DataContext = _hostvm;
            LangHelper.ToLocal(grd1);
            LangHelper.ToLocal(grdvd);
            LangHelper.ToLocal(finish);
        }

        private void hostv_IsVisibleChanged_1(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (this.Visibility == Visibility.Visible)
            {
                this.Dispatcher.BeginInvoke((Action)(() => Keyboard.Focus(txtGivenName)), DispatcherPriority.Render);
            }
        }

        /// <summary>
        /// Blocks the UI thread until the capture tool exits. The photo is shown only if the tool
        /// left photo.bmp beside it; otherwise the current image stays.
        /// </summary>
        private void btnPreview_Click(object sender, RoutedEventArgs e)
        {
            ProcessStartInfo startinfo = new ProcessStartInfo();
            startinfo.CreateNoWindow = false;
            startinfo.UseShellExecute = false;
            startinfo.FileName = Path.Combine(Helper.ExePath, "CaptureCam", "CaptureCam.exe");
            startinfo.WindowStyle = ProcessWindowStyle.Hidden;
            // A photo left by an earlier capture is removed first, so only this capture is shown.
            File.Delete(Path.Combine(Helper.ExePath, "CaptureCam", "photo.bmp"));
            using (Process exeProcess = Process.Start(startinfo))
            {
                exeProcess.WaitForExit();
            }
            if (File.Exists(Path.Combine(Helper.ExePath, "CaptureCam", "photo.bmp")))
            {
                string photoPath = Path.Combine(Helper.ExePath, "CaptureCam", "photo.bmp");
                // The image is bound to the view model's photo, so this shows it and Save stores it.
                _hostvm.photo = Helper.ImageToByteArray(photoPath);
            }
        }

    }


}
