using System.ComponentModel;

namespace nornelio.viewmodel
{
    /// <summary>
    /// Base of every view model: tells bound views which property changed.
    /// </summary>
    public abstract class basevm : INotifyPropertyChanged
    {
        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
