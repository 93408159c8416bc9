using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using nornelio.viewmodel;
using System.Windows.Threading;
using nornelio.common;
using System.IO;
using System.Diagnostics;

namespace nornelio.usercontrol
{
    /// <summary>
    /// Interaction logic for visitv.xaml
    /// </summary>
    public partial class visitv : UserControl
    {
       visitvm _visitVM;
        public visitv()
        {
            this.InitializeComponent();
            _visitVM = new visitvm();
            // Each view model this control holds gets this handler attached, so a completed save
            // is reported back here.
            _visitVM.SaveHandler += new EventHandler<SaveEventArgs>(_visitVM_SaveHandler);
            // Each stroke on the pad hands the signature so far to the current view model.
            visitorSign.sigPlusNET1.MouseUp += new System.Windows.Forms.MouseEventHandler(sigPlusNET1_MouseUp);
            this.FlowDirection = Helper.FlowDirection();
        }
        void sigPlusNET1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            _visitVM.signature = visitorSign.GetSignature();
        }
        void _visitVM_SaveHandler(object sender, SaveEventArgs e)
        {
            // IsSaved is compared with both null and true, so it is treated as a nullable flag; a
            // false or null result leaves the current entries on screen.
            if (e.IsSaved != null && e.IsSaved == true)
            {
                var alert = new nornelio.uicontrols.alert() { Title = e.Title, Message = e.Message };
                alert.Show();
                // After a successful save, a fresh view model with its own save handler replaces
                // the old one as DataContext, which clears the form and the pad for the next visitor.
                _visitVM = new visitvm();
                _visitVM.SaveHandler += new EventHandler<SaveEventArgs>(_visitVM_SaveHandler);
                this.DataContext = _visitVM;
                visitorSign.sigPlusNET1.ClearTablet();
            }
        }
            /// <summary>
            /// Runs the parameterless constructor first, so the view model created there is
            /// replaced by the one passed in, which then gets its own save handler.
            /// </summary>
            public visitv(visitvm visitvm)
            : this()
        {
            _visitVM = visitvm;
            _visitVM.SaveHandler += new EventHandler<SaveEventArgs>(_visitVM_SaveHandler);
        }

       

        private void registerControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if ((sender as UserControl).Visibility == Visibility.Visible)
            {
                // Focus is queued at Render priority because the control may not be ready for
                // keyboard focus at the moment its visibility changes.
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    System.Windows.Input.Keyboard.Focus(cmbCategory);
                }), DispatcherPriority.Render);
            }
        }

        private void registerControl_Loaded(object sender, RoutedEventArgs e)
        {
            this.DataContext = _visitVM;
            grdcnt.ToLocal();
            grddl.ToLocal();
            grdpp.ToLocal();
            grdvd.ToLocal();
            scanB.ToLocal();
            scanD.ToLocal();
            scanP.ToLocal();
            finsih.ToLocal();
            chkPrintBadge.ToLocal();
            btnPreview.Content = "Preview".ToLocal();
        }

        /// <summary>
        /// Copies details only when the chosen proof is a visit record from an earlier visit; typed
        /// text or no selection leaves the fields untouched.
        /// </summary>
        private void cmbProofID_LostFocus(object sender, RoutedEventArgs e)
        {
            var obj = cmbProofID.SelectedItem as nornelio.data.visit;
            if (obj != null && _visitVM != null)
            {
                _visitVM.givenname = obj.givenname;
                _visitVM.lastname = obj.lastname;
                _visitVM.title = obj.title;
                _visitVM.company = obj.company;
                _visitVM.mobile = obj.mobile;
                _visitVM.emailid = obj.emailid;
                _visitVM.phone = obj.phone;
                _visitVM.address = obj.address;
                _visitVM.state = obj.state;
                _visitVM.country = obj.country;
                _visitVM.city = obj.city;
                _visitVM.zipcode = obj.zipcode;
                _visitVM.photo = obj.photo;
                _visitVM.prooftype = obj.prooftype;
                _visitVM.website = obj.website;
                _visitVM.fax = obj.fax;
            }
        }

        private void btnPreview_Click(object sender, RoutedEventArgs e)
        {
            ProcessStartInfo start = new ProcessStartInfo();
            start.CreateNoWindow = false;
            start.UseShellExecute = false;
            start.FileName = Path.Combine(Helper.ExePath,"CaptureCam","CaptureCam.exe"); // Specify exe name.
            start.WindowStyle = ProcessWindowStyle.Hidden;
            // A photo left by an earlier capture is removed first, so only this capture is shown.
            File.Delete(Path.Combine(Helper.ExePath, "CaptureCam", "photo.bmp"));
            // Start the process.
            using (Process process = Process.Start(start))
            {
                // Wait for process to exit.
                process.WaitForExit();
            }
            // Shows the photo only if the tool left photo.bmp behind; otherwise the current image
            // stays.
            if (File.Exists(Path.Combine(Helper.ExePath, "CaptureCam", "photo.bmp")) == true)
            {
            string file = Path.Combine(Helper.ExePath,"CaptureCam","photo.bmp");
                // The image is bound to the view model's photo, so this shows it and Save stores it.
                _visitVM.photo = Helper.ImageToByteArray(file);
            }
        }
    }
}
