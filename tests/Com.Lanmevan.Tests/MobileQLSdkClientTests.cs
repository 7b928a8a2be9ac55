/*
 * Integration tests that drive MobileQLSdkClient against a live StandInServer over loopback HTTP.
 * They cover sign-in, fetching an image file, and how failures come back. xUnit creates one server
 * for the whole class and shares it across all tests. Each test therefore registers its own phone
 * number so that accounts do not collide. Failures are checked as status codes on response
 * objects, not as exceptions.
 */
using Com.Lanmevan.Localization.Resources;
using Com.Lanmevan.MobileQL.Entities.DataModels.AIAnyimages;
using Com.Lanmevan.MobileQL.Entities.Protocols.Accounts;
using Com.Lanmevan.MobileQL.Entities.Protocols.AIAnychats;
using Com.Lanmevan.MobileQL.Entities.Protocols.AIAnyimages;
using Com.Lanmevan.MobileQL.Entities.Protocols.Commons;
using Com.Lanmevan.PosterBench.LibraryService;
using Com.Lanmevan.Web.Extensions.Configurations;
using Lanmevan.TestSupport;
using SixLabors.ImageSharp;
using Xunit;

namespace Com.Lanmevan.Tests;

/// <summary>
/// The class fixture makes xUnit build Server once, run InitializeAsync before the first test and
/// DisposeAsync after the last.
/// </summary>
public class MobileQLSdkClientTests : IClassFixture<MobileQLSdkClientTests.Server>
{
    public class Server : IAsyncLifetime
    {
        public StandInServer StandIn { get; private set; }
        public Task InitializeAsync() { StandIn = new StandInServer(); return Task.CompletedTask; }
        public async Task DisposeAsync() => await StandIn.DisposeAsync();
    }

    private readonly StandInServer m_Server;
    private MobileQLSdkClient Client => m_Server.Client;

    public MobileQLSdkClientTests(Server server) => m_Server = server.StandIn;

    /// <summary>
    /// Copies the access token, the user code and the first team's workspace code into the request.
    /// It needs a signed-in response with at least one team profile.
    /// </summary>
    private static T Auth<T>(PasswordTokenJsonResponse s, T request) where T : AuthorizationJsonRequest
    {
        request.AccessToken = s.AccessToken;
        request.UserCode = s.UserProfile.UserCode;
        request.WorkspaceCode = s.TeamProfiles[0].WorkspaceCode;
        return request;
    }

    [Fact]
    public void Sign_In_After_Registering_Comes_Back_Typed()
    {
        var signin = m_Server.SignUp("+8613800000001");
        Assert.Equal(200, signin.StatusCode);
        Assert.False(string.IsNullOrEmpty(signin.AccessToken));
        Assert.False(string.IsNullOrEmpty(signin.UserProfile.UserCode));
        Assert.NotEmpty(signin.TeamProfiles[0].WorkspaceCode);
    }

    [Fact]
    public async Task Original_Image_Comes_Back_As_A_File()
    {
        var s = m_Server.SignUp("+8613800000002");
        // The first catalog of the new account is used, so a fresh sign-up must own at least one
        // catalog.
        var catalogId = (await Client.ListCatalogsAsync(Auth(s, new AuthorizationJsonRequest()))).Catalogs[0].Id;
        var prompt = new StableDiffusionXLText2ImagePromptQLJsonObject { Width = 96, Height = 64, Prompts = new[] { new WeightedPromptQLJsonObject("a cat") } };
        var text2 = await Client.StabilityAIStableDiffusionXLText2ImageAsync(Auth(s, new StabilityAIStableDiffusionXLText2ImageQLJsonRequest { CatalogId = catalogId, Prompt = prompt }));

        var original = await Client.GetOriginImageAsync(Auth(s, new GetAIAnyimageOriginImageJsonRequest { CatalogId = catalogId, MessageId = text2.Result.MessageId.Value }));
        Assert.Equal("image/png", original.ContentType);
        // The download name is the message id followed by .png.
        Assert.Equal(text2.Result.MessageId + ".png", original.FileDownloadName);
        using (var image = Image.Load(original.FileContents))
            Assert.Equal((96, 64), (image.Width, image.Height));

        // An unknown message id gives a response with a null ContentType instead of an exception.
        var missing = await Client.GetOriginImageAsync(Auth(s, new GetAIAnyimageOriginImageJsonRequest { CatalogId = catalogId, MessageId = Guid.NewGuid() }));
        Assert.Null(missing.ContentType);
    }

    [Fact]
    public async Task Failures_Come_Back_As_Responses()
    {
        // A bad token gives status 401 with an empty list, not a null one.
        var unknown = await Client.ListCatalogsAsync(new AuthorizationJsonRequest { AccessToken = "forged" });
        Assert.Equal(401, unknown.StatusCode);
        Assert.Empty(unknown.Catalogs);

        // The test expects nothing to listen on port 1 of loopback, so the connection failure must
        // come back as 503 with a description.
        var unreachable = new MobileQLSdkClient(new StandInServer.Factory(), new ErrorCodeResource(), new APIHostOption { Schema = "http", Host = "127.0.0.1", Port = 1, DefaultAreaName = "MobileQL" });
        var down = await unreachable.GetProducts(new AuthorizationJsonRequest());
        Assert.Equal(503, down.StatusCode);
        Assert.False(string.IsNullOrEmpty(down.StatusDescription));
        Assert.Null((await unreachable.GetOriginImageAsync(new GetAIAnyimageOriginImageJsonRequest())).ContentType);

        // The right host and port with an area path the server does not serve must come back as
        // 404.
        var wrongArea = new MobileQLSdkClient(new StandInServer.Factory(), new ErrorCodeResource(), new APIHostOption { Schema = m_Server.Option.Schema, Host = m_Server.Option.Host, Port = m_Server.Option.Port, DefaultAreaName = "MobileQL/x" });
        Assert.Equal(404, (await wrongArea.GetProducts(new AuthorizationJsonRequest())).StatusCode);
    }
}
