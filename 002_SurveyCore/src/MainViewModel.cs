using System.Windows;

namespace Survey.Core
{
    ///hlavní view model okna: zobrazená stránka a dialogová okna
    public class MainViewModel : BaseViewModel
    {
        private BaseViewModel _currentPageViewModel;

        ///stránka zobrazená v hlavním okně; na začátku správce dotazníků
        public BaseViewModel CurrentPageViewModel
        {
            get => _currentPageViewModel;
            set
            {
                if (Equals(_currentPageViewModel, value)) return;
                _currentPageViewModel = value;
                OnPropertyChanged(nameof(CurrentPageViewModel));
            }
        }

        public MainViewModel()
        {
            CurrentPageViewModel = new SurveyManagerViewModel(this);
        }

        ///zpráva pro uživatele s tlačítkem OK
        public virtual void GetConfirm(string message, string caption)
        {
            MessageBox.Show(message, caption);
        }

        ///otázka pro uživatele, vrací true pro odpověď ano
        public virtual bool GetYesOrNo(string message, string caption)
        {
            return MessageBox.Show(message, caption, MessageBoxButton.YesNo) == MessageBoxResult.Yes;
        }
    }
}
