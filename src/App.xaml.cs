using nornelio.common;
using nornelio.viewmodel;
using System.Management;
using System.Windows;
using System.Windows.Threading;

namespace nornelio
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {        
        
    }
}
