// Stand-in for Prism 5's Microsoft.Practices.Prism.Mvvm.BindableBase: raises PropertyChanged by name.
// On Windows the real Prism 5 assembly takes its place.
using System.ComponentModel;

namespace Microsoft.Practices.Prism.Mvvm
{
    public abstract class BindableBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
