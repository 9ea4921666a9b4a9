/*
 * Runs the Android screens against a web service that MobileApi.Build starts on a loopback port.
 * Through IClassFixture, all tests of the class share one service. The constructor points the
 * static URLS at it. The helpers type into fields, click buttons and run the host until idle,
 * write and send a survey or advertisement, and read the titles of a list. The tests cover
 * registration, sending and listing, the webview, and calls that fail.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Android.App;
using Android.Content;
using Android.Support.V7.Widget;
using Android.Webkit;
using Android.Widget;
using Microsoft.AspNetCore.Builder;
using Survey.Adpters;
using Xunit;

namespace Survey.Droid.Tests
{
    /// <summary>The stand-in web service, started on a free loopback port.</summary>
    public sealed class Service : IDisposable
    {
        /// <summary>
        /// Port 0 lets the system pick a free port. The Warning log level keeps the service's
        /// output quiet.
        /// </summary>
        readonly WebApplication app = MobileApi.Build(new[] { "--urls", "http://127.0.0.1:0", "--Logging:LogLevel:Default=Warning" });

        public Service()
        {
            app.StartAsync().GetAwaiter().GetResult();
            // Urls holds the bound address with its real port only after StartAsync has returned,
            // so Root is built afterwards.
            Root = app.Urls.Single() + "/mobileapi.asmx/";
        }

        public string Root { get; }

        public void Dispose() => app.StopAsync().GetAwaiter().GetResult();
    }

    public class ScreenTests : AppTest, IClassFixture<Service>
    {
        /// <summary>
        /// URLS is static, so every test resets it. A failure test may have pointed it elsewhere.
        /// </summary>
        public ScreenTests(Service service) => PointAt(service.Root);

        static void PointAt(string root)
        {
            URLS.ROOT_URL = root;
            // URL_REGISTER is derived from the root and is kept in step with it.
            URLS.URL_REGISTER = root + "Register?";
        }

        static void Type(int field, string text) => Host.Activities.Last().FindViewById<EditText>(field).Text = text;

        static void Click(int button)
        {
            Host.Activities.Last().FindViewById<Button>(button).PerformClick();
            // Running until idle after each click lets the resulting calls and screen changes
            // finish before the next step.
            Host.RunUntilIdle();
        }

        static string Text(int view) => Host.Activities.Last().FindViewById<TextView>(view).Text;

        static void WriteAndSend<T>(string product, params string[] questions) where T : Survey_form
        {
            Start<T>();
            Type(Resource.Id.product_name, product);
            foreach (var question in questions)
            {
                // Each question string is a number, a space and the text. Substring(2) assumes a
                // one-digit number, so "2 Price?" gives number 2 and text "Price?".
                Type(Resource.Id.question_no, question.Split(' ')[0]);
                Type(Resource.Id.question_text, question.Substring(2));
                // Every question is sent with answer type 1.
                Type(Resource.Id.answer_type, "1");
                Click(Resource.Id.add);
            }
            Click(Resource.Id.send);
        }

        static string[] Rows<T>() where T : survey_list
        {
            var list = Start<T>().FindViewById<RecyclerView>(Resource.Id.recyclerView);
            return Enumerable.Range(0, list.ChildCount).Select(i => list.GetChildAt(i).FindViewById<TextView>(Resource.Id.TitleName).Text).ToArray();
        }

        [Theory]
        [InlineData(typeof(users_register), 7, 2)]
        [InlineData(typeof(business_register), 6, 6)]
        public void ARegistrationStoresTheAccountAndOpensMainActivityForItsUserType(Type form, int userType, int gridItems)
        {
            // The GUID keeps the name unused across runs against the same service.
            string name = form.Name + Guid.NewGuid();
            Application.Context.StartActivity(new Intent(Application.Context, form));
            Type(Resource.Id.user_name, name);
            Type(Resource.Id.password, "pw");
            Click(Resource.Id.register_button);

            Assert.Equal(new[] { name, "pw" }, new[] { Prefs.GetString("UserName", null), Prefs.GetString("Password", null) });
            Assert.Equal(userType, Prefs.GetInt("UserType", 0));
            // After registering, only MainActivity is left. Its grid count, 2 or 6, follows the
            // stored user type.
            var main = Assert.IsType<MainActivity>(Assert.Single(Host.Activities));
            Assert.Equal(gridItems, main.FindViewById<GridView>(Resource.Id.gridView1).ChildCount);
        }

        [Fact]
        public void ATakenNameIsRefused()
        {
            Start<users_register>();
            Type(Resource.Id.user_name, "Taken");
            Click(Resource.Id.register_button);
            // The name is already taken by the users form, so the business form shows the refusal
            // toast and stays open. The stored type stays 7 from the first registration.
            Start<business_register>();
            Type(Resource.Id.user_name, "Taken");
            Click(Resource.Id.register_button);

            Assert.Equal("اسم المستخدم مسجل من قبل", Host.Toasts.Single());
            Assert.IsType<business_register>(Host.Activities.Last());
            Assert.Equal(7, Prefs.GetInt("UserType", 0));
        }

        [Fact]
        public void ASurveyWrittenOnTheFormIsSentThenListedWithItsQuestions()
        {
            string product = "Juice " + Guid.NewGuid();
            WriteAndSend<Survey_form>(product, "2 Price?", "1 Taste?", "2 Size?");

            // Sending finishes the form and clears the questions stored locally while writing.
            Assert.Empty(Host.Activities);
            Assert.Empty(new DataBase().SelectFromQuestions());
            Assert.Contains(product, Rows<survey_list>());
            Assert.DoesNotContain(product, Rows<Advertise_list>());

            Start<survey_list>();
            var rows = Host.Activities.Last().FindViewById<RecyclerView>(Resource.Id.recyclerView);
            var row = Enumerable.Range(0, rows.ChildCount).Select(rows.GetChildAt).Single(r => r.FindViewById<TextView>(Resource.Id.TitleName).Text == product);
            row.FindViewById<Button>(Resource.Id.submit).PerformClick();
            Host.RunUntilIdle();

            Assert.IsType<user_show_survey>(Host.Activities.Last());
            Assert.Equal(product + " (Survey)", Text(Resource.Id.product_name));
            // Of the three questions sent, only Taste? and Size? are expected, numbered 1 and 2.
            // Price?, which had the same number 2 as Size?, does not appear.
            Assert.Equal("1. Taste?\n2. Size?", Text(Resource.Id.questions));
        }

        [Fact]
        public void AnAdvertisementIsListedAmongTheAdvertisements()
        {
            string product = "Soap " + Guid.NewGuid();
            WriteAndSend<ad_advertise>(product, "1 Smell?");
            Assert.Contains(product, Rows<Advertise_list>());
            Assert.DoesNotContain(product, Rows<survey_list>());
        }

        [Fact]
        public void TheWebviewShowsItsPage()
        {
            var intent = new Intent(Application.Context, typeof(webview)).PutExtra("page", "http://info-site.example/Goals.aspx");
            Application.Context.StartActivity(intent);
            Assert.Equal("http://info-site.example/Goals.aspx", Host.Activities.Last().FindViewById<WebView>(Resource.Id.web).Url);
        }

        [Theory]
        [InlineData("refused")]
        [InlineData("unreachable")]
        public void AFailedCallIsShownAndKeepsTheQuestions(string failure)
        {
            // Binding to port 0 and stopping again gives a port with no listener, used for the
            // unreachable case. The refused case keeps the live service but asks for a path it
            // does not serve.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int closedPort = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            PointAt(failure == "refused" ? URLS.ROOT_URL.Replace("mobileapi.asmx", "nothing.asmx") : "http://127.0.0.1:" + closedPort + "/mobileapi.asmx/");

            // Loading the list fails, so the list is empty and exactly one toast is shown.
            Assert.Empty(Rows<survey_list>());
            Assert.NotEmpty(Host.Toasts.Single());
            WriteAndSend<Survey_form>("Juice", "1 Taste?");
            // Sending fails too and adds a second toast. The one question written stays in the
            // local store.
            Assert.Equal(2, Host.Toasts.Count);
            Assert.Single(new DataBase().SelectFromQuestions());
        }
    }
}
