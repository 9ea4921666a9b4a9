// Stand-in for Syncfusion.Blazor.Inputs.SfSlider<TValue> (the Syncfusion.Blazor package is not served
// here): an input of type range between Min and Max by Step that reports each change through
// ValueChanged, with its ChildContent (the SliderTicks) drawn below it.
using System;
using System.Globalization;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Syncfusion.Blazor.Inputs
{
    public class SfSlider<TValue> : ComponentBase, ISliderLimits
    {
        [Parameter] public double Min { get; set; }
        [Parameter] public double Max { get; set; } = 100;
        [Parameter] public double Step { get; set; } = 1;
        [Parameter] public TValue Value { get; set; }
        [Parameter] public EventCallback<TValue> ValueChanged { get; set; }
        [Parameter] public Expression<Func<TValue>> ValueExpression { get; set; }
        [Parameter] public RenderFragment ChildContent { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Draws a native range input, unlike Syncfusion's slider, which renders its own track
            // and handle.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "e-slider");
            builder.OpenElement(2, "input");
            builder.AddAttribute(3, "type", "range");
            builder.AddAttribute(4, "min", Min.ToString(CultureInfo.InvariantCulture));
            builder.AddAttribute(5, "max", Max.ToString(CultureInfo.InvariantCulture));
            builder.AddAttribute(6, "step", Step.ToString(CultureInfo.InvariantCulture));
            builder.AddAttribute(7, "value", Convert.ToString(Value, CultureInfo.InvariantCulture));
            builder.AddAttribute(8, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, Changed));
            builder.CloseElement();
            builder.OpenComponent<CascadingValue<ISliderLimits>>(9);
            builder.AddAttribute(10, "Value", (ISliderLimits)this);
            builder.AddAttribute(11, "IsFixed", true);
            builder.AddAttribute(12, "ChildContent", ChildContent);
            builder.CloseComponent();
            builder.CloseElement();
        }

        private Task Changed(ChangeEventArgs e)
        {
            Value = (TValue)Convert.ChangeType(e.Value, typeof(TValue), CultureInfo.InvariantCulture);
            return ValueChanged.InvokeAsync(Value);
        }
    }

    /// <summary>The range of a slider, handed down to its ticks.</summary>
    public interface ISliderLimits
    {
        double Min { get; }
        double Max { get; }
    }
}
