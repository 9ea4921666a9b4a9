// Stand-in for the app's web service mobileapi.asmx, which cannot be had: a small working
// replacement that answers, in ASMX's HTTP GET form (GET /mobileapi.asmx/<Method>?name=value&...,
// the result as one XML element), the methods that the app's client (Survey.mobileapi) calls,
// and keeps users, surveys and questions in memory. A request it cannot answer fails with status
// 500. It listens on 127.0.0.1:5080 unless --urls says otherwise:
//   dotnet run --project stubs/mobileapi
using System.Text.Json;
using System.Xml.Linq;

MobileApi.Build(args).Run();

public static class MobileApi
{
    public static WebApplication Build(string[] args)
    {
        var builder = WebApplication.CreateBuilder(args);
        if (builder.Configuration["urls"] == null) builder.WebHost.UseUrls("http://127.0.0.1:5080");
        var app = builder.Build();
        var store = new Store();
        app.MapGet("/mobileapi.asmx/{method}", (string method, HttpRequest request) => store.Answer(method, request.Query));
        return app;
    }

    record Survey(int S_OR_AID, string ProductName, string StudyType, string S_A_UniqueID);
    record Question(int S_OR_AID, int Question_No, string Question_Text, int Answer_Type);

    sealed class Store
    {
        readonly List<(string UserName, string Password, int UserType)> users = new();
        readonly List<Survey> surveys = new();
        readonly List<Question> questions = new();

        public IResult Answer(string method, IQueryCollection query)
        {
            string Text(string name) => query[name];
            int Number(string name) => int.Parse(query[name]);
            object result;
            lock (this)
            {
                result = method switch
                {
                    "Register" => Register(Text("UserName"), Text("Password"), Number("UserType")),
                    "Add_Survey" => Add_Survey(Text("ProductName"), Text("StudyType"), Text("S_A_UniqueID")),
                    "Select_A_S_Unique" => Select(surveys, s => s.S_A_UniqueID, Text("S_A_UniqueID")).FirstOrDefault()?.S_OR_AID ?? 0,
                    "ADD_Questions" => ADD_Questions(Number("S_OR_AID"), Number("Question_No"), Text("Question_Text"), Number("Answer_Type")),
                    "Select_Survey" => JsonSerializer.Serialize(Select(surveys, s => s.StudyType, Text("StudyType"))),
                    "Select_Questions" => JsonSerializer.Serialize(Select(questions, q => q.S_OR_AID, Number("S_OR_AID")).OrderBy(q => q.Question_No)),
                    _ => throw new ArgumentException("no method " + method),
                };
            }
            string element = result is int ? "int" : result is bool ? "boolean" : "string";
            return Results.Text(new XDocument(new XElement(XName.Get(element, "http://tempuri.org/"), result)).ToString(), "text/xml");
        }

        static List<T> Select<T, K>(List<T> rows, Func<T, K> key, K value) => rows.Where(r => Equals(key(r), value)).ToList();

        /// <summary>False when the name is taken.</summary>
        bool Register(string userName, string password, int userType)
        {
            if (users.Any(u => u.UserName == userName)) return false;
            users.Add((userName, password, userType));
            return true;
        }

        /// <summary>False when a survey already has that unique id.</summary>
        bool Add_Survey(string productName, string studyType, string uniqueId)
        {
            if (surveys.Any(s => s.S_A_UniqueID == uniqueId)) return false;
            surveys.Add(new Survey(surveys.Count + 1, productName, studyType, uniqueId));
            return true;
        }

        /// <summary>False when no survey has that id.</summary>
        bool ADD_Questions(int surveyId, int number, string text, int answerType)
        {
            if (!surveys.Any(s => s.S_OR_AID == surveyId)) return false;
            questions.Add(new Question(surveyId, number, text, answerType));
            return true;
        }
    }
}
