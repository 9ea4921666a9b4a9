using Survey;
using Syncfusion.Blazor;

var builder = WebApplication.CreateBuilder(args);
builder.WebHost.UseStaticWebAssets();
builder.Services.AddRazorComponents().AddInteractiveServerComponents();
AddServices(builder.Services);

var app = builder.Build();
// The footers format currency in the current culture.
app.UseRequestLocalization("en-US");
app.UseAntiforgery();
app.MapStaticAssets();
app.MapRazorComponents<App>().AddInteractiveServerRenderMode();
app.Run();

public partial class Program
{
    /// <summary>The services the pages inject: one SurveyResults per respondent's circuit.</summary>
    public static void AddServices(IServiceCollection services)
    {
        services.AddScoped<SurveyResults>();
        services.AddSingleton<ISyncfusionStringLocalizer, SyncfusionLocalizer>();
    }
}
