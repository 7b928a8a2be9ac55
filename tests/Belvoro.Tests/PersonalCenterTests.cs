/*
 * Renders personal-centre pages inside the main layout for a signed-in user and checks what each
 * shows from the test server: text auditing, the product list and ordering, billing, wallet quota
 * and the speech settings pages. Each refused case sets the access token to expired before
 * rendering and expects that page's error message instead of data. Orders and quota usage are
 * created directly on the server first, so the page output can be compared with known values.
 * Pages redraw after each server answer, so steps that touch elements are retried through
 * Eventually or WaitForAssertion.
 */
using AngleSharp.Dom;
using Belvoro.Components.Layout;
using Belvoro.Components.Pages;
using Belvoro.Components.Pages.Baiyin;
using Belvoro.Components.Pages.PersonalCenter;
using Belvoro.store;
using Bunit;
using Com.Lanmevan.MobileQL.Entities.Protocols.AIAnychats;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Xunit;

namespace Belvoro.Tests;

public class PersonalCenterTests : AppTestContext
{
    private static readonly TimeSpan Wait = TimeSpan.FromSeconds(10);

    /// <summary>
    /// Types into the page's textarea, then presses the button whose label ends with 审核; callers
    /// wait for the verdict afterwards.
    /// </summary>
    private static void Audit(IRenderedComponent<MainLayout> cut, string text)
    {
        // The page redraws once the previous check is done: each step is retried on a fresh element.
        Eventually(() => cut.Find("textarea").Input(text));
        Eventually(() => ButtonEndingWith(cut, "审核").Click());
    }

    [Fact]
    public void Auditing_Reports_Forbidden_Words_Or_Clean_Text()
    {
        SignIn("13900000041");
        var cut = RenderPage<Auditing>();
        // Selects the 评论 list item first, retrying until the list has rendered.
        Eventually(() => cut.FindAll("li").First(li => li.TextContent.Trim() == "评论").Click());
        Audit(cut, "一起赌博吧，傻瓜");
        cut.WaitForAssertion(() => Assert.Contains("有违禁词", cut.Markup), Wait);
        // The report quotes each forbidden word with its category in parentheses, with the entries
        // separated by 、.
        Assert.Contains("\"赌博\"(禁止)、\"傻瓜\"(辱骂)", cut.Markup);

        Audit(cut, "今天天气很好");
        cut.WaitForAssertion(() => Assert.Contains("没有违规内容", cut.Markup), Wait);
    }

    [Fact]
    public void Auditing_Refused_Notifies()
    {
        SignIn("13900000042");
        // Setting the token to expired before rendering makes the server refuse the audit.
        StoreRoot.StoreUser.accessToken = "expired";
        var cut = RenderPage<Auditing>();
        Audit(cut, "今天天气很好");
        cut.WaitForAssertion(() => Assert.Contains("审核失败", cut.Markup), Wait);
    }

    [Fact]
    public void Subscriptions_Show_The_Products_With_Their_Order_Links()
    {
        SignIn("13900000043");
        var cut = RenderPage<Subscriptions>();
        cut.WaitForAssertion(() => Assert.Contains("燃贴AI 年卡", cut.Markup), Wait);
        Assert.Contains("399.00", cut.Markup);
        Assert.Contains("一个月内对话、生图、审核不限次", cut.Markup);
        // The TOKEN-PACK product must be linked by its product code under AIAnychat/CreateOrder.
        Assert.Contains(cut.FindAll("a"), a => a.GetAttribute("href") == "https://store.example/AIAnychat/CreateOrder/TOKEN-PACK");
    }

    [Fact]
    public void A_Refused_Product_List_Notifies()
    {
        SignIn("13900000050");
        StoreRoot.StoreUser.accessToken = "expired";
        var subscriptions = RenderPage<Subscriptions>();
        subscriptions.WaitForAssertion(() => Assert.Contains("登录过期，请重新登录", subscriptions.Markup), Wait);
        // No product data may render once the list has been refused.
        Assert.DoesNotContain("燃贴AI 月卡", subscriptions.Markup);
        DisposeComponentsAsync().Wait();

        // ProductCode is passed to the page as a parameter through the render fragment builder.
        var order = RenderPage<CreateOrder>(b => b.AddAttribute(1, "ProductCode", "AICHAT-MONTH"));
        order.WaitForAssertion(() => Assert.Contains("登录过期，请重新登录", order.Markup), Wait);
        Assert.DoesNotContain("燃贴AI 月卡", order.Markup);
    }

    [Fact]
    public void CreateOrder_Checks_A_Coupon_Then_Hands_Off_To_Payment()
    {
        SignIn("13900000044");
        var cut = RenderPage<CreateOrder>(b => b.AddAttribute(1, "ProductCode", "AICHAT-MONTH"));
        cut.WaitForAssertion(() => Assert.Contains("燃贴AI 月卡", cut.Markup), Wait);
        // The discount button opens the coupon input, where FAKE must be rejected with 优惠码无效
        // before a valid code is tried.
        cut.FindAll("button").First(b => b.TextContent.Contains("使用您的推广码的折扣")).Click();
        cut.WaitForAssertion(() => cut.Find("input[placeholder=输入兑换码]").Change("FAKE"), Wait);
        ButtonEndingWith(cut, "选用").Click();
        cut.WaitForAssertion(() => Assert.Contains("优惠码无效", cut.Markup), Wait);

        // The form redraws once the check is done: each step is retried on a fresh element.
        Eventually(() => cut.Find("input[placeholder=输入兑换码]").Change("WELCOME10"));
        Eventually(() => ButtonEndingWith(cut, "选用").Click());
        // WELCOME10 on the month product is expected to show 35.10 as the price and 3.90 as the
        // discount; the two add up to 39.00, so the code takes ten percent off.
        cut.WaitForAssertion(() => Assert.Contains("35.10", cut.Markup), Wait);
        Assert.Contains("3.90", cut.Markup);

        ButtonEndingWith(cut, "付款").Click();
        // Paying is expected to navigate to the CreateOrder address for the product code.
        Eventually(() => Assert.Equal("https://www.vendor.example/AIAnychat/CreateOrder/AICHAT-MONTH", Nav.Uri));
    }

    /// <summary>The orders the page hands its list (the list draws them as the browser scrolls).</summary>
    private static IEnumerable<Com.Lanmevan.InterhostQL.Entities.Payments.DataModels.SimplifiedOrderJsonObject> Orders(IRenderedComponent<MainLayout> cut)
        => cut.FindComponent<Radzen.Blazor.RadzenDataList<Com.Lanmevan.InterhostQL.Entities.Payments.DataModels.SimplifiedOrderJsonObject>>().Instance.Data;

    [Fact]
    public void MyBilling_Lists_Only_Paid_Orders_Newest_First()
    {
        SignIn("13900000045");
        // Three orders are placed but only two are marked paid, so the unpaid TOKEN-PACK order
        // must not appear in the list.
        var older = Server.Service.PlaceOrder("+8613900000045", "AICHAT-MONTH");
        Server.Service.PlaceOrder("+8613900000045", "TOKEN-PACK");
        // The short sleep makes the last order's time differ from the earlier ones, so the
        // newest-first order is deterministic.
        Thread.Sleep(5);
        var newer = Server.Service.PlaceOrder("+8613900000045", "AICHAT-YEAR");
        Server.Service.MarkOrderPaid(older);
        Server.Service.MarkOrderPaid(newer);

        var cut = RenderPage<MyBilling>();
        // The list's data must be exactly the newer order followed by the older one, with nothing
        // else.
        cut.WaitForAssertion(() => Assert.Equal(new[] { newer.OrderNo, older.OrderNo }, Orders(cut).Select(o => o.OrderNo)), Wait);
    }

    [Fact]
    public void MyBilling_Refused_Notifies()
    {
        SignIn("13900000046");
        StoreRoot.StoreUser.accessToken = "expired";
        var refused = RenderPage<MyBilling>();
        refused.WaitForAssertion(() => Assert.Contains("请求失败", refused.Markup), Wait);
    }

    [Fact]
    public void MyWallet_Shows_The_Token_Quota_And_Its_Usage()
    {
        var user = SignIn("13900000047");
        // One chat completion is run so that the token quota has a non-zero usage to show.
        Server.Client.GenerateQianwenCompletionAsync(new GetAIChatCompletionJsonRequest { AccessToken = user.accessToken, Prompt = "你好" }).Wait();
        // The used count is read back from the server to build the expected text.
        var used = Server.Client.GetExistQuotaLimitAnnotations(new() { AccessToken = user.accessToken }).Result.QuotaLimits.Single(q => q.CountItem.Contains("Token")).UsedNum;

        var cut = RenderPage<MyWallet>();
        cut.WaitForAssertion(() => Assert.Contains("10,000", cut.Markup), Wait);
        // The page is expected to show usage divided by 100 with thousands separators and up to
        // two decimals; for example, 123456 used formats as 1,234.56.
        Assert.Contains((used / 100.0).ToString("#,0.##"), cut.Markup);
    }

    [Fact]
    public void MyWallet_Refused_Notifies()
    {
        SignIn("13900000048");
        StoreRoot.StoreUser.accessToken = "expired";
        var cut = RenderPage<MyWallet>();
        cut.WaitForAssertion(() => Assert.Contains("请求失败", cut.Markup), Wait);
    }

    [Fact]
    public void Speech_Pages_Show_Their_Sliders_And_Voice_Choice()
    {
        SignIn("13900000049");
        var anyspeech = RenderPage<Anyspeech>();
        // Opening the 客户经理 chooser and picking 小雯 must put that voice name in the card.
        anyspeech.FindAll("button").First(b => b.TextContent.Contains("客户经理")).Click();
        anyspeech.WaitForAssertion(() => anyspeech.FindAll("button").First(b => b.TextContent.Contains("小雯")).Click(), Wait);
        anyspeech.WaitForAssertion(() => Assert.Contains("小雯", anyspeech.Find(".rz-card.rz-my-12").TextContent), Wait);
        // The first slider is pitch: setting it to 80 through its ValueChanged callback must
        // update the value shown next to the 音高 label.
        var pitch = anyspeech.FindComponents<Radzen.Blazor.RadzenSlider<int>>()[0];
        anyspeech.InvokeAsync(() => pitch.Instance.ValueChanged.InvokeAsync(80)).Wait();
        anyspeech.WaitForAssertion(() => Assert.Equal("80", anyspeech.FindAll("div").First(d => d.TextContent == "音高").NextElementSibling.TextContent), Wait);
        DisposeComponentsAsync().Wait();

        var text2Speech = RenderPage<Text2Speech>();
        // On Text2Speech the second slider is volume, which is shown as a percentage.
        var volume = text2Speech.FindComponents<Radzen.Blazor.RadzenSlider<int>>()[1];
        text2Speech.InvokeAsync(() => volume.Instance.ValueChanged.InvokeAsync(70)).Wait();
        text2Speech.WaitForAssertion(() => Assert.Contains(text2Speech.FindAll("span"), s => s.TextContent == "70%"), Wait);
        DisposeComponentsAsync().Wait();
        // The speech library page only has to render its ANYIMAGE title prefix.
        Assert.Contains("ANYIMAGE - ", RenderPage<MySpeechLibrary>().Markup);
    }
}
