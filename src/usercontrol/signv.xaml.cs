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
    }
}
