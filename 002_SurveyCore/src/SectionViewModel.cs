using System.Linq;
using Newtonsoft.Json;

namespace Survey.Core
{
    ///sekce dotazníku s otázkami
    [JsonObject(MemberSerialization.OptIn)]
    public class SectionViewModel : BaseDataModel<QuestionViewModel>
    {
        private SurveyViewModel _ownerSurvey;
        private bool _isMainSection;
        private ActualLogicPage _logic;
        private SectionInfoViewModel _sectionInfo;

        ///dotazník, ke kterému sekce patří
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

        ///hlavní (první) sekce nese název a popis dotazníku a nemá stránku logiky
        [JsonProperty]
        public bool IsMainSection
        {
            get => _isMainSection;
            set
            {
                if (_isMainSection == value) return;
                _isMainSection = value;
                OnPropertyChanged(nameof(IsMainSection));
            }
        }

        ///logika, podle které respondent pokračuje; bez podmínek vede do další sekce v pořadí
        [JsonProperty]
        public ActualLogicPage Logic
        {
            get => _logic;
            set
            {
                if (Equals(_logic, value)) return;
                _logic = value;
                OnPropertyChanged(nameof(Logic));
            }
        }

        ///název a popis sekce
        [JsonProperty]
        public SectionInfoViewModel SectionInfo
        {
            get => _sectionInfo;
            set
            {
                if (Equals(_sectionInfo, value)) return;
                _sectionInfo = value;
                OnPropertyChanged(nameof(SectionInfo));
            }
        }

        ///text sekce je její název
        [JsonIgnore]
        public override string Text
        {
            get => SectionInfo?.Name;
            set => SectionInfo.Name = value;
        }

        ///sekce je validní, když jsou validní všechny její otázky
        public override bool IsValid => ElementsList.All(x => x.IsValid);

        public SectionViewModel(SurveyViewModel owner)
        {
            OwnerSurvey = owner;
            IsMainSection = owner.ElementsList.Count == 0;
            SectionInfo = new SectionInfoViewModel("Název", "Popis", this);
            Logic = new ActualLogicPage { RelevantSection = this };
        }

        ///Konstruktor bez dat -> pro načtení dat z jsonu
        public SectionViewModel() { }

        public override string ToString() => Text;
    }
}
