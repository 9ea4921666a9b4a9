/*
 * Models one survey, covering both its editing and a respondent's pass through it. InitCommands
 * creates the GUI commands. Their handlers set flags on EditingHelper.Instance and switch
 * MainViewModel.CurrentPageViewModel between this survey, its LogicFlow, its RespondentAnswersList
 * and the owning manager. A pass begins with StartOfSurvey and repeats NextSection until the
 * current section's logic gives no next section; the following NextSection calls EndOfSurvey,
 * which stores the checked answers with a copy of the respondent info and saves. Save and
 * OpenLogic proceed only when CheckValidity passes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows.Input;
using Newtonsoft.Json;

namespace Survey.Core
{
    ///dotazník: sekce, údaje o respondentovi, logika a odpovědi respondentů
    [JsonObject(MemberSerialization.OptIn)]
    public class SurveyViewModel : BaseDataModel<SectionViewModel>
    {
        private SurveyManagerViewModel _ownerSurveyManager;
        private Guid _uuid;
        private LogicFlowViewModel _logicFlow;
        private RespondentAnswersListViewModel _respondentAnswersList;
        private bool _isStartOfSurvey;
        private SectionViewModel _actualSection;
        private bool _isEndOfSurvey;

        ///sekce, kterými respondent prošel
        private List<SectionViewModel> _walkThrough = new List<SectionViewModel>();

        #region vlastnosti dotazníku

        ///správce dotazníků, do kterého dotazník patří
        public SurveyManagerViewModel OwnerSurveyManager
        {
            get => _ownerSurveyManager;
            set
            {
                if (Equals(_ownerSurveyManager, value)) return;
                _ownerSurveyManager = value;
                OnPropertyChanged(nameof(OwnerSurveyManager));
            }
        }

        ///identifikátor dotazníku, je součástí jména souboru
        [JsonProperty]
        public Guid Uuid
        {
            get => _uuid;
            set
            {
                if (_uuid == value) return;
                _uuid = value;
                OnPropertyChanged(nameof(Uuid));
            }
        }

        ///text dotazníku je název hlavní sekce
        [JsonIgnore]
        public override string Text
        {
            // FirstOrDefault gives null for a survey with no sections, but the setter uses First
            // and throws on one.
            get => ElementsList.FirstOrDefault()?.Text;
            set => ElementsList.First().Text = value;
        }

        ///logický průchod dotazníku
        [JsonProperty]
        public LogicFlowViewModel LogicFlow
        {
            get => _logicFlow;
            set
            {
                if (Equals(_logicFlow, value)) return;
                _logicFlow = value;
                OnPropertyChanged(nameof(LogicFlow));
            }
        }

        ///údaje, které respondent vyplní na začátku dotazníku
        [JsonProperty]
        public ObservableCollection<RespondentInfo> RespondentInfo { get; } = new ObservableCollection<RespondentInfo>();

        ///odpovědi respondentů
        [JsonProperty]
        public RespondentAnswersListViewModel RespondentAnswersList
        {
            get => _respondentAnswersList;
            set
            {
                if (Equals(_respondentAnswersList, value)) return;
                _respondentAnswersList = value;
                OnPropertyChanged(nameof(RespondentAnswersList));
            }
        }

        ///dotazník má alespoň jednu sekci kromě hlavní a všechny otázky jsou validní
        public override bool IsValid => ElementsList.Any(x => !x.IsMainSection) && ElementsList.All(x => x.IsValid);

        #endregion

        #region průchod respondenta

        ///respondent vyplňuje údaje o sobě
        public bool IsStartOfSurvey
        {
            get => _isStartOfSurvey;
            set
            {
                if (_isStartOfSurvey == value) return;
                _isStartOfSurvey = value;
                OnPropertyChanged(nameof(IsStartOfSurvey));
            }
        }

        ///sekce, kterou respondent právě vyplňuje
        public SectionViewModel ActualSection
        {
            get => _actualSection;
            set
            {
                if (Equals(_actualSection, value)) return;
                _actualSection = value;
                OnPropertyChanged(nameof(ActualSection));
            }
        }

        ///respondent prošel všechny sekce
        public bool IsEndOfSurvey
        {
            get => _isEndOfSurvey;
            set
            {
                if (_isEndOfSurvey == value) return;
                _isEndOfSurvey = value;
                OnPropertyChanged(nameof(IsEndOfSurvey));
            }
        }

        #endregion

        #region GUI logika
        public ICommand EditCommand { get; private set; }
        public ICommand SaveCommand { get; private set; }
        public ICommand LogicCommand { get; private set; }
        public ICommand BackCommand { get; private set; }
        public ICommand StartOfSurveyCommand { get; private set; }
        public ICommand NextSectionCommand { get; private set; }
        public ICommand ResultsCommand { get; private set; }
        public ICommand AddRespondentInfoCommand { get; private set; }
        public ICommand RemoveRespondentInfoCommand { get; private set; }
        #endregion

        #region konstruktor

        ///nový dotazník s hlavní sekcí a jednou sekcí
        public SurveyViewModel(SurveyManagerViewModel owner)
        {
            OwnerSurveyManager = owner;
            Uuid = Guid.NewGuid();
            // Only this constructor creates the answers list. A survey from the parameterless
            // constructor gets it from the JSON data, and Results and EndOfSurvey read it without
            // a null check.
            RespondentAnswersList = new RespondentAnswersListViewModel(this);
            // SectionViewModel marks a section as main only while the survey's ElementsList is
            // empty. IsValid also needs at least one non-main section.
            AddElement(this);
            AddElement(this);
            // Each constructor calls InitCommands once, and the command properties are set nowhere
            // else.
            InitCommands();
        }

        ///Konstruktor bez dat -> pro načtení dat z jsonu
        public SurveyViewModel()
        {
            InitCommands();
        }
        #endregion

        /// <summary>
        /// OwnerSurveyManager is not serialized, and the parameterless constructor leaves it null.
        /// It must be set before any command that changes page or shows a message runs.
        /// </summary>
        private MainViewModel MainViewModel => OwnerSurveyManager.MainViewModel;

        private void InitCommands()
        {
            EditCommand = new RelayCommand(Edit);
            SaveCommand = new RelayCommand(Save);
            LogicCommand = new RelayCommand(OpenLogic);
            BackCommand = new RelayCommand(Back);
            StartOfSurveyCommand = new RelayCommand(StartOfSurvey);
            NextSectionCommand = new RelayCommand(NextSection);
            ResultsCommand = new RelayCommand(Results);
            AddRespondentInfoCommand = new RelayCommand(() => RespondentInfo.Add(new RespondentInfo(this)));
            // The parameter is cast to RespondentInfo, so a parameter of another type throws. A
            // null or absent item leaves the collection unchanged.
            RemoveRespondentInfoCommand = new RelayCommand(x => RespondentInfo.Remove((RespondentInfo)x));
        }

        #region úprava dotazníku

        private void Edit()
        {
            EditingHelper.Instance.Editing = true;
            MainViewModel.CurrentPageViewModel = this;
        }

        ///uložení je možné jen u validního dotazníku
        private void Save()
        {
            // A failed CheckValidity has already shown its message, so Save returns without
            // saving.
            if (!CheckValidity()) return;
            DataSerialization.Save(this);
            MainViewModel.GetConfirm("Dotazník uložen", "");
        }

        ///přechod do nastavení logiky; stránky logiky se přizpůsobí sekcím dotazníku
        private void OpenLogic()
        {
            if (!CheckValidity()) return;
            // LogicFlow is built on the first open and only updated on later ones, so the same
            // instance stays attached.
            if (LogicFlow == null)
            {
                LogicFlow = new LogicFlowViewModel(this);
            }
            else
            {
                LogicFlow.Update();
            }
            EditingHelper.Instance.Editing = false;
            EditingHelper.Instance.Logic = true;
            MainViewModel.CurrentPageViewModel = LogicFlow;
        }

        private void Back()
        {
            EditingHelper.Instance.Editing = false;
            MainViewModel.CurrentPageViewModel = OwnerSurveyManager;
        }

        ///pokud dotazník není validní, zobrazí zprávu s nevalidními otázkami
        private bool CheckValidity()
        {
            if (IsValid) return true;
            var sb = new StringBuilder();
            sb.AppendLine("Dotazník potřebuje alespoň jednu sekci a každá otázka text a alespoň dvě možnosti.");
            // Lists only invalid questions, with section name and Id. A survey that fails only for
            // lack of a non-main section gets the first line alone.
            foreach (var section in ElementsList)
            {
                foreach (var question in section.ElementsList.Where(x => !x.IsValid))
                {
                    sb.AppendLine($"Sekce: {section.Text}, otázka číslo: {question.Id}");
                }
            }
            MainViewModel.GetConfirm(sb.ToString(), "Chyba");
            return false;
        }
        #endregion

        #region průchod respondenta

        ///začátek vyplňování: respondent zadá údaje o sobě
        private void StartOfSurvey()
        {
            // A new list is assigned, so the list handed to a RespondentAnswers in EndOfSurvey is
            // not cleared.
            _walkThrough = new List<SectionViewModel>();
            foreach (var info in RespondentInfo)
            {
                // The info objects are shared across passes, so the previous respondent's text and
                // invalid state are cleared here.
                info.RespondentText = null;
                info.IsValid = true;
            }
            // A null ActualSection during the info step makes NextSection start from the main
            // section.
            ActualSection = null;
            IsEndOfSurvey = false;
            IsStartOfSurvey = true;
            MainViewModel.CurrentPageViewModel = this;
        }

        ///po vyplnění povinných údajů či otázek přejde do sekce, kam vede logika; bez další sekce na konec
        private void NextSection()
        {
            if (IsEndOfSurvey)
            {
                EndOfSurvey();
                return;
            }
            // First throws if no section is marked main.
            var section = ActualSection ?? ElementsList.First(x => x.IsMainSection);
            // The info step checks only RespondentInfo, not the main section's questions. Later
            // steps check only the current section's questions.
            if (IsStartOfSurvey)
            {
                foreach (var info in RespondentInfo)
                {
                    // A true RequiredHasAnswerCheck counts as a failure: it makes the item invalid
                    // and blocks the step.
                    info.IsValid = !info.RequiredHasAnswerCheck;
                }
                if (RespondentInfo.Any(x => !x.IsValid))
                {
                    MainViewModel.GetConfirm("Vyplňte povinné údaje o respondentovi.", "Chyba");
                    return;
                }
            }
            else if (section.ElementsList.Any(x => x.RequiredHasAnswerCheck))
            {
                MainViewModel.GetConfirm("Odpovězte na povinné otázky.", "Chyba");
                return;
            }

            var next = section.Logic.GetNextSection();
            // The start flag is cleared only after the checks pass, so a failed info step stays on
            // the info page.
            IsStartOfSurvey = false;
            ActualSection = next;
            // Example: main section, then A, then B, whose logic gives null. _walkThrough ends as
            // [A, B], ActualSection is null and IsEndOfSurvey is true. The starting main section
            // is never appended, and a section reached twice is appended twice.
            if (next == null)
            {
                IsEndOfSurvey = true;
            }
            else
            {
                _walkThrough.Add(next);
            }
        }

        ///konec vyplňování: odpovědi respondenta se přidají k odpovědím dotazníku a dotazník se uloží
        private void EndOfSurvey()
        {
            // Takes every checked item of every question in the visited sections.
            var answers = _walkThrough.SelectMany(x => x.ElementsList).SelectMany(x => x.ElementsList).Where(x => x.Checked).ToList();
            // Deep copies keep the stored info from being cleared when StartOfSurvey resets these
            // shared objects.
            var respondentInfo = new ObservableCollection<RespondentInfo>(RespondentInfo.Select(x => x.DeepCopy(x)));
            RespondentAnswersList.ElementsList.Add(new RespondentAnswers(_walkThrough, answers, respondentInfo));
            // Unchecking leaves the form clean for the next respondent.
            answers.ForEach(x => x.Checked = false);
            IsEndOfSurvey = false;
            // Saves after each finished pass, without CheckValidity.
            DataSerialization.Save(this);
            MainViewModel.CurrentPageViewModel = OwnerSurveyManager;
        }

        ///zobrazení odpovědí respondentů, první z nich je aktivní
        private void Results()
        {
            if (RespondentAnswersList.ElementsList.Count == 0)
            {
                MainViewModel.GetConfirm("Dotazník zatím nikdo nevyplnil.", "");
                return;
            }
            EditingHelper.Instance.Results = true;
            // Setting null first makes the setter run even when the first respondent is already
            // active. Without it, Equals would return early and that respondent's answers,
            // unchecked after a pass, would not be checked again.
            RespondentAnswersList.ActiveRespondent = null;
            RespondentAnswersList.ActiveRespondent = RespondentAnswersList.ElementsList.First();
            MainViewModel.CurrentPageViewModel = RespondentAnswersList;
        }
        #endregion
    }
}
