/*
 * Renders the /Text2Image page and runs SDXL text-to-image generation through members inherited
 * from StoreRoot. BuildRenderTree draws a header and a two-column row. The left column holds tabs
 * built by BuildSdxlTab and BuildDallETab, and the right column shows an AnyimageCardComponent for
 * the field item. The GenerateImagesSDXL child raises CreateTextImage with a request.
 * CreateTextImage overwrites the request's size from the selected size button, calls sdk, fetches
 * the origin image and, when one comes back, sets item so the card appears. The DALL-E form's
 * sliders and select bars write the size and quality fields, and UpdateWidth, UpdateHeight and
 * UpdateCost keep those fields and the cost text consistent.
 */
using Com.Lanmevan.GraphQL.Entities;
using Com.Lanmevan.MobileQL.Entities.DataModels.AIAnyimages;
using Com.Lanmevan.MobileQL.Entities.Protocols.AIAnychats;
using Com.Lanmevan.MobileQL.Entities.Protocols.AIAnyimages;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using Plugin.Maui.Audio;
using Radzen;
using Radzen.Blazor;
using Belvoro.common;
using Belvoro.Components.Pages.Components;
using System.Drawing;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
namespace Belvoro.Components.Pages.Zalvetro
{
    /// <summary>
    /// The route registers this component for /Text2Image. The class is not partial, so sdk,
    /// StoreUser, StoreZalvetro, downloadImage and showMyImageLibrary used below must be inherited
    /// from StoreRoot.
    /// </summary>
    [Route("/Text2Image")]
    public class Text2Image : Belvoro.store.StoreRoot
    {
        private string message;
        /// <summary>
        /// Must equal one of the name values in sizeSelect, because CreateTextImage finds the size
        /// by this name with First(), which throws when nothing matches. The default picks the 1:1
        /// entry, so an untouched page sends 1024x1024.
        /// </summary>
        private string sizeSelectValue = "正方形 (1:1)";
        private string m_PromptText = "";
        /// <summary>
        /// Bound to the DALL-E width slider and read by UpdateCost; CreateTextImage does not read
        /// it, since it takes width and height from sizeSelect instead.
        /// </summary>
        private int m_ImageWidth = 1024;
        private int m_ImageHeight = 1024;
        /// <summary>
        /// Must match a select bar item value exactly, because UpdateCost compares this string to
        /// the literal "标准" and treats any other value as the costlier option.
        /// </summary>
        private string m_Quality = "标准";
        private string m_ImageStyle = "生动";
        /// <summary>
        /// Starts at the text UpdateCost yields for the defaults (1024x1024 with "标准"), so the page
        /// shows the right cost before any control is touched.
        /// </summary>
        private string m_CurrentTokenExchange = "-1,600 燃贴字豆 / 每图片";
        /// <summary>
        /// Each text is "WIDTHxHEIGHT" and is split on "x" in CreateTextImage; each name is both
        /// the button label and the key held in sizeSelectValue, so names must stay unique and text
        /// must keep that exact format.
        /// </summary>
        private List<size> sizeSelect = new List<size>
        {
            new size{name="手机屏幕 (9:21)",text="640x1536"},
            new size{name="竖的 (9:16)",text="768x1344"},
            new size{name="肖像 (2:3)",text="832x1216"},
            new size{name="屏幕 (3:4)",text="896x1152"},
            new size{name="正方形 (1:1)",text="1024x1024"},
            new size{name="照片 (4:3)",text="1152x896"},
            new size{name="风景 (3:2)",text="1216x832"},
            new size{name="宽屏 (16:9)",text="1344x768"},
            new size{name="电影 (21:9)",text="1536x640"}

        };

        /// <summary>
        /// Builds the UI by hand with RenderTreeBuilder. Every Open/Add call takes a sequence
        /// number that Blazor's diffing uses to match frames between renders, so the numbers must
        /// be constant literals tied to their source position, never computed at runtime. When
        /// adding calls, pick numbers that do not collide within the same builder.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Outer vertical stack sized to fill its container; everything else on the page is its
            // child content.
            builder.OpenComponent<RadzenStack>(0);
            builder.AddAttribute(1, "Orientation", Orientation.Vertical);
            builder.AddAttribute(2, "class", "h-100 w-100");
            builder.AddAttribute(3, "ChildContent", (RenderFragment)(page =>
            {
                page.OpenElement(4, "div");
                page.AddAttribute(5, "style", "margin:0 10%");
                // The breadcrumb has three items; the second and third both link to /Text2Image.
                page.OpenComponent<RadzenBreadCrumb>(6);
                page.AddAttribute(7, "Class", "rz-mt-2");
                page.AddAttribute(8, "ChildContent", (RenderFragment)(crumbs =>
                {
                    crumbs.OpenComponent<RadzenBreadCrumbItem>(9);
                    crumbs.AddAttribute(10, "Path", "/");
                    crumbs.AddAttribute(11, "Text", "开始");
                    crumbs.CloseComponent();
                    crumbs.OpenComponent<RadzenBreadCrumbItem>(13);
                    crumbs.AddAttribute(14, "Path", "/Text2Image");
                    crumbs.AddAttribute(15, "Text", "百图");
                    crumbs.CloseComponent();
                    crumbs.OpenComponent<RadzenBreadCrumbItem>(17);
                    crumbs.AddAttribute(18, "Path", "/Text2Image");
                    crumbs.AddAttribute(19, "Text", "文本生成图像");
                    crumbs.CloseComponent();
                }));
                page.CloseComponent();
                page.OpenElement(21, "div");
                page.AddAttribute(22, "style", "font-size: clamp(2.75rem, 3.06vw, 3.375rem)");
                page.AddContent(23, "ANYIMAGE - ");
                // DateTime.Now is read on every render, so the time in the title only changes when
                // the component re-renders, not on a timer.
                page.AddContent(24, DateTime.Now.ToString("MM月dd日HH:mm"));
                page.CloseElement();
                // Closes the margin div opened with sequence 4; the preceding CloseElement closed
                // the title div, so the breadcrumb and title sit inside the 10% side margins.
                page.CloseElement();

                // The two columns below share the row. At every breakpoint from SM up their sizes
                // sum to 12 (6+6, 5+7, 4+8, 3+9, 2+10), so they sit side by side. At XS both are
                // 12 and stack vertically.
                page.OpenComponent<RadzenRow>(26);
                page.AddAttribute(27, "AlignItems", AlignItems.Start);
                page.AddAttribute(28, "Gap", "4px");
                page.AddAttribute(29, "JustifyContent", JustifyContent.Start);
                page.AddAttribute(30, "RowGap", "4px");
                page.AddAttribute(31, "ChildContent", (RenderFragment)(row =>
                {
                    row.OpenComponent<RadzenColumn>(32);
                    row.AddAttribute(33, "SizeXS", (int?)12);
                    row.AddAttribute(34, "SizeSM", (int?)6);
                    row.AddAttribute(35, "SizeMD", (int?)5);
                    row.AddAttribute(36, "SizeLG", (int?)4);
                    row.AddAttribute(37, "SizeXL", (int?)3);
                    row.AddAttribute(38, "SizeXX", (int?)2);
                    row.AddAttribute(39, "ChildContent", (RenderFragment)(column =>
                    {
                        column.OpenComponent<RadzenTabs>(40);
                        column.AddAttribute(41, "TabPosition", TabPosition.Top);
                        column.AddAttribute(42, "RenderMode", TabRenderMode.Client);
                        column.AddAttribute(43, "Tabs", (RenderFragment)(tabs =>
                        {
                            tabs.OpenComponent<RadzenTabsItem>(44);
                            tabs.AddAttribute(45, "Text", "SDXL 1.0");
                            // The method group is cast to RenderFragment because BuildSdxlTab
                            // already has the void(RenderTreeBuilder) shape that RenderFragment
                            // needs.
                            tabs.AddAttribute(46, "ChildContent", (RenderFragment)BuildSdxlTab);
                            tabs.CloseComponent();

                            tabs.OpenComponent<RadzenTabsItem>(80);
                            tabs.AddAttribute(81, "Text", "DALL.E-3");
                            // The DALL-E tab is rendered disabled, but its content is still built
                            // from BuildDallETab and stays bound to the size, quality and style
                            // fields.
                            tabs.AddAttribute(82, "Disabled", true);
                            tabs.AddAttribute(83, "ChildContent", (RenderFragment)BuildDallETab);
                            tabs.CloseComponent();
                        }));
                        column.CloseComponent();
                    }));
                    row.CloseComponent();

                    row.OpenComponent<RadzenColumn>(284);
                    row.AddAttribute(285, "SizeXS", (int?)12);
                    row.AddAttribute(286, "SizeSM", (int?)6);
                    row.AddAttribute(287, "SizeMD", (int?)7);
                    row.AddAttribute(288, "SizeLG", (int?)8);
                    row.AddAttribute(289, "SizeXL", (int?)9);
                    row.AddAttribute(290, "SizeXX", (int?)10);
                    row.AddAttribute(291, "ChildContent", (RenderFragment)(column =>
                    {
                        column.OpenComponent<RadzenStack>(292);
                        // The card stack is shown only while item is non-null. CreateTextImage
                        // sets item after a successful download, and both CreateTextImage and
                        // itemChanged clear it.
                        column.AddAttribute(293, "Visible", item != null);
                        column.AddAttribute(294, "ChildContent", (RenderFragment)(card =>
                        {
                            card.OpenComponent<AnyimageCardComponent>(295);
                            card.AddAttribute(296, "item", item);
                            // Passing this as the receiver makes the framework re-render this
                            // component after itemChanged runs, so clearing item hides the card at
                            // once.
                            card.AddAttribute(297, "itemChanged", EventCallback.Factory.Create(this, itemChanged));
                            card.CloseComponent();
                        }));
                        column.CloseComponent();
                    }));
                    row.CloseComponent();
                }));
                page.CloseComponent();
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(298, "\r\n<style></style>");
        }

        /// <summary>
        /// Hosts GenerateImagesSDXL and passes it CreateTextImage as its callback. The size buttons
        /// built here as child content only set sizeSelectValue; CreateTextImage later reads that
        /// value to fill the request's width and height.
        /// </summary>
        private void BuildSdxlTab(RenderTreeBuilder tab)
        {
            tab.OpenComponent<GenerateImagesSDXL>(47);
            // The typed factory overload binds CreateTextImage, whose single parameter is the
            // request the child component supplies when it raises the callback.
            tab.AddAttribute(48, "CreateTextImage", EventCallback.Factory.Create<StabilityAIStableDiffusionXLText2ImageQLJsonRequest>(this, CreateTextImage));
            tab.AddAttribute(49, "createComponentsIndex", 0);
            tab.AddAttribute(50, "ChildContent", (RenderFragment)(generator =>
            {
                generator.OpenComponent<RadzenPanel>(51);
                generator.AddAttribute(52, "AllowCollapse", true);
                generator.AddAttribute(53, "Class", "w-100 mb-3 background-color-catskill-white-50");
                generator.AddAttribute(54, "HeaderTemplate", (RenderFragment)(header =>
                {
                    header.OpenComponent<RadzenText>(55);
                    header.AddAttribute(56, "TextStyle", TextStyle.H6);
                    header.AddAttribute(57, "Class", "rz-display-flex rz-align-items-center rz-m-0");
                    header.AddAttribute(58, "ChildContent", (RenderFragment)(title =>
                    {
                        title.OpenComponent<RadzenIcon>(59);
                        title.AddAttribute(60, "Icon", "account_box");
                        title.AddAttribute(61, "class", "rz-mr-1");
                        title.CloseComponent();
                        title.AddMarkupContent(62, "<b>尺寸</b>");
                    }));
                    header.CloseComponent();
                }));
                generator.AddAttribute(63, "ChildContent", (RenderFragment)(panel =>
                {
                    panel.OpenComponent<RadzenStack>(64);
                    panel.AddAttribute(65, "Orientation", Orientation.Vertical);
                    panel.AddAttribute(66, "Gap", "4");
                    panel.AddAttribute(67, "ChildContent", (RenderFragment)(stack =>
                    {
                        stack.AddMarkupContent(68, "<div>总面积为 1,048,576 像素 (1024 X 1024)。</div>\r\n                                        ");
                        stack.OpenComponent<RadzenStack>(69);
                        stack.AddAttribute(70, "Orientation", Orientation.Horizontal);
                        stack.AddAttribute(71, "Gap", "4");
                        stack.AddAttribute(72, "Wrap", FlexWrap.Wrap);
                        stack.AddAttribute(73, "ChildContent", (RenderFragment)(buttons =>
                        {
                            // One button per sizeSelect entry. Since C# 5 each foreach iteration
                            // has its own option variable, so each Click lambda captures its own
                            // entry. Example: clicking "宽屏 (16:9)" stores that name; the re-render
                            // after the callback gives that button ButtonStyle.Base and the others
                            // Light; CreateTextImage then parses "1344x768".
                            foreach (size option in sizeSelect)
                            {
                                // The same sequence numbers 74 to 78 repeat on every loop pass,
                                // which Blazor accepts for loops; without keys, buttons are
                                // matched by position during diffing.
                                buttons.OpenComponent<RadzenButton>(74);
                                buttons.AddAttribute(75, "Shade", Shade.Default);
                                buttons.AddAttribute(76, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, args => { sizeSelectValue = option.name; }));
                                buttons.AddAttribute(77, "Text", option.name);
                                buttons.AddAttribute(78, "ButtonStyle", sizeSelectValue == option.name ? ButtonStyle.Base : ButtonStyle.Light);
                                buttons.CloseComponent();
                            }
                        }));
                        stack.CloseComponent();
                    }));
                    panel.CloseComponent();
                }));
                generator.CloseComponent();
            }));
            tab.CloseComponent();
        }

        private void BuildDallETab(RenderTreeBuilder tab)
        {
            tab.OpenComponent<RadzenStack>(84);
            tab.AddAttribute(85, "AlignItems", AlignItems.Start);
            tab.AddAttribute(86, "JustifyContent", JustifyContent.Start);
            tab.AddAttribute(87, "Gap", "8px");
            tab.AddAttribute(88, "Orientation", Orientation.Vertical);
            tab.AddAttribute(89, "class", "w-100");
            tab.AddAttribute(90, "ChildContent", (RenderFragment)(form =>
            {
                form.OpenComponent<RadzenText>(91);
                form.AddAttribute(92, "TagName", TagName.P);
                form.AddAttribute(93, "TextStyle", TextStyle.Subtitle2);
                form.AddAttribute(94, "TextAlign", TextAlign.Left);
                form.AddAttribute(95, "Text", "提示词");
                form.AddAttribute(96, "class", "mb-0 w-100");
                form.CloseComponent();

                form.OpenComponent<RadzenTextArea>(98);
                form.AddAttribute(99, "Rows", 5);
                // Caps the prompt at 4000 characters in the text area; the cast to long? matches
                // the parameter's nullable type.
                form.AddAttribute(100, "MaxLength", (long?)4000L);
                form.AddAttribute(101, "Disabled", false);
                form.AddAttribute(102, "class", "w-100 mb-3");
                form.AddAttribute(103, "Value", m_PromptText);
                // The lambda stores the edited text; ValueExpression points at the same field so
                // the component can identify what it is bound to.
                form.AddAttribute(104, "ValueChanged", EventCallback.Factory.Create<string>(this, value => { m_PromptText = value; }));
                form.AddAttribute(105, "ValueExpression", (Expression<Func<string>>)(() => m_PromptText));
                form.CloseComponent();
                form.AddMarkupContent(106, "\r\n\r\n                            <hr class=\"w-100\">\r\n\r\n                            ");

                form.OpenComponent<RadzenRow>(107);
                form.AddAttribute(108, "AlignItems", AlignItems.Center);
                form.AddAttribute(109, "Gap", "16px");
                form.AddAttribute(110, "JustifyContent", JustifyContent.SpaceBetween);
                form.AddAttribute(111, "class", "w-100 mb-3");
                form.AddAttribute(112, "ChildContent", (RenderFragment)(dimensions =>
                {
                    dimensions.OpenComponent<RadzenColumn>(113);
                    dimensions.AddAttribute(114, "Size", (int?)6);
                    dimensions.AddAttribute(115, "ChildContent", (RenderFragment)(column =>
                    {
                        column.OpenComponent<RadzenStack>(116);
                        column.AddAttribute(117, "AlignItems", AlignItems.Center);
                        column.AddAttribute(118, "JustifyContent", JustifyContent.Center);
                        column.AddAttribute(119, "Gap", "8px");
                        column.AddAttribute(120, "Orientation", Orientation.Vertical);
                        column.AddAttribute(121, "class", "w-100");
                        column.AddAttribute(122, "ChildContent", (RenderFragment)(stack =>
                        {
                            stack.OpenComponent<RadzenStack>(123);
                            stack.AddAttribute(124, "AlignItems", AlignItems.Start);
                            stack.AddAttribute(125, "JustifyContent", JustifyContent.SpaceBetween);
                            stack.AddAttribute(126, "Gap", "8px");
                            stack.AddAttribute(127, "Orientation", Orientation.Horizontal);
                            stack.AddAttribute(128, "class", "w-100");
                            stack.AddAttribute(129, "ChildContent", (RenderFragment)(labels =>
                            {
                                labels.OpenComponent<RadzenText>(130);
                                labels.AddAttribute(131, "TagName", TagName.P);
                                labels.AddAttribute(132, "TextStyle", TextStyle.Subtitle2);
                                labels.AddAttribute(133, "TextAlign", TextAlign.Left);
                                labels.AddAttribute(134, "Text", "宽");
                                labels.CloseComponent();
                                labels.OpenComponent<RadzenText>(136);
                                labels.AddAttribute(137, "TagName", TagName.Span);
                                labels.AddAttribute(138, "TextStyle", TextStyle.Subtitle2);
                                labels.AddAttribute(139, "TextAlign", TextAlign.Left);
                                // The "#,0" format adds group separators, so 1792 shows as "1,792"
                                // under a culture that uses commas.
                                labels.AddAttribute(140, "Text", m_ImageWidth.ToString("#,0"));
                                labels.CloseComponent();
                            }));
                            stack.CloseComponent();

                            // Min 1024 plus one step of 768 equals Max 1792, so the slider only
                            // has the two positions 1024 and 1792. The Step is passed as a string,
                            // matching that parameter's type.
                            stack.OpenComponent<RadzenSlider<int>>(142);
                            stack.AddAttribute(143, "Min", 1024m);
                            stack.AddAttribute(144, "Max", 1792m);
                            stack.AddAttribute(145, "Step", "768");
                            // UpdateWidth takes no arguments and reads m_ImageWidth, so it works
                            // from whatever value the ValueChanged handler below has stored.
                            stack.AddAttribute(146, "Change", EventCallback.Factory.Create<int>(this, UpdateWidth));
                            stack.AddAttribute(147, "Disabled", false);
                            stack.AddAttribute(148, "Value", m_ImageWidth);
                            stack.AddAttribute(149, "ValueChanged", EventCallback.Factory.Create<int>(this, value => { m_ImageWidth = value; }));
                            stack.AddAttribute(150, "ValueExpression", (Expression<Func<int>>)(() => m_ImageWidth));
                            stack.CloseComponent();
                        }));
                        column.CloseComponent();
                    }));
                    dimensions.CloseComponent();

                    dimensions.OpenComponent<RadzenColumn>(152);
                    dimensions.AddAttribute(153, "Size", (int?)6);
                    dimensions.AddAttribute(154, "ChildContent", (RenderFragment)(column =>
                    {
                        column.OpenComponent<RadzenStack>(155);
                        column.AddAttribute(156, "AlignItems", AlignItems.Center);
                        column.AddAttribute(157, "JustifyContent", JustifyContent.Center);
                        column.AddAttribute(158, "Gap", "8px");
                        column.AddAttribute(159, "Orientation", Orientation.Vertical);
                        column.AddAttribute(160, "class", "w-100");
                        column.AddAttribute(161, "ChildContent", (RenderFragment)(stack =>
                        {
                            stack.OpenComponent<RadzenStack>(162);
                            stack.AddAttribute(163, "AlignItems", AlignItems.Start);
                            stack.AddAttribute(164, "JustifyContent", JustifyContent.SpaceBetween);
                            stack.AddAttribute(165, "Gap", "8px");
                            stack.AddAttribute(166, "Orientation", Orientation.Horizontal);
                            stack.AddAttribute(167, "class", "w-100");
                            stack.AddAttribute(168, "ChildContent", (RenderFragment)(labels =>
                            {
                                labels.OpenComponent<RadzenText>(169);
                                labels.AddAttribute(170, "TagName", TagName.Span);
                                labels.AddAttribute(171, "TextStyle", TextStyle.Subtitle2);
                                labels.AddAttribute(172, "TextAlign", TextAlign.Left);
                                labels.AddAttribute(173, "Text", "高");
                                labels.CloseComponent();
                                labels.OpenComponent<RadzenText>(175);
                                labels.AddAttribute(176, "TagName", TagName.Span);
                                labels.AddAttribute(177, "TextStyle", TextStyle.Subtitle2);
                                labels.AddAttribute(178, "TextAlign", TextAlign.Left);
                                // Shows the height with group separators, for example "1,024",
                                // refreshed on each render after a slider change.
                                labels.AddAttribute(179, "Text", m_ImageHeight.ToString("#,0"));
                                labels.CloseComponent();
                            }));
                            stack.CloseComponent();

                            stack.OpenComponent<RadzenSlider<int>>(181);
                            stack.AddAttribute(182, "Min", 1024m);
                            stack.AddAttribute(183, "Max", 1792m);
                            stack.AddAttribute(184, "Step", "768");
                            // Same pairing as the width slider, but UpdateHeight may reset the
                            // width to 1024 when the height reaches 1792.
                            stack.AddAttribute(185, "Change", EventCallback.Factory.Create<int>(this, UpdateHeight));
                            stack.AddAttribute(186, "Disabled", false);
                            stack.AddAttribute(187, "Value", m_ImageHeight);
                            stack.AddAttribute(188, "ValueChanged", EventCallback.Factory.Create<int>(this, value => { m_ImageHeight = value; }));
                            stack.AddAttribute(189, "ValueExpression", (Expression<Func<int>>)(() => m_ImageHeight));
                            stack.CloseComponent();
                        }));
                        column.CloseComponent();
                    }));
                    dimensions.CloseComponent();
                }));
                form.CloseComponent();

                form.OpenComponent<RadzenStack>(191);
                form.AddAttribute(192, "AlignItems", AlignItems.Start);
                form.AddAttribute(193, "JustifyContent", JustifyContent.Start);
                form.AddAttribute(194, "Gap", "8px");
                form.AddAttribute(195, "Orientation", Orientation.Vertical);
                form.AddAttribute(196, "class", "w-100 mb-3");
                form.AddAttribute(197, "ChildContent", (RenderFragment)(quality =>
                {
                    quality.OpenComponent<RadzenText>(198);
                    quality.AddAttribute(199, "TagName", TagName.P);
                    quality.AddAttribute(200, "TextStyle", TextStyle.Subtitle2);
                    quality.AddAttribute(201, "TextAlign", TextAlign.Left);
                    quality.AddAttribute(202, "Text", "质量");
                    quality.AddAttribute(203, "class", "w-100");
                    quality.CloseComponent();

                    quality.OpenComponent<RadzenStack>(205);
                    quality.AddAttribute(206, "AlignItems", AlignItems.Center);
                    quality.AddAttribute(207, "JustifyContent", JustifyContent.Center);
                    quality.AddAttribute(208, "Gap", "8px");
                    quality.AddAttribute(209, "Orientation", Orientation.Horizontal);
                    quality.AddAttribute(210, "class", "w-100");
                    quality.AddAttribute(211, "ChildContent", (RenderFragment)(stack =>
                    {
                        stack.OpenComponent<RadzenSelectBar<string>>(212);
                        stack.AddAttribute(213, "Size", ButtonSize.Small);
                        // UpdateCost is bound through the parameterless overload and reads
                        // m_Quality, so the cost follows the stored quality value.
                        stack.AddAttribute(214, "Change", EventCallback.Factory.Create<string>(this, UpdateCost));
                        stack.AddAttribute(215, "Disabled", false);
                        stack.AddAttribute(216, "Value", m_Quality);
                        stack.AddAttribute(217, "ValueChanged", EventCallback.Factory.Create<string>(this, value => { m_Quality = value; }));
                        stack.AddAttribute(218, "ValueExpression", (Expression<Func<string>>)(() => m_Quality));
                        stack.AddAttribute(219, "Items", (RenderFragment)(items =>
                        {
                            items.OpenComponent<RadzenSelectBarItem>(220);
                            // Values are boxed to object because the item's Value parameter is
                            // typed object; these strings must stay identical to the literal
                            // UpdateCost compares against.
                            items.AddAttribute(221, "Value", (object)"标准");
                            items.AddAttribute(222, "Text", "标准");
                            items.CloseComponent();
                            items.OpenComponent<RadzenSelectBarItem>(224);
                            items.AddAttribute(225, "Value", (object)"高清");
                            items.AddAttribute(226, "Text", "高清");
                            items.CloseComponent();
                        }));
                        stack.CloseComponent();
                    }));
                    quality.CloseComponent();
                }));
                form.CloseComponent();

                form.OpenComponent<RadzenStack>(228);
                form.AddAttribute(229, "AlignItems", AlignItems.Start);
                form.AddAttribute(230, "JustifyContent", JustifyContent.Start);
                form.AddAttribute(231, "Gap", "8px");
                form.AddAttribute(232, "Orientation", Orientation.Vertical);
                form.AddAttribute(233, "class", "w-100 mb-3");
                form.AddAttribute(234, "ChildContent", (RenderFragment)(style =>
                {
                    style.OpenComponent<RadzenText>(235);
                    style.AddAttribute(236, "TagName", TagName.P);
                    style.AddAttribute(237, "TextStyle", TextStyle.Subtitle2);
                    style.AddAttribute(238, "TextAlign", TextAlign.Left);
                    style.AddAttribute(239, "Text", "风格");
                    style.AddAttribute(240, "class", "w-100");
                    style.CloseComponent();

                    style.OpenComponent<RadzenStack>(242);
                    style.AddAttribute(243, "AlignItems", AlignItems.Center);
                    style.AddAttribute(244, "JustifyContent", JustifyContent.Center);
                    style.AddAttribute(245, "Gap", "8px");
                    style.AddAttribute(246, "Orientation", Orientation.Horizontal);
                    style.AddAttribute(247, "class", "w-100");
                    style.AddAttribute(248, "ChildContent", (RenderFragment)(stack =>
                    {
                        stack.OpenComponent<RadzenSelectBar<string>>(249);
                        stack.AddAttribute(250, "Size", ButtonSize.Small);
                        // Style changes also rerun UpdateCost, but the cost rule reads only the
                        // size and quality fields, so the cost text does not change here.
                        stack.AddAttribute(251, "Change", EventCallback.Factory.Create<string>(this, UpdateCost));
                        stack.AddAttribute(252, "Disabled", false);
                        stack.AddAttribute(253, "Value", m_ImageStyle);
                        stack.AddAttribute(254, "ValueChanged", EventCallback.Factory.Create<string>(this, value => { m_ImageStyle = value; }));
                        stack.AddAttribute(255, "ValueExpression", (Expression<Func<string>>)(() => m_ImageStyle));
                        stack.AddAttribute(256, "Items", (RenderFragment)(items =>
                        {
                            items.OpenComponent<RadzenSelectBarItem>(257);
                            items.AddAttribute(258, "Value", (object)"生动");
                            items.AddAttribute(259, "Text", "生动");
                            items.CloseComponent();
                            items.OpenComponent<RadzenSelectBarItem>(261);
                            items.AddAttribute(262, "Value", (object)"自然");
                            items.AddAttribute(263, "Text", "自然");
                            items.CloseComponent();
                        }));
                        stack.CloseComponent();
                    }));
                    style.CloseComponent();
                }));
                form.CloseComponent();

                form.OpenComponent<RadzenText>(265);
                form.AddAttribute(266, "TagName", TagName.P);
                form.AddAttribute(267, "TextStyle", TextStyle.Overline);
                form.AddAttribute(268, "TextAlign", TextAlign.JustifyAll);
                // Displays m_CurrentTokenExchange; UpdateCost rewrites it and the event callback's
                // re-render shows the new text.
                form.AddAttribute(269, "Text", m_CurrentTokenExchange);
                form.AddAttribute(270, "class", "w-100 mb-3");
                form.CloseComponent();

                form.OpenComponent<RadzenButton>(272);
                // The submit button's click is routed to OnSubmitCreateImageClick.
                form.AddAttribute(273, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, OnSubmitCreateImageClick));
                form.AddAttribute(274, "Icon", "send");
                form.AddAttribute(275, "IsBusy", false);
                form.AddAttribute(276, "Disabled", false);
                form.AddAttribute(277, "ButtonStyle", ButtonStyle.Secondary);
                form.AddAttribute(278, "Shade", Shade.Lighter);
                form.AddAttribute(279, "Size", ButtonSize.Medium);
                form.AddAttribute(280, "Variant", Variant.Flat);
                form.AddAttribute(281, "Text", "生成");
                form.AddAttribute(282, "class", "w-100");
                form.CloseComponent();
            }));
            tab.CloseComponent();
        }

        /// <summary>
        /// Picks the per-image cost text from size and quality. If either side is above 1024, it
        /// uses 3,200 for "标准" and 4,800 otherwise; at 1024x1024 it uses 1,600 and 3,200. Example:
        /// width 1792, height 1024, quality "高清" gives the 4,800 text.
        /// </summary>
        private void UpdateCost()
        {
            // With the sliders limited to 1024 or 1792, this test is true exactly when one side is
            // 1792.
            if (m_ImageWidth > 1024 || m_ImageHeight > 1024)
            {
                if (m_Quality == "标准")
                    m_CurrentTokenExchange = $"-3,200 燃贴字豆 / 每图片";
                else
                    m_CurrentTokenExchange = $"-4,800 燃贴字豆 / 每图片";
            }
            else
            {
                if (m_Quality == "标准")
                    m_CurrentTokenExchange = $"-1,600 燃贴字豆 / 每图片";
                else
                    m_CurrentTokenExchange = $"-3,200 燃贴字豆 / 每图片";
            }
        }

        /// <summary>
        /// Used only for the scrollToBottom JavaScript call after a generated image is loaded.
        /// </summary>
        [Inject]
        public IJSRuntime JS { get; set; }

        private HttpClient Http { get; set; }

        /// <summary>
        /// One size choice: name is the label and lookup key, text is the "WIDTHxHEIGHT" string
        /// parsed into pixel sizes.
        /// </summary>
        private class size
        {
            public string name { get; set; }
            public string text { get; set; }
        }

        /// <summary>
        /// The generated message shown in the card; null hides the card through the Visible
        /// binding.
        /// </summary>
        private AIImageMessageQLJsonObject item;

        /// <summary>
        /// Every notification call uses ?., so a null service skips the message instead of
        /// throwing.
        /// </summary>
        [Inject]
        private NotificationService NotificationService { get; set; }

        /// <summary>
        /// Raised by AnyimageCardComponent through its itemChanged callback; setting item to null
        /// hides the card on the re-render that follows.
        /// </summary>
        public  void itemChanged()
        {
            item = null;
        }
        /// <summary>
        /// Stops both sides from being 1792. If the width has just reached 1792 while the height is
        /// not 1024, the height is forced back to 1024. Example: at 1024x1792, moving the width to
        /// 1792 gives 1792x1024, and UpdateCost then shows 3,200 for "标准".
        /// </summary>
        private void UpdateWidth()
        {
            if (m_ImageWidth == 1792 && m_ImageHeight != 1024)
            {
                m_ImageHeight = 1024;
            }
            UpdateCost();
        }
        /// <summary>
        /// Mirror of UpdateWidth: a height of 1792 forces the width back to 1024 so the pair never
        /// becomes 1792x1792, and the cost is recomputed afterwards.
        /// </summary>
        private void UpdateHeight()
        {
            if (m_ImageHeight == 1792 && m_ImageWidth != 1024)
            {
                m_ImageWidth = 1024;
            }
            UpdateCost();
        }

        /// <summary>
        /// Handles a request from GenerateImagesSDXL. It hides the current card, overwrites the
        /// request's width and height from the selected size, and awaits the SDK call. It then
        /// hands the status to axios with a then callback, which fetches, downloads and displays
        /// the image, and a Catch callback, which posts a failure notice. Cancellations are turned
        /// into a timeout notice.
        /// </summary>
        public async Task CreateTextImage(StabilityAIStableDiffusionXLText2ImageQLJsonRequest requestJson)
        {
            // Clears the previous result first so the old card disappears while the new image is
            // generated.
            item = null;

            // Queues a re-render without awaiting it, so the method continues straight on to
            // building the request.
            InvokeAsync(StateHasChanged);

            // Looks up the selected size by name and splits its text. For example "1024x1024"
            // becomes ["1024","1024"]. First throws InvalidOperationException if no entry matches,
            // and int.Parse throws if a part is not a number.
            string[] selectSizeText = sizeSelect.Where(m => m.name == sizeSelectValue).ToList().First().text.Split("x");
            requestJson.Prompt.Width = int.Parse(selectSizeText[0]);
            requestJson.Prompt.Height = int.Parse(selectSizeText[1]);
            try
            {
                // The SDK call is awaited, so CreateTextImage does not complete until the
                // generation response has arrived.
                var res = await sdk.StabilityAIStableDiffusionXLText2ImageAsync(requestJson);
                // The response's status code goes to Belvoro.common.axios, with the then callback
                // defined next and the Catch callback further down.
                new Belvoro.common.axios(res.StatusCode)
                .then(async () => {
                    // Requests the origin image for the new message, using account fields from
                    // StoreUser and the catalog from StoreZalvetro. MessageId.Value throws
                    // InvalidOperationException if the result's MessageId is null.
                    var originImage = await sdk.GetOriginImageAsync(new GetAIAnyimageOriginImageJsonRequest
                    {
                        AccessToken = StoreUser.accessToken,
                        WorkspaceCode = StoreUser.workspaceCode,
                        UserCode = StoreUser.userCode,
                        NickName = StoreUser.nickName,
                        AdditionalContentDetection = Array.Empty<string>(),
                        CatalogId = StoreZalvetro.catalogId,
                        ClientId = null,
                        MessageId = res.Result.MessageId.Value
                    });
                    // Continues only when the origin image reports a content type; otherwise the
                    // callback ends with no notice and item stays null.
                    if (!string.IsNullOrEmpty(originImage.ContentType))
                    {
                        await downloadImage(originImage, res.Result.MessageId.Value);
                        // The public DCIM directory path on Android is read only to show in the
                        // success notice.
                        string path = Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDcim).Path;
                        NotificationService?.Notify(new NotificationMessage
                        {
                            Style = "word-wrap: break-word;overflow: hidden;",
                            Severity = NotificationSeverity.Info,
                            Summary = "下载成功",
                            Detail = "图片存储在" + path,
                            Duration = 10000
                        });
                        // The item lookup runs after showMyImageLibrary(0) has completed, so it
                        // reads StoreZalvetro.PictureList only after that call. First throws if no
                        // entry has the new MessageId.
                        await showMyImageLibrary(0);
                        item = StoreZalvetro.PictureList.Where(m => m.Response.MessageId == res.Result.MessageId).First();
                        // Re-renders so the card becomes visible before the scrollToBottom
                        // JavaScript function is called with the "layoutBody" argument; that
                        // function must exist on the page.
                        await InvokeAsync(StateHasChanged);
                        await JS.InvokeVoidAsync("scrollToBottom", "layoutBody");
                    }
                }).Catch(() => {
                    NotificationService?.Notify(new NotificationMessage
                    {
                        Severity = NotificationSeverity.Info,
                        Summary = "生成失败",
                        Detail = res?.StatusDescription ?? "请求失败",
                        Duration = 4000
                    });
            });
                        
            }
            catch (TaskCanceledException ex)
            {
                // Only cancellations whose token was not requested get the timeout notice; a
                // cancellation that was requested through the token ends without any message.
                if (!ex.CancellationToken.IsCancellationRequested)
                {
                    NotificationService?.Notify(new NotificationMessage
                    {
                        Severity = NotificationSeverity.Info,
                        Summary = "生成失败",
                        Detail = "超时，请重试",
                        Duration = 4000
                    });
                }

            }
            catch (HttpRequestException ex)
            {

            }
        }

        private async Task OnSubmitCreateImageClick(MouseEventArgs args)
        {
        
            string.IsNullOrEmpty(m_PromptText);
        }

        private void OnClick(string text)
        {
     
        }
    }
}
