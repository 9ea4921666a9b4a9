/*
 * Holds the view models for a respondent's recorded answers, the free-text respondent details,
 * section name and description text, and the branching rules that choose which section follows
 * another. RespondentAnswers flattens its walk-through sections into a question list, exports
 * itself to CSV and returns to the survey manager page. ActualLogicPage owns a list of
 * ConditionsViewModel items. It checks them in list order against the checked answers of its
 * section to pick the next section, and falls back to the next section by position in the owning
 * survey. Each class raises property change notifications only when a value really changes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Newtonsoft.Json;

namespace Survey.Core
{
    /// <summary>
    /// Serialized with Json.NET; the members marked JsonIgnore are left out, so only the respondent
    /// info, the checked answers and the walk-through sections are written.
    /// </summary>
    [JsonObject]
    public class RespondentAnswers:BaseViewModel
    {
        private ObservableCollection<RespondentInfo> _respondentInfo;
        public ObservableCollection<RespondentInfo> RespondentInfo
        {
            get { return _respondentInfo;}
            set
            {
                if (Equals(_respondentInfo, value)) return;
                _respondentInfo = value;
                OnPropertyChanged(nameof(RespondentInfo));
            }
        }
        private IEnumerable<AnswerViewModel> _checkedAnswers;
        public IEnumerable<AnswerViewModel> CheckedAnswers
        {
            get { return _checkedAnswers; }
            set
            {
                if (Equals(_checkedAnswers, value)) return;
                _checkedAnswers = value;
                OnPropertyChanged(nameof(CheckedAnswers));
            }
        }

        /// <summary>
        /// Sections in the order the respondent went through them; ElementsList is built from this
        /// value.
        /// </summary>
        private IEnumerable<SectionViewModel> _walkTrought;
        public IEnumerable<SectionViewModel> WalkTrought
        {
            get { return _walkTrought; }
            set
            {
                if (Equals(_walkTrought, value)) return;
                _walkTrought = value;
                // ElementsList is computed from this value, so it is announced as changed together
                // with it.
                OnPropertyChanged(nameof(ElementsList));
                OnPropertyChanged(nameof(WalkTrought));
            }
        }

        [JsonIgnore]
        public IEnumerable<QuestionViewModel> ElementsList
        {
            // Flattens every section's questions into one sequence, in section order; WalkTrought
            // must be set first, because SelectMany throws on a null source.
            get { return WalkTrought.SelectMany(x=>x.ElementsList);}
        }
        
        //**********************************************************************
        // Back Command
        //**********************************************************************
        private ICommand _backCommand;

        /// <summary>
        /// A UI command, left out of serialization; the constructors create it through
        /// InitCommands.
        /// </summary>
        [JsonIgnore]
        public ICommand BackCommand
        {
            get { return _backCommand; }
            set
            {
                if (Equals(_backCommand, value)) return;
                _backCommand = value;
                OnPropertyChanged(nameof(BackCommand));
            }
        }

        private RespondentAnswersListViewModel _ownerList;
        /// <summary>
        /// Back-reference to the containing list, kept out of JSON; SaveReport (when no path is
        /// given) and Back reach the survey manager through it, so it must be set before either
        /// runs.
        /// </summary>
        [JsonIgnore]
        public RespondentAnswersListViewModel OwnerList
        {
            get { return _ownerList; }
            set
            {
                if (Equals(_ownerList, value)) return;
                _ownerList = value;
                OnPropertyChanged(nameof(OwnerList));
            }
        }
        
        /// <summary>
        /// Sets the data first and then creates the command; the WalkTrought setter also raises the
        /// ElementsList notification.
        /// </summary>
        public RespondentAnswers(IEnumerable<SectionViewModel> walkThrough, IEnumerable<AnswerViewModel> answers, ObservableCollection<RespondentInfo> respondentInfo)
        {
            CheckedAnswers = answers;
            RespondentInfo = respondentInfo;
            WalkTrought = walkThrough;
            InitCommands();
        }

        //**********************************************************************
        // Save Report
        //**********************************************************************
        public void SaveReport(string filePath)
        {
            // A null or empty path does not export anything and shows a message through the main
            // view model instead.
            if (!string.IsNullOrEmpty(filePath))
            {
                // Passes this whole object to the CSV exporter, which writes it to the chosen
                // path.
                ExportToCsv.CreateCsv(filePath, this);
            }
            else
            {
                OwnerList.OwnerSurvey.OwnerSurveyManager.MainViewModel.GetConfirm("Nebyla zvolena cesta.", "Chyba");
            }
        }
        /// <summary>
        /// Used when the object is built without arguments, for example by the JSON deserializer;
        /// the command is still created, but WalkTrought stays null until it is assigned.
        /// </summary>
        public RespondentAnswers()
        {
            InitCommands();
        }
        
        //**********************************************************************
        // Init Commands
        //**********************************************************************
        private void InitCommands()
        {
            // Back is private, so this command is the only way the UI can reach it.
            BackCommand = new RelayCommand(Back);
        }

        //**********************************************************************
        // Back
        //**********************************************************************
        /// <summary>
        /// Back.
        /// </summary>
        
        private void Back()
        {
            
            // Clears the results flag on the shared EditingHelper instance before leaving the
            // page. The next step unchecks every answer of the list's ActiveRespondent, which is
            // not necessarily this object. Finally, the main view model is switched back to the
            // survey manager page.
            EditingHelper.Instance.Results = false;
            // Set all Answers to false
            OwnerList.ActiveRespondent.CheckedAnswers.ToList().ForEach(x=>x.Checked=false);
            
            // Set to base page
            OwnerList.OwnerSurvey.OwnerSurveyManager.MainViewModel.CurrentPageViewModel = OwnerList.OwnerSurvey.OwnerSurveyManager;
        }
    }
    

    /// <summary>
    /// One labelled free-text field a respondent fills in, for example a name, with a flag that
    /// says whether it must be filled.
    /// </summary>
    public class RespondentInfo:BaseViewModel
    {
        private string _labelText;

        public string LabelText
        {
            get { return _labelText; }
            set
            {
                // Ordinal comparison, so a change in letter case alone counts as a new value and
                // raises a notification.
                if (string.Equals(_labelText, value, StringComparison.Ordinal)) return;
                _labelText = value;
                OnPropertyChanged("LabelText");
            }
        }

        /// <summary>
        /// Starts as true. DeepCopy does not copy it, so every copy starts valid.
        /// </summary>
        private bool _isValid = true;
        public bool IsValid
        {
            get { return _isValid; }
            set
            {
                if (_isValid == value) return;
                _isValid = value;
                OnPropertyChanged(nameof(IsValid));
            }
        }
        
        //**********************************************************************
        // RespondentText
        //**********************************************************************
        private string _respondentText;
        public string RespondentText
        {
            get
            {
                
                return _respondentText; }
            set
            {
                if (string.Equals(_respondentText, value, StringComparison.Ordinal)) return;
                _respondentText = value;
                OnPropertyChanged(nameof(RespondentText));
                // The dependent RequiredHasAnswerCheck notification is sent only when an owning
                // survey is set; objects built by the parameterless constructor do not announce it
                // here.
                if (OwnerSurvey != null)
                {
                    OnPropertyChanged("RequiredHasAnswerCheck");
                }
            }
        }

        /// <summary>
        /// True means the field is missing an answer: it must be required and its text null or
        /// empty. For example, Required = true with RespondentText = "" gives true, and Required =
        /// false always gives false.
        /// </summary>
        public bool RequiredHasAnswerCheck
        {
            get
            {
                if (Required)
                {
                    return String.IsNullOrEmpty(RespondentText);
                }

                return false;
            }
        }
        
        //**********************************************************************
        // Required
        //**********************************************************************
        private bool _required = true;
        
        /// <summary>
        /// Starts as true. Changing it also changes RequiredHasAnswerCheck, so both notifications
        /// are raised.
        /// </summary>
        public bool Required
        {
            get { return _required; }
            set
            {
                if (_required == value) return;
                _required = value;
                OnPropertyChanged("RequiredHasAnswerCheck");
                OnPropertyChanged(nameof(Required));
            }
        }
        
        private SurveyViewModel _ownerSurvey;

        //**********************************************************************
        // OwnerSurvey
        //**********************************************************************
        /// <summary>
        /// OwnerSurvey.
        /// </summary>
        [JsonIgnore]
        public SurveyViewModel OwnerSurvey
        {
            get { return _ownerSurvey; }
            set
            {
                if (Equals(_ownerSurvey, value)) return;
                _ownerSurvey = value;
                OnPropertyChanged(nameof(OwnerSurvey));
            }
        }

        /// <summary>
        /// Kept out of JSON, so after deserialization OwnerSurvey is null until this constructor or
        /// the property sets it.
        /// </summary>
        public RespondentInfo(SurveyViewModel owner)
        {
            OwnerSurvey = owner;
        }
        
        public RespondentInfo (){}
        

        /// <summary>
        /// Copies from the parameter, not from this instance. The label, text and Required flag are
        /// copied, the owning survey reference is shared, and IsValid falls back to its default of
        /// true.
        /// </summary>
        public RespondentInfo DeepCopy(RespondentInfo source)
        {
            // The owner is passed to the constructor before the initializer runs, so setting
            // RespondentText in the initializer already raises RequiredHasAnswerCheck when the
            // source has an owner.
            return new RespondentInfo(source.OwnerSurvey)
            {
                LabelText = source.LabelText, 
                RespondentText = source.RespondentText, 
                Required = source.Required, 
            };
        }
    }

    /// <summary>
    /// The display name and description of a section, each with its own tag string.
    /// </summary>
    [JsonObject]
    public class SectionInfoViewModel:BaseViewModel
    {
        /// <summary>
        /// A public field rather than a property, so assigning it raises no change notification;
        /// JsonIgnore keeps the back-reference out of the file.
        /// </summary>
        [JsonIgnore]
        public SectionViewModel OwnerSection;
        
        //**********************************************************************
        // Name
        //**********************************************************************
        private string _name;
        
        /// <summary>
        /// Returns true when Name has text, even though its name suggests the reverse; bindings
        /// depend on that meaning.
        /// </summary>
        [JsonIgnore]
        public bool EmptyName
        {
            get { return !string.IsNullOrEmpty(Name); }
        }
        
        public string Name
        {
            get { return _name; }
            set
            {
                if (string.Equals(_name, value, StringComparison.Ordinal)) return;

                // Builds the SurveysData folder path under the user's Personal folder, with a
                // backslash separator.
                var folder = Environment.GetFolderPath(Environment.SpecialFolder.Personal)
                          + "\\SurveysData";
                if (OwnerSection!=null && OwnerSection.OwnerSurvey!=null)
                {
                    // The survey file name is the owning survey's Text, a space, its Uuid and
                    // ".json". For example, Text "Poll" with Uuid "u1" gives "Poll u1.json".
                    var surveyName = System.IO.Path.Combine(folder, OwnerSection.OwnerSurvey.Text + " " + OwnerSection.OwnerSurvey.Uuid + ".json");
                    if (System.IO.File.Exists(surveyName))
                    {
                        // Renaming a section deletes the saved file of its survey before the new
                        // name is stored. This happens only when OwnerSection and its OwnerSurvey
                        // are both set, so it does not happen during deserialization.
                        System.IO.File.Delete(surveyName);
                    }
                }

                // Stored after the file check. Both Name and the derived EmptyName are announced.
                _name = value;
                OnPropertyChanged(nameof(EmptyName));
                OnPropertyChanged(nameof(Name));
                
            }
        }
        
        
        //**********************************************************************
        // Tag Name
        //**********************************************************************
        // Must be in special format for .NET, starting with a letter 
        private string _tagName;

        /// <summary>
        /// Its comment above requires a .NET-style identifier that starts with a letter, but this
        /// setter does not check the format.
        /// </summary>
        public string TagName
        {
            get { return _tagName; }
            set
            {
                if (string.Equals(_tagName, value, StringComparison.Ordinal)) return;
                _tagName = value;
                OnPropertyChanged(nameof(TagName));
            }
        }
        
        //**********************************************************************
        // Description
        //**********************************************************************
        private string _description;
        
        /// <summary>
        /// Like EmptyName, it is true when Description has text.
        /// </summary>
        [JsonIgnore]
        public bool EmptyDescription
        {
            get { return !string.IsNullOrEmpty(Description); }
        }
        
        public string Description
        {
            get { return _description; }
            set
            {
                if (string.Equals(_description, value, StringComparison.Ordinal)) return;
                _description = value;
                OnPropertyChanged(nameof(EmptyDescription));
                OnPropertyChanged(nameof(Description));
            }
        }
        
        //**********************************************************************
        // Tag Description
        //**********************************************************************
        // Must be in special format for .NET, starting with a letter 
        private string _tagDescription;

        public string TagDescription
        {
            get { return _tagDescription; }
            set
            {
                if (string.Equals(_tagDescription, value, StringComparison.Ordinal)) return;
                _tagDescription = value;
                OnPropertyChanged(nameof(TagDescription));
            }
        }

        /// <summary>
        /// Sets the tags before OwnerSection, and leaves Name unset, so the constructor deletes no
        /// file.
        /// </summary>
        public SectionInfoViewModel(string tagName, string tagDescription, SectionViewModel ownerSection)
        {
            TagName = tagName;
            TagDescription = tagDescription;
            OwnerSection = ownerSection;
        }

        public SectionInfoViewModel()
        {
            
        }
    }
    
    /// <summary>
    /// Opt-in serialization: of the members declared in this class, only RelevantSection is marked
    /// for JSON.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class ActualLogicPage:BaseDataModel<ConditionsViewModel>
    {
        /// <summary>
        /// The section whose outgoing branching this page decides; GetNextSection and the
        /// positional fallback both look up the following section from its place in its
        /// OwnerSurvey.
        /// </summary>
        [JsonProperty]
        public SectionViewModel RelevantSection
        {
            get { return _relevantSection;}
            set
            {
                if (Equals(_relevantSection, value)) return;
                _relevantSection = value;
                OnPropertyChanged(nameof(RelevantSection));
            }
        }
        
        //**********************************************************************
        // Logic Owner
        //**********************************************************************
        private LogicFlowViewModel _logicOwner;
        private SectionViewModel _relevantSection;

        /// <summary>
        /// The flow that owns this page. GetNextSection uses its IsValidLogic flag to decide
        /// whether the conditions are checked at all.
        /// </summary>
        public LogicFlowViewModel LogicOwner
        {
            get { return _logicOwner;}
            set
            {
                if (Equals(_logicOwner, value)) return;
                _logicOwner = value;
                OnPropertyChanged(nameof(LogicOwner));
            }
        }
        private ICommand _helpCommand;

        public ICommand HelpCommand
        {
            get { return _helpCommand;}
            set
            {
                if (Equals(_helpCommand, value)) return;
                _helpCommand = value;
                OnPropertyChanged(nameof(HelpCommand));
            }
        }

        /// <summary>
        /// The owner and section are set before AddElement, passing this page as the parameter, so
        /// an added condition can see them. The override also refreshes every condition.
        /// </summary>
        public ActualLogicPage(LogicFlowViewModel owner, SectionViewModel section)
        {
            LogicOwner = owner;
            RelevantSection = section;
            AddElement(this);
            HelpCommand = new RelayCommand(Help);
        }
        public ActualLogicPage()
        {
            HelpCommand = new RelayCommand(Help);
        }

        /// <summary>
        /// Shows a fixed help text in a message box. It explains the target section table, the AND
        /// and OR answer tables and how they combine, the else table, the end checkbox, and how
        /// each further condition replaces the else of the one before it, and it gives a worked
        /// example.
        /// </summary>
        private void Help()
        {
            var x = new System.Text.StringBuilder();
            x.AppendLine("Jak rozumět následujícímu okno:");
            x.AppendLine("Tabulka 'Do sekce' znamená, že pokud bude splněna podmínka, tak následující sekce bude právě tato zvolená.");
            x.AppendLine("Tabulka 'Pokud AND' zde jsou všechny podmínky ve vztahu 'a zároveň', čili všechny odpovědi, které zde zvolíte musí být zaškrtnuty, aby byla podmínka splněna.");
            x.AppendLine("Tabulka 'Pokud OR' zde jsou všechny podmínky ve vztahu 'nebo', čili stačí pokud bude alespoň jedna ze zvolených možností zaškrtnuta respondentem a bude podmínka splněna.");
            x.AppendLine("Tyto dvě tabulky spolu jdou kombinovat. A to pomocí tlačítko mezi těmito tabulky, kde můžete zvolit jestli tyto dvě podmínky budou ve vztahu 'AND - a zároveň' čili podmínky z obou těchto tabulek musí být splněny nebo můžete zvolit 'OR - nebo', kdy tedy stačí, aby alespoň jedna z těchto dvou byla splněna.");
            x.AppendLine("Tabulka 'Jinak' znamená, že pokud nebude splněna podmínka přejde se do této sekce.");
            x.AppendLine("Zaškrtávací políčko 'Na konec' znamená, že po této sekci dojde k ukončení dotazníku.");
            x.AppendLine();
            x.AppendLine("Tyto čtyři tabulky spolu tvoří jednu tzv. podmínku, kterých můžeme pomocí tlačítka přidávat více. Vždy každá další podmínka nahrazuje tabulku 'Jinak' u té předchozí, čili v případě, že předchozí podmínka není splněna, vyhodnotí se ta následujíci.");
            x.AppendLine();
            x.AppendLine("Příklad");
            x.AppendLine("Budu mít dvě sekce: Sekce 1 - Pohlaví, Sekce 2 - Věk. V Sekci 1 bude otázka: 'Jaké je vaše pohlaví?' S možnostmi muž, žena, nevím. Chceme aby pokud je to muž nebo žena půjde se na Sekci 2. Jinak 'Na konec'.");
            x.AppendLine("Nastavení by vypadalo následovně:");
            x.AppendLine("V tabulce 'Do sekce' by bylo zaškrtnuto Sekce 2 - Věk.");
            x.AppendLine("V tabulce 'Pokud AND' by nebylo zaškrtnuto nic, protože chceme muže nebo ženu");
            x.AppendLine("V tabulce 'Pokud OR' by bylo zaškrtnuto 'muž', 'žena'");
            x.AppendLine("V tabulce 'Jinak' by bylo zaškrtnuto 'Na konec'");
            System.Windows.MessageBox.Show(x.ToString(), "Nápověda");
        }
        
        /// <summary>
        /// Every addition or removal of a condition is followed by a refresh of all conditions, not
        /// only the changed one.
        /// </summary>
        protected override void AddElement(object parameter)
        {
            base.AddElement(parameter);
            UpdateProperty();
        }
        protected override void RemoveElement(object parameter)
        {
            base.RemoveElement(parameter);
            UpdateProperty();
        }
        
        /// <summary>
        /// Asks each condition to refresh its own state after the list changes.
        /// </summary>
        private void UpdateProperty()
        {
            foreach (var x in ElementsList)
            {
                x.UpdateProperty();
            }
        }
        /// <summary>
        /// Lists every section that this page can lead to, for example to show which sections can
        /// be reached. For each condition it adds the non-null target and else sections, so one
        /// section can appear more than once.
        /// </summary>
        public List<SectionViewModel> GetAllConditionSections()
        {
            List<SectionViewModel> final = new List<SectionViewModel>();
            foreach (var x in ElementsList)
            {
                if (x.SelectedToSection != null)
                {
                    final.Add(x.SelectedToSection);
                }

                if (x.SelectedElseSection != null)
                {
                    final.Add(x.SelectedElseSection);
                }
            }

            // With no conditions, the only reachable section is the next one by position in the
            // owning survey; none is added when RelevantSection is the last.
            if (ElementsList.Count()==0)
            {
                var surveys = RelevantSection.OwnerSurvey.ElementsList;
                var thisIndex = surveys.IndexOf(RelevantSection);

                if (thisIndex<surveys.Count-1)
                {
                    final.Add(surveys.ElementAt(thisIndex+1));
                }
            }
            return final;
        }
        /// <summary>
        /// Chooses the section that follows RelevantSection. Conditions are checked in list order,
        /// and the first one whose answer test passes returns its target section. A condition that
        /// fails passes control to the next one, except that the last condition returns its else
        /// section. When the logic is not valid, or no condition returns, the next section by
        /// position is used.
        /// </summary>
        public SectionViewModel GetNextSection()
        {
            SectionViewModel finalSection;
            // A null owner or an invalid flow skips all conditions.
            if (LogicOwner!=null && LogicOwner.IsValidLogic)
            {
                foreach (var x in ElementsList)
                {
                    // A lazy query, recomputed on each use, of the answers in the section that the
                    // respondent checked.
                    var answers = x.AllTheAnswersInSection.Where(x1 => x1.Checked);

                    // Both tables are filled, so the AND/OR switch on the condition combines them.
                    // If neither AndCheck nor OrCheck is set, nothing here returns, the two
                    // branches below do not match, and the loop moves on.
                    if (x.SelectedAndAnswers.Count()!=0 && x.SelectedOrAnswers.Count()!=0)
                    {
                        // True when every AND answer is among the checked ones.
                        var andSelectedAll = !x.SelectedAndAnswers.Except(answers).Any();
                        var orSelectedAtLeastOne = false;
                        foreach (var q in x.SelectedOrAnswers)
                        {
                            if (answers.Contains(q))
                            {
                                orSelectedAtLeastOne = true;
                            }
                        }

                        // AND mode needs both parts. For example, with AND {a} and OR {b, c},
                        // checking a and c goes to the target section, while checking only a does
                        // not.
                        if (x.AndCheck)
                        {
                            if (andSelectedAll && orSelectedAtLeastOne)
                            {
                                finalSection = x.SelectedToSection;
                                return finalSection;

                            }

                            // Identity check against the last condition. The else section applies
                            // only there, so a failing earlier condition passes on to the next
                            // one.
                            if (x==ElementsList.Last())
                            {
                                finalSection = x.SelectedElseSection;
                                return finalSection;
                            }
                        }
                        
                        else if (x.OrCheck)
                        {
                            // OR mode needs only one part: all AND answers checked, or at least
                            // one OR answer checked.
                            if (andSelectedAll || orSelectedAtLeastOne)
                            {
                                finalSection = x.SelectedToSection;
                                return finalSection;

                            }

                            if (x==ElementsList.Last())
                            {
                                finalSection = x.SelectedElseSection;
                                return finalSection;
                            }
                        }
                    }

                    // With an empty AND table, only the OR table decides. If the OR table is also
                    // empty, the test can never pass, so only the last condition returns, and it
                    // returns its else section.
                    if (x.SelectedAndAnswers.Count()==0)
                    {
                        var orSelectedAtLeastOne = false;
                        foreach (var q in x.SelectedOrAnswers)
                        {
                            if (answers.Contains(q))
                            {
                                orSelectedAtLeastOne = true;
                            }
                        }
                        {
                            if (orSelectedAtLeastOne)
                            {
                                finalSection = x.SelectedToSection;
                                return finalSection;

                            }

                            if (x==ElementsList.Last())
                            {
                                finalSection = x.SelectedElseSection;
                                return finalSection;
                            }
                        }
                    }else if (x.SelectedOrAnswers.Count()==0)
                    {
                        // Only the AND table is filled. First, the number of AND answers must
                        // equal the number of checked answers. Then every AND answer must be
                        // checked, so with distinct answers the checked set must match the AND set
                        // exactly. For example, AND {a, b} with checked {a, b, c} fails because 2
                        // is not 3.
                        var andAllSelected = false;

                        if (x.SelectedAndAnswers.Count() == answers.Count())
                        {
                            andAllSelected = true;
                        
                        }

                        if (andAllSelected)
                        {
                            var andSelectedAll = !x.SelectedAndAnswers.Except(answers).Any();

                            if (andSelectedAll)
                            {
                                finalSection = x.SelectedToSection;
                                return finalSection;
                            }

                            if (x==ElementsList.Last())
                            {
                                finalSection = x.SelectedElseSection;
                                return finalSection;
                            }

                        }

                        else
                        {
                            // The counts differ, so this condition fails; only the last condition
                            // returns its else section here.
                            if (x==ElementsList.Last())
                            {
                                finalSection = x.SelectedElseSection;
                                return finalSection;
                            }                            
                        }
                    }
                }
                
                // Reached when no condition returned: there are no conditions, or the last one
                // matched none of the branches above.
                finalSection = GetSectionFromRelevantSection();
            }
            else
            {
                finalSection = GetSectionFromRelevantSection();
            }

            return finalSection;
        }

        /// <summary>
        /// Returns the section after RelevantSection in its OwnerSurvey's list, or null when
        /// RelevantSection is the last.
        /// </summary>
        private SectionViewModel GetSectionFromRelevantSection()
        {
            var surveys = RelevantSection.OwnerSurvey.ElementsList;
            var thisIndex = surveys.IndexOf(RelevantSection);

            // For example, with three sections and RelevantSection at index 1, the section at
            // index 2 is returned; at index 2 the test 2 < 2 fails.
            if (thisIndex<surveys.Count-1)
            {
                return surveys.ElementAt(thisIndex+1);
            }

            return null;
        }
    }
}
