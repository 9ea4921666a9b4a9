// Stand-in for Syncfusion.Blazor.Inputs.SliderTicks and Placement (the Syncfusion.Blazor package is
// not served here): a label at every LargeStep of the slider's range, formatted with Format in the
// current culture. Small ticks are not drawn; the pages hide them.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Syncfusion.Blazor.Inputs
{
    public enum Placement
    {
        After
    }

    public class SliderTicks : ComponentBase
    {
        [CascadingParameter] public ISliderLimits Slider { get; set; }
        [Parameter] public Placement Placement { get; set; }
        [Parameter] public string Format { get; set; }
        [Parameter] public bool ShowSmallTicks { get; set; }
        [Parameter] public double LargeStep { get; set; }
        [Parameter] public double SmallStep { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "e-scale");
            for (var tick = Slider.Min; tick <= Slider.Max; tick += LargeStep)
            {
                builder.OpenElement(2, "span");
                builder.AddContent(3, Format == null ? tick.ToString() : tick.ToString(Format));
                builder.CloseElement();
            }
            builder.CloseElement();
        }
    }
}
