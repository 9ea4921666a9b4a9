/*
 * Renders a survey page that asks questions 12 to 16 as cards of choice buttons and writes each
 * choice into the injected SurveyResults object, then leaves for /Page4 or /Summary.
 * BuildRenderTree builds the render tree by hand and calls RenderQuestion once per question,
 * passing that question's option table, current answer and setter method. Each click stores the
 * option's 1-based position as a decimal, and the component re-renders so the chosen button is
 * highlighted and its summary shows in the card footer. The thisSurvey object is the only state,
 * read while rendering and written by the click handlers.
 */
using System;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Syncfusion.Blazor.Grids;
using Containers;
using Microsoft.JSInterop;
using static Survey.Pages.Page2;



namespace Survey.Pages
{
    [Route("/Page5")]
    public class Page5 : ComponentBase
    {
        [Inject] private NavigationManager navman { get; set; }
        [Inject] Syncfusion.Blazor.ISyncfusionStringLocalizer Localizer { get; set; }
        [Inject] SurveyResults thisSurvey { get; set; }

        /// <summary>
        /// Label is the button text and Description is an optional paragraph under it, which is
        /// skipped when null. Summary appears in the footer once that option is chosen.
        /// </summary>
        private sealed record AnswerOption(string Label, string Description, string Summary);

        /// <summary>
        /// The stored answer is the option's position plus one, so reordering these arrays changes
        /// what saved values mean. For example, "Somewhat familiar" is stored as 3.
        /// </summary>
        private static readonly AnswerOption[] Question12Options =
        {
            new AnswerOption("Not Familiar", "I've never investigated or invested and feel uncomfortable making decistions", "Not Familiar"),
            new AnswerOption("Not Very Familiar", "Researched but never invested", "Not Very Familar"),
            new AnswerOption("Somewhat familiar", null, "Somewhat Familiar"),
            new AnswerOption("Fairly familiar", "I've invested in property before and understand some of the factors for performance", "Fairly Familiar"),
            new AnswerOption("Very Familiar", "I've invested previously and understand all the factors for performance.", "Very Familiar")
        };

        private static readonly AnswerOption[] Question13Options =
        {
            new AnswerOption("12 months or less", null, "12 months or less"),
            new AnswerOption("within 2-3 years", null, "within 2-3 years"),
            new AnswerOption("within 6-10 years", null, "within 6-10 years"),
            new AnswerOption("Over 10 years", null, "Over 10 years")
        };

        private static readonly AnswerOption[] Question14Options =
        {
            new AnswerOption("Always concened", "I'm always concerned about possible losses", "Always Concerned"),
            new AnswerOption("Somewhat concerned", "I'm somewhat converned about possible losses", "Somewhat concerned"),
            new AnswerOption("Usually consider", "I usually consider possible gains", "Usually consider"),
            new AnswerOption("Always consider", "I always consider possible gains", "Always Consider")
        };

        private static readonly AnswerOption[] Question15Options =
        {
            new AnswerOption("Long Term Growth", "Long Term Capital Growth  even with lower rental returns.", "Long Term Growth"),
            new AnswerOption("Medium Term Growth", "Medium Term Capital Growth, even if it means the possibility of short term losses.", "Medium Term Growth"),
            new AnswerOption("High Capital Growth", "High Capital Growth in the short term, with the prospect of making a loss.", "High Capital Growth"),
            new AnswerOption("High Growth & Returns", "High Growth and Returns, with the prospect of losing all my money.", "High Growth & Returns")
        };

        private static readonly AnswerOption[] Question16Options =
        {
            new AnswerOption("Lower returns, lower risk", "I would prefer investments in well known growth areas and am prepared to accept lower returns for lower risk.", "Lower returns, lower risk"),
            new AnswerOption("Spread Risk", "I prefer to have a spread of high, medium and low risk investments across various properties and property related products (such as property funds)", "Spread Risk"),
            new AnswerOption("Majority in higher return", "I prefer to have the majority of my money invested in higher return properties and products but with some of money still in low risk assets to protect some capital", "Majority in higher return"),
            new AnswerOption("Higher Return", "I would select higher return properties or property products to achieve the highest return on my money ", "Higher Return")
        };

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Top-level sequence numbers 0 to 9 alternate between questions and line breaks.
            // Question 12 has five options, so it uses the narrower col-md-2 and adds an empty
            // col-md-1 cell. Its missingAnswer is null, so it shows no red prompt while
            // unanswered.
            RenderQuestion(builder, 0, 12, "How familiar are you with investing in property", "col-md-2",
                thisSurvey.Question12, Q12Clicked, true, Question12Options, null, "<div class=\"col-md-1\"></div>");
            builder.AddMarkupContent(1, "\n<br>\n");
            RenderQuestion(builder, 2, 13, "What is your investment time frame (how long before you want access to your money again?)", "col-md-3",
                thisSurvey.Question13, Q13Clicked, true, Question13Options, "Please answer the question", null);
            builder.AddMarkupContent(3, "\n<br>\n");
            RenderQuestion(builder, 4, 14, "When thinking about investments, are you concerned about short term gains and losses?", "col-md-3",
                thisSurvey.Question14, Q14Clicked, true, Question14Options, "Please answer the question.", null);
            builder.AddMarkupContent(5, "\n<br>\n");
            RenderQuestion(builder, 6, 15, "When given various choices for property investment, choose the one that best describes your likely choice.", "col-md-3",
                thisSurvey.Question15, Q15Clicked, true, Question15Options, "Please answer the question", null);
            builder.AddMarkupContent(7, "\n<br>\n");
            // highlightAnswer is false here, so question 16's buttons stay outlined even after a
            // choice. Its footer summary still appears.
            RenderQuestion(builder, 8, 16, "Which of the following best describes your thoughts on investing in a property portfolio?", "col-md-3",
                thisSurvey.Question16, Q16Clicked, false, Question16Options, "Please answer the question", null);
            builder.AddMarkupContent(9, "\n<br>\n");

            builder.OpenElement(10, "button");
            builder.AddAttribute(11, "class", "btn btn-outline-primary");
            // Creating the callback with this as the receiver makes Blazor re-render the component
            // after the click. The navigation handlers need no manual refresh call.
            builder.AddAttribute(12, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Action(backClicked)));
            builder.AddContent(13, Survey.Resources.SfResources.Back);
            builder.CloseElement();
            builder.AddMarkupContent(14, "\n");
            builder.OpenElement(15, "button");
            builder.AddAttribute(16, "class", "btn btn-primary");
            builder.AddAttribute(17, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Action(nextClicked)));
            builder.AddContent(18, Survey.Resources.SfResources.Next);
            builder.CloseElement();
        }

        /// <summary>
        /// Draws one question card: a header with the number and title, a body row with one button
        /// per option, and a footer. The region gives the card its own sequence numbering from 0,
        /// so the literal numbers 0 to 32 can be reused by every question without clashing with the
        /// caller's numbers 0 to 18.
        /// </summary>
        private void RenderQuestion(RenderTreeBuilder builder, int sequence, int number, string title, string columnClass,
            decimal answer, Action<decimal> clicked, bool highlightAnswer, AnswerOption[] options, string missingAnswer, string bodyExtra)
        {
            builder.OpenRegion(sequence);

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "row");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "card");
            builder.AddAttribute(4, "style", "min-width:100%");

            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "card-header");
            builder.OpenElement(7, "h3");
            builder.AddContent(8, Survey.Resources.SfResources.Question);
            builder.AddContent(9, " " + number);
            builder.CloseElement();
            builder.AddMarkupContent(10, "\n            ");
            builder.OpenElement(11, "h4");
            builder.AddContent(12, title);
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(13, "div");
            builder.AddAttribute(14, "class", "card-body");
            builder.OpenElement(15, "div");
            builder.AddAttribute(16, "class", "row");
            for (var i = 0; i < options.Length; i++)
            {
                var option = options[i];
                // The value is declared inside the loop, so each button's lambda captures its own
                // number. The first button sends 1m, the fourth sends 4m.
                var value = new decimal(i + 1);
                // Every option reuses sequences 17 to 24, because they come from the same source
                // position in the loop.
                builder.OpenElement(17, "div");
                builder.AddAttribute(18, "class", columnClass);
                builder.OpenElement(19, "button");
                // An unanswered question holds 0, which matches no button, so all stay outlined.
                builder.AddAttribute(20, "class", highlightAnswer && answer == value ? "btn btn-primary" : "btn btn-outline-primary");
                builder.AddAttribute(21, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => clicked(value)));
                builder.AddContent(22, option.Label);
                builder.CloseElement();
                if (option.Description != null)
                {
                    builder.OpenElement(23, "p");
                    builder.AddContent(24, option.Description);
                    builder.CloseElement();
                }
                builder.CloseElement();
            }
            builder.CloseElement();
            // bodyExtra is inserted as raw markup after the options row, inside the card body.
            // Only question 12 passes it.
            if (bodyExtra != null)
            {
                builder.AddMarkupContent(25, bodyExtra);
            }
            builder.CloseElement();

            builder.OpenElement(26, "div");
            builder.AddAttribute(27, "class", "card-footer");
            string summary = null;
            // Finds the summary whose 1-based position equals the answer. A value outside 1 to the
            // option count, such as 0 or a fraction like 2.5, leaves summary null.
            for (var i = 0; i < options.Length; i++)
            {
                if (answer == i + 1)
                {
                    summary = options[i].Summary;
                }
            }
            // The footer shows the chosen summary if there is one. Otherwise it shows the red
            // missingAnswer text, or stays empty when that text is null.
            if (summary != null)
            {
                builder.OpenElement(28, "p");
                builder.AddContent(29, summary);
                builder.CloseElement();
            }
            else if (missingAnswer != null)
            {
                builder.OpenElement(30, "p");
                builder.AddAttribute(31, "style", "color:red");
                builder.AddContent(32, missingAnswer);
                builder.CloseElement();
            }
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();

            // Must balance the OpenRegion at the start, or later siblings would be numbered inside
            // this card's region.
            builder.CloseRegion();
        }
   
        /// <summary>
        /// The handlers only assign the value. The re-render comes from the EventCallback, and the
        /// next render reads the new value back from thisSurvey for highlighting and the summary.
        /// </summary>
        private void Q16Clicked(decimal value)
        {
            thisSurvey.Question16 = value;
        }
        private void Q12Clicked(decimal value)
        {
            thisSurvey.Question12 = value;
        }
        private void Q13Clicked(decimal value)
        {
            thisSurvey.Question13 = value;
        }
        private void Q14Clicked(decimal value)
        {
            thisSurvey.Question14 = value;
        }
        private void Q15Clicked(decimal value)
        {
            thisSurvey.Question15 = value;
        }
        private void nextClicked()
        {
            // Navigates without checking whether every question has an answer. The red prompts
            // only display a message and do not block this step.
            navman.NavigateTo("/Summary");
        }


        private void backClicked()
        {
            // Going back does not clear anything. Answers already written to thisSurvey are left
            // as they are.
            navman.NavigateTo("/Page4");
        }
    }
}
