/*
 * Drives the Anychat page through bUnit the way a user would, against the server each test
 * instance starts, and checks both the rendered markup and what the server stored. Each test signs
 * up its own phone number, renders the page inside MainLayout and waits for the template call
 * before it types. Send types a prompt, clicks the send icon and waits for a piece of the reply,
 * so later steps act on a finished turn. The refusal tests swap in an access token the server
 * refuses, then look for the notice and the state the page falls back to.
 */
using AngleSharp.Dom;
using Belvoro.Components.Pages.Baida;
using Belvoro.Components.Pages.Components;
using Belvoro.store;
using Bunit;
using Com.Lanmevan.MobileQL.Entities.Protocols.AIAnychats;
using Com.Lanmevan.MobileQL.Entities.Protocols.Commons;
using Microsoft.AspNetCore.Components;
using Microsoft.Maui.ApplicationModel.DataTransfer;
using Xunit;

namespace Belvoro.Tests;

public class AnychatTests : AppTestContext
{
    /// <summary>
    /// Upper bound for each WaitForAssertion here, since replies arrive asynchronously from the
    /// server.
    /// </summary>
    private static readonly TimeSpan Wait = TimeSpan.FromSeconds(10);

    private IRenderedComponent<Components.Layout.MainLayout> RenderChat()
    {
        var cut = RenderPage<Anychat>();
        // Waits until the page has asked PageScript for its chat templates, which PageScript
        // answers with two categories, 写作 and 学习.
        Eventually(() => Assert.True(Page.WasCalled("SmallTemplate")));
        return cut;
    }

    /// <summary>
    /// Returns once expected appears anywhere in the markup, so it can match the reply, a notice
    /// such as 回答失败, or any other text the turn produces.
    /// </summary>
    private static void Send(IRenderedComponent<Components.Layout.MainLayout> cut, string prompt, string expected)
    {
        // Speech and the side list re-render the page on their own: an event is retried on a fresh element.
        Eventually(() => cut.Find("textarea").Input(prompt));
        Eventually(() => IconButton(cut, "send").Click());
        cut.WaitForAssertion(() => Assert.Contains(expected, cut.Markup), Wait);
    }

    /// <summary>
    /// Opens 我的数据库. The list loads in the background and shows on the next render, so a user
    /// who sees it empty closes and opens it again.
    /// </summary>
    private static void OpenDatabase(IRenderedComponent<Components.Layout.MainLayout> cut)
        => Eventually(() =>
        {
            // IsMyDatabaseOpen is read from the live component, so a list left open by an earlier
            // try is closed before the button opens it again.
            if (cut.FindComponent<LoadAnyChatSessionSideContentComponent>().Instance.IsMyDatabaseOpen)
                IconButton(cut, "close").Click();
            cut.FindAll("button").First(b => b.TextContent.EndsWith("我的数据库")).Click();
            // An empty list makes this throw, which sends Eventually round again until its
            // ten-second deadline.
            Assert.NotEmpty(cut.FindAll(".rz-panel.rz-p-2"));
        });

    /// <summary>
    /// Reads the stored conversations straight from the server, blocking on Result; one
    /// conversation gives one purpose, two give two.
    /// </summary>
    private AIChatCompletionPurposeSimplifiedJsonObjectList Purposes()
        => new(Server.Client.ListAIAnychatSessionAsync(new AuthorizationJsonRequest { AccessToken = StoreRoot.StoreUser.accessToken }).Result.Purposes);

    private sealed record AIChatCompletionPurposeSimplifiedJsonObjectList(Com.Lanmevan.MobileQL.Entities.DataModels.AIAnychats.AIChatCompletionPurposeSimplifiedJsonObject[] Items);

    [Fact]
    public void Send_Then_Continue_The_Same_Conversation()
    {
        SignIn("13900000021");
        var cut = RenderChat();
        // The server answers with 收到：“prompt”, and the same reply area shows the default model
        // label and the first-sentence note.
        Send(cut, "你好", "收到：“你好”");
        // A sent prompt clears the input; a missing value attribute counts as empty.
        cut.WaitForAssertion(() => Assert.Equal("", cut.Find("textarea").GetAttribute("value") ?? ""), Wait);
        Assert.Contains("最快-3.5 Turbo", cut.Markup);
        Assert.Contains("这是本会话记住的第一句", cut.Markup);

        // The second reply quotes the first prompt, which shows the page sent the earlier turn
        // along with it.
        Send(cut, "再见", "我还记得前 1 轮：“你好”");
        // Both turns went into one stored conversation, not two.
        var purpose = Assert.Single(Purposes().Items);
        var session = Server.Client.GetAIAnychatSessionAsync(new GetAIAnychatSessionJsonRequest { AccessToken = StoreRoot.StoreUser.accessToken, PurposeId = purpose.Id }).Result;
        Assert.Equal(new[] { "你好", "再见" }, session.Purpose.Session.Messages.Select(m => m.Request.Prompt));
        // The default label 最快-3.5 Turbo ends up as gpt-3.5-turbo in what the server stored.
        Assert.Equal("gpt-3.5-turbo", session.Purpose.Session.Messages[0].Model);
    }

    [Fact]
    public void An_Answer_Shows_Markup_As_Text()
    {
        SignIn("13900000020");
        var cut = RenderChat();
        // <b>粗体</b> counts 9 characters (3 for <b>, 2 for 粗体, 4 for </b>), so the count is taken
        // over the raw text.
        Send(cut, "<b>粗体</b>", "共 9 字");
        // The last indigo block is the newest answer.
        var answer = cut.FindAll(".bg-indigo-50").Last();
        Assert.Contains("收到：“<b>粗体</b>”", answer.TextContent);
        // No b element means the tags reached the page as text, not as HTML.
        Assert.Empty(answer.QuerySelectorAll("b"));
    }

    [Fact]
    public void The_Shown_Saved_List_Appears_Once_Loaded()
    {
        SignIn("13900000030");
        // Saves a conversation on the server before anything renders, so the list has exactly one
        // entry to load.
        Server.Client.GenerateQianwenCompletionAsync(new GetAIChatCompletionJsonRequest { AccessToken = StoreRoot.StoreUser.accessToken, Model = "gpt-3.5-turbo", Prompt = "已保存" }).Wait();
        // Rendered alone with the list already open, so the panel shows up only through the load
        // that follows.
        var side = Render<LoadAnyChatSessionSideContentComponent>(p => p.Add(c => c.IsMyDatabaseOpen, true));
        side.WaitForAssertion(() => Assert.Single(side.FindAll(".rz-panel.rz-p-2")), Wait);
    }

    [Fact]
    public void Memory_Switch_And_Count_Reach_The_Request()
    {
        SignIn("13900000022");
        var cut = RenderChat();
        Send(cut, "一", "收到：“一”");
        Send(cut, "二", "收到：“二”");
        // Sets the remembered turns to 1, so of 一 and 二 only 二 is quoted with 三.
        Eventually(() => cut.Find("input.rz-numeric-input").Change("1"));
        Send(cut, "三", "我还记得前 1 轮：“二”。");
        // This click switches memory off: 四 gets the first-sentence reply, and 共 1 字 counts only
        // its own single character.
        Eventually(() => cut.Find(".rz-chkbox-box").Click());
        Send(cut, "四", "收到：“四”，共 1 字。这是本会话记住的第一句。");
    }

    [Fact]
    public void The_Chosen_Model_Is_Sent()
    {
        SignIn("13900000023");
        var cut = RenderChat();
        // Picks the model by its list item; the cost line for 最好-4 O confirms the choice before
        // anything is sent.
        cut.FindAll("li").First(li => li.TextContent.Trim() == "最好-4 O").Click();
        cut.WaitForAssertion(() => Assert.Contains("最好-4 O 的成本", cut.Markup), Wait);
        // The reply names the model in brackets, here gpt-4.
        Send(cut, "强模型", "（gpt-4）收到：“强模型”");
    }

    [Fact]
    public void New_Conversation_Then_Reload_A_Saved_One_And_Continue_It()
    {
        SignIn("13900000024");
        var cut = RenderChat();
        Send(cut, "第一个会话", "收到：“第一个会话”");
        // Starts a new conversation; the old answer leaving the markup shows the page was cleared.
        cut.FindAll("button").First(b => b.TextContent.EndsWith("新会话")).Click();
        cut.WaitForAssertion(() => Assert.DoesNotContain("收到：“第一个会话”", cut.Markup), Wait);
        Thread.Sleep(1100);
        // The first-sentence note shows the new conversation carries none of the old one's
        // history.
        Send(cut, "第二个会话", "这是本会话记住的第一句");
        var purposes = Purposes().Items;
        Assert.Equal(2, purposes.Length);

        OpenDatabase(cut);
        // The side list shows the stored conversations by name, in the server's order.
        cut.WaitForAssertion(() => Assert.Equal(purposes.Select(p => p.Name), cut.FindAll(".rz-panel.rz-p-2 span.rz-text-body1").Select(s => s.TextContent.Trim())), Wait);
        // Index 1 is the first conversation: clicking it brings back its answer and not the second
        // one's.
        cut.FindAll(".rz-panel.rz-p-2")[1].Click();
        cut.WaitForAssertion(() => Assert.Contains("收到：“第一个会话”", cut.Markup), Wait);
        Assert.DoesNotContain("收到：“第二个会话”", cut.Markup);
        // The reply quotes the reloaded turn while the count stays at 2, so the turn joined the
        // loaded conversation instead of starting a third.
        Send(cut, "接着说", "我还记得前 1 轮：“第一个会话”");
        Assert.Equal(2, Purposes().Items.Length);
    }

    [Fact]
    public void Templates_And_Example_Cards_Fill_The_Input()
    {
        SignIn("13900000025");
        var cut = RenderChat();
        // A welcome card puts its example question into the input when clicked.
        cut.FindAll("p").First(p => p.TextContent.StartsWith("人一生要眨眼多少次")).Click();
        cut.WaitForAssertion(() => Assert.StartsWith("人一生要眨眼多少次", cut.Find("textarea").GetAttribute("value")), Wait);

        cut.FindAll("button").First(b => b.TextContent.EndsWith("选择模板")).Click();
        // The category buttons come from PageScript's SmallTemplate answer; 学习 showing means they
        // have rendered.
        cut.WaitForAssertion(() => Assert.Contains(cut.FindAll("button"), b => b.TextContent.EndsWith("学习")), Wait);
        cut.FindAll("button").First(b => b.TextContent.EndsWith("写作")).Click();
        // Kept inside WaitForAssertion so the click is retried until the 写作 entries have rendered.
        cut.WaitForAssertion(() => cut.FindAll("button").First(b => b.TextContent.EndsWith("写三条宣传标语")).Click(), Wait);
        cut.WaitForAssertion(() => Assert.Equal("写三条宣传标语", cut.Find("textarea").GetAttribute("value")), Wait);
    }

    [Fact]
    public void Read_Aloud_Copy_And_Ask_Again()
    {
        SignIn("13900000026");
        var cut = RenderChat();
        // The prompt is 20 characters and the reply quotes it, so at the 200 ms per character that
        // SpeakAsync takes here, speech lasts at least 4 seconds, long enough to stop.
        Send(cut, "请朗读这一句比较长的回答，让它多念一会儿", "收到：“请朗读");
        var answer = cut.FindComponent<AnyChatRequestContentComponent>().Instance.currentSession[0].Responses[0].Choices[0].Text;
        // The answer is read aloud by itself once it arrives.
        Assert.Equal(answer, StoreRoot.CurrentSpeech);

        var speaker = cut.FindComponent<AnyChatRequestContentComponent>().Instance;
        IconButton(cut, "stop_circle").Click();
        // cts is cleared once speech stops, so null means nothing is being spoken.
        Eventually(() => Assert.Null(speaker.cts));
        // A stopped answer can be read aloud again.
        Eventually(() => IconButton(cut, "play_arrow").Click());
        Eventually(() => Assert.Equal(answer, StoreRoot.CurrentSpeech));
        IconButton(cut, "stop_circle").Click();
        Eventually(() => Assert.Null(speaker.cts));

        // The prompt's copy button comes first in the markup and the answer's second.
        IconButton(cut, "content_copy", 1).Click();
        Eventually(() => Assert.Equal(answer, Clipboard.GetTextAsync().Result));
        IconButton(cut, "content_copy", 0).Click();
        Eventually(() => Assert.Equal("请朗读这一句比较长的回答，让它多念一会儿", Clipboard.GetTextAsync().Result));

        // Ask again puts the earlier prompt back into the input.
        IconButton(cut, "restart_alt").Click();
        cut.WaitForAssertion(() => Assert.Equal("请朗读这一句比较长的回答，让它多念一会儿", cut.Find("textarea").GetAttribute("value")), Wait);
    }

    [Fact]
    public void A_Refused_Answer_Removes_Its_Turn_And_Notifies()
    {
        SignIn("13900000027");
        var cut = RenderChat();
        Send(cut, "第一句", "收到：“第一句”");
        // The server refuses this token, so the next reply fails.
        StoreRoot.StoreUser.accessToken = "expired";
        Send(cut, "第二句", "回答失败");
        // The failed turn is taken out again, leaving only the first one in currentSession.
        cut.WaitForAssertion(() => Assert.DoesNotContain("第二句", cut.FindComponent<AnyChatRequestContentComponent>().Markup), Wait);
        Assert.Single(cut.FindComponent<AnyChatRequestContentComponent>().Instance.currentSession);
    }

    [Fact]
    public void A_Refused_First_Answer_Returns_To_The_Welcome_Cards()
    {
        SignIn("13900000028");
        // Set before the first render, so the side list's load fails too and shows 数据库加载失败.
        StoreRoot.StoreUser.accessToken = "expired";
        var cut = RenderChat();
        cut.WaitForAssertion(() => Assert.Contains("数据库加载失败", cut.Markup), Wait);
        Send(cut, "第一句", "回答失败");
        // With no turn left, the welcome cards come back.
        cut.WaitForAssertion(() => Assert.Contains("人一生要眨眼多少次", cut.Markup), Wait);
    }

    [Fact]
    public void A_Refused_Load_Notifies()
    {
        SignIn("13900000029");
        var cut = RenderChat();
        Send(cut, "第一句", "收到：“第一句”");
        OpenDatabase(cut);
        // Set after the list loaded, so only loading the clicked conversation fails.
        StoreRoot.StoreUser.accessToken = "expired";
        cut.FindAll(".rz-panel.rz-p-2")[0].Click();
        cut.WaitForAssertion(() => Assert.Contains("Session加载失败", cut.Markup), Wait);
    }
}
