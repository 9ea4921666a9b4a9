using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Survey.Core
{
    ///export odpovědí respondenta do CSV, oddělovačem je středník
    public static class ExportToCsv
    {
        ///nejdřív údaje o respondentovi, pak otázky v reportu se zaškrtnutými možnostmi
        public static void CreateCsv(string filePath, RespondentAnswers respondentAnswers)
        {
            var lines = new List<string>();
            foreach (var info in respondentAnswers.RespondentInfo)
            {
                lines.Add(Line(info.LabelText, info.RespondentText));
            }
            foreach (var question in respondentAnswers.ElementsList.Where(x => x.InReport))
            {
                var answers = question.ElementsList.Where(x => respondentAnswers.CheckedAnswers.Contains(x)).Select(x => x.Text);
                lines.Add(Line(new[] { question.Text }.Concat(answers).ToArray()));
            }
            File.WriteAllLines(filePath, lines, new UTF8Encoding(true));
        }

        private static string Line(params string[] fields)
        {
            return string.Join(";", fields.Select(Escape));
        }

        ///pole se středníkem, uvozovkou nebo koncem řádku je v uvozovkách
        private static string Escape(string field)
        {
            field = field ?? "";
            if (field.IndexOfAny(new[] { ';', '"', '\r', '\n' }) < 0) return field;
            return "\"" + field.Replace("\"", "\"\"") + "\"";
        }
    }
}
