using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Newtonsoft.Json;

namespace Survey.Core
{
    ///prvek dotazníku s textem a pořadovým číslem
    [JsonObject(MemberSerialization.OptIn)]
    public abstract class BaseDataModel : BaseViewModel
    {
        private string _text;
        private int _id;

        ///text prvku
        [JsonProperty]
        public virtual string Text
        {
            get => _text;
            set
            {
                if (string.Equals(_text, value, StringComparison.Ordinal)) return;
                _text = value;
                OnPropertyChanged(nameof(Text));
            }
        }

        ///pořadové číslo prvku v seznamu vlastníka, zobrazuje se ve validačních zprávách
        [JsonProperty]
        public int Id
        {
            get => _id;
            set
            {
                if (_id == value) return;
                _id = value;
                OnPropertyChanged(nameof(Id));
            }
        }

        ///validita prvku pro uložení
        public virtual bool IsValid => true;
    }

    ///prvek se seznamem podřízených prvků, který se ukládá s dotazníkem
    [JsonObject(MemberSerialization.OptIn)]
    public abstract class BaseDataModel<T> : BaseDataModel where T : BaseDataModel
    {
        ///podřízené prvky
        [JsonProperty]
        public ObservableCollection<T> ElementsList { get; } = new ObservableCollection<T>();

        ///přidání prvku, parametrem je vlastník nového prvku
        public ICommand AddElementCommand { get; }

        ///odebrání prvku, parametrem je odebíraný prvek
        public ICommand RemoveElementCommand { get; }

        protected BaseDataModel()
        {
            AddElementCommand = new RelayCommand(AddElement);
            RemoveElementCommand = new RelayCommand(RemoveElement);
        }

        ///vytvoří nový prvek pro vlastníka (každý prvek má konstruktor s vlastníkem) a přidá ho na konec
        protected virtual void AddElement(object owner)
        {
            ElementsList.Add((T)Activator.CreateInstance(typeof(T), owner));
            Renumber();
        }

        protected virtual void RemoveElement(object element)
        {
            ElementsList.Remove((T)element);
            Renumber();
        }

        ///čísla prvků odpovídají jejich pořadí v seznamu
        private void Renumber()
        {
            for (int i = 0; i < ElementsList.Count; i++)
            {
                ElementsList[i].Id = i + 1;
            }
        }
    }
}
