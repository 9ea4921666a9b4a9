/*
 * Saves each survey as an indented JSON file in a SurveysData folder under the personal folder,
 * and loads the surveys back. Object references are preserved, so an object reachable in several
 * places is written once and comes back as a single instance. After deserializing, Load sets the
 * owner links on every level: sections, section info, questions and answers, the logic flow with
 * its condition pages and conditions, respondent info and the answer list. The caller supplies the
 * manager that the loaded surveys belong to.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace Survey.Core
{
    ///ukládání a načítání dotazníků jako JSON ve složce Personal/SurveysData
    public static class DataSerialization
    {
        ///sekce, odpovědi a stránky logiky se ukládají jednou a dál jako $ref, po načtení jsou to tytéž objekty
        private static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
        {
            PreserveReferencesHandling = PreserveReferencesHandling.Objects,
            Formatting = Formatting.Indented
        };

        /// <summary>
        /// Computed on each access; PasswordViewModel keeps its password file in this same folder.
        /// </summary>
        public static string Folder => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "SurveysData");

        ///soubor "<Text> <Uuid>.json", týž, který maže SectionInfoViewModel.Name
        public static string GetPath(SurveyViewModel survey)
        {
            // The name joins Text and Uuid, so saving after Text changes writes to a new path.
            return Path.Combine(Folder, survey.Text + " " + survey.Uuid + ".json");
        }

        public static void Save(SurveyViewModel survey)
        {
            // Creates the folder if it is missing, and does nothing when it already exists.
            Directory.CreateDirectory(Folder);
            File.WriteAllText(GetPath(survey), JsonConvert.SerializeObject(survey, Settings));
        }

        ///všechny uložené dotazníky
        public static List<SurveyViewModel> LoadAll(SurveyManagerViewModel manager)
        {
            Directory.CreateDirectory(Folder);
            // Only *.json files are read, so password.txt in the same folder is not loaded as a
            // survey.
            return Directory.GetFiles(Folder, "*.json").Select(x => Load(x, manager)).ToList();
        }

        ///načte dotazník a obnoví vazby na vlastníky, které se neukládají
        public static SurveyViewModel Load(string path, SurveyManagerViewModel manager)
        {
            // Uses the same Settings as Save, so the $id and $ref markers written there resolve
            // back into shared instances.
            var survey = JsonConvert.DeserializeObject<SurveyViewModel>(File.ReadAllText(path), Settings);
            survey.OwnerSurveyManager = manager;
            foreach (var section in survey.ElementsList)
            {
                section.OwnerSurvey = survey;
                // Links the section info back to its section, as well as the section to the
                // survey.
                section.SectionInfo.OwnerSection = section;
                foreach (var question in section.ElementsList)
                {
                    question.OwnerSection = section;
                    foreach (var answer in question.ElementsList)
                    {
                        answer.OwnerQuestion = question;
                    }
                }
            }
            // stránky logiky sekcí jsou tytéž objekty jako stránky logického průchodu
            if (survey.LogicFlow != null)
            {
                survey.LogicFlow.OwnerSurvey = survey;
                foreach (var page in survey.LogicFlow.ConditionPages)
                {
                    page.LogicOwner = survey.LogicFlow;
                    foreach (var condition in page.ElementsList)
                    {
                        condition.ActualLogicPage = page;
                    }
                }
                // The logic editor starts on the first condition page, or on null when there are
                // none.
                survey.LogicFlow.LogicPage = survey.LogicFlow.ConditionPages.FirstOrDefault();
            }
            foreach (var info in survey.RespondentInfo)
            {
                info.OwnerSurvey = survey;
            }
            // Linked without a null check, so every saved survey is expected to contain
            // RespondentAnswersList.
            survey.RespondentAnswersList.OwnerSurvey = survey;
            return survey;
        }
    }
}
