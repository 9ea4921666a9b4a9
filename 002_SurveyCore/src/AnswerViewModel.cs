/*
 * An answer option of a question, bound to the GUI. Changing Checked asks the owning question to
 * recompute whether its required answer is met. Only Text and Id from the base class are
 * serialized, so the owner link is set again after loading.
 */
using Newtonsoft.Json;

namespace Survey.Core
{
    ///možnost odpovědi na otázku
    [JsonObject(MemberSerialization.OptIn)]
    public class AnswerViewModel : BaseDataModel
    {
        private bool _checked;
        private QuestionViewModel _ownerQuestion;

        ///otázka, ke které možnost patří
        public QuestionViewModel OwnerQuestion
        {
            get => _ownerQuestion;
            set
            {
                if (Equals(_ownerQuestion, value)) return;
                _ownerQuestion = value;
                OnPropertyChanged(nameof(OwnerQuestion));
            }
        }

        ///zda respondent možnost zaškrtl; otázka si přepočítá povinnou odpověď
        public bool Checked
        {
            get => _checked;
            set
            {
                if (_checked == value) return;
                _checked = value;
                OnPropertyChanged(nameof(Checked));
                // Without an owner, the change is only stored and no question is updated.
                OwnerQuestion?.UpdateRequired();
            }
        }

        public AnswerViewModel(QuestionViewModel owner)
        {
            OwnerQuestion = owner;
        }

        /// <summary>
        /// Parameterless form for deserialization; DataSerialization.Load sets OwnerQuestion
        /// afterwards.
        /// </summary>
        public AnswerViewModel() { }
    }
}
