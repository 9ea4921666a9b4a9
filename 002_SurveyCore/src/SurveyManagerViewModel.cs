namespace Survey.Core
{
    ///správce dotazníků: uložené dotazníky, výchozí stránka hlavního okna
    public class SurveyManagerViewModel : BaseDataModel<SurveyViewModel>
    {
        ///hlavní view model okna
        public MainViewModel MainViewModel { get; }

        public SurveyManagerViewModel(MainViewModel mainViewModel)
        {
            MainViewModel = mainViewModel;
            foreach (var survey in DataSerialization.LoadAll(this))
            {
                ElementsList.Add(survey);
            }
        }
    }
}
