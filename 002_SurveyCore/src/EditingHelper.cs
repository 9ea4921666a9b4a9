namespace Survey.Core
{
    ///stav editoru: co se v hlavním okně právě upravuje nebo prohlíží
    public class EditingHelper : BaseViewModel
    {
        private bool _editing;
        private bool _logic;
        private bool _results;

        public static EditingHelper Instance { get; } = new EditingHelper();

        private EditingHelper() { }

        ///úprava dotazníku
        public bool Editing
        {
            get => _editing;
            set
            {
                if (_editing == value) return;
                _editing = value;
                OnPropertyChanged(nameof(Editing));
            }
        }

        ///nastavení logického průchodu
        public bool Logic
        {
            get => _logic;
            set
            {
                if (_logic == value) return;
                _logic = value;
                OnPropertyChanged(nameof(Logic));
            }
        }

        ///prohlížení odpovědí respondentů
        public bool Results
        {
            get => _results;
            set
            {
                if (_results == value) return;
                _results = value;
                OnPropertyChanged(nameof(Results));
            }
        }
    }
}
