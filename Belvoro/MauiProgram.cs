using Belvoro.Components;
using Belvoro.store;
using Com.Lanmevan.Localization.Resources;
using Com.Lanmevan.PosterBench.LibraryService;
using Com.Lanmevan.Web.Extensions.Configurations;
using Plugin.Maui.Audio;
using Radzen;

namespace Belvoro
{
    /// <summary>
    /// The start. On the phone a BlazorWebView hosts the components; here ASP.NET Core serves the
    /// same components with interactive server rendering, looked at in a browser.
    /// </summary>
    public static class MauiProgram
    {
        public static void Main(string[] args) => CreateMauiApp(args).Run();

        public static WebApplication CreateMauiApp(string[] args)
        {
            var builder = WebApplication.CreateBuilder(args);
            // Serves the packages' files (Radzen's css and js) from the build output too.
            builder.WebHost.UseStaticWebAssets();
            // A chosen image reaches the page as a data URL in one message, as it does in the web view.
            builder.Services.AddRazorComponents().AddInteractiveServerComponents()
                .AddHubOptions(options => options.MaximumReceiveMessageSize = 16 * 1024 * 1024);
            RegisterServices(builder.Services);
            // The MobileQL service the client calls (section "MobileQL": Host, Port, Schema, DefaultAreaName).
            var option = builder.Configuration.GetSection("MobileQL").Get<APIHostOption>();
            if (option != null)
            {
                StoreRoot.sdk = new MobileQLSdkClient(new Components.Pages.Login.HttpClientFactory(), new ErrorCodeResource(), option);
            }
            var app = builder.Build();
            app.UseAntiforgery();
            app.MapStaticAssets();
            app.MapRazorComponents<App>().AddInteractiveServerRenderMode();
            return app;
        }

        /// <summary>
        /// The services the components inject.
        /// </summary>
        public static IServiceCollection RegisterServices(IServiceCollection services)
            => services.AddRadzenComponents().AddSingleton<IAudioManager, AudioManager>();
    }
}
