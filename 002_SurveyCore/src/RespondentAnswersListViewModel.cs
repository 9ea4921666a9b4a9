/*
 * Holds every recorded respondent's answers for one survey and switches which respondent is shown.
 * The parameterless constructor registers a CollectionChanged handler, so each item added to
 * ElementsList gets this list as its OwnerList, including items Json.NET adds when it fills the
 * get-only collection on load. Setting ActiveRespondent first unchecks the previous respondent's
 * answers and then checks the new one's, so only one respondent's answers appear checked.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using Newtonsoft.Json;

namespace Survey.Core
{
    ///odpovědi všech respondentů dotazníku
    [JsonObject(MemberSerialization.OptIn)]
    public class RespondentAnswersListViewModel : BaseViewModel
    {
        private SurveyViewModel _ownerSurvey;
        private RespondentAnswers _activeRespondent;

        ///dotazník, ke kterému odpovědi patří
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

        ///odpovědi jednotlivých respondentů; každá zná svůj seznam
        [JsonProperty]
        public ObservableCollection<RespondentAnswers> ElementsList { get; } = new ObservableCollection<RespondentAnswers>();

        ///zobrazený respondent: jeho odpovědi se zaškrtnou, odpovědi předchozího se odškrtnou
        public RespondentAnswers ActiveRespondent
        {
            get => _activeRespondent;
            set
            {
                if (Equals(_activeRespondent, value)) return;
                _activeRespondent?.CheckedAnswers.ToList().ForEach(x => x.Checked = false);
                _activeRespondent = value;
                _activeRespondent?.CheckedAnswers.ToList().ForEach(x => x.Checked = true);
                OnPropertyChanged(nameof(ActiveRespondent));
            }
        }

        /// <summary>
        /// Chaining to the parameterless constructor registers the CollectionChanged handler before
        /// any item can be added.
        /// </summary>
        public RespondentAnswersListViewModel(SurveyViewModel owner) : this()
        {
            OwnerSurvey = owner;
        }

        ///Konstruktor bez dat -> pro načtení dat z jsonu
        public RespondentAnswersListViewModel()
        {
            ElementsList.CollectionChanged += SetOwnerList;
        }

        private void SetOwnerList(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Removals and Reset carry no NewItems, so only added items get an owner, and removed
            // items keep their OwnerList.
            if (e.NewItems == null) return;
            foreach (RespondentAnswers item in e.NewItems)
            {
                item.OwnerList = this;
            }
        }
    }
}
