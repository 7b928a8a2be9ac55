/*
 * Renders a Razor page at /ImageCutout containing a breadcrumb trail, a heading stamped with the
 * render time, and one tab holding a single-file image upload control and a button. The upload's
 * Change and Progress events go to OnChange and OnProgress, each with the fixed label "Manual
 * Upload", and the button calls OnClick with its own fixed label. The upload component instance is
 * kept in the upload field by reference capture, so code can reach it only after the first render
 * has finished.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Json;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using Radzen;
using Radzen.Blazor;

namespace Belvoro.Components.Pages.Zalvetro;

/// <summary>
/// Route attribute registers this component with the router; the second and third breadcrumb items
/// link back to this same path.
/// </summary>
[Route("/ImageCutout")]
public class ImageCutout : ComponentBase
{
    private string message;
    /// <summary>
    /// Filled by the reference capture inside BuildRenderTree once the RadzenUpload exists, so it
    /// is still null before the first render completes.
    /// </summary>
    private RadzenUpload upload;

    /// <summary>
    /// Each frame's sequence number must stay fixed for its call site so Blazor's diffing can match
    /// frames between renders, and every Open call must be closed in nested order; give new frames
    /// new unique numbers rather than renumbering existing ones.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<RadzenStack>(0);
        __builder.AddComponentParameter(1, "Orientation", global::Radzen.Orientation.Vertical);
        __builder.AddComponentParameter(2, "class", "h-100 w-100");
        // The ChildContent and Tabs fragments are lambdas that receive a nested builder and run
        // when Radzen renders its child content.
        __builder.AddAttribute(3, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
            __builder2.OpenElement(4, "div");
            __builder2.AddAttribute(5, "style", "margin:0 10%");
            __builder2.OpenComponent<RadzenBreadCrumb>(6);
            __builder2.AddComponentParameter(7, "Class", "rz-mt-2");
            __builder2.AddAttribute(8, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                __builder3.OpenComponent<RadzenBreadCrumbItem>(9);
                __builder3.AddComponentParameter(10, "Path", "/");
                __builder3.AddComponentParameter(11, "Text", "开始");
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(12, "\r\n            ");
                __builder3.OpenComponent<RadzenBreadCrumbItem>(13);
                __builder3.AddComponentParameter(14, "Path", "/ImageCutout");
                __builder3.AddComponentParameter(15, "Text", "百图");
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(16, "\r\n            ");
                __builder3.OpenComponent<RadzenBreadCrumbItem>(17);
                __builder3.AddComponentParameter(18, "Path", "/ImageCutout");
                __builder3.AddComponentParameter(19, "Text", "剪切图像");
                __builder3.CloseComponent();
            }
            ));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(20, "\r\n        ");
            __builder2.OpenElement(21, "div");
            __builder2.AddAttribute(22, "style", "font-size: clamp(2.75rem, 3.06vw, 3.375rem)");
            __builder2.AddContent(23, "ANYIMAGE - ");
            // Evaluated on every render, so the heading shows local time at the last re-render
            // rather than a live clock, formatted as two-digit month and day plus 24-hour hours
            // and minutes.
            __builder2.AddContent(24, DateTime.Now.ToString("MM月dd日HH:mm"));
            __builder2.CloseElement();
            __builder2.CloseElement();
            __builder2.AddMarkupContent(25, "\r\n    ");
            __builder2.OpenComponent<RadzenTabs>(26);
            __builder2.AddComponentParameter(27, "TabPosition", global::Radzen.TabPosition.Top);
            // Client render mode renders every tab's content up front and switches tabs in the
            // browser without a server round trip.
            __builder2.AddComponentParameter(28, "RenderMode", global::Radzen.TabRenderMode.Client);
            __builder2.AddComponentParameter(29, "class", "col-xl-5 ");
            __builder2.AddAttribute(30, "Tabs", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                __builder3.OpenComponent<RadzenTabsItem>(31);
                __builder3.AddComponentParameter(32, "Text", "AZUREAI");
                __builder3.AddAttribute(33, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                    __builder4.OpenComponent<RadzenStack>(34);
                    __builder4.AddComponentParameter(35, "Orientation", global::Radzen.Orientation.Vertical);
                    __builder4.AddComponentParameter(36, "Gap", "4");
                    __builder4.AddAttribute(37, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
                        __builder5.AddMarkupContent(38, "<div>初始图像</div>\r\n                    ");
                        __builder5.OpenComponent<RadzenUpload>(39);
                        __builder5.AddComponentParameter(40, "ChooseText", "选择");
                        __builder5.AddComponentParameter(41, "Name", "初始图像");
                        __builder5.AddComponentParameter(42, "ParameterName", "初始图像");
                        // With Auto off, choosing a file does not post it, so the upload has to be
                        // started explicitly, which the captured reference makes possible.
                        __builder5.AddComponentParameter(43, "Auto", false);
                        __builder5.AddComponentParameter(44, "Multiple", false);
                        __builder5.AddComponentParameter(45, "Accept", "image/*");
                        // Relative URL, resolved against the app's base URI; the file is sent in a
                        // form field named by ParameterName.
                        __builder5.AddComponentParameter(46, "Url", "upload/multiple");
                        // EventCallback is created with this component as receiver, so Blazor
                        // re-renders the page after the handler runs.
                        __builder5.AddComponentParameter(47, "Change", EventCallback.Factory.Create<UploadChangeEventArgs>(this, args => { OnChange(args, "Manual Upload"); }));
                        __builder5.AddComponentParameter(48, "InputAttributes", (IReadOnlyDictionary<string, object>)new Dictionary<string, object>{{"aria-label", "select file"}});
                        __builder5.AddComponentParameter(49, "Progress", EventCallback.Factory.Create<UploadProgressArgs>(this, args => { OnProgress(args, "Manual Upload"); }));
                        __builder5.AddComponentParameter(50, "class", "w-100");
                        // Runs after the component is rendered and replaces the field on each
                        // render that produces a new instance.
                        __builder5.AddComponentReferenceCapture(51, __value => {upload = (global::Radzen.Blazor.RadzenUpload)__value;});
                        __builder5.CloseComponent();
                        __builder5.AddMarkupContent(52, "\r\n                    ");
                        __builder5.AddMarkupContent(53, "<div class=\"text-end\">-40 燃贴字豆 / 每图片</div>\r\n                    ");
                        __builder5.OpenComponent<RadzenButton>(54);
                        __builder5.AddComponentParameter(55, "Variant", global::Radzen.Variant.Filled);
                        // The mouse arguments are discarded; only the fixed label reaches OnClick.
                        __builder5.AddComponentParameter(56, "Click", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, args => { OnClick("标准"); }));
                        __builder5.AddComponentParameter(57, "Text", "生成");
                        __builder5.AddComponentParameter(58, "ButtonStyle", global::Radzen.ButtonStyle.Secondary);
                        __builder5.CloseComponent();
                    }
                    ));
                    __builder4.CloseComponent();
                }
                ));
                __builder3.CloseComponent();
            }
            ));
            __builder2.CloseComponent();
        }
        ));
        __builder.CloseComponent();
    }

    [Inject]
    public IJSRuntime JS { get; set; }

    private HttpClient Http { get; set; }

    /// <summary>
    /// Raised when the file selection changes; args.Files holds the files currently chosen, and
    /// with Multiple off that is at most one.
    /// </summary>
    private void OnChange(UploadChangeEventArgs args, string name)
    {
        foreach (var file in args.Files)
        {
        }
    }

    private void OnClick(string name)
    {
    }

    /// <summary>
    /// Raised repeatedly while the file is posted, with Progress as a percentage of bytes sent.
    /// </summary>
    private void OnProgress(UploadProgressArgs args, string name)
    {
        // A value of exactly 100 picks out the completion callback among the progress reports.
        if (args.Progress == 100)
        {
            foreach (var file in args.Files)
            {
            }
        }
    }

    /// <summary>
    /// Provided by dependency injection and available for navigation from this page.
    /// </summary>
    [Inject] private NavigationManager nav { get; set; }
}
