/*
 * Calls the mobile web service over HTTP GET. Each ...Async method builds an address with a query
 * string and hands it to Invoke, together with a parser for the reply and a callback that raises
 * its Completed event. Invoke sends the request on the thread pool and turns the reply's root XML
 * text into the result. It then posts the result or the caught error through an AsyncOperation, so
 * the handler runs on the synchronization context that started the call. The pages here attach
 * their handler before calling the ...Async method.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace Survey.mobileapi
{
    /// <summary>
    /// Client of the web service mobileapi.asmx at URLS.ROOT_URL, in its HTTP GET form. Each
    /// ...Async method returns at once; its ...Completed event is raised later on the calling
    /// thread, with the result, or with the error when the service refuses or cannot be reached.
    /// </summary>
    public class mobileapi
    {
        /// <summary>
        /// One client is shared by all instances and calls.
        /// </summary>
        static readonly HttpClient http = new HttpClient();

        public event ADD_QuestionsCompletedEventHandler ADD_QuestionsCompleted;
        public event Add_SurveyCompletedEventHandler Add_SurveyCompleted;
        public event RegisterCompletedEventHandler RegisterCompleted;
        public event Select_A_S_UniqueCompletedEventHandler Select_A_S_UniqueCompleted;
        public event Select_QuestionsCompletedEventHandler Select_QuestionsCompleted;
        public event Select_SurveyCompletedEventHandler Select_SurveyCompleted;

        public void ADD_QuestionsAsync(int S_OR_AID, int Question_No, string Question_Text, int Answer_Type)
        {
            Invoke(URLS.ROOT_URL + "ADD_Questions?" + Query(("S_OR_AID", S_OR_AID), ("Question_No", Question_No), ("Question_Text", Question_Text), ("Answer_Type", Answer_Type)),
                bool.Parse, (result, error) => ADD_QuestionsCompleted?.Invoke(this, new ADD_QuestionsCompletedEventArgs(result, error)));
        }

        public void Add_SurveyAsync(string ProductName, string StudyType, string S_A_UniqueID)
        {
            Invoke(URLS.ROOT_URL + "Add_Survey?" + Query(("ProductName", ProductName), ("StudyType", StudyType), ("S_A_UniqueID", S_A_UniqueID)),
                bool.Parse, (result, error) => Add_SurveyCompleted?.Invoke(this, new Add_SurveyCompletedEventArgs(result, error)));
        }

        public void RegisterAsync(string UserName, string Password, int UserType)
        {
            // Unlike the other calls, this address starts from URLS.URL_REGISTER rather than
            // ROOT_URL plus the operation name, so that constant must already end where the query
            // begins.
            Invoke(URLS.URL_REGISTER + Query(("UserName", UserName), ("Password", Password), ("UserType", UserType)),
                bool.Parse, (result, error) => RegisterCompleted?.Invoke(this, new RegisterCompletedEventArgs(result, error)));
        }

        public void Select_A_S_UniqueAsync(string S_A_UniqueID)
        {
            Invoke(URLS.ROOT_URL + "Select_A_S_Unique?" + Query(("S_A_UniqueID", S_A_UniqueID)),
                int.Parse, (result, error) => Select_A_S_UniqueCompleted?.Invoke(this, new Select_A_S_UniqueCompletedEventArgs(result, error)));
        }

        public void Select_QuestionsAsync(int S_OR_AID)
        {
            // Select_Questions and Select_Survey pass the reply text through unchanged; the pages
            // that call them deserialize it as JSON.
            Invoke(URLS.ROOT_URL + "Select_Questions?" + Query(("S_OR_AID", S_OR_AID)),
                text => text, (result, error) => Select_QuestionsCompleted?.Invoke(this, new Select_QuestionsCompletedEventArgs(result, error)));
        }

        public void Select_SurveyAsync(string StudyType)
        {
            Invoke(URLS.ROOT_URL + "Select_Survey?" + Query(("StudyType", StudyType)),
                text => text, (result, error) => Select_SurveyCompleted?.Invoke(this, new Select_SurveyCompletedEventArgs(result, error)));
        }

        static string Query(params (string name, object value)[] parameters)
        {
            // Values are formatted with the invariant culture and percent-escaped, so '&' or
            // spaces in text cannot split the query. Example: ("ProductName","A&B") and
            // ("StudyType","Survey") give "ProductName=A%26B&StudyType=Survey". A null value
            // becomes an empty string.
            return string.Join("&", parameters.Select(p => p.name + "=" + Uri.EscapeDataString(Convert.ToString(p.value, CultureInfo.InvariantCulture))));
        }

        /// <summary>Gets the address; the answer is one XML element whose text parse turns into the result.</summary>
        void Invoke<T>(string address, Func<string, T> parse, Action<T, Exception> completed)
        {
            // Created on the calling thread so that it captures that thread's synchronization
            // context; created inside Task.Run, it would capture the thread pool instead.
            var operation = AsyncOperationManager.CreateOperation(null);
            Task.Run(async () =>
            {
                T result = default(T);
                Exception error = null;
                try
                {
                    using (var response = await http.GetAsync(address))
                    {
                        // A non-success status throws here and becomes the event's error, instead
                        // of the error page being parsed.
                        response.EnsureSuccessStatusCode();
                        // The reply is one XML element; its text, e.g. "true" or "42", goes to the
                        // parser, and parse failures land in the same catch.
                        result = parse(XDocument.Parse(await response.Content.ReadAsStringAsync()).Root.Value);
                    }
                }
                catch (Exception e)
                {
                    error = e;
                }
                // When an error is set, result stays at its default (false, 0 or null); either way
                // the callback is posted exactly once.
                operation.PostOperationCompleted(state => completed(result, error), null);
            });
        }
    }
}
