/*
 * Renders the survey page at /Page4 as a Blazor component whose render tree is built by hand,
 * showing questions 4 to 11 as cards. Every answer is read from and written straight back to the
 * injected SurveyResults object, so the values remain after leaving the page. Each card comes from
 * RenderCard, which takes a body fragment (usually a Syncfusion slider inside SliderBody) and a
 * footer fragment (usually the current value as currency). Question 9 is answered with three
 * buttons, and its value decides whether questions 10 and 11 appear and which range the question
 * 10 slider uses. Back and Next buttons move to the neighbouring pages.
 */
using System;
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Syncfusion.Blazor;
using Syncfusion.Blazor.Inputs;
using Survey.Resources;

namespace Survey.Pages
{


    [Route("/Page4")]
    public class Page4 : ComponentBase
    {

        /// <summary>
        /// Supplies the "Question" label for most cards; questions 4 and 9 take theirs from
        /// SfResources instead.
        /// </summary>
        [Inject] ISyncfusionStringLocalizer Localizer { get; set; }
        [Inject] NavigationManager navman { get; set; }
        /// <summary>
        /// Holds every answer this page shows and edits; the sliders and goal buttons write into it
        /// directly.
        /// </summary>
        [Inject] SurveyResults thisSurvey { get; set; }

        /// <summary>
        /// Outer sequence numbers are fixed literals, one per call site, so Blazor's diff matches
        /// each card to itself on every render even when the conditional block is added or removed.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Arguments are step 50,000, max 300,000 and large and small ticks of 100,000, so
            // labelled ticks fall at 0, 100k, 200k and 300k.
            RenderCard(builder, 0, SfResources.Question, " 4", "What is your total household income from all sources?",
                SliderBody(Slider(50000d, 300000d, thisSurvey.Question4, v => thisSurvey.Question4 = v, () => thisSurvey.Question4, 100000d, 100000d)),
                Currency(thisSurvey.Question4));
            builder.AddMarkupContent(1, "\n<br>\n");

            RenderCard(builder, 2, Localizer.GetText("Question"), " 5", "What is an estimate of your total Net Worth? (Total Assets less Total Liabilities?",
                SliderBody(Slider(50000d, 1500000d, thisSurvey.Question5, v => thisSurvey.Question5 = v, () => thisSurvey.Question5, 250000d)),
                Currency(thisSurvey.Question5));
            builder.AddMarkupContent(3, "\n<br>\n");

            RenderCard(builder, 4, Localizer.GetText("Question"), " 6", "What is your annual income from rental properties?",
                SliderBody(Slider(1000d, 15000d, thisSurvey.Question6, v => thisSurvey.Question6 = v, () => thisSurvey.Question6, 2500d)),
                Currency(thisSurvey.Question6));
            builder.AddMarkupContent(5, "\n<br>\n");

            RenderCard(builder, 6, Localizer.GetText("Question"), " 7", "What is the total amount of your loans against property now?",
                SliderBody(Slider(50000d, 1000000d, thisSurvey.Question7, v => thisSurvey.Question7 = v, () => thisSurvey.Question7, 250000d)),
                Currency(thisSurvey.Question7));
            builder.AddMarkupContent(7, "\n<br>\n");

            RenderCard(builder, 8, Localizer.GetText("Question"), " 8", "How much spare cashflow do you have available each month to contribute to an investment",
                SliderBody(Slider(100d, 1000d, thisSurvey.Question8, v => thisSurvey.Question8 = v, () => thisSurvey.Question8, 250d)),
                Currency(thisSurvey.Question8));
            builder.AddMarkupContent(9, "\n<br>\n");

            RenderCard(builder, 10, SfResources.Question, " 9", "Choose just one fo the following that best describes what you are trying to achieve with your investment strategy",
                GoalButtons(), GoalFooter());
            builder.AddMarkupContent(11, "\n<br>");

            // Question9 is 0 until a goal is chosen. Only choices 1 to 3 reveal questions 10 and
            // 11, because the question 10 slider range depends on the chosen goal.
            if (thisSurvey.Question9 > 0 && thisSurvey.Question9 < 4)
            {
                RenderCard(builder, 12, Localizer.GetText("Question"), " 10", "What is your monetary goal",
                    SliderBody(GoalSlider()), Currency(thisSurvey.Question10));
                builder.AddMarkupContent(13, "\n    <br>");

                RenderCard(builder, 14, Localizer.GetText("Question"), " 11", "What is your timeframe for acheiving your monetary goal?",
                    SliderBody(content =>
                    {
                        content.AddMarkupContent(0, "<p>Years</p>\n");
                        // Format is null, so the year ticks are plain numbers. Since Slider fixes
                        // Min at 0, the range is 0 to 10 with large ticks at 0, 5 and 10.
                        content.AddContent(1, Slider(1d, 10d, thisSurvey.Question11, v => thisSurvey.Question11 = v, () => thisSurvey.Question11, 5d, null, null));
                    }),
                    footer =>
                    {
                        // The footer shows the bare number followed by " years" instead of
                        // currency.
                        footer.AddContent(0, thisSurvey.Question11);
                        footer.AddMarkupContent(1, " years\n");
                    });
            }

            builder.AddMarkupContent(15, "<br>\n");
            builder.OpenElement(16, "button");
            builder.AddAttribute(17, "class", "btn btn-outline-primary");
            // Creating the callback with this as receiver makes the component re-render after the
            // handler runs.
            builder.AddAttribute(18, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, backClicked));
            builder.AddContent(19, SfResources.Back);
            builder.CloseElement();
            builder.AddMarkupContent(20, "\n");
            builder.OpenElement(21, "button");
            builder.AddAttribute(22, "class", "btn btn-primary");
            builder.AddAttribute(23, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, nextClicked));
            builder.AddContent(24, SfResources.Next);
            builder.CloseElement();
        }

        /// <summary>
        /// OpenRegion gives the card's inner sequence numbers their own scope, so all seven cards
        /// can reuse 0 to 17. The layout is a row holding a card: a header with the label and
        /// number as h3 and the text as h4, then the body, then the footer.
        /// </summary>
        private void RenderCard(RenderTreeBuilder builder, int sequence, string questionLabel, string number, string questionText, RenderFragment body, RenderFragment footer)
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
            builder.AddContent(8, questionLabel);
            builder.AddContent(9, number);
            builder.CloseElement();
            builder.OpenElement(10, "h4");
            builder.AddContent(11, questionText);
            builder.CloseElement();
            builder.CloseElement();
            builder.OpenElement(12, "div");
            builder.AddAttribute(13, "class", "card-body");
            builder.AddContent(14, body);
            builder.CloseElement();
            builder.OpenElement(15, "div");
            builder.AddAttribute(16, "class", "card-footer");
            builder.AddContent(17, footer);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Centres the content in 10 of 12 grid columns, with an empty col-md-1 spacer on each
        /// side.
        /// </summary>
        private static RenderFragment SliderBody(RenderFragment content) => builder =>
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "row");
            builder.AddMarkupContent(2, "<div class=\"col-md-1\"></div>\n");
            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "col-md-10");
            builder.AddContent(5, content);
            builder.CloseElement();
            builder.AddMarkupContent(6, "\n<div class=\"col-md-1\"></div>");
            builder.CloseElement();
        };

        /// <summary>
        /// Passes value, ValueChanged and ValueExpression explicitly, which is the manual form of
        /// two-way binding. A drag calls setValue to update SurveyResults, and the next render
        /// feeds the new value back. The step argument becomes the thumb increment and Min is
        /// always 0. The format defaults to "C0", currency without decimals, for tick labels.
        /// </summary>
        private RenderFragment Slider(double step, double max, decimal value, Action<decimal> setValue, Expression<Func<decimal>> valueExpression,
            double largeStep, double? smallStep = null, string format = "C0") => builder =>
        {
            builder.OpenComponent<SfSlider<decimal>>(0);
            builder.AddAttribute(1, "Step", step);
            builder.AddAttribute(2, "Min", 0d);
            builder.AddAttribute(3, "Max", max);
            builder.AddAttribute(4, "Value", value);
            builder.AddAttribute(5, "ValueChanged", EventCallback.Factory.Create<decimal>(this, setValue));
            builder.AddAttribute(6, "ValueExpression", valueExpression);
            // The slider's child content is its tick configuration.
            builder.AddAttribute(7, "ChildContent", (RenderFragment)(ticks =>
            {
                ticks.OpenComponent<SliderTicks>(0);
                ticks.AddAttribute(1, "Placement", Syncfusion.Blazor.Inputs.Placement.After);
                // Format and SmallStep are added only when supplied, so the SfSlider defaults
                // apply otherwise. ShowSmallTicks is false in every case.
                if (format != null)
                {
                    ticks.AddAttribute(2, "Format", format);
                }
                ticks.AddAttribute(3, "ShowSmallTicks", false);
                ticks.AddAttribute(4, "LargeStep", largeStep);
                if (smallStep.HasValue)
                {
                    ticks.AddAttribute(5, "SmallStep", smallStep.Value);
                }
                ticks.CloseComponent();
            }));
            builder.CloseComponent();
        };

        /// <summary>
        /// Uses the current culture's currency format, so 250000 appears as $250,000.00 under
        /// en-US.
        /// </summary>
        private static RenderFragment Currency(decimal value) => builder =>
        {
            builder.AddContent(0, value.ToString("C"));
        };

        private RenderFragment GoalButtons() => builder =>
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "row");
            // Each goal button gets its own region sequence, 2 to 4, and a choice code from 1 to 3
            // that matches GoalFooter and GoalSlider.
            RenderGoalButton(builder, 2, 1, "Cashflow");
            RenderGoalButton(builder, 3, 2, "Lump Sum Returns");
            RenderGoalButton(builder, 4, 3, "Retirement Wealth Building");
            builder.CloseElement();
        };

        /// <summary>
        /// The selected choice is drawn as a solid button and the others as outlines. The lambda
        /// captures this call's choice, so each button reports its own code.
        /// </summary>
        private void RenderGoalButton(RenderTreeBuilder builder, int sequence, decimal choice, string text)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "col-md-4");
            builder.OpenElement(2, "button");
            builder.AddAttribute(3, "class", thisSurvey.Question9 == choice ? "btn btn-primary" : "btn btn-outline-primary");
            builder.AddAttribute(4, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Q9Clicked(choice)));
            builder.AddContent(5, text);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Each branch uses a distinct sequence number. Any value other than 1 to 3, including the
        /// unanswered 0, shows the red prompt.
        /// </summary>
        private RenderFragment GoalFooter() => builder =>
        {
            switch (thisSurvey.Question9)
            {
                case 1:
                    builder.AddMarkupContent(0, "<p>Cashflow</p>");
                    break;
                case 2:
                    builder.AddMarkupContent(1, "<p>Lump Sum Returns</p>");
                    break;
                case 3:
                    builder.AddMarkupContent(2, "<p>Retirement Wealth Building</p>");
                    break;
                default:
                    builder.AddMarkupContent(3, "<p style=\"color:red\">Please answer the question</p>");
                    break;
            }
        };

        /// <summary>
        /// All three branches write into the same Question10, so switching goals clears the old
        /// amount (see Q9Clicked) rather than leave it outside the new slider's range.
        /// </summary>
        private RenderFragment GoalSlider() => builder =>
        {
            if (thisSurvey.Question9 == 1)
            {
                // Monthly goal: range 0 to 1,000 in steps of 100, with labelled ticks every 250.
                builder.AddMarkupContent(0, "<p>Per Month</p>");
                builder.AddContent(1, Slider(100d, 1000d, thisSurvey.Question10, v => thisSurvey.Question10 = v, () => thisSurvey.Question10, 250d));
            }
            if (thisSurvey.Question9 == 2)
            {
                // Lump sum goal: range 0 to 100,000 in steps of 10,000, with ticks every 20,000.
                builder.AddContent(2, Slider(10000d, 100000d, thisSurvey.Question10, v => thisSurvey.Question10 = v, () => thisSurvey.Question10, 20000d));
            }
            if (thisSurvey.Question9 == 3)
            {
                // Retirement goal: range 0 to 2,000,000 in steps of 100,000, with ticks every
                // 500,000.
                builder.AddContent(3, Slider(100000d, 2000000d, thisSurvey.Question10, v => thisSurvey.Question10 = v, () => thisSurvey.Question10, 500000d));
            }
        };

        private void Q9Clicked(decimal value)
        {
            // The comparison must come before the assignment below, or it would always be equal.
            // Clicking the already selected goal keeps the entered amount.
            if (thisSurvey.Question9 != value)
                thisSurvey.Question10 = 0;
            thisSurvey.Question9 = value;
        }

        /// <summary>
        /// Answers are already stored in SurveyResults on each change, so moving on needs no save
        /// step.
        /// </summary>
        private void nextClicked()
        {
            navman.NavigateTo("/Page5");
        }
        
        private void backClicked()
        {
            // Returns to the previous page. The answers stay in SurveyResults and are shown again
            // on return.
            navman.NavigateTo("/Page3");
        }


    }

}
