using System.Drawing.Imaging;
using System.IO;
using System.Windows.Controls;

namespace nornelio.usercontrol {
    
    
    /// <summary>
    /// signv
    /// </summary>
    public partial class signv : UserControl {
        
        /// <summary>
        /// Hosts a Windows Forms SigPlusNET pad, so WindowsFormsHost airspace rules apply.
        /// </summary>
        public signv() {
            // Must run first; it creates the named sigPlusNET1 pad control.
            InitializeComponent();
        }

        /// <summary>
        /// The signature on the pad as PNG bytes, for the view model's signature or sign.
        /// </summary>
        public byte[] GetSignature() {
            using (MemoryStream ms = new MemoryStream()) {
                sigPlusNET1.GetSigImage().Save(ms, ImageFormat.Png);
                return ms.ToArray();
            }
        }
    }
}
