/*
 * Represents one condition row on a section's logic page: which answers must be chosen (an AND
 * list and an OR list) and which section the respondent goes to when the condition holds, or in
 * the 'Else' case when it does not. The owning ActualLogicPage supplies the data: the section's
 * answers, the survey's other sections, and the page's condition list, which decides whether this
 * row is the last one. The checkbox and selection setters raise change notifications for the
 * computed properties that depend on them, so the GUI re-reads ToSection, ElseSection, IsValid and
 * EnabledLastCondition. Reading IsValid builds the message object that GetErrorMessage later
 * returns.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Newtonsoft.Json;

namespace Survey.Core
{
    ///Jednotlivý řádek v logice na stránce
    [JsonObject(MemberSerialization.OptIn)]
    public class ConditionsViewModel : BaseDataModel<ConditionsViewModel>
    {
        ///listy pro validaci
        private ObservableCollection<AnswerViewModel> _allTheAnswers;
        /// <summary>
        /// Shared buffer: both ToSection and ElseSection overwrite it, so it holds whichever list
        /// was built last.
        /// </summary>
        private ObservableCollection<SectionViewModel> _toSection;

        #region vlastnosti GUI

        ///listy pro GUI
        private ObservableCollection<AnswerViewModel> _selectedAndAnswers = new ObservableCollection<AnswerViewModel>();
        private ObservableCollection<AnswerViewModel> _selectedOrAnswers = new ObservableCollection<AnswerViewModel>();
        /// <summary>
        /// The backing fields are serialized rather than the properties, so loading from JSON sets
        /// them without raising notifications or running the getter's clearing logic.
        /// </summary>
        [JsonProperty] private SectionViewModel _selectedToSection;
        [JsonProperty] private SectionViewModel _selectedElseSection;

        ///checkboxy pro ukončení cesty v dotazníku
        private bool _endSectionCheck;
        private bool _elseEndSectionCheck;
        
        ///checkboxy pro (A)ND a (O)R operátor
        private bool _andCheck;
        private bool _orCheck;
        
        ///stav zaškrtnutí AND/OR zaškrtávadel
        [JsonProperty]
        public bool AndCheck {
            get => _andCheck;
            set
            {
                if (_andCheck == value)
                    return;
                _andCheck = value;
                OnPropertyChanged(nameof(AndCheck));
            }
        } 

        [JsonProperty]
        public bool OrCheck {
            get => _orCheck;
            set
            {
                if (_orCheck == value)
                    return;
                _orCheck = value;
                OnPropertyChanged(nameof(OrCheck));
            }
        }
        
        ///v případě, že první vybraný list Věc (A)ND Věc (O)R bude prázdný -> check operátoru => false
        public bool IsEnabledChecks
        {
            get
            {
                // Both lists must be non-empty to enable the operator checkboxes. For example, AND
                // holding 2 answers and OR holding 0 gives false.
                if (SelectedAndAnswers.Count() == 0 || SelectedOrAnswers.Count() == 0)
                {
                    return false;
                }
                return true;
            }
        }
        
        ///vrací true, pokud je tato podmínka poslední v seznamu a není zaškrtnuto ukončení cesty v 'Jinak'
        public bool EnabledLastCondition
        {
            get
            {
                // Compares by reference against the page's last condition, so ActualLogicPage must
                // be set and its ElementsList must not be empty. Otherwise Last() throws.
                if (ReferenceEquals(this,ActualLogicPage.ElementsList.Last()) && ElseEndSectionCheck==false)
                {
                    return true;
                }

                return false;
            }
        }
        
        ///stránka logiky, ke které podmínka patří
        private ActualLogicPage _actualLogicPage;

        #endregion
        
        #region konstruktory

        /// <summary>
        /// The owning page must be given here or set afterwards, because nearly every computed
        /// property dereferences ActualLogicPage.
        /// </summary>
        public ConditionsViewModel(ActualLogicPage ownerLogicPage)
        {
            ActualLogicPage = ownerLogicPage;
        }
        /// <summary>
        /// Used when loading from JSON. ActualLogicPage stays null until assigned.
        /// </summary>
        public ConditionsViewModel() {  }
        #endregion
        
        #region Property
        
        [JsonProperty]
        public bool EndSectionCheck
        {
            get => _endSectionCheck;
            set
            {
                if (_endSectionCheck == value)
                    return;
                _endSectionCheck = value;
                // SelectedToSection is notified first so the GUI re-reads its getter, which clears
                // the stored section once the path is ended.
                OnPropertyChanged(nameof(SelectedToSection));
                OnPropertyChanged(nameof(ElseSection));
                OnPropertyChanged(nameof(IsValid));
                OnPropertyChanged(nameof(EndSectionCheck));
            }
        }
        [JsonProperty]
        public bool ElseEndSectionCheck
        {
            get => _elseEndSectionCheck;
            set
            {
                if (_elseEndSectionCheck == value)
                    return;
                _elseEndSectionCheck = value;
                // Ending the path in 'Else' changes whether this row counts as the enabled last
                // condition and whether an else section is still required.
                OnPropertyChanged(nameof(EnabledLastCondition));
                OnPropertyChanged(nameof(SelectedElseSection));
                OnPropertyChanged(nameof(IsValid));
                OnPropertyChanged(nameof(ElseEndSectionCheck));
            }
        }
        
        ///každá podmínka musí znát svůj list, ve kterém je, odsud jsou datové listy
        public ActualLogicPage ActualLogicPage
        {
            get => _actualLogicPage;
            set
            {
                if (Equals(_actualLogicPage, value)) return;
                _actualLogicPage= value;
                // Moving to another page drops the cached answer list so that
                // AllTheAnswersInSection rebuilds it from the new page's section.
                _allTheAnswers = null;
                OnPropertyChanged(nameof(EnabledLastCondition));
                OnPropertyChanged(nameof(AllTheAnswersInSection));
                OnPropertyChanged(nameof(ToSection));
                OnPropertyChanged(nameof(ElseSection));
                OnPropertyChanged(nameof(SelectedElseSection));
                OnPropertyChanged(nameof(IsValid));
                OnPropertyChanged(nameof(ActualLogicPage));
            }
        }
        
        ///list obsahující všechny možnosti, které jsou v dané sekci, text sekce a text dotazu
        public ObservableCollection<AnswerViewModel> AllTheAnswersInSection
        {
            get
            {
                // Built once per logic page and cached; answers added to the section later do not
                // show up here until the page is replaced.
                if (_allTheAnswers == null)
                {
                    // Flattens questions into their answers. A section with two questions of three
                    // answers each yields six entries.
                    List<AnswerViewModel> q = ActualLogicPage.RelevantSection.ElementsList
                        .SelectMany(x => x.ElementsList).ToList();
                    _allTheAnswers = new ObservableCollection<AnswerViewModel>(q);
                    return _allTheAnswers;
                }

                return _allTheAnswers;
            }
        }
        
        ///Do kterých sekcí se může uživatel dostat v případě vyhodnocení podmínek, které jsou v této řadě. 
        ///List se sestavuje znovu při každém čtení, nemůže odkazovat na sebe a na Hlavní sekci
        public ObservableCollection<SectionViewModel> ToSection
        {
            get
            {
                var test = ActualLogicPage.RelevantSection.OwnerSurvey.ElementsList;
                // With sections Main, A, B and C in the survey and this page belonging to A, the
                // list is B and C.
                IEnumerable<SectionViewModel> q =
                    test.Where(x => x.IsMainSection == false && x != ActualLogicPage.RelevantSection);
                _toSection = new ObservableCollection<SectionViewModel>(q);
                return _toSection;
            }
        }
        
        ///Do kterých sekcí se může uživatel dostat v případě nevyhodnocení podmínek, které jsou v této řadě. 
        ///List se sestavuje znovu při každém čtení, nemůže odkazovat na Hlavní sekci, na současnou sekci a na sekci vybranou v 'Do sekce'
        public ObservableCollection<SectionViewModel> ElseSection
        {
            get
            {
                var test = ActualLogicPage.RelevantSection.OwnerSurvey.ElementsList;
                // Continuing that example, if B is chosen in 'Do sekce', the else list is only C.
                // The setter of SelectedToSection re-notifies this property so the list stays
                // current.
                IEnumerable<SectionViewModel> q =
                    test.Where(x => x.IsMainSection == false && x!= ActualLogicPage.RelevantSection && x!= SelectedToSection);
                _toSection = new ObservableCollection<SectionViewModel>(q);
                return _toSection;
            }
        }

        public SectionViewModel SelectedToSection
        {
            get
            {
                // The getter itself clears the stored choice whenever the path is ended, so a
                // previously chosen section is lost rather than hidden.
                if (EndSectionCheck)
                {
                    _selectedToSection = null;
                }
                return _selectedToSection;
            }
            set
            {
                if (Equals(_selectedToSection, value)) return;
                _selectedToSection = value;
                OnPropertyChanged(nameof(IsValid));
                OnPropertyChanged(nameof(SelectedToSection));
                // The else list excludes the chosen target, so it must be rebuilt after every
                // change here.
                OnPropertyChanged(nameof(ElseSection));
            }
        }
        
        public SectionViewModel SelectedElseSection
        {
            get
            {
                // The else choice is cleared only when 'Else' ends the path and this is the page's
                // sole condition. With two or more conditions the stored value survives.
                if (ElseEndSectionCheck && ActualLogicPage.ElementsList.Count()==1)
                {
                    _selectedElseSection = null;
                }
                return _selectedElseSection;
            }
            set
            {
                if (Equals(_selectedElseSection, value)) return;
                _selectedElseSection = value;
                OnPropertyChanged(nameof(IsValid));
                OnPropertyChanged(nameof(SelectedElseSection));
            }
        }

        ///listy pro 1. podmínku pro (A)ND a (O)R
        [JsonProperty]
        public ObservableCollection<AnswerViewModel> SelectedAndAnswers
        {
            get => _selectedAndAnswers;
            set
            {
                // Notifications fire only when the whole collection instance is replaced. Items
                // added to the existing collection do not re-raise IsEnabledChecks or IsValid
                // here.
                if (Equals(_selectedAndAnswers, value)) return;
                _selectedAndAnswers = value;
                OnPropertyChanged(nameof(IsEnabledChecks));
                OnPropertyChanged(nameof(IsValid));
                OnPropertyChanged(nameof(SelectedAndAnswers));
            }
        }
        
        [JsonProperty]
        public ObservableCollection<AnswerViewModel> SelectedOrAnswers
        {
            get => _selectedOrAnswers;
            set
            {
                if (Equals(_selectedOrAnswers, value)) return;
                _selectedOrAnswers = value;
                OnPropertyChanged(nameof(IsEnabledChecks));
                OnPropertyChanged(nameof(IsValid));
                OnPropertyChanged(nameof(SelectedOrAnswers));
            }
        }
       
 
        private ValidatorStringMsg _validatorMsg;
        public override bool IsValid
        {
            get
            {
                // A fresh message is built on every read: a header naming the section text and
                // this condition's Id, followed by one line per failed rule. Any failure makes the
                // result false. All three rules are checked, so several messages can accumulate.
                _validatorMsg = new ValidatorStringMsg();
                bool isValidCheck = true;
                string sectionAName = $"Na stránce: {ActualLogicPage.RelevantSection.Text}, podmínka číslo: {Id}";
                _validatorMsg.CreateLogicMsg(sectionAName);
                if (SelectedToSection == null && !EndSectionCheck)
                {
                    isValidCheck = false;
                    sectionAName =
                        "Není vybrána sekce v listu \'Do sekce\', do které se má přejít v případě splněné podmínky. ";
                    _validatorMsg.CreateLogicMsg(sectionAName);
                }
                
                // The else target is required only on the page's last condition. This check reads
                // the field directly, so it bypasses the clearing done by the SelectedElseSection
                // getter.
                if (_selectedElseSection == null && !ElseEndSectionCheck && ReferenceEquals(this,ActualLogicPage.ElementsList.Last()))
                {
                    isValidCheck = false;
                    sectionAName = "Není vybrána sekce v seznamu \'Jinak\', do které se má přejít v případě nesplněné podmínky.";
                    _validatorMsg.CreateLogicMsg(sectionAName);
                }
                // A null list and an empty list are treated alike. The condition fails only when
                // both AND and OR are empty.
                if ((SelectedAndAnswers==null || SelectedAndAnswers.Count==0 )&&(SelectedOrAnswers == null || SelectedOrAnswers.Count==0))
                {
                    isValidCheck = false;
                    sectionAName = "Nejsou vybrané žádné možnosti ani v seznamu AND ani v seznamu OR.";
                    _validatorMsg.CreateLogicMsg(sectionAName);
                }

                return isValidCheck;
            }
        }
        #endregion

        #region GUI logika

        /// <summary>
        /// Lets the page re-evaluate which condition is last after conditions are added or removed.
        /// </summary>
        public void UpdateProperty()
        {
            OnPropertyChanged(nameof(EnabledLastCondition));
        }
        
        /// logová zpráva do logikFlow
        public string GetErrorMessage()
        {
            // IsValid must be read first, because it creates _validatorMsg. Before that the field
            // is null.
            return _validatorMsg.ToString();
        }
        #endregion
    }
}
