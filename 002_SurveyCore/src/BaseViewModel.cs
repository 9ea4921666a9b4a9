using System.ComponentModel;

namespace Survey.Core
{
    ///základ všech view modelů, oznamuje GUI změny vlastností
    public class BaseViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        ///oznámí změnu vlastnosti daného jména
        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
