/*
 * Base for bindable objects: OnPropertyChanged raises PropertyChanged, and the name defaults to
 * the calling member's, so setters can call it without arguments.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace DaldaRex.CommonHelper
{
    public class ObservableObject : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
