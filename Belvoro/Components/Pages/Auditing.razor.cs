/*
 * Renders a content-check page where the user picks a text type from a split-button menu, types
 * text and submits it for moderation. Picking a menu item copies its Text and Value into
 * DetectingTextTypeText and DetectingTextTypeValue, and the text area's binding and handlers keep
 * `input` current. OnSubmit reads both fields, parses the type value to an int and sends one
 * DetectTextAsync request filled from StoreUser. It then turns the response into a notification.
 * IsCreating is raised before the request and lowered afterwards, and the send button reads it for
 * its busy and disabled state.
 */
namespace Belvoro.Components.Pages;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using Radzen;
using Radzen.Blazor;
using Belvoro.store;
using Com.Lanmevan.PosterBench.LibraryService;
using rtb = Radzen.Blazor;
using Belvoro.common;
using Com.Lanmevan.Cognitive.AICreationKit.Protocols;
using Com.Lanmevan.Foundation.BaseTypes.Enums;
using Com.Lanmevan.Cognitive.AICreationKit.Models;
using System.Linq;

/// <summary>
/// The page answers at "/Auditing", the same path the second breadcrumb item links to, so that
/// breadcrumb points back to this page.
/// </summary>
[Route("/Auditing")]
public class Auditing : StoreRoot
{

    [Inject]
    private NotificationService NotificationService { get; set; }
    [Inject]
    private IJSRuntime JS { get; set; }
    [Inject]
    private NavigationManager nav { get; set; }

    /// <summary>
    /// True from just before a submit's request until its finally block runs; the send button's
    /// IsBusy and Disabled parameters take this value each time the tree is built.
    /// </summary>
    public bool IsCreating;
    /// <summary>
    /// Label shown on the split button; it starts as the first list entry's Text so that it agrees
    /// with DetectingTextTypeValue "0" before anything is picked.
    /// </summary>
    public string DetectingTextTypeText = "昵称";
    /// <summary>
    /// Kept as a string because it is copied straight from RadzenSplitButtonItem.Value; OnSubmit
    /// parses it to an int and casts it to DetectingTextType, so every Value in the list must be an
    /// integer string.
    /// </summary>
    public string DetectingTextTypeValue = "0";
    /// <summary>
    /// Source of the split button's menu: each entry becomes one item, in list order, so adding an
    /// entry here adds a menu choice, and its Value becomes the numeric text type sent with the
    /// request.
    /// </summary>
    public List<DetectingTextTypeItem> DetectingTextTypeList = new List<DetectingTextTypeItem> {
        new DetectingTextTypeItem() { Value= "0",Text="昵称"},
        new DetectingTextTypeItem() { Value = "1", Text = "标题"},
        new DetectingTextTypeItem() { Value = "2", Text = "文章"},
        new DetectingTextTypeItem() { Value = "3", Text = "评论"},
        new DetectingTextTypeItem() { Value = "4", Text = "弹幕"},
        new DetectingTextTypeItem() { Value = "5", Text = "搜索"},
        new DetectingTextTypeItem() { Value = "6", Text = "简介"},
    };

    /// <summary>
    /// Pairs a menu label with the value string that is later parsed into the text type.
    /// </summary>
    public class DetectingTextTypeItem
    {
        public string Value { get; set; }
        public string Text { get; set; }
    }

    /// <summary>
    /// Builds a vertical stack holding the breadcrumbs and a timestamped heading, then a responsive
    /// row whose single column holds the type selector, the text area and the send button.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<RadzenStack>(0);
        __builder.AddComponentParameter(1, "Orientation", Radzen.Orientation.Vertical);
        __builder.AddAttribute(2, "ChildContent", (RenderFragment)(__builder2 =>
        {
            __builder2.OpenElement(3, "div");
            __builder2.AddAttribute(4, "style", "margin:0 10%");
            __builder2.OpenComponent<RadzenBreadCrumb>(5);
            __builder2.AddComponentParameter(6, "Class", "rz-mt-2");
            __builder2.AddAttribute(7, "ChildContent", (RenderFragment)(__builder3 =>
            {
                __builder3.OpenComponent<RadzenBreadCrumbItem>(8);
                __builder3.AddComponentParameter(9, "Path", "/");
                __builder3.AddComponentParameter(10, "Text", "开始");
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(11, "\r\n            ");
                __builder3.OpenComponent<RadzenBreadCrumbItem>(12);
                __builder3.AddComponentParameter(13, "Path", "/Auditing");
                __builder3.AddComponentParameter(14, "Text", "内容审核");
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(15, "\r\n        ");
            __builder2.OpenElement(16, "div");
            __builder2.AddAttribute(17, "style", "font-size: clamp(2.75rem, 3.06vw, 3.375rem)");
            __builder2.AddContent(18, "Auditing - ");
            // The clock is read each time the tree is built, so the shown time only moves when the
            // component renders again.
            __builder2.AddContent(19, DateTime.Now.ToString("MM月dd日HH:mm"));
            __builder2.CloseElement();
            __builder2.CloseElement();
            __builder2.AddMarkupContent(20, "\r\n    ");
            __builder2.OpenComponent<RadzenRow>(21);
            __builder2.AddComponentParameter(22, "AlignItems", Radzen.AlignItems.Start);
            __builder2.AddComponentParameter(23, "Gap", "4px");
            __builder2.AddComponentParameter(24, "JustifyContent", Radzen.JustifyContent.Start);
            __builder2.AddComponentParameter(25, "RowGap", "4px");
            __builder2.AddAttribute(26, "ChildContent", (RenderFragment)(__builder3 =>
            {
                __builder3.OpenComponent<RadzenColumn>(27);
                // The column spans all 12 grid units on extra-small screens and narrows step by
                // step down to 2 units at the largest breakpoint.
                __builder3.AddComponentParameter(28, "SizeXS", (int?)12);
                __builder3.AddComponentParameter(29, "SizeSM", (int?)6);
                __builder3.AddComponentParameter(30, "SizeMD", (int?)5);
                __builder3.AddComponentParameter(31, "SizeLG", (int?)4);
                __builder3.AddComponentParameter(32, "SizeXL", (int?)3);
                __builder3.AddComponentParameter(33, "SizeXX", (int?)2);
                __builder3.AddAttribute(34, "ChildContent", (RenderFragment)(__builder4 =>
                {
                    __builder4.OpenComponent<RadzenStack>(35);
                    __builder4.AddComponentParameter(36, "Orientation", Radzen.Orientation.Vertical);
                    __builder4.AddComponentParameter(37, "Style", "padding:2vw");
                    __builder4.AddAttribute(38, "ChildContent", (RenderFragment)(__builder5 =>
                    {
                        __builder5.OpenComponent<RadzenStack>(39);
                        __builder5.AddComponentParameter(40, "Orientation", Radzen.Orientation.Horizontal);
                        __builder5.AddComponentParameter(41, "JustifyContent", Radzen.JustifyContent.End);
                        __builder5.AddComponentParameter(42, "Wrap", Radzen.FlexWrap.NoWrap);
                        __builder5.AddAttribute(43, "ChildContent", (RenderFragment)(__builder6 =>
                        {
                            __builder6.OpenComponent<RadzenSplitButton>(44);
                            // A click on a menu item passes that item to HandleModelChanged, which
                            // updates the label and the value together.
                            __builder6.AddComponentParameter(45, "Click", EventCallback.Factory.Create<RadzenSplitButtonItem>(this, new Action<RadzenSplitButtonItem>(args => HandleModelChanged(args))));
                            __builder6.AddComponentParameter(46, "ButtonStyle", Radzen.ButtonStyle.Secondary);
                            __builder6.AddComponentParameter(47, "Size", Radzen.ButtonSize.ExtraSmall);
                            __builder6.AddComponentParameter(48, "Shade", Radzen.Shade.Default);
                            __builder6.AddComponentParameter(49, "Variant", Radzen.Variant.Flat);
                            __builder6.AddComponentParameter(50, "AlwaysOpenPopup", true);
                            __builder6.AddComponentParameter(51, "Text", DetectingTextTypeText);
                            __builder6.AddComponentParameter(52, "Disabled", false);
                            __builder6.AddAttribute(53, "ChildContent", (RenderFragment)(__builder7 =>
                            {
                                foreach (var item in DetectingTextTypeList)
                                {
                                    __builder7.OpenComponent<RadzenSplitButtonItem>(54);
                                    __builder7.AddComponentParameter(55, "Text", item.Text);
                                    __builder7.AddComponentParameter(56, "Value", item.Value);
                                    __builder7.CloseComponent();
                                }
                            }));
                            __builder6.CloseComponent();
                        }));
                        __builder5.CloseComponent();
                        __builder5.AddMarkupContent(57, "\r\n                ");
                        __builder5.OpenComponent<RadzenTextArea>(58);
                        __builder5.AddComponentParameter(59, "Placeholder", "请输入内容");
                        // Every keystroke writes the text into `input`, so OnSubmit sees the
                        // current text even before the area loses focus.
                        __builder5.AddComponentParameter(60, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, new Action<ChangeEventArgs>(oninput)));
                        // Caps entry at 20000 characters, which also bounds the Text sent in the
                        // moderation request.
                        __builder5.AddComponentParameter(61, "MaxLength", (long?)20000L);
                        // Change fires when an edit is committed and writes the same field;
                        // OnChange ignores its name argument.
                        __builder5.AddComponentParameter(62, "Change", EventCallback.Factory.Create<string>(this, new Action<string>(args => OnChange(args, "TextArea with 5 maximum characters"))));
                        __builder5.AddComponentParameter(63, "class", "w-100 h-100");
                        __builder5.AddComponentParameter(64, "aria-label", "TextArea with 5 maximum characters");
                        // Value and ValueChanged form a two-way binding on `input`, so the area
                        // shows whatever the handlers last stored.
                        __builder5.AddComponentParameter(65, "Value", input);
                        __builder5.AddComponentParameter(66, "ValueChanged", EventCallback.Factory.Create<string>(this, new Action<string>(__value => input = __value)));
                        __builder5.AddComponentParameter(67, "ValueExpression", (Expression<Func<string>>)(() => input));
                        __builder5.CloseComponent();
                        __builder5.AddMarkupContent(68, "\r\n                ");
                        __builder5.OpenComponent<RadzenButton>(69);
                        // The click callback runs OnSubmit and awaits the Task it returns.
                        __builder5.AddComponentParameter(70, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, new Func<Task>(OnSubmit)));
                        __builder5.AddComponentParameter(71, "Icon", "send");
                        __builder5.AddComponentParameter(72, "IsBusy", IsCreating);
                        __builder5.AddComponentParameter(73, "Disabled", IsCreating);
                        __builder5.AddComponentParameter(74, "ButtonStyle", Radzen.ButtonStyle.Secondary);
                        __builder5.AddComponentParameter(75, "Shade", Radzen.Shade.Lighter);
                        __builder5.AddComponentParameter(76, "Size", Radzen.ButtonSize.Medium);
                        __builder5.AddComponentParameter(77, "Variant", Radzen.Variant.Filled);
                        __builder5.AddComponentParameter(78, "Text", "审核");
                        __builder5.AddComponentParameter(79, "class", "w-100");
                        __builder5.CloseComponent();
                    }));
                    __builder4.CloseComponent();
                }));
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    }

    /// <summary>
    /// Copies the chosen item's label and value; for example, picking the entry whose Value is "3"
    /// makes the next request use (DetectingTextType)3.
    /// </summary>
    private void HandleModelChanged(RadzenSplitButtonItem args)
    {
        DetectingTextTypeText = args.Text;
        DetectingTextTypeValue = args.Value;
    }


    /// <summary>
    /// Text to be checked: written by the oninput handler, the Change handler and the ValueChanged
    /// binding, and read by OnSubmit.
    /// </summary>
    public string input = "";

    public async void oninput(ChangeEventArgs e)
    {
        input = e.Value.ToString();
    }

    private async void OnChange(string value, string name)
    {
        input = value;
    }
    /// <summary>
    /// Maps a result's numeric category to the label shown in the blocked notification; the lookup
    /// uses (int)m.Category, so it expects every category a response returns to be a key here.
    /// </summary>
    public static readonly Dictionary<int, string> Categories = new() { { 0, "未知" }, { 1, "仇恨" }, { 2, "仇恨威胁" }, { 3, "自我伤害" }, { 4, "性" }, { 5, "未成年人性" }, { 6, "暴力" }, { 7, "暴力图像" }, { 8, "恐怖主义" }, { 9, "禁止" }, { 10, "辱骂" }, { 11, "商业" }, { 12, "商业法规" }, { 13, "涉政" }, { 1000, "定制" } };
    /// <summary>
    /// Returns at once for null or empty input, before the flag is raised; otherwise the request
    /// and its handling run on a thread-pool task that this method awaits.
    /// </summary>
    private async Task OnSubmit()
    {
        if (string.IsNullOrEmpty(input))
        {
            return;
        }
        // The flag is cleared in the finally of the Task.Run body, after the request and its
        // handling, even when they throw.
        IsCreating = true;
        await Task.Run(async () =>
        {
            try
            {
            // A Value that does not parse as an int sends no request, and only the finally block
            // runs to reset the flag.
            if (int.TryParse(DetectingTextTypeValue, out var typeValue))
            {
                var textType = (DetectingTextType)typeValue;
                var client = sdk;
                // NickName falls back to userName only when nickName is null, not when it is
                // empty; Orientation marks the text as request-side content.
                var response = await client.DetectTextAsync(new AITextContentModerationJsonRequest
                {
                    NickName = StoreUser.nickName??StoreUser.userName,
                    AccessToken = StoreUser.accessToken,
                    WorkspaceCode = StoreUser.workspaceCode,
                    UserCode = StoreUser.userCode,
                    Orientation = AIContentTextDetectionOrientation.Request,
                    TextType = textType,
                    Text = input
                });
                // The response's status code is handed to axios; its then callback reports the
                // moderation outcome, and its Catch callback reports a failed check.
                new axios(response.StatusCode)//请求结果处理
                .then(() =>
                {

                    // Only the first result's Status decides between the blocked and the clean
                    // notification.
                    if (response.Results[0].Status == AIContentTextDetectionStatus.Block)
                    {

                        // Detail lists every result, not just blocked ones: each one's segments
                        // are joined by "、" inside quotes, followed by its category label in
                        // parentheses, and the results are joined by "、"; e.g. one result with
                        // segments a and b and category 6 gives "a、b" in quotes and then
                        // Categories[6] in parentheses.
                        NotificationService?.Notify(new NotificationMessage { Severity = NotificationSeverity.Info, Summary = "有违禁词", Detail = string.Join("、", response.Results.Select(m => $"\"{string.Join("、", m.Segments)}\"({Categories[((int)m.Category)]})")), Duration = 4000 });
                    }
                    else
                    { NotificationService?.Notify(new NotificationMessage { Severity = NotificationSeverity.Info, Summary = "没有违规内容", Detail = response?.StatusDescription ?? "没有违规内容", Duration = 4000 }); }

                })
                .Catch(() =>
                {
                    // Detail falls back to a fixed text when the response or its StatusDescription
                    // is null.
                    NotificationService?.Notify(new NotificationMessage { Severity = NotificationSeverity.Info, Summary = "审核失败", Detail = response?.StatusDescription ?? "请求失败", Duration = 4000 });
                })
                ;
            }

            }
            finally
            {
                IsCreating = false;
            }
        });
    }
}
