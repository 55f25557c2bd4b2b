using System.Collections.Generic;
using System.ComponentModel;

namespace Talrelor.ColumnCalculator.UI
{
    /// <summary>
    /// Base of the view models: raises PropertyChanged for the bindings and for MethodTransferViewModel.
    /// </summary>
    public abstract class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Stores the value and raises PropertyChanged, only when the value differs.
        /// </summary>
        protected void SetProperty<T>(ref T field, T value, string propertyName)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return;
            }
            field = value;
            this.OnPropertyChanged(propertyName);
        }
    }
}
