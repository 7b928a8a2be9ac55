/*
 * Renders the main layout around a fixed page fragment for a signed-in user and checks its
 * navigation: the links it offers, sign-out, the two-step account deletion and a few standalone
 * pages. Each test signs in its own phone number, so accounts on the shared test server do not
 * clash between tests. Effects on the server are checked by signing in through Server.Client: a
 * 401 means the account is gone and a 200 means it still exists.
 */
using Belvoro.Components.Layout;
using Belvoro.Components.Pages;
using Belvoro.Components.Pages.PersonalCenter;
using Belvoro.store;
using Bunit;
using Com.Lanmevan.MobileQL.Entities.Protocols.Accounts;
using Microsoft.AspNetCore.Components;
using Xunit;

namespace Belvoro.Tests;

public class LayoutTests : AppTestContext
{
    /// <summary>
    /// Upper bound for each WaitForAssertion, since renders after a click finish asynchronously and
    /// assertions are retried until then.
    /// </summary>
    private static readonly TimeSpan Wait = TimeSpan.FromSeconds(10);

    /// <summary>
    /// The body is a marker paragraph with id page, so a test can prove the layout still renders
    /// its Body.
    /// </summary>
    private IRenderedComponent<MainLayout> RenderLayout()
        => Render<MainLayout>(p => p.Add(l => l.Body, (RenderFragment)(b => b.AddMarkupContent(0, "<p id=\"page\">page</p>"))));

    /// <summary>
    /// Matches on trimmed text and takes the last match; throws when no navigation item carries
    /// that label.
    /// </summary>
    private static AngleSharp.Dom.IElement MenuItem(IRenderedComponent<MainLayout> cut, string text)
        => cut.FindAll("li.rz-navigation-item").Last(e => e.TextContent.Trim() == text);

    [Fact]
    public void Sidebar_And_Profile_Menu_Lead_To_The_Pages()
    {
        SignIn("13900000011");
        var cut = RenderLayout();
        var links = cut.FindAll("a").Select(a => a.GetAttribute("href")).ToList();
        foreach (var page in new[] { "Anychat", "MyImageLibrary", "Text2Image", "Image2Image", "Masking2Image", "Subscriptions", "MyWallet", "MyBilling", "Auditing", "PrivacyPolicy", "BecomeAgency" })
            Assert.Contains(page, links);
        // The layout is expected to show the signed-in number with the +86 prefix.
        Assert.Contains("+8613900000011", cut.Markup);
        Assert.NotNull(cut.Find("#page"));
    }

    [Fact]
    public void Sign_Out_Clears_The_Session_And_Returns_To_Login()
    {
        SignIn("13900000012");
        // Seeds a stored entry so the test can prove sign-out empties the storage rather than
        // finding it already empty.
        Page.Storage["user"] = "{}";
        var cut = RenderLayout();
        cut.FindAll(".rz-navigation-item-text").First(e => e.TextContent.Trim() == "退出").Click();
        Eventually(() => Assert.EndsWith("/login", Nav.Uri));
        Assert.Empty(Page.Storage);
        Assert.Equal(string.Empty, StoreRoot.StoreUser.accessToken);
    }

    [Fact]
    public void Destroy_Account_After_Two_Confirmations()
    {
        SignIn("13900000013");
        var cut = RenderLayout();
        MenuItem(cut, "注销账号").Click();
        cut.WaitForAssertion(() => Assert.Contains("注销账号后将删除所有数据和字豆,并且无法再次使用此账号注册？", cut.Markup), Wait);
        // The last button labelled 确定 in the markup is clicked, once for each of the two
        // confirmations.
        cut.FindAll("button").Last(b => b.TextContent.Trim() == "确定").Click();
        cut.WaitForAssertion(() => Assert.Contains("无法恢复数据", cut.Markup), Wait);
        cut.FindAll("button").Last(b => b.TextContent.Trim() == "确定").Click();
        Eventually(() => Assert.EndsWith("/login", Nav.Uri));
        // A 401 for the old password shows the account was removed on the server after the second
        // confirmation.
        Assert.Equal(401, Server.Client.SigninWithSSOAsync(new PasswordTokenJsonRequest { Email = "+8613900000013", Password = "secret1" }).Result.StatusCode);
    }

    [Fact]
    public void Declining_The_Second_Confirmation_Keeps_The_Account()
    {
        SignIn("13900000014");
        var cut = RenderLayout();
        MenuItem(cut, "注销账号").Click();
        cut.WaitForAssertion(() => Assert.Contains("注销账号后将删除所有数据和字豆", cut.Markup), Wait);
        cut.FindAll("button").Last(b => b.TextContent.Trim() == "确定").Click();
        cut.WaitForAssertion(() => Assert.Contains("无法恢复数据", cut.Markup), Wait);
        cut.FindAll("button").Last(b => b.TextContent.Trim() == "取消").Click();
        cut.WaitForAssertion(() => Assert.DoesNotContain("无法恢复数据", cut.Markup), Wait);
        // A 200 here proves that cancelling the second confirmation left the account intact.
        Assert.Equal(200, Server.Client.SigninWithSSOAsync(new PasswordTokenJsonRequest { Email = "+8613900000014", Password = "secret1" }).Result.StatusCode);
    }

    [Fact]
    public void Home_PrivacyPolicy_BecomeAgency_And_MyAccount_Render()
    {
        SignIn("13900000015");
        Assert.Contains("请确保您所输入的信息", Render<Home>().Markup);
        var privacy = Render<PrivacyPolicy>();
        privacy.Find("button").Click();
        // The first button on the privacy page must trigger the recorded historyBack call.
        Assert.True(Page.WasCalled("historyBack"));
        Assert.Contains("成为代理", Render<BecomeAgency>().Markup);
        Assert.Contains(StoreRoot.StoreUser.userName, Render<MyAccount>().Markup);
    }
}
