/*
 * Renders the Summary page from the scoped SurveyResults: a table with one row for each of
 * questions 4 to 16, followed by a Back button. BuildRenderTree writes the markup directly through
 * the RenderTreeBuilder, and backClicked returns to /Page5. The answers stay in the scoped
 * service, so Page5 still sees them after Back.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Survey.Resources;

namespace Survey.Pages
{
    /// <summary>
    /// Page5's Next leads here: the answers held in SurveyResults, in the pages' card style. Amounts
    /// show as currency, the timeframe in years and the choices as the option numbers stored.
    /// </summary>
    [Route("/Summary")]
    public class Summary : ComponentBase
    {
        [Inject] NavigationManager navman { get; set; }
        [Inject] SurveyResults thisSurvey { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // "C" formats in the current culture, which Program sets to en-US; for example 1234.5
            // becomes "$1,234.50". Question 11 appends " years" to the plain number, so 5 shows as
            // "5 years".
            var answers = new (int Number, string Answer)[]
            {
                (4, thisSurvey.Question4.ToString("C")),
                (5, thisSurvey.Question5.ToString("C")),
                (6, thisSurvey.Question6.ToString("C")),
                (7, thisSurvey.Question7.ToString("C")),
                (8, thisSurvey.Question8.ToString("C")),
                (9, thisSurvey.Question9.ToString()),
                (10, thisSurvey.Question10.ToString("C")),
                (11, thisSurvey.Question11 + " years"),
                (12, thisSurvey.Question12.ToString()),
                (13, thisSurvey.Question13.ToString()),
                (14, thisSurvey.Question14.ToString()),
                (15, thisSurvey.Question15.ToString()),
                (16, thisSurvey.Question16.ToString())
            };

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "row");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "card");
            builder.AddAttribute(4, "style", "min-width:100%");
            builder.AddMarkupContent(5, "<div class=\"card-header\"><h3>Summary</h3></div>\n");
            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "card-body");
            builder.OpenElement(8, "table");
            builder.AddAttribute(9, "class", "table");
            // Every pass reuses sequence numbers 10 to 14. Blazor's diff uses them as fixed
            // positions in the code, so a loop reuses them this way.
            foreach (var (number, answer) in answers)
            {
                builder.OpenElement(10, "tr");
                builder.OpenElement(11, "th");
                builder.AddContent(12, SfResources.Question + " " + number);
                builder.CloseElement();
                builder.OpenElement(13, "td");
                builder.AddContent(14, answer);
                builder.CloseElement();
                builder.CloseElement();
            }
            // These four closes match, in reverse order, the table, card-body, card and row
            // elements opened above.
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.AddMarkupContent(15, "<br>\n");
            builder.OpenElement(16, "button");
            builder.AddAttribute(17, "class", "btn btn-outline-primary");
            // Creating the callback with this as receiver lets Blazor re-render this component
            // after the click.
            builder.AddAttribute(18, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, backClicked));
            builder.AddContent(19, SfResources.Back);
            builder.CloseElement();
        }

        private void backClicked()
        {
            navman.NavigateTo("/Page5");
        }
    }
}
