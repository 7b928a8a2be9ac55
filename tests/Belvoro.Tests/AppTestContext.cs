using System.Text.Json;
using Belvoro;
using Belvoro.store;
using Bunit;
using Com.Lanmevan.Localization.Resources;
using Com.Lanmevan.MobileQL.Entities.DataModels.AIAnyimages;
using Com.Lanmevan.PosterBench.LibraryService;
using Lanmevan.TestSupport;
using AngleSharp.Dom;
using Belvoro.Components.Layout;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.JSInterop;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Belvoro.Tests;

/// <summary>
/// The app's components with the services MauiProgram registers, its client pointed at the
/// stand-in on a free loopback port, and the page functions of the host page answered in memory.
/// </summary>
public abstract class AppTestContext : BunitContext, IAsyncLifetime
{
    protected StandInServer Server { get; } = new();
    protected PageScript Page { get; } = new();
    protected NavigationManager Nav => Services.GetRequiredService<NavigationManager>();

    protected AppTestContext()
    {
        MauiProgram.RegisterServices(Services);
        Services.AddSingleton<IJSRuntime>(Page);
        StoreRoot.sdk = new MobileQLSdkClient(new Components.Pages.Login.HttpClientFactory(), new ErrorCodeResource(), Server.Option);
        StoreRoot.StoreUser = new User { accessToken = "", userCode = "", phone = "", pwd = "", userName = "", workspaceCode = "", avatarUrl = "/icon/I.png" };
        StoreRoot.StoreZalvetro = new Zalvetro { PictureList = Array.Empty<AIImageMessageQLJsonObject>(), newCreatePicture = "", newCreatePictureMessageId = "" };
        StoreRoot.CurrentSpeech = "";
        StoreRoot.MyLoading = false;
        StoreRoot.PageWidth = 1200;
    }

    /// <summary>Signs a new account up on the stand-in and keeps it as the app's signed-in user.</summary>
    protected User SignIn(string phone = "13900000001", string password = "secret1")
    {
        var signin = Server.SignUp("+86" + phone, password);
        StoreRoot.StoreUser = new User
        {
            isLogin = true, accessToken = signin.AccessToken, userCode = signin.UserProfile.UserCode, workspaceCode = signin.TeamProfiles[0].WorkspaceCode,
            nickName = signin.UserProfile.NickName, userName = signin.UserProfile.NickName, phone = phone, pwd = password, avatarUrl = "/icon/I.png"
        };
        StoreRoot.StoreZalvetro.catalogId = StoreRoot.sdk.ListCatalogsAsync(new() { AccessToken = signin.AccessToken, UserCode = signin.UserProfile.UserCode }).Result.Catalogs[0].Id;
        return StoreRoot.StoreUser;
    }

    /// <summary>A page inside the default layout, as the router shows it.</summary>
    protected IRenderedComponent<MainLayout> RenderPage<TPage>(Action<RenderTreeBuilder> parameters = null) where TPage : IComponent
        => Render<MainLayout>(p => p.Add(l => l.Body, (RenderFragment)(b => { b.OpenComponent<TPage>(0); parameters?.Invoke(b); b.CloseComponent(); })));

    protected static IElement ButtonEndingWith(IRenderedComponent<MainLayout> cut, string text)
        => cut.FindAll("button").First(b => b.TextContent.Trim().EndsWith(text));

    protected static IElement IconButton(IRenderedComponent<MainLayout> cut, string icon, int index = 0)
        => cut.FindAll("button").Where(b => b.QuerySelector("i")?.TextContent.Trim() == icon).ElementAt(index);

    /// <summary>Retries an assertion on state that changes without a render, for up to ten seconds.</summary>
    protected static void Eventually(Action assertion)
    {
        for (var deadline = DateTime.UtcNow.AddSeconds(10); ; Thread.Sleep(50))
        {
            try { assertion(); return; }
            catch (Exception) when (DateTime.UtcNow < deadline) { }
        }
    }

    public Task InitializeAsync() => Task.CompletedTask;

    async Task IAsyncLifetime.DisposeAsync()
    {
        await base.DisposeAsync();
        await Server.DisposeAsync();
    }
}

/// <summary>
/// The host page's functions: local storage in memory, a page 1200 px wide, the chat templates;
/// Radzen's own calls answer their default. Every call is recorded.
/// </summary>
public sealed class PageScript : IJSRuntime
{
    public Dictionary<string, string> Storage { get; } = new();
    public List<(string Identifier, object[] Args)> Calls { get; } = new();

    public ValueTask<TValue> InvokeAsync<TValue>(string identifier, object[] args)
    {
        lock (Calls) Calls.Add((identifier, args));
        object result = identifier switch
        {
            "setLocalStorage" => Storage[(string)args[0]] = (string)args[1],
            "getLocalStorage" => Storage.GetValueOrDefault((string)args[0]),
            "clearStorage" => Clear(),
            "getPageWidth" => 1200,
            "SmallTemplate" => JsonSerializer.Deserialize<TValue>("[{\"name\":\"写作\",\"list\":[\"帮我写一封请假邮件\",\"写三条宣传标语\"]},{\"name\":\"学习\",\"list\":[\"解释什么是机器学习\"]}]"),
            _ => default(TValue)
        };
        return ValueTask.FromResult(result is TValue value ? value : default);
    }

    public ValueTask<TValue> InvokeAsync<TValue>(string identifier, CancellationToken cancellationToken, object[] args) => InvokeAsync<TValue>(identifier, args);

    public bool WasCalled(string identifier) { lock (Calls) return Calls.Any(c => c.Identifier == identifier); }

    private object Clear()
    {
        Storage.Clear();
        return null;
    }
}
