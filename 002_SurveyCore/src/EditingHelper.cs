namespace Survey.Core
{
    ///stav editoru: co se v hlavním okně právě upravuje nebo prohlíží
    public class EditingHelper
    {
        public static EditingHelper Instance { get; } = new EditingHelper();

        private EditingHelper() { }

        ///úprava dotazníku
        public bool Editing { get; set; }

        ///nastavení logického průchodu
        public bool Logic { get; set; }

        ///prohlížení odpovědí respondentů
        public bool Results { get; set; }
    }
}
