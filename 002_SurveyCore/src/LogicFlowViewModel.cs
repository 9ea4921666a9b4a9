/*
 * Holds one logic page per non-main section of a survey, lets the user step between these pages,
 * and validates and saves the whole logic flow. Update keeps the page list aligned with the
 * survey's sections as they are added or removed. SaveLogic collects per-condition validation
 * errors, which block saving, and cycle warnings, which only ask for confirmation, then attaches
 * each page to its section and persists the survey. BackToCreating marks the logic invalid and
 * gives every section a fresh empty logic page.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows.Input;
using Newtonsoft.Json;

namespace Survey.Core
{
    /// model pro logické proudění
    [JsonObject(MemberSerialization.OptIn)]
    public class LogicFlowViewModel : BaseViewModel
    {
        #region GUI logika
        /// <summary>
        /// Both constructors call InitCommands, so the commands exist even for an instance loaded
        /// from JSON.
        /// </summary>
        private ICommand _leftSectionCommand, _rightSectionCommand, _backToCreatingCommand, _saveLogicCommand;
        public ICommand LeftSectionCommand
        {
            get => _leftSectionCommand;
            private set
            {
                if (Equals(_leftSectionCommand, value)) return;
                _leftSectionCommand = value;
                OnPropertyChanged(nameof(LeftSectionCommand));
            }
        }
        public ICommand RightSectionCommand
        {
            get => _rightSectionCommand;
            private set
            {
                if (Equals(_rightSectionCommand, value)) return;
                _rightSectionCommand = value;
                OnPropertyChanged(nameof(RightSectionCommand));
            }
        }
        public ICommand BackToCreatingCommand
        {
            get => _backToCreatingCommand;
            private set
            {
                if (Equals(_backToCreatingCommand, value)) return;
                _backToCreatingCommand = value;
                OnPropertyChanged(nameof(BackToCreatingCommand));
            }
        }
        public ICommand SaveLogicCommand
        {
            get => _saveLogicCommand;
            private set
            {
                if (Equals(_saveLogicCommand, value)) return;
                _saveLogicCommand = value;
                OnPropertyChanged(nameof(SaveLogicCommand));
            }
        }
        #endregion
        
        private SurveyViewModel _ownerSurvey;

        ///kolekce stránek logiky pro jednotlivé sekce dotazníku
        private ObservableCollection<ActualLogicPage> _conditionPages = new ObservableCollection<ActualLogicPage>();
        
        /// aktuální stránka s logikou
        private ActualLogicPage _logicPage;
        
        /// validita logického průchodu
        private bool _isValidLogic;
        
        ///dotazník, ke kterému logika patří
        public SurveyViewModel OwnerSurvey
        {
            get => _ownerSurvey;
            set
            {
                if (Equals(_ownerSurvey, value)) return;
                _ownerSurvey = value;
                OnPropertyChanged(nameof(OwnerSurvey));
            }
        }
        
        ///listy jednotlivých stránek logiky, kde každá obsahuje sekci, které se týká
        [JsonProperty]
        public ObservableCollection<ActualLogicPage> ConditionPages
        {
            // Serialized. Update and the constructor add and remove pages in this collection.
            get => _conditionPages;
            set
            {
                if (Equals(_conditionPages, value)) return;
                _conditionPages = value;
                OnPropertyChanged(nameof(ConditionPages));
            }
        }

        ///aktuálně zobrazená stránka logiky
        public ActualLogicPage LogicPage
        {
            get => _logicPage;
            set
            {
                if (Equals(_logicPage, value)) return;
                _logicPage = value;
                OnPropertyChanged(nameof(LogicPage));
            }
        }

        ///logická proměnná pro uložení validity stránek LogicFlow
        [JsonProperty]
        public bool IsValidLogic
        {
            get => _isValidLogic;
            set
            {
                if (_isValidLogic == value) return;
                _isValidLogic = value;
                OnPropertyChanged(nameof(IsValidLogic));
            }
        }
        
        #region konstruktor

        public LogicFlowViewModel(SurveyViewModel ownerSurvey)
        {
            OwnerSurvey = ownerSurvey;
            // The main section never gets a logic page. If the survey has no other section,
            // First() throws.
            var logicPages = OwnerSurvey.ElementsList.Where(x => x.IsMainSection == false).ToList();
            foreach (var page in logicPages)
            {
                ConditionPages.Add(new ActualLogicPage(this,page));
            }
            LogicPage = ConditionPages.First();
            InitCommands();
        }
        
        ///Konstruktor bez dat -> pro načtení dat z jsonu
        public LogicFlowViewModel()
        {
            InitCommands();
        }
        #endregion
        
        // aktualizace stránek LF ... dynamické přizpůsobování změnám z Textového dotazníku
        public void Update()
        {
            //aktuální sekce dotazníku (bez hlavní sekce)
            var sectionBefore = OwnerSurvey.ElementsList.Where(x => x.IsMainSection == false).ToList();
            //sekce, které již mají stránku logiky
            var allSection = ConditionPages.Select(x => x.RelevantSection).ToList();
            
            //nově přidané sekce dostanou stránku logiky, stránky smazaných sekcí se odeberou
            List<SectionViewModel> addedSections = sectionBefore.Except(allSection).ToList();
            // Sections are matched by Equals. A section present in both lists keeps its existing
            // page and conditions.
            List<SectionViewModel> removedSections = allSection.Except(sectionBefore).ToList();
            foreach (var sec in removedSections)
            {
                // Single() throws if two pages share the same section, so each section must own at
                // most one page.
                ActualLogicPage page = ConditionPages.Where(x => x.RelevantSection == sec).Single();
                ConditionPages.Remove(page);
            }
            foreach (var sec in addedSections)
            {
                ConditionPages.Add(new ActualLogicPage(this,sec));
            }
        }
        #region Controlls

        /// inicializace ICommandu v GUI
        private void InitCommands()
        {
            LeftSectionCommand = new RelayCommand(LeftSection);
            RightSectionCommand = new RelayCommand(RightSection);
            BackToCreatingCommand = new RelayCommand(BackToCreating);
            SaveLogicCommand = new RelayCommand(SaveLogic);
        }
        
        /// vyhodnocování validace celého logického průchodu. 
        /// pokud chyba, zobrazí se zpráva v GUI
        private void SaveLogic()
        {
            // Only conditions that fail IsValid contribute text, and reading IsValid first is what
            // makes GetErrorMessage usable.
            StringBuilder sb = new StringBuilder();
            foreach (var log in ConditionPages)
            {
                foreach (var condition in log.ElementsList)
                {
                    if (!condition.IsValid)
                    {
                        sb.AppendLine(condition.GetErrorMessage());
                    }
                }
            }

            // The length is taken before the cycle messages are added, so validation errors and
            // cycle warnings can be told apart afterwards.
            int lenghtOfMessages = sb.Length;
            
            ///Cyklická závislost sekcí
            CreateDependency(sb);
            // No validation errors: if there are cycle warnings, the user is asked to confirm; if
            // there are none, a plain confirmation is shown.
            if (lenghtOfMessages == 0)
            {
                bool validatedLogic = true;
                if (sb.Length != 0)
                {
                    validatedLogic =
                        OwnerSurvey.OwnerSurveyManager.MainViewModel.GetYesOrNo(sb.ToString(), "Logický průchod uložen, jste si jist?");
                }
                else
                {
                    OwnerSurvey.OwnerSurveyManager.MainViewModel.GetConfirm("Logický průchod uložen", "");
                }
                // After confirmation each section receives its page as its Logic, and the view
                // returns to the survey editor.
                if (validatedLogic)
                {
                    foreach (var page in ConditionPages)
                    {
                        page.RelevantSection.Logic = page;
                    }

                    IsValidLogic = true;
                    EditingHelper.Instance.Editing = true;
                    EditingHelper.Instance.Logic = false;
                    OwnerSurvey.OwnerSurveyManager.MainViewModel.CurrentPageViewModel = OwnerSurvey;
                }

            }
            else
            {
                // Validation errors are shown and the flow is marked invalid, but the survey is
                // still serialized below.
                OwnerSurvey.OwnerSurveyManager.MainViewModel.GetConfirm(sb.ToString(), "");
                IsValidLogic = false;
            }
            // Runs on every path, including invalid logic and a declined confirmation.
            DataSerialization.Save(OwnerSurvey);
        }

        private void CreateDependency(StringBuilder sb)
        {
            // Builds a graph of each section to the sections its conditions lead to.
            // Dictionary.Add throws if two pages share one section.
            Dictionary<SectionViewModel,List<SectionViewModel>> dic = new Dictionary<SectionViewModel, List<SectionViewModel>>();
            foreach (var logic in ConditionPages)
            {
                dic.Add(logic.RelevantSection,logic.GetAllConditionSections()); 
            }
            // Each returned cycle must have at least two entries, because the loop below reads the
            // element before the last.
            List<List<SectionViewModel>> result = dic.FindCycles();

            if (result.Count != 0)
            {
                sb.AppendLine("Nastavení logiky obsahuje cyklus, prosím odstraňte ho, aby se respondent nedostal do smyčky.");
                result.ToList().ForEach(x =>
                {
                    var endSection = x.Last();
                    // For a cycle list of four sections, the entries at positions 2 and 3 are
                    // reported as the step that closes the loop.
                    int index = x.Count() - 2;
                    var firstSection = x[index];
                    sb.AppendLine(firstSection+ " vede do "+ endSection + ", která v sobě již nastavenou logiku má.");
                    sb.AppendLine("Kdy může dojít k zacyklení: "+string.Join(" ",x));
                });
            }

        }
        
        /// navigování mezi listy z LogicFlowView
        private void LeftSection()
        {
            // IndexOf returns -1 when the current page is not in the list. The > 0 test then
            // leaves LogicPage unchanged, as it also does on the first page.
            var indexOfLast = ConditionPages.IndexOf(LogicPage);
            if (indexOfLast>0)
            {
                LogicPage = ConditionPages.ElementAt(indexOfLast - 1);
            }
        }

        private void RightSection()
        {
            var indexOfLast = ConditionPages.IndexOf(LogicPage);
            // Stops at the last page and ignores a page missing from the list.
            if (indexOfLast>=0 && indexOfLast<ConditionPages.Count-1)
            {
                LogicPage = ConditionPages.ElementAt(indexOfLast + 1);
            }
        }
        
        /// vrácení do nastavení dotazníku, logický průchod je označen jako nevalidní
        private void BackToCreating()
        {
            bool confirmed = OwnerSurvey.OwnerSurveyManager.MainViewModel.GetYesOrNo("Logický průchod bude označen jako nevalidní.", "Opravdu chcete zpět?" );
            if (confirmed)
            {
                EditingHelper.Instance.Editing = true;
                EditingHelper.Instance.Logic = false;
                OwnerSurvey.OwnerSurveyManager.MainViewModel.CurrentPageViewModel = OwnerSurvey;
                IsValidLogic = false;
                // Every section, including the main one, gets a new empty logic page owned by this
                // flow. ConditionPages itself is left untouched.
                OwnerSurvey.ElementsList.ToList().ForEach(x => x.Logic = new ActualLogicPage{RelevantSection=x, LogicOwner=this});
            }
        }
        #endregion
    }
}
