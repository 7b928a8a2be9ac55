/*
 * Builds an interactive page in code with RenderTreeBuilder rather than Razor markup. A left tab
 * panel holds a prompt box, three sliders, a card for the selected voice and an accordion of voice
 * groups. A right tab panel repeats three sample cards. All state sits in plain fields: the text
 * area and sliders write back through ValueChanged callbacks, and each voice button calls
 * OnClickSpeechStyle, which copies that voice into the active fields. Every callback is created
 * with this component as receiver, so Blazor re-renders after it runs and the labels, selected
 * card and sample cards pick up the new values.
 */
using System.Linq.Expressions;
using System.Net.Http.Json;
using System.Text.Json;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using Radzen;
using Radzen.Blazor;
using AlignItems = Radzen.AlignItems;
using BadgeStyle = Radzen.BadgeStyle;
using ButtonStyle = Radzen.ButtonStyle;
using FlexWrap = Radzen.FlexWrap;
using JustifyContent = Radzen.JustifyContent;
using Orientation = Radzen.Orientation;
using TabPosition = Radzen.TabPosition;
using TabRenderMode = Radzen.TabRenderMode;
using Variant = Radzen.Variant;

namespace Belvoro.Components.Pages.Baiyin;

/// <summary>
/// The route matches the Path of the second breadcrumb item, so that crumb links back to this page.
/// </summary>
[Route("/Anyspeech")]
public class Anyspeech : ComponentBase
{
    /// <summary>
    /// Filled by Blazor's property injection after construction.
    /// </summary>
    [Inject] public IJSRuntime JS { get; set; }

    private HttpClient Http { get; set; }

    private string message;
    /// <summary>
    /// Two-way bound to the prompt text area further down. It starts as null, so the text area
    /// first renders empty.
    /// </summary>
    private string input;

    /// <summary>
    /// The integer passed with every frame is a sequence number that Blazor's diff uses to match
    /// frames between renders. The numbers must be literals that rise in source order. Gaps between
    /// them are allowed, and a number inside a loop repeats on each pass. Computing them at
    /// runtime, or reordering them, makes the diff mismatch frames and rebuild or misplace content.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Each nested level is passed as a ChildContent or Tabs RenderFragment lambda with its own
        // builder (page, crumbs, columns and so on). Every Open call must be closed on that same
        // builder before the lambda returns, or the frame tree is unbalanced and rendering throws.
        builder.OpenComponent<RadzenStack>(0);
        builder.AddAttribute(1, "Orientation", Orientation.Vertical);
        builder.AddAttribute(2, "class", "h-100 w-100");
        // The cast to RenderFragment is required because AddAttribute takes an object, and a bare
        // lambda has no type to convert to.
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(page =>
        {
            page.OpenElement(4, "div");
            page.AddAttribute(5, "style", "margin:0 10%");
            page.OpenComponent<RadzenBreadCrumb>(6);
            page.AddAttribute(7, "Class", "rz-mt-2");
            // Two crumbs, root first, each a RadzenBreadCrumbItem with a target path and a label.
            page.AddAttribute(8, "ChildContent", (RenderFragment)(crumbs =>
            {
                crumbs.OpenComponent<RadzenBreadCrumbItem>(9);
                crumbs.AddAttribute(10, "Path", "/");
                crumbs.AddAttribute(11, "Text", "开始");
                crumbs.CloseComponent();
                crumbs.OpenComponent<RadzenBreadCrumbItem>(13);
                crumbs.AddAttribute(14, "Path", "/Anyspeech");
                crumbs.AddAttribute(15, "Text", "百音");
                crumbs.CloseComponent();
            }));
            page.CloseComponent();
            page.OpenElement(17, "div");
            // clamp keeps the header between 2.75rem and 3.375rem and scales with viewport width
            // in between. For example, at a 1000px viewport 3.06vw is 30.6px, about 1.9rem with a
            // 16px root. That is below the floor, so 2.75rem is used.
            page.AddAttribute(18, "style", "font-size: clamp(2.75rem, 3.06vw, 3.375rem)");
            page.AddContent(19, "ANYIMAGE - ");
            // DateTime.Now is read during each render, so the time shown changes only when the
            // component re-renders, such as after a slider move, and not on a timer. The format
            // gives two-digit month and day, then 24-hour hour and minute, with literal characters
            // between them.
            page.AddContent(20, DateTime.Now.ToString("MM月dd日HH:mm"));
            page.CloseElement();
            page.CloseElement();

            // A horizontal stack puts the two RadzenTabs side by side: the input form on the left
            // and the library cards on the right.
            page.OpenComponent<RadzenStack>(22);
            page.AddAttribute(23, "Orientation", Orientation.Horizontal);
            page.AddAttribute(24, "ChildContent", (RenderFragment)(columns =>
            {
                columns.OpenComponent<RadzenTabs>(25);
                columns.AddAttribute(26, "TabPosition", TabPosition.Top);
                // Client render mode builds the content of every tab up front and switches tabs in
                // the browser, so even disabled tabs have their content built.
                columns.AddAttribute(27, "RenderMode", TabRenderMode.Client);
                columns.AddAttribute(28, "Tabs", (RenderFragment)(tabs =>
                {
                    tabs.OpenComponent<RadzenTabsItem>(29);
                    tabs.AddAttribute(30, "Text", "Huawei Cloud");
                    tabs.AddAttribute(31, "ChildContent", (RenderFragment)(tab =>
                    {
                        tab.OpenComponent<RadzenStack>(32);
                        tab.AddAttribute(33, "Orientation", Orientation.Vertical);
                        tab.AddAttribute(34, "Gap", "4");
                        tab.AddAttribute(35, "ChildContent", (RenderFragment)(form =>
                        {
                            form.AddMarkupContent(36, "<div>提示词</div>");
                            form.OpenComponent<RadzenTextArea>(37);
                            form.AddAttribute(38, "Placeholder", "");
                            // The cast to long? matters because Blazor assigns attribute values to
                            // component parameters by type. A boxed int would not match the text
                            // area's long? MaxLength parameter and would throw when parameters are
                            // set.
                            form.AddAttribute(39, "MaxLength", (long?)200);
                            form.AddAttribute(40, "class", "w-100 h-100");
                            form.AddAttribute(41, "aria-label", "TextArea with 5 maximum characters");
                            // Value, ValueChanged and ValueExpression together are what
                            // @bind-Value expands to. The callback stores each edit in input, and
                            // the expression tells Radzen which field is bound.
                            form.AddAttribute(42, "Value", input);
                            form.AddAttribute(43, "ValueChanged", EventCallback.Factory.Create<string>(this, value => input = value));
                            form.AddAttribute(44, "ValueExpression", (Expression<Func<string>>)(() => input));
                            form.CloseComponent();
                            // This is fixed markup and is not computed from the length of input.
                            form.AddMarkupContent(46, "<div class=\"text-end\">-18 / P</div>");

                            form.OpenComponent<RadzenStack>(47);
                            form.AddAttribute(48, "Orientation", Orientation.Horizontal);
                            form.AddAttribute(49, "JustifyContent", JustifyContent.SpaceBetween);
                            form.AddAttribute(50, "ChildContent", (RenderFragment)(row =>
                            {
                                row.AddMarkupContent(51, "<div>音高</div>");
                                row.OpenElement(52, "div");
                                // The current SpeechPitch is read on every render, so the number
                                // next to the label follows the slider after each change.
                                row.AddContent(53, SpeechPitch);
                                row.CloseElement();
                            }));
                            form.CloseComponent();
                            // The slider is typed as int, so ValueChanged delivers whole numbers.
                            // Min and Max are passed as decimal literals because Radzen declares
                            // those parameters as decimal, and a boxed int would not match.
                            form.OpenComponent<RadzenSlider<int>>(55);
                            form.AddAttribute(56, "class", "w-100");
                            form.AddAttribute(57, "Min", 0m);
                            form.AddAttribute(58, "Max", 100m);
                            form.AddAttribute(59, "Value", SpeechPitch);
                            form.AddAttribute(60, "ValueChanged", EventCallback.Factory.Create<int>(this, value => SpeechPitch = value));
                            form.AddAttribute(61, "ValueExpression", (Expression<Func<int>>)(() => SpeechPitch));
                            form.CloseComponent();

                            form.OpenComponent<RadzenStack>(63);
                            form.AddAttribute(64, "Orientation", Orientation.Horizontal);
                            form.AddAttribute(65, "JustifyContent", JustifyContent.SpaceBetween);
                            form.AddAttribute(66, "ChildContent", (RenderFragment)(row =>
                            {
                                row.AddMarkupContent(67, "<div>音量</div>");
                                row.OpenElement(68, "div");
                                row.AddContent(69, SpeechVolume);
                                // Volume is stored as 0 to 100, so the number is shown directly
                                // with a percent sign.
                                row.AddContent(70, "%");
                                row.CloseElement();
                            }));
                            form.CloseComponent();
                            form.OpenComponent<RadzenSlider<int>>(72);
                            form.AddAttribute(73, "class", "w-100");
                            form.AddAttribute(74, "Min", 0m);
                            form.AddAttribute(75, "Max", 100m);
                            form.AddAttribute(76, "Value", SpeechVolume);
                            form.AddAttribute(77, "ValueChanged", EventCallback.Factory.Create<int>(this, value => SpeechVolume = value));
                            form.AddAttribute(78, "ValueExpression", (Expression<Func<int>>)(() => SpeechVolume));
                            form.CloseComponent();

                            form.OpenComponent<RadzenStack>(80);
                            form.AddAttribute(81, "Orientation", Orientation.Horizontal);
                            form.AddAttribute(82, "JustifyContent", JustifyContent.SpaceBetween);
                            form.AddAttribute(83, "ChildContent", (RenderFragment)(row =>
                            {
                                row.AddMarkupContent(84, "<div>语速</div>");
                                row.OpenElement(85, "div");
                                row.AddContent(86, "x");
                                // SpeechSpeed holds tenths of the playback rate. Multiplying by
                                // 0.1 gives a double, and "F1" keeps one decimal digit. For
                                // example, the default 10 shows as x1.0, 15 as x1.5 and 0 as x0.0.
                                // The decimal separator follows the current culture.
                                row.AddContent(87, (SpeechSpeed * 0.1).ToString("F1"));
                                row.CloseElement();
                            }));
                            form.CloseComponent();
                            form.OpenComponent<RadzenSlider<int>>(89);
                            form.AddAttribute(90, "class", "w-100");
                            form.AddAttribute(91, "Min", 0m);
                            // A maximum of 20 caps the displayed multiplier at 2.0.
                            form.AddAttribute(92, "Max", 20m);
                            form.AddAttribute(93, "Value", SpeechSpeed);
                            form.AddAttribute(94, "ValueChanged", EventCallback.Factory.Create<int>(this, value => SpeechSpeed = value));
                            form.AddAttribute(95, "ValueExpression", (Expression<Func<int>>)(() => SpeechSpeed));
                            form.CloseComponent();

                            form.AddMarkupContent(97, "<div>当前选中的语音风格</div>");
                            // The card shows the active* fields, which OnClickSpeechStyle
                            // overwrites. Until a voice button is clicked, it shows the field
                            // defaults.
                            form.OpenComponent<RadzenCard>(98);
                            form.AddAttribute(99, "Variant", Variant.Outlined);
                            form.AddAttribute(100, "Class", "rz-my-12 rz-mx-auto");
                            // The !important declarations in Style override the padding and margin
                            // Radzen applies to cards, including the margin from the rz-my-12
                            // class.
                            form.AddAttribute(101, "Style", "border-color: #e91e63; background-color: rgba(233, 30, 99, 0.12);padding:0.25rem 0.5rem!important;margin:0!important");
                            form.AddAttribute(102, "ChildContent", (RenderFragment)(selected =>
                            {
                                selected.OpenComponent<RadzenStack>(103);
                                selected.AddAttribute(104, "Orientation", Orientation.Horizontal);
                                selected.AddAttribute(105, "AlignItems", AlignItems.Center);
                                selected.AddAttribute(106, "JustifyContent", JustifyContent.Start);
                                selected.AddAttribute(107, "Gap", "1rem");
                                selected.AddAttribute(108, "ChildContent", (RenderFragment)(selectedRow =>
                                {
                                    selectedRow.OpenComponent<RadzenIcon>(109);
                                    selectedRow.AddAttribute(110, "Icon", "accessibility");
                                    selectedRow.CloseComponent();
                                    selectedRow.OpenComponent<RadzenStack>(112);
                                    selectedRow.AddAttribute(113, "Orientation", Orientation.Vertical);
                                    selectedRow.AddAttribute(114, "ChildContent", (RenderFragment)(details =>
                                    {
                                        details.OpenElement(115, "div");
                                        details.OpenElement(116, "span");
                                        // Name, tone badge and group badge sit inline in one div.
                                        // The single-space markup frames between them keep the
                                        // elements from touching.
                                        details.AddContent(117, activeName);
                                        details.CloseElement();
                                        details.AddMarkupContent(118, " ");
                                        details.OpenComponent<RadzenBadge>(119);
                                        details.AddAttribute(120, "BadgeStyle", BadgeStyle.Secondary);
                                        details.AddAttribute(121, "Text", activeTone);
                                        details.CloseComponent();
                                        details.AddMarkupContent(122, " ");
                                        details.OpenComponent<RadzenBadge>(123);
                                        details.AddAttribute(124, "BadgeStyle", BadgeStyle.Info);
                                        details.AddAttribute(125, "Text", active_P_Name);
                                        details.CloseComponent();
                                        details.CloseElement();
                                        details.OpenElement(127, "div");
                                        details.AddContent(128, activeLanguage);
                                        details.CloseElement();
                                    }));
                                    selectedRow.CloseComponent();
                                }));
                                selected.CloseComponent();
                            }));
                            form.CloseComponent();

                            form.AddMarkupContent(130, "<div>选择不同的语音风格</div>");
                            form.OpenComponent<RadzenAccordion>(131);
                            form.AddAttribute(132, "Items", (RenderFragment)(groups =>
                            {
                                // One accordion item is built per group, in list order. Sequence
                                // number 133 repeats on each pass, which the diff allows inside
                                // loops.
                                foreach (var item in listSpeechStyle)
                                {
                                    groups.OpenComponent<RadzenAccordionItem>(133);
                                    groups.AddAttribute(134, "Text", item.Name);
                                    groups.AddAttribute(135, "CollapseTitle", "Collapse orders.");
                                    groups.AddAttribute(136, "ExpandTitle", "Expand orders.");
                                    groups.AddAttribute(137, "CollapseAriaLabel", "Collapse the order details.");
                                    groups.AddAttribute(138, "ExpandAriaLabel", "Expand the order details.");
                                    groups.AddAttribute(139, "ChildContent", (RenderFragment)(group =>
                                    {
                                        group.OpenComponent<RadzenStack>(140);
                                        group.AddAttribute(141, "Orientation", Orientation.Vertical);
                                        group.AddAttribute(142, "Gap", "4");
                                        group.AddAttribute(143, "ChildContent", (RenderFragment)(voices =>
                                        {
                                            // Children is enumerated without a null check, so
                                            // every group must carry a non-null list. An empty
                                            // list gives an empty panel.
                                            foreach (var i in item.Children)
                                            {
                                                voices.OpenComponent<RadzenButton>(144);
                                                voices.AddAttribute(145, "class", "w-100 d-flex");
                                                voices.AddAttribute(146, "Variant", Variant.Outlined);
                                                // C# gives each foreach pass its own copies of i and
                                                // item, so each button passes its own voice and
                                                // group name. Every group lists the same voice
                                                // names, so the group name is the only thing that
                                                // tells identical-looking buttons apart.
                                                voices.AddAttribute(147, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnClickSpeechStyle(i, item.Name)));
                                                voices.AddAttribute(148, "Text", "Info");
                                                voices.AddAttribute(149, "ButtonStyle", ButtonStyle.Info);
                                                voices.AddAttribute(150, "ChildContent", (RenderFragment)(voice =>
                                                {
                                                    voice.OpenComponent<RadzenStack>(151);
                                                    voice.AddAttribute(152, "AlignItems", AlignItems.Center);
                                                    voice.AddAttribute(153, "Orientation", Orientation.Horizontal);
                                                    voice.AddAttribute(154, "JustifyContent", JustifyContent.Start);
                                                    voice.AddAttribute(155, "Gap", "1rem");
                                                    voice.AddAttribute(156, "ChildContent", (RenderFragment)(voiceRow =>
                                                    {
                                                        voiceRow.OpenComponent<RadzenIcon>(157);
                                                        voiceRow.AddAttribute(158, "Icon", "accessibility");
                                                        voiceRow.CloseComponent();
                                                        voiceRow.OpenComponent<RadzenStack>(160);
                                                        voiceRow.AddAttribute(161, "Orientation", Orientation.Vertical);
                                                        voiceRow.AddAttribute(162, "ChildContent", (RenderFragment)(voiceDetails =>
                                                        {
                                                            voiceDetails.OpenComponent<RadzenStack>(163);
                                                            voiceDetails.AddAttribute(164, "Orientation", Orientation.Horizontal);
                                                            voiceDetails.AddAttribute(165, "Gap", "4");
                                                            voiceDetails.AddAttribute(166, "ChildContent", (RenderFragment)(title =>
                                                            {
                                                                title.OpenElement(167, "span");
                                                                // These labels come from the SpeechStyle entry for
                                                                // this button, so each button shows the same name,
                                                                // tone and language that a click copies into the
                                                                // selected card.
                                                                title.AddContent(168, i.Name);
                                                                title.CloseElement();
                                                                title.OpenComponent<RadzenBadge>(170);
                                                                title.AddAttribute(171, "BadgeStyle", BadgeStyle.Secondary);
                                                                title.AddAttribute(172, "Text", i.Tone);
                                                                title.CloseComponent();
                                                            }));
                                                            voiceDetails.CloseComponent();
                                                            voiceDetails.OpenElement(174, "div");
                                                            voiceDetails.AddContent(175, i.Language);
                                                            voiceDetails.CloseElement();
                                                        }));
                                                        voiceRow.CloseComponent();
                                                    }));
                                                    voice.CloseComponent();
                                                }));
                                                voices.CloseComponent();
                                            }
                                        }));
                                        group.CloseComponent();
                                    }));
                                    groups.CloseComponent();
                                }
                            }));
                            form.CloseComponent();

                            form.OpenComponent<RadzenButton>(177);
                            form.AddAttribute(178, "Variant", Variant.Filled);
                            // OnClick receives only a fixed label. The prompt, slider values and
                            // selected voice are not passed, so a handler that needs them must
                            // read the fields.
                            form.AddAttribute(179, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnClick("标准")));
                            form.AddAttribute(180, "Text", "生成");
                            form.AddAttribute(181, "ButtonStyle", ButtonStyle.Secondary);
                            form.CloseComponent();

                            form.AddMarkupContent(183, "<div>初次使用？点击试一试</div>");
                            form.OpenComponent<RadzenCard>(184);
                            form.AddAttribute(185, "Variant", Variant.Outlined);
                            form.AddAttribute(186, "Class", "rz-my-12 rz-mx-auto");
                            form.AddAttribute(187, "Style", "border-color: #000;margin:0!important ");
                            form.AddAttribute(188, "ChildContent", (RenderFragment)(hint =>
                            {
                                // AddMarkupContent inserts the string as raw HTML rather than
                                // escaped text.
                                hint.AddMarkupContent(189, "通过语音合成，实现高品质的机器人发声，使得人机交互更加自然。 »");
                            }));
                            form.CloseComponent();
                        }));
                        tab.CloseComponent();
                    }));
                    tabs.CloseComponent();

                    tabs.OpenComponent<RadzenTabsItem>(191);
                    tabs.AddAttribute(192, "Text", "Microsoft");
                    // This tab is disabled, and its content is only an empty vertical stack.
                    tabs.AddAttribute(193, "Disabled", true);
                    tabs.AddAttribute(194, "ChildContent", (RenderFragment)(tab =>
                    {
                        tab.OpenComponent<RadzenStack>(195);
                        tab.AddAttribute(196, "Orientation", Orientation.Vertical);
                        tab.AddAttribute(197, "Gap", "4");
                        tab.CloseComponent();
                    }));
                    tabs.CloseComponent();
                }));
                columns.CloseComponent();

                columns.OpenComponent<RadzenTabs>(199);
                columns.AddAttribute(200, "TabPosition", TabPosition.Top);
                columns.AddAttribute(201, "RenderMode", TabRenderMode.Client);
                columns.AddAttribute(202, "Tabs", (RenderFragment)(tabs =>
                {
                    tabs.OpenComponent<RadzenTabsItem>(203);
                    tabs.AddAttribute(204, "Text", "我的语音库");
                    tabs.AddAttribute(205, "ChildContent", (RenderFragment)(tab =>
                    {
                        tab.OpenComponent<RadzenStack>(206);
                        tab.AddAttribute(207, "Orientation", Orientation.Horizontal);
                        tab.AddAttribute(208, "Gap", "4");
                        tab.AddAttribute(209, "Wrap", FlexWrap.Wrap);
                        tab.AddAttribute(210, "ChildContent", (RenderFragment)(library =>
                        {
                            // The loop runs three times, but the card lambdas never use m, so the
                            // three cards are built with identical content.
                            for (int m = 1; m <= 3; m++)
                            {
                                library.OpenComponent<RadzenCard>(211);
                                library.AddAttribute(212, "ChildContent", (RenderFragment)(card =>
                                {
                                    card.OpenComponent<RadzenStack>(213);
                                    card.AddAttribute(214, "Orientation", Orientation.Vertical);
                                    card.AddAttribute(215, "Gap", "4");
                                    card.AddAttribute(216, "ChildContent", (RenderFragment)(clip =>
                                    {
                                        // This is fixed markup for a native browser audio player
                                        // with one MP3 source. The text inside it shows only in
                                        // browsers that cannot play the element.
                                        clip.AddMarkupContent(217, "<audio controls><source src=\"https://www.runoob.com/try/demo_source/horse.mp3\" type=\"audio/mpeg\">不支持该音频格式。</audio>");

                                        clip.OpenComponent<RadzenStack>(218);
                                        clip.AddAttribute(219, "Orientation", Orientation.Horizontal);
                                        clip.AddAttribute(220, "JustifyContent", JustifyContent.SpaceBetween);
                                        clip.AddAttribute(221, "Gap", "4");
                                        clip.AddAttribute(222, "ChildContent", (RenderFragment)(header =>
                                        {
                                            header.AddMarkupContent(223, "<div>花小路</div>");
                                            header.OpenComponent<RadzenBadge>(224);
                                            header.AddAttribute(225, "BadgeStyle", BadgeStyle.Secondary);
                                            header.AddAttribute(226, "Text", "MP3");
                                            header.CloseComponent();
                                            header.OpenElement(228, "div");
                                            // Each card reads the clock when it renders, so the
                                            // cards show the last render time rather than a stored
                                            // creation time.
                                            header.AddContent(229, DateTime.Now.ToString("MM-dd HH:mm:ss"));
                                            header.CloseElement();
                                        }));
                                        clip.CloseComponent();

                                        clip.OpenComponent<RadzenStack>(231);
                                        clip.AddAttribute(232, "Orientation", Orientation.Horizontal);
                                        clip.AddAttribute(233, "JustifyContent", JustifyContent.SpaceBetween);
                                        clip.AddAttribute(234, "Gap", "4");
                                        clip.AddAttribute(235, "ChildContent", (RenderFragment)(settings =>
                                        {
                                            settings.OpenElement(236, "div");
                                            settings.AddMarkupContent(237, "音高 ");
                                            // These rows read the same fields as the left sliders,
                                            // so moving a slider changes all three cards on the
                                            // next render. Speed uses the same
                                            // tenths-to-multiplier formatting as the left panel,
                                            // but puts the x after the number.
                                            settings.AddContent(238, SpeechPitch);
                                            settings.AddContent(239, " / 100");
                                            settings.CloseElement();
                                            settings.OpenElement(241, "div");
                                            settings.AddMarkupContent(242, "音量 ");
                                            settings.AddContent(243, SpeechVolume);
                                            settings.AddContent(244, " / 100");
                                            settings.CloseElement();
                                            settings.OpenElement(246, "div");
                                            settings.AddMarkupContent(247, "语速 ");
                                            settings.AddContent(248, (SpeechSpeed * 0.1).ToString("F1"));
                                            settings.AddContent(249, "x");
                                            settings.CloseElement();
                                        }));
                                        clip.CloseComponent();

                                        clip.AddMarkupContent(251, "<div>提示词</div>");
                                        // Both the prompt label and the prompt text are fixed
                                        // markup. The card does not show the input field.
                                        clip.AddMarkupContent(252, "<div>周杰伦的晴天</div>");

                                        clip.OpenComponent<RadzenStack>(253);
                                        clip.AddAttribute(254, "Orientation", Orientation.Horizontal);
                                        clip.AddAttribute(255, "JustifyContent", JustifyContent.SpaceBetween);
                                        clip.AddAttribute(256, "Wrap", FlexWrap.Wrap);
                                        clip.AddAttribute(257, "ChildContent", (RenderFragment)(actions =>
                                        {
                                            actions.OpenComponent<RadzenButton>(258);
                                            actions.AddAttribute(259, "Variant", Variant.Outlined);
                                            // Both action buttons have the same icon, style and
                                            // OnClick argument, so a handler cannot tell them
                                            // apart by the label.
                                            actions.AddAttribute(260, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnClick("Secondary button")));
                                            actions.AddAttribute(261, "Icon", "flight_takeoff");
                                            actions.AddAttribute(262, "ButtonStyle", ButtonStyle.Secondary);
                                            actions.CloseComponent();
                                            actions.OpenComponent<RadzenButton>(264);
                                            actions.AddAttribute(265, "Variant", Variant.Outlined);
                                            actions.AddAttribute(266, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnClick("Secondary button")));
                                            actions.AddAttribute(267, "Icon", "flight_takeoff");
                                            actions.AddAttribute(268, "ButtonStyle", ButtonStyle.Secondary);
                                            actions.CloseComponent();
                                        }));
                                        clip.CloseComponent();
                                    }));
                                    card.CloseComponent();
                                }));
                                library.CloseComponent();
                            }
                        }));
                        tab.CloseComponent();
                    }));
                    tabs.CloseComponent();

                    tabs.OpenComponent<RadzenTabsItem>(270);
                    tabs.AddAttribute(271, "Text", "样例");
                    // This tab is disabled. Its content is a literal ">" followed by an empty
                    // stack.
                    tabs.AddAttribute(272, "Disabled", true);
                    tabs.AddAttribute(273, "ChildContent", (RenderFragment)(tab =>
                    {
                        tab.AddMarkupContent(274, ">");
                        tab.OpenComponent<RadzenStack>(275);
                        tab.AddAttribute(276, "Orientation", Orientation.Vertical);
                        tab.AddAttribute(277, "Gap", "4");
                        tab.CloseComponent();
                    }));
                    tabs.CloseComponent();
                }));
                columns.CloseComponent();
            }));
            page.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// The generate button and both card action buttons call this method with a fixed string
    /// literal.
    /// </summary>
    private void OnClick(string name)
    {

    }

    /// <summary>
    /// One selectable voice. All three properties appear on its button and are copied into the
    /// active fields when it is chosen.
    /// </summary>
    public class SpeechStyle
    {
        public string Name { get; set; }
        public string Tone { get; set; }
        public string Language { get; set; }
    }

    /// <summary>
    /// A named voice group. Name becomes the accordion heading, and Children supplies the buttons
    /// inside that item.
    /// </summary>
    public class ListSpeechStyle
    {
        public string Name { get; set; }
        public List<SpeechStyle> Children { get; set; }
    }


    /// <summary>
    /// These are the selected card's contents before any voice is clicked. They are plain public
    /// fields rather than [Parameter] properties, so a parent cannot set them through component
    /// attributes.
    /// </summary>
    public string activeName = "小雯";
    public string activeTone="标准";
    public string activeLanguage = "汉语（普通话，简体）";

    public string active_P_Name = "客户服务";
    /// <summary>
    /// This copies the three voice properties and the group name into the fields the selected card
    /// reads. It makes no StateHasChanged call because the calling EventCallback was created with
    /// this component as receiver, and Blazor re-renders after the handler returns.
    /// </summary>
    void OnClickSpeechStyle(SpeechStyle i, string pName)
    {
        activeName = i.Name;
        activeTone = i.Tone;
        activeLanguage = i.Language;
        active_P_Name = pName;
    }

    /// <summary>
    /// Blazor's property injection also assigns non-public properties marked with [Inject].
    /// </summary>
    [Inject]
    private NavigationManager nav { get; set; }

    /// <summary>
    /// A per-instance catalog built by the field initializer: six groups of five voices, rendered
    /// as thirty buttons in list order. The list is only read during rendering, so changing it does
    /// not redraw the page until something else triggers a render.
    /// </summary>
    private List<ListSpeechStyle> listSpeechStyle = new()
    {
        new ()
        {
            Name = "客户经理",
            Children = new List<SpeechStyle>
            {
                new ()
                {
                    // The first group creates entries with target-typed new(), while the other
                    // groups write new SpeechStyle. Both create the same type.
                    Name = "小琪",
                    Tone = "标准",
                    Language = "汉语（普通话，简体）"
                },

                new ()
                {
                    Name = "小雯",
                    Tone = "标准",
                    Language = "汉语（普通话，简体）"
                },

                new ()
                {
                    Name = "华晓刚",
                    Tone = "标准",
                    Language = "汉语（普通话，简体）"
                },

                new ()
                {
                    Name = "华小雯",
                    Tone = "标准",
                    Language = "汉语（普通话，简体）"
                },

                new ()
                {
                    Name = "华小美",
                    Tone = "标准",
                    Language = "汉语（普通话，简体）"
                },


            }
        },
        new ()
        {
            Name = "电话销售",
            Children = new List<SpeechStyle>
            {
                new SpeechStyle
                {
                    // This group holds the same five voices as the first group. Only the group
                    // name that OnClickSpeechStyle records differs.
                    Name = "小琪",
                    Tone = "标准",
                    Language = "汉语（普通话，简体）"
                },

                new SpeechStyle
                {
                    Name = "小雯",
                    Tone = "标准",
                    Language = "汉语（普通话，简体）"
                },

                new SpeechStyle
                {
                    Name = "华晓刚",
                    Tone = "标准",
                    Language = "汉语（普通话，简体）"
                },

                new SpeechStyle
                {
                    Name = "华小雯",
                    Tone = "标准",
                    Language = "汉语（普通话，简体）"
                },

                new SpeechStyle
                {
                    Name = "华小美",
                    Tone = "标准",
                    Language = "汉语（普通话，简体）"
                },
            }
        },
        new ()
        {
            Name = "讲述",
            Children = new List<SpeechStyle>
            {
                new SpeechStyle
                {
                    Name = "小琪",
                    Tone = "标准",
                    Language = "汉语（普通话，简体）"
                },

                new SpeechStyle
                {
                    Name = "小雯",
                    Tone = "标准",
                    Language = "汉语（普通话，简体）"
                },

                new SpeechStyle
                {
                    Name = "华晓刚",
                    Tone = "标准",
                    Language = "汉语（普通话，简体）"
                },

                new SpeechStyle
                {
                    Name = "华小雯",
                    Tone = "标准",
                    Language = "汉语（普通话，简体）"
                },

                new SpeechStyle
                {
                    Name = "华小美",
                    Tone = "标准",
                    Language = "汉语（普通话，简体）"
                },
            }
        },
        new ()
        {
            Name = "男孩",
            Children = new List<SpeechStyle>
            {
                new SpeechStyle
                {
                    Name = "小琪",
                    Tone = "标准",
                    Language = "汉语（普通话，简体）"
                },

                new SpeechStyle
                {
                    Name = "小雯",
                    Tone = "标准",
                    Language = "汉语（普通话，简体）"
                },

                new SpeechStyle
                {
                    Name = "华晓刚",
                    Tone = "标准",
                    Language = "汉语（普通话，简体）"
                },

                new SpeechStyle
                {
                    Name = "华小雯",
                    Tone = "标准",
                    Language = "汉语（普通话，简体）"
                },

                new SpeechStyle
                {
                    Name = "华小美",
                    Tone = "标准",
                    Language = "汉语（普通话，简体）"
                },
            }
        },
        new ()
        {
            Name = "新闻播报",
            Children = new List<SpeechStyle>
            {
                new SpeechStyle
                {
                    Name = "小琪",
                    Tone = "标准",
                    Language = "汉语（普通话，简体）"
                },

                new SpeechStyle
                {
                    Name = "小雯",
                    Tone = "标准",
                    Language = "汉语（普通话，简体）"
                },

                new SpeechStyle
                {
                    Name = "华晓刚",
                    Tone = "标准",
                    Language = "汉语（普通话，简体）"
                },

                new SpeechStyle
                {
                    Name = "华小雯",
                    Tone = "标准",
                    Language = "汉语（普通话，简体）"
                },

                new SpeechStyle
                {
                    Name = "华小美",
                    Tone = "标准",
                    Language = "汉语（普通话，简体）"
                },
            }
        },
        new ()
        {
            Name = "对话",
            Children = new List<SpeechStyle>
            {
                new SpeechStyle
                {
                    // This last group is the last accordion item, because the accordion follows
                    // list order.
                    Name = "小琪",
                    Tone = "标准",
                    Language = "汉语（普通话，简体）"
                },

                new SpeechStyle
                {
                    Name = "小雯",
                    Tone = "标准",
                    Language = "汉语（普通话，简体）"
                },

                new SpeechStyle
                {
                    Name = "华晓刚",
                    Tone = "标准",
                    Language = "汉语（普通话，简体）"
                },

                new SpeechStyle
                {
                    Name = "华小雯",
                    Tone = "标准",
                    Language = "汉语（普通话，简体）"
                },

                new SpeechStyle
                {
                    Name = "华小美",
                    Tone = "标准",
                    Language = "汉语（普通话，简体）"
                },
            }
        }
    };

    /// <summary>
    /// Pitch and volume start at the midpoint of their 0 to 100 sliders.
    /// </summary>
    int SpeechPitch = 50;
    int SpeechVolume = 50;
    /// <summary>
    /// Speed is stored as an int in tenths so it can use an int slider. The default of 10 means a
    /// multiplier of 1.0.
    /// </summary>
    int SpeechSpeed = 10;
}
