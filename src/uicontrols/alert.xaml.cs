/*
 * Code-behind for a desktop alert control. Message is a dependency property, so XAML bindings,
 * styles and animations can set it, and the constructor loads the control's markup.
 */
namespace nornelio.uicontrols
{
    using System.ComponentModel;
    using System.Windows;

    public partial class alert : DesktopAlert.DesktopAlertBase
    {
        public static DependencyProperty MessageProperty = DependencyProperty.Register("Message", typeof(string), typeof(alert));

        [Bindable(true)]
        public string Message
        {
            get { return (string)GetValue(MessageProperty); }
            set { SetValue(MessageProperty, value); }
        }

        public alert()
        {
            InitializeComponent();
        }
    }
}
