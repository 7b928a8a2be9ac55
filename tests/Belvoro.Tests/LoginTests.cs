/*
 * Drives the login page inside its independent layout through first-start consent, sign-in,
 * registration, password reset and automatic sign-in from a saved session. Page.Storage holds the
 * values the page keeps between runs, such as firstStart and user, and tests seed it before
 * rendering to choose which screen appears. Server-side effects are confirmed by signing in
 * through Server.Client and reading the status code. Form controls are redrawn by countdowns and
 * busy states, so many steps run inside Eventually or WaitForAssertion and are retried on fresh
 * elements.
 */
using System.Text.Json;
using AngleSharp.Dom;
using Belvoro.Components.Layout;
using Belvoro.Components.Pages;
using Belvoro.store;
using Bunit;
using Com.Lanmevan.MobileQL.Entities.Protocols.Accounts;
using Microsoft.AspNetCore.Components;
using Xunit;

namespace Belvoro.Tests;

public class LoginTests : AppTestContext
{
    private static readonly TimeSpan Wait = TimeSpan.FromSeconds(10);

    /// <summary>Login as the router shows it: inside its own layout.</summary>
    private IRenderedComponent<IndependenceLayout> RenderLogin()
        => Render<IndependenceLayout>(p => p.Add(l => l.Body, (RenderFragment)(b => { b.OpenComponent<Login>(0); b.CloseComponent(); })));

    /// <summary>
    /// Takes the last button whose trimmed text matches; it throws when none does, which inside
    /// WaitForAssertion or Eventually makes the step retry.
    /// </summary>
    private static IElement Button(IRenderedComponent<IndependenceLayout> cut, string text)
        => cut.FindAll("button").Last(b => b.TextContent.Trim() == text);

    /// <summary>
    /// Clicks the span whose text equals the form name exactly, then waits until an Address1 input
    /// exists, since both forms switched to here use one.
    /// </summary>
    private static void SwitchTo(IRenderedComponent<IndependenceLayout> cut, string form)
    {
        cut.FindAll("span").First(s => s.TextContent == form).Click();
        cut.WaitForElement("input[name=Address1]", Wait);
    }

    /// <summary>
    /// Setting firstStart before rendering skips the consent screen seen in
    /// First_Start_Asks_For_Consent_Once; waiting for the getPageWidth call and the phone input
    /// means the form has finished its first setup.
    /// </summary>
    private IRenderedComponent<IndependenceLayout> RenderForm()
    {
        Page.Storage["firstStart"] = "firstStart";
        var cut = RenderLogin();
        Eventually(() => Assert.True(Page.WasCalled("getPageWidth")));
        cut.WaitForElement("input[name=phoneNumber]", Wait);
        return cut;
    }

    [Fact]
    public void First_Start_Asks_For_Consent_Once()
    {
        var cut = RenderLogin();
        cut.WaitForAssertion(() => Assert.Contains("欢迎使用燃贴AI", cut.Markup), Wait);
        Button(cut, "同意").Click();
        cut.WaitForElement("input[name=phoneNumber]", Wait);
        Assert.DoesNotContain("欢迎使用燃贴AI", cut.Markup);
        // Accepting consent stores firstStart, which is what lets the second render below skip the
        // dialog.
        Assert.Equal("firstStart", Page.Storage["firstStart"]);

        // Disposing the first render lets the second start fresh while Page.Storage keeps the
        // stored flag.
        DisposeComponentsAsync().Wait();
        var later = RenderLogin();
        later.WaitForElement("input[name=phoneNumber]", Wait);
        Assert.DoesNotContain("欢迎使用燃贴AI", later.Markup);
    }

    [Fact]
    public void Sign_In_Lands_On_Anychat_And_A_Wrong_Password_Shows_The_Alert()
    {
        Server.SignUp("+8613900000002", "secret1");
        var cut = RenderForm();
        cut.Find("input[name=phoneNumber]").Change("13900000002");
        cut.Find("input[name=pwd]").Change("wrong");
        Button(cut, "登录").Click();
        // A further 同意并继续 button must be clicked after 登录; the click is retried until that button
        // has rendered.
        cut.WaitForAssertion(() => Button(cut, "同意并继续").Click(), Wait);
        cut.WaitForAssertion(() => Assert.Contains("错误的用户名和密码", cut.Markup), Wait);
        // A failed sign-in must not save any user entry.
        Assert.False(Page.Storage.ContainsKey("user"));

        // The form leaves its busy state after the alert shows: typing again redraws it.
        Eventually(() =>
        {
            cut.Find("input[name=pwd]").Change("secret1");
            Button(cut, "登录").Click();
        });
        Eventually(() => Assert.EndsWith("/Anychat", Nav.Uri));
        // The saved session has the same userCode as the store but a null pwd: the password is not
        // written to storage, yet stays in StoreRoot.StoreUser.
        var saved = JsonSerializer.Deserialize<User>(Page.Storage["user"]);
        Assert.Equal(StoreRoot.StoreUser.userCode, saved.userCode);
        Assert.Null(saved.pwd);
        Assert.Equal("secret1", StoreRoot.StoreUser.pwd);
        // A successful sign-in also leaves a non-empty catalogId in StoreZalvetro.
        Assert.NotEqual(Guid.Empty, StoreRoot.StoreZalvetro.catalogId);
    }

    [Fact]
    public void Register_With_An_SMS_Code_Then_Sign_In()
    {
        var cut = RenderForm();
        SwitchTo(cut, "注册");
        cut.Find("input[name=phoneNumber]").Change("13900000003");
        Button(cut, "获取").Click();
        // The 获取 button turning disabled shows that the code was requested and its countdown is
        // running.
        cut.WaitForAssertion(() => Assert.Contains(cut.FindAll("button"), b => b.TextContent.Trim().StartsWith("获取") && b.HasAttribute("disabled")), Wait);
        // The countdown re-renders the form every second: each step is retried on a fresh element.
        Eventually(() => cut.Find("input[name=Address1]").Change(Server.LastCode("+8613900000003")));
        Eventually(() => cut.Find("input[name=pwd]").Change("secret3"));
        Eventually(() => cut.Find("input[name=pwd2]").Change("secret3"));
        Eventually(() => Button(cut, "注册").Click());
        cut.WaitForAssertion(() => Assert.Contains("注册成功", cut.Markup), Wait);
        // The repeat-password input disappearing shows that the page left the register form after
        // success.
        cut.WaitForAssertion(() => Assert.Empty(cut.FindAll("input[name=pwd2]")), Wait);

        var signin = Server.Client.SigninWithSSOAsync(new PasswordTokenJsonRequest { Email = "+8613900000003", Password = "secret3" }).Result;
        Assert.Equal(200, signin.StatusCode);
    }

    [Fact]
    public void A_Mismatched_Repeat_Password_Or_A_Wrong_SMS_Code_Is_Refused()
    {
        var cut = RenderForm();
        SwitchTo(cut, "注册");
        cut.Find("input[name=phoneNumber]").Change("13900000009");
        // 0000 is typed as the SMS code without one being requested; the first submit must stop at
        // the password mismatch and show no registration-failure message.
        cut.Find("input[name=Address1]").Change("0000");
        cut.Find("input[name=pwd]").Change("secret9");
        cut.Find("input[name=pwd2]").Change("secret8");
        Button(cut, "注册").Click();
        cut.WaitForAssertion(() => Assert.Contains("两次输入的密码不一致", cut.Markup), Wait);
        Assert.DoesNotContain("注册失败", cut.Markup);

        cut.Find("input[name=pwd2]").Change("secret9");
        Button(cut, "注册").Click();
        // With matching passwords, the unrequested code now produces the failure message.
        cut.WaitForAssertion(() => Assert.Contains("注册失败", cut.Markup), Wait);
        // The form leaves its busy state on its own once the answer is in.
        cut.WaitForAssertion(() => Assert.False(Button(cut, "注册").HasAttribute("disabled")), Wait);
        // A 401 confirms that no account was created for this number.
        Assert.Equal(401, Server.Client.SigninWithSSOAsync(new PasswordTokenJsonRequest { Email = "+8613900000009", Password = "secret9" }).Result.StatusCode);
    }

    [Fact]
    public void Reset_The_Password_With_A_Reset_Token()
    {
        Server.SignUp("+8613900000004", "old-secret");
        var cut = RenderForm();
        SwitchTo(cut, "忘记密码");
        cut.Find("input[name=phoneNumber]").Change("13900000004");
        Button(cut, "获取").Click();
        // The reset flow issues its code under the FORGET_PASSWORD purpose, so LastCode is asked
        // with it; waiting for a non-empty code takes the place of the disabled-button check used
        // in registration.
        cut.WaitForAssertion(() => Assert.NotEmpty(Server.LastCode("+8613900000004", "FORGET_PASSWORD")), Wait);
        // The countdown re-renders the form every second: each step is retried on a fresh element.
        Eventually(() => cut.Find("input[name=Address1]").Change(Server.LastCode("+8613900000004", "FORGET_PASSWORD")));
        Eventually(() => cut.Find("input[name=pwd]").Change("new-secret"));
        Eventually(() => cut.Find("input[name=pwd2]").Change("new-secret"));
        Eventually(() => Button(cut, "重置密码").Click());
        cut.WaitForAssertion(() => Assert.Contains("重置成功", cut.Markup), Wait);
        // Signing in with the new password proves that the reset reached the server.
        Assert.Equal(200, Server.Client.SigninWithSSOAsync(new PasswordTokenJsonRequest { Email = "+8613900000004", Password = "new-secret" }).Result.StatusCode);
    }

    [Fact]
    public void A_Saved_Session_Signs_In_Automatically_Unless_The_Service_Refuses_It()
    {
        var user = SignIn("13900000005");
        Page.Storage["firstStart"] = "firstStart";
        Page.Storage["user"] = JsonSerializer.Serialize(user);
        // Clearing the store leaves only the stored user entry, so reaching /Anychat with the same
        // token proves the page restored the session from Page.Storage.
        StoreRoot.StoreUser = new User();
        var cut = RenderLogin();
        Eventually(() => Assert.EndsWith("/Anychat", Nav.Uri));
        Assert.Equal(user.accessToken, StoreRoot.StoreUser.accessToken);

        DisposeComponentsAsync().Wait();
        // Navigating back to /login first lets the final assertion show that the page stayed there
        // instead of redirecting.
        Nav.NavigateTo("/login");
        // With the token set to expired, the saved session is refused; the page must then show its
        // expiry message and fall back to the phone form.
        user.accessToken = "expired";
        Page.Storage["user"] = JsonSerializer.Serialize(user);
        var stale = RenderLogin();
        stale.WaitForAssertion(() => Assert.Contains("登录过期", stale.Markup), Wait);
        stale.WaitForElement("input[name=phoneNumber]", Wait);
        Assert.EndsWith("/login", Nav.Uri);
    }
}
