using Com.Lanmevan.Cognitive.AICreationKit.Protocols;
using Com.Lanmevan.Foundation.BaseTypes.Enums;
using Com.Lanmevan.InterhostQL.Entities.Payments.Protocols;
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
    private static int s_Phone = 100;

    public MobileQLSdkClientTests(Server server) => m_Server = server.StandIn;

    private (string Phone, PasswordTokenJsonResponse Signin) NewUser()
    {
        var phone = "+86139000" + Interlocked.Increment(ref s_Phone).ToString("D5");
        return (phone, m_Server.SignUp(phone));
    }

    private static T Auth<T>(PasswordTokenJsonResponse s, T request) where T : AuthorizationJsonRequest
    {
        request.AccessToken = s.AccessToken;
        request.UserCode = s.UserProfile.UserCode;
        request.WorkspaceCode = s.TeamProfiles[0].WorkspaceCode;
        return request;
    }

    [Fact]
    public async Task Register_With_The_SMS_Code_Then_Sign_In()
    {
        var phone = "+8613800000001";
        var sent = await Client.RenewVerificationCodeAsync(new RenewVerificationCodeJsonRequest { PhoneNumber = phone, Purpose = "VerificationCode" });
        Assert.Equal(200, sent.StatusCode);
        var again = await Client.RenewVerificationCodeAsync(new RenewVerificationCodeJsonRequest { PhoneNumber = phone });
        Assert.Equal(429, again.StatusCode);

        var wrong = await Client.RegisterWithSMSVerificationCodeAsync(new RegisterJsonRequest { PhoneNumber = phone, Password = "pw1", SMSVerificationCode = "x" });
        Assert.Equal(400, wrong.StatusCode);
        var registered = await Client.RegisterWithSMSVerificationCodeAsync(new RegisterJsonRequest { PhoneNumber = phone, Password = "pw1", SMSVerificationCode = m_Server.LastCode(phone) });
        Assert.Equal(200, registered.StatusCode);
        Assert.False(string.IsNullOrEmpty(registered.UserProfile.UserCode));

        var signin = await Client.SigninWithSSOAsync(new PasswordTokenJsonRequest { Email = phone, Password = "pw1" });
        Assert.Equal(200, signin.StatusCode);
        Assert.Equal(registered.UserProfile.UserCode, signin.UserProfile.UserCode);
        Assert.NotEmpty(signin.TeamProfiles[0].WorkspaceCode);
        Assert.False(string.IsNullOrEmpty(signin.AccessToken));

        var badPassword = await Client.SigninWithSSOAsync(new PasswordTokenJsonRequest { Email = phone, Password = "nope" });
        Assert.Equal(401, badPassword.StatusCode);
        Assert.False(string.IsNullOrEmpty(badPassword.StatusDescription));
    }

    [Fact]
    public async Task Reset_Password_With_The_Reset_Token()
    {
        var (phone, _) = NewUser();
        Assert.Equal(404, (await Client.RegenerateResetPasswordTokenAsync(new RenewUserTokenJsonRequest { PhoneNumber = "+8600000" })).StatusCode);
        Assert.Equal(200, (await Client.RegenerateResetPasswordTokenAsync(new RenewUserTokenJsonRequest { PhoneNumber = phone, Purpose = "VerificationCode" })).StatusCode);
        Assert.Equal(400, (await Client.ResetPasswordWithMobileAsync(new ResetPasswordJsonRequest { PhoneNumber = phone, Password = "new1", Token = "0" })).StatusCode);
        var reset = await Client.ResetPasswordWithMobileAsync(new ResetPasswordJsonRequest { PhoneNumber = phone, Password = "new1", Token = m_Server.LastCode(phone, "FORGET_PASSWORD") });
        Assert.Equal(200, reset.StatusCode);
        Assert.Equal(200, (await Client.SigninWithSSOAsync(new PasswordTokenJsonRequest { Email = phone, Password = "new1" })).StatusCode);
        Assert.Equal(401, (await Client.SigninWithSSOAsync(new PasswordTokenJsonRequest { Email = phone, Password = "secret1" })).StatusCode);
    }

    [Fact]
    public async Task Destroy_Account_Then_Its_Token_Is_Refused()
    {
        var (phone, s) = NewUser();
        Assert.Equal(403, (await Client.DestroyAccount(new DestroyAccountRequest { AccessToken = s.AccessToken, UserCode = s.UserProfile.UserCode, Password = "bad" })).StatusCode);
        Assert.Equal(200, (await Client.DestroyAccount(new DestroyAccountRequest { AccessToken = s.AccessToken, UserCode = s.UserProfile.UserCode, Password = "secret1" })).StatusCode);
        var products = await Client.GetProducts(Auth(s, new AuthorizationJsonRequest()));
        Assert.Equal(401, products.StatusCode);
        Assert.Equal(401, (await Client.SigninWithSSOAsync(new PasswordTokenJsonRequest { Email = phone, Password = "secret1" })).StatusCode);
    }

    [Fact]
    public async Task Chat_Creates_Continues_Lists_And_Loads_Conversations()
    {
        var (_, s) = NewUser();
        var first = await Client.GenerateQianwenCompletionAsync(Auth(s, new GetAIChatCompletionJsonRequest { Prompt = "你好", Model = "qwen-plus", MemoryNumber = 3 }));
        Assert.Equal(200, first.StatusCode);
        Assert.NotEqual(Guid.Empty, first.PurposeId);
        Assert.Equal("你好", first.Message.Request.Prompt);
        Assert.Contains("你好", first.Message.Responses[0].Choices[0].Text);

        var second = await Client.GenerateQianwenCompletionAsync(Auth(s, new GetAIChatCompletionJsonRequest { PurposeId = first.PurposeId, Prompt = "再见", Model = "qwen-max", MemoryNumber = 3 }));
        Assert.Equal(first.PurposeId, second.PurposeId);
        Assert.Contains("“你好”", second.Message.Responses[0].Choices[0].Text);
        Assert.Equal("qwen-max", second.Message.Model);
        var forgetful = await Client.GenerateQianwenCompletionAsync(Auth(s, new GetAIChatCompletionJsonRequest { PurposeId = first.PurposeId, Prompt = "三", MemoryNumber = 0 }));
        Assert.DoesNotContain("“你好”", forgetful.Message.Responses[0].Choices[0].Text);

        await Task.Delay(20);
        var other = await Client.GenerateQianwenCompletionAsync(Auth(s, new GetAIChatCompletionJsonRequest { Prompt = "新话题" }));
        Assert.NotEqual(first.PurposeId, other.PurposeId);

        var list = await Client.ListAIAnychatSessionAsync(Auth(s, new AuthorizationJsonRequest()));
        Assert.Equal(new[] { other.PurposeId, first.PurposeId }, list.Purposes.Select(p => p.Id));

        var loaded = await Client.GetAIAnychatSessionAsync(Auth(s, new GetAIAnychatSessionJsonRequest { PurposeId = first.PurposeId }));
        Assert.Equal(new[] { "你好", "再见", "三" }, loaded.Purpose.Session.Messages.Select(m => m.Request.Prompt));
        Assert.Equal(404, (await Client.GetAIAnychatSessionAsync(Auth(s, new GetAIAnychatSessionJsonRequest { PurposeId = Guid.NewGuid() }))).StatusCode);
    }

    [Fact]
    public async Task Images_Are_Generated_Listed_Downloaded_And_Deleted()
    {
        var (_, s) = NewUser();
        var catalogs = await Client.ListCatalogsAsync(Auth(s, new AuthorizationJsonRequest()));
        var catalogId = Assert.Single(catalogs.Catalogs).Id;
        var prompt = new StableDiffusionXLText2ImagePromptQLJsonObject { Width = 96, Height = 64, Seed = 7, Prompts = new[] { new WeightedPromptQLJsonObject("a cat") } };
        var text2 = await Client.StabilityAIStableDiffusionXLText2ImageAsync(Auth(s, new StabilityAIStableDiffusionXLText2ImageQLJsonRequest { CatalogId = catalogId, Prompt = prompt }));
        Assert.Equal(200, text2.StatusCode);
        Assert.Equal(7, text2.Result.Seed);
        Assert.StartsWith("data:image/jpeg;base64,", text2.Result.ThumbnailAsBase64Jpeg);

        var original = await Client.GetOriginImageAsync(Auth(s, new GetAIAnyimageOriginImageJsonRequest { CatalogId = catalogId, MessageId = text2.Result.MessageId.Value }));
        Assert.Equal("image/png", original.ContentType);
        Assert.Equal(text2.Result.MessageId + ".png", original.FileDownloadName);
        using (var image = Image.Load(original.FileContents))
            Assert.Equal((96, 64), (image.Width, image.Height));

        var init = original.FileContents;
        var image2 = await Client.StabilityAIStableDiffusionXLImage2ImageAsync(Auth(s, new StabilityAIStableDiffusionXLImage2ImageQLJsonRequest
        {
            CatalogId = catalogId,
            Prompt = new StableDiffusionXLImage2ImagePromptQLJsonObject { InitImage = init, ImageStrength = 0.5f, Prompts = prompt.Prompts }
        }));
        Assert.Equal(200, image2.StatusCode);
        Assert.NotEqual(0, image2.Result.Seed);
        var masking = await Client.StabilityAIStableDiffusionXLMasking2ImageAsync(Auth(s, new StabilityAIStableDiffusionXLMasking2ImageQLJsonRequest
        {
            CatalogId = catalogId,
            Prompt = new StableDiffusionXLMasking2ImagePromptQLJsonObject { InitImage = init, Prompts = prompt.Prompts }
        }));
        Assert.Equal(200, masking.StatusCode);
        var empty = await Client.StabilityAIStableDiffusionXLText2ImageAsync(Auth(s, new StabilityAIStableDiffusionXLText2ImageQLJsonRequest { CatalogId = catalogId, Prompt = new() }));
        Assert.Equal(400, empty.StatusCode);

        var page = await Client.GetMessagesAsync(Auth(s, new GetAIAnyimageMessageJsonRequest { CatalogId = catalogId, Skip = 0, Limit = 2 }));
        Assert.Equal(new[] { masking.Result.MessageId, image2.Result.MessageId }, page.Messages.Select(m => m.Response.MessageId));
        Assert.Contains("a cat", page.Messages[0].Request);
        var rest = await Client.GetMessagesAsync(Auth(s, new GetAIAnyimageMessageJsonRequest { CatalogId = catalogId, Skip = 2, Limit = 2 }));
        Assert.Equal(text2.Result.MessageId, Assert.Single(rest.Messages).Response.MessageId);

        Assert.Equal(200, (await Client.DeleteMessageAsync(Auth(s, new DeleteAIAnyimageMessageJsonRequest { CatalogId = catalogId, MessageId = text2.Result.MessageId.Value }))).StatusCode);
        Assert.Equal(404, (await Client.DeleteMessageAsync(Auth(s, new DeleteAIAnyimageMessageJsonRequest { CatalogId = catalogId, MessageId = text2.Result.MessageId.Value }))).StatusCode);
        Assert.Equal(2, (await Client.GetMessagesAsync(Auth(s, new GetAIAnyimageMessageJsonRequest { CatalogId = catalogId, Limit = 15 }))).Messages.Length);
        var missing = await Client.GetOriginImageAsync(Auth(s, new GetAIAnyimageOriginImageJsonRequest { CatalogId = catalogId, MessageId = Guid.NewGuid() }));
        Assert.Null(missing.ContentType);
    }

    [Fact]
    public async Task Text_Moderation_Reports_Forbidden_Words()
    {
        var (_, s) = NewUser();
        var flagged = await Client.DetectTextAsync(Auth(s, new AITextContentModerationJsonRequest { Text = "一起赌博吧，傻瓜", TextType = DetectingTextType.Comment }));
        Assert.Equal(200, flagged.StatusCode);
        Assert.All(flagged.Results, r => Assert.Equal(AIContentTextDetectionStatus.Block, r.Status));
        Assert.Equal(new[] { "赌博", "傻瓜" }, flagged.Results.SelectMany(r => r.Segments));
        var clean = await Client.DetectTextAsync(Auth(s, new AITextContentModerationJsonRequest { Text = "今天天气很好" }));
        Assert.Equal(AIContentTextDetectionStatus.Pass, Assert.Single(clean.Results).Status);
    }

    [Fact]
    public async Task Billing_Products_Coupons_Orders_And_Quota()
    {
        var (phone, s) = NewUser();
        var products = await Client.GetProducts(Auth(s, new AuthorizationJsonRequest()));
        Assert.Equal(200, products.StatusCode);
        var month = products.Products.First(p => p.ProductCode == "AICHAT-MONTH");
        Assert.Equal(39.0M, month.Price);

        var coupon = await Client.CheckCoupon(Auth(s, new Com.Lanmevan.MobileQL.Entities.Protocols.Payments.CheckOrderJsonRequest { ProductOrSkuCode = "AICHAT-MONTH", ProductNum = 1, TotalAmount = 39.0M, AgencyCouponUsingCode = "WELCOME10" }));
        Assert.Equal((200, 3.9M, 35.1M), (coupon.StatusCode, coupon.DiscountAmount, coupon.ActualPayment));
        var refused = await Client.CheckCoupon(Auth(s, new Com.Lanmevan.MobileQL.Entities.Protocols.Payments.CheckOrderJsonRequest { ProductOrSkuCode = "AICHAT-MONTH", TotalAmount = 39.0M, AgencyCouponUsingCode = "FAKE" }));
        Assert.Equal(400, refused.StatusCode);

        var orders = await Client.ListAvailableSimplifiedOrders(Auth(s, new ListAvailableOrderJsonRequest { CommodityClassification = "AIAnychat" }));
        Assert.Empty(orders.Orders);
        var order = m_Server.Service.PlaceOrder(phone, "AICHAT-MONTH");
        orders = await Client.ListAvailableSimplifiedOrders(Auth(s, new ListAvailableOrderJsonRequest()));
        Assert.Equal(PayState.Unpaid, Assert.Single(orders.Orders).PayState);
        m_Server.Service.MarkOrderPaid(order);
        orders = await Client.ListAvailableSimplifiedOrders(Auth(s, new ListAvailableOrderJsonRequest()));
        Assert.Equal(PayState.Paid, Assert.Single(orders.Orders).PayState);

        var before = await Client.GetExistQuotaLimitAnnotations(Auth(s, new AuthorizationJsonRequest()));
        var token = before.QuotaLimits.Single(q => q.CountItem.Contains("Token"));
        Assert.Equal(0, token.UsedNum);
        await Client.GenerateQianwenCompletionAsync(Auth(s, new GetAIChatCompletionJsonRequest { Prompt = "hi" }));
        var after = await Client.GetExistQuotaLimitAnnotations(Auth(s, new AuthorizationJsonRequest()));
        Assert.True(after.QuotaLimits.Single(q => q.CountItem.Contains("Token")).UsedNum > 0);
    }

    [Fact]
    public async Task Failures_Come_Back_As_Responses()
    {
        var unknown = await Client.ListCatalogsAsync(new AuthorizationJsonRequest { AccessToken = "forged" });
        Assert.Equal(401, unknown.StatusCode);
        Assert.Empty(unknown.Catalogs);

        var unreachable = new MobileQLSdkClient(new Belvoro_Factory(), new ErrorCodeResource(), new APIHostOption { Schema = "http", Host = "127.0.0.1", Port = 1, DefaultAreaName = "MobileQL" });
        var down = await unreachable.GetProducts(new AuthorizationJsonRequest());
        Assert.Equal(503, down.StatusCode);
        Assert.False(string.IsNullOrEmpty(down.StatusDescription));
        Assert.Null((await unreachable.GetOriginImageAsync(new GetAIAnyimageOriginImageJsonRequest())).ContentType);

        var wrongArea = new MobileQLSdkClient(new Belvoro_Factory(), new ErrorCodeResource(), new APIHostOption { Schema = m_Server.Option.Schema, Host = m_Server.Option.Host, Port = m_Server.Option.Port, DefaultAreaName = "MobileQL/x" });
        Assert.Equal(404, (await wrongArea.GetProducts(new AuthorizationJsonRequest())).StatusCode);
    }

    private sealed class Belvoro_Factory : IHttpClientFactory
    {
        public HttpClient CreateClient(string name) => new();
    }
}
