/*
 * Renders the survey's Blazor pages with bUnit, using the services Program.AddServices registers,
 * then moves range sliders and clicks buttons as a user would. Each answer is read back two ways:
 * from the SurveyResults service and from the text of the card footers. The culture is fixed to
 * en-US so currency reads like "$100,000.00". The last test renders the router, so the pages share
 * one SurveyResults across Back and Next.
 */
using System.Globalization;
using AngleSharp.Dom;
using Bunit;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using Survey.Pages;
using Xunit;

namespace Survey.Web.Tests
{
    /// <summary>The pages with the services the program registers (Program.AddServices).</summary>
    public class PagesTests : BunitContext
    {
        public PagesTests()
        {
            // Both cultures are set before anything renders, so ToString("C") and the localized
            // texts come out in en-US.
            CultureInfo.CurrentCulture = CultureInfo.CurrentUICulture = new CultureInfo("en-US");
            Program.AddServices(Services);
        }

        /// <summary>
        /// Resolved from the same container the pages render with, so it holds what they store.
        /// </summary>
        private SurveyResults Answers => Services.GetRequiredService<SurveyResults>();

        /// <summary>
        /// Single throws when no button, or more than one, has exactly this text.
        /// </summary>
        private static IElement Button(IRenderedComponent<IComponent> page, string text) =>
            page.FindAll("button").Single(b => b.TextContent == text);

        private static string[] Footers(IRenderedComponent<IComponent> page) =>
            page.FindAll(".card-footer").Select(f => f.TextContent.Trim()).ToArray();

        [Fact]
        public void EachSliderQuestionStoresItsAnswerAndShowsItAsCurrency()
        {
            var page = Render<Page4>();
            string[] values = { "100000", "250000", "3000", "500000", "700" };
            for (var i = 0; i < values.Length; i++)
            {
                // Slider order follows questions 4 to 8.
                page.FindAll("input[type=range]")[i].Input(values[i]);
            }

            Assert.Equal(new[] { 100000m, 250000m, 3000m, 500000m, 700m },
                new[] { Answers.Question4, Answers.Question5, Answers.Question6, Answers.Question7, Answers.Question8 });
            Assert.Equal(new[] { "$100,000.00", "$250,000.00", "$3,000.00", "$500,000.00", "$700.00" }, Footers(page).Take(5));
            // Question 4's header comes from SfResources, question 5's through the localizer.
            Assert.Equal(new[] { "Question 4", "Question 5" }, page.FindAll("h3").Take(2).Select(h => h.TextContent));
        }

        [Theory]
        [InlineData("Cashflow", 1, "1000", "100")]
        [InlineData("Lump Sum Returns", 2, "100000", "10000")]
        [InlineData("Retirement Wealth Building", 3, "2000000", "100000")]
        public void EachGoalShowsQuestions10And11WithItsRange(string goal, int choice, string max, string step)
        {
            var page = Render<Page4>();
            Assert.Equal(5, page.FindAll("input[type=range]").Count);
            // Until a goal is chosen only five sliders show, and the sixth footer asks for an
            // answer.
            Assert.Equal("Please answer the question", Footers(page)[5]);

            Button(page, goal).Click();
            var sliders = page.FindAll("input[type=range]");
            Assert.Equal(7, sliders.Count);
            // The goal sets question 10's maximum and step; question 11 goes up to 10 years.
            Assert.Equal((max, step), (sliders[5].GetAttribute("max"), sliders[5].GetAttribute("step")));
            Assert.Equal("10", sliders[6].GetAttribute("max"));
            sliders[5].Input(step);
            // The list is found again because the page renders anew after each input.
            page.FindAll("input[type=range]")[6].Input("4");

            // Question9 keeps the goal's number, 1 to 3, while its footer shows the goal's name.
            Assert.Equal((choice, decimal.Parse(step), 4m), (Answers.Question9, Answers.Question10, Answers.Question11));
            Assert.Equal(new[] { goal, decimal.Parse(step).ToString("C"), "4 years" }, Footers(page).Skip(5));
            // The chosen goal's button takes the primary style.
            Assert.Equal("btn btn-primary", Button(page, goal).ClassName);
        }

        [Fact]
        public void EachPage5QuestionStoresTheOptionNumberAndShowsItsSummary()
        {
            var page = Render<Page5>();
            // Before any answer the first footer is empty and the third ends with a period.
            Assert.Equal(new[] { "", "Please answer the question", "Please answer the question.", "Please answer the question", "Please answer the question" },
                Footers(page));

            int[] chosen = { 4, 2, 3, 1, 4 };
            for (var question = 0; question < chosen.Length; question++)
            {
                // Button n of a card stores option n, e.g. the fourth button of the first card
                // stores 4 for question 12.
                page.FindAll(".card")[question].QuerySelectorAll("button")[chosen[question] - 1].Click();
            }

            Assert.Equal(new[] { 4m, 2m, 3m, 1m, 4m },
                new[] { Answers.Question12, Answers.Question13, Answers.Question14, Answers.Question15, Answers.Question16 });
            Assert.Equal(new[] { "Fairly Familiar", "within 2-3 years", "Usually consider", "Long Term Growth", "Higher Return" }, Footers(page));
        }

        [Fact]
        public void BackAndNextGoWhereThePagesSay()
        {
            var navigation = Services.GetRequiredService<NavigationManager>();
            // Clicks the button and returns the path the navigation manager moved to.
            string After(IRenderedComponent<IComponent> page, string button)
            {
                Button(page, button).Click();
                return new Uri(navigation.Uri).AbsolutePath;
            }

            Assert.Equal("/Page3", After(Render<Page4>(), "Back"));
            Assert.Equal("/Page5", After(Render<Page4>(), "Next"));
            Assert.Equal("/Page4", After(Render<Page5>(), "Back"));
            Assert.Equal("/Summary", After(Render<Page5>(), "Next"));
            Assert.Equal("/Page5", After(Render<Summary>(), "Back"));
        }

        [Fact]
        public void SummaryShowsWhatWasAnswered()
        {
            Answers.Question4 = 150000;
            Answers.Question9 = 2;
            Answers.Question10 = 40000;
            Answers.Question11 = 7;
            Answers.Question13 = 3;

            // Each table row maps its first cell, the question, to its second, the answer.
            var rows = Render<Summary>().FindAll("tr").ToDictionary(r => r.Children[0].TextContent, r => r.Children[1].TextContent);

            // Questions 4 to 16 make 13 rows; unset Question16 shows 0, and Question9 shows its
            // number.
            Assert.Equal(13, rows.Count);
            Assert.Equal(("$150,000.00", "2", "$40,000.00", "7 years", "3", "0"),
                (rows["Question 4"], rows["Question 9"], rows["Question 10"], rows["Question 11"], rows["Question 13"], rows["Question 16"]));
        }

        [Fact]
        public void OneSurveyResultsKeepsTheAnswersAcrossBackAndNext()
        {
            Services.GetRequiredService<NavigationManager>().NavigateTo("/Page4");
            var app = Render<Routes>();
            app.FindAll("input[type=range]")[0].Input("200000");
            Button(app, "Next").Click();
            // The third button of the second card picks option 3 of question 13.
            app.FindAll(".card")[1].QuerySelectorAll("button")[2].Click();
            Button(app, "Back").Click();

            // Coming back to Page4 shows the slider and footer as they were left.
            Assert.Equal("200000", app.FindAll("input[type=range]")[0].GetAttribute("value"));
            Assert.Equal("$200,000.00", Footers(app)[0]);
            Button(app, "Next").Click();
            Assert.Equal("within 6-10 years", Footers(app)[1]);
            Button(app, "Next").Click();
            // A row's text joins its two cells with nothing between them.
            Assert.Contains(app.FindAll("tr"), r => r.TextContent == "Question 4$200,000.00");
        }
    }
}
