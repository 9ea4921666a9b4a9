using System.Linq;
using Newtonsoft.Json;

namespace Survey.Core
{
    ///Otázka v sekci
    [JsonObject(MemberSerialization.OptIn)]
    
    public class QuestionViewModel : BaseDataModel<AnswerViewModel> 
    {
        #region vlastnosti otázky
        
        ///Zda otázka bude povinná
        private bool _required;
        
        ///Zda otázka bude v reportu
        private bool _inReport;
        
        ///Stav checkboxů
        [JsonProperty]
        public bool Required
        {
            get => _required;
            set
            {
                if (_required == value)
                    return;
                _required = value;
                OnPropertyChanged(nameof(RequiredHasAnswerCheck));
                OnPropertyChanged(nameof(Required));
            }
        }
        
        [JsonProperty]
        public bool InReport
        {
            get => _inReport;
            set
            {
                if (_inReport == value)
                    return;
                _inReport = value;
                OnPropertyChanged(nameof(InReport));
            }
        }
        
        ///Zda je povinná otázka bez vybrané možnosti
        public bool RequiredHasAnswerCheck
        {
            get
            {
                if (Required)
                {
                    return
                        !ElementsList.Any(x => x.Checked); //v případě, že žádná odpověď nebude odpovídaná
                }

                return false;
            }
        }
        
        #endregion

        private SectionViewModel _ownerSection;
        
        ///aby otázka znala svou sekci
        public SectionViewModel OwnerSection
        {
            get => _ownerSection;
            set
            {
                if (Equals(_ownerSection, value)) return;
                _ownerSection = value;
                OnPropertyChanged(nameof(OwnerSection));
            }
        }

        /// Validita otázky pro uložení
        public override bool IsValid
        {
            get
            {
                // A question needs text and at least two answer options to be saved.
                if (string.IsNullOrEmpty(Text) || ElementsList.Count <= 1)
                {
                    return false;
                }

                return true;
            }
        }

        #region konstruktor 
        public QuestionViewModel(SectionViewModel owner)
        {
            OwnerSection = owner;
            // Adds a first element right away, so a new question starts with one option and is not
            // valid until a second one is added.
            AddElement(this);
        }
        
        public QuestionViewModel()
        {
        }
        #endregion
        
        
        #region GUI logika
        
        ///Aktualizace potřeby odpovědět na danou otázku. 
        ///Potřebná uživateli, který automaticky nepotvrdí otázku a až následně nastaví, že otázka je v reportu/potřebná.
        public void UpdateRequired()
        {
            // Required raises this itself; this call is for when answers change Checked without
            // going through Required.
            OnPropertyChanged(nameof(RequiredHasAnswerCheck));
        }
        
        #endregion
    }
}
