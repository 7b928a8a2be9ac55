/*
 * Builds a page where a user loads a starting picture and sends it, with settings from a child
 * generation form, to a Stable Diffusion XL masking service, then shows the resulting picture
 * card. An upload arrives as a data URL. It is decoded, fitted onto a preferred canvas with
 * ImageSharp on a background task while a blocking busy dialog is shown, and stored again as a PNG
 * data URL. That string field is the shared state: the file input writes it, OnChange replaces it,
 * and MaskCreateImage strips its prefix into the request. After a successful call the library is
 * reloaded and the new entry is rendered on the right.
 */
using Com.Lanmevan.MobileQL.Entities.DataModels.AIAnychats;
using Com.Lanmevan.MobileQL.Entities.DataModels.AIAnyimages;
using Com.Lanmevan.MobileQL.Entities.Protocols.AIAnyimages;
using Com.Lanmevan.PosterBench.LibraryService;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using Radzen;
using Radzen.Blazor;
using Belvoro.Components.Pages.Components;
using Belvoro.store;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.Formats.Png;
using SixLabors.ImageSharp.Processing;
using System.Linq.Expressions;

namespace Belvoro.Components.Pages.Zalvetro
{
    /// <summary>
    /// The route is the same path the last two breadcrumbs point to, so both of them link back to
    /// this page.
    /// </summary>
    [Route("/Masking2Image")]
    public class Masking2Image : StoreRoot
    {
        /// <summary>
        /// Data URL of the starting picture. When it is null or empty, MaskCreateImage returns
        /// without sending anything, and a failed load or resize sets it back to null.
        /// </summary>
        private string m_InitialStageImageAsBase64;
        /// <summary>
        /// fileName and fileSize are bound two-way with the file input, so the chosen name and size
        /// stay shown across re-renders.
        /// </summary>
        private string fileName;
        long? fileSize;
        /// <summary>
        /// The result card currently shown. Null hides the right-hand stack; MaskCreateImage clears
        /// it before a request and sets it once the new entry is found.
        /// </summary>
        AIImageMessageQLJsonObject item;
        RadzenUpload upload;
        [Inject]
        public IJSRuntime JS { get; set; }

        [Inject]
        private DialogService DialogService { get; set; }

        [Inject]
        private NotificationService NotificationService { get; set; }

        [Inject]
        private NavigationManager nav { get; set; }
        private HttpClient Http { get; set; }

        /// <summary>
        /// Sequence numbers are fixed literals because Blazor's diffing needs them stable from one
        /// render to the next. A new frame needs its own unused literal, not a computed value.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Keeps each upload row's file name on one line and cuts long names with an ellipsis.
            builder.AddMarkupContent(0, "<style>\r\n    .rz-fileupload-row div:nth-child(2) {\r\n        white-space: nowrap; /* 让文本不换行 */\r\n        overflow: hidden; /* 隐藏超出部分的文本 */\r\n        text-overflow: ellipsis; /* 显示省略号 */\r\n    }\r\n</style>\r\n");
            // The outer vertical stack holds the breadcrumb header first and then the two-column
            // row.
            builder.OpenComponent<RadzenStack>(1);
            builder.AddComponentParameter(2, "Orientation", Orientation.Vertical);
            builder.AddComponentParameter(3, "class", "h-100 w-100");
            builder.AddAttribute(4, "ChildContent", (RenderFragment)(page =>
            {
                page.OpenElement(5, "div");
                page.AddAttribute(6, "style", "margin:0 10%");
                page.OpenComponent<RadzenBreadCrumb>(7);
                page.AddComponentParameter(8, "Class", "rz-mt-2");
                page.AddAttribute(9, "ChildContent", (RenderFragment)(crumbs =>
                {
                    crumbs.OpenComponent<RadzenBreadCrumbItem>(10);
                    crumbs.AddComponentParameter(11, "Path", "/");
                    crumbs.AddComponentParameter(12, "Text", "开始");
                    crumbs.CloseComponent();
                    crumbs.OpenComponent<RadzenBreadCrumbItem>(13);
                    crumbs.AddComponentParameter(14, "Path", "/Masking2Image");
                    crumbs.AddComponentParameter(15, "Text", "百图");
                    crumbs.CloseComponent();
                    crumbs.OpenComponent<RadzenBreadCrumbItem>(16);
                    crumbs.AddComponentParameter(17, "Path", "/Masking2Image");
                    crumbs.AddComponentParameter(18, "Text", "遮罩生成图像");
                    crumbs.CloseComponent();
                }));
                page.CloseComponent();
                page.OpenElement(19, "div");
                page.AddAttribute(20, "style", "font-size: clamp(2.75rem, 3.06vw, 3.375rem)");
                page.AddContent(21, "ANYIMAGE - ");
                // The time is read on every render, so it changes only when the component
                // re-renders, not on a timer.
                page.AddContent(22, DateTime.Now.ToString("MM月dd日HH:mm"));
                page.CloseElement();
                page.CloseElement();

                page.OpenComponent<RadzenRow>(23);
                page.AddComponentParameter(24, "AlignItems", AlignItems.Start);
                page.AddComponentParameter(25, "Gap", "4px");
                page.AddComponentParameter(26, "JustifyContent", JustifyContent.Start);
                page.AddComponentParameter(27, "RowGap", "4px");
                page.AddAttribute(28, "ChildContent", (RenderFragment)(row =>
                {
                    row.OpenComponent<RadzenColumn>(29);
                    // The two columns split the 12-unit grid at each breakpoint: each is full
                    // width on XS, then 6+6, 5+7, 4+8, 3+9 and 2+10, so the result column widens
                    // as the screen grows.
                    row.AddComponentParameter(30, "SizeXS", (int?)12);
                    row.AddComponentParameter(31, "SizeSM", (int?)6);
                    row.AddComponentParameter(32, "SizeMD", (int?)5);
                    row.AddComponentParameter(33, "SizeLG", (int?)4);
                    row.AddComponentParameter(34, "SizeXL", (int?)3);
                    row.AddComponentParameter(35, "SizeXX", (int?)2);
                    row.AddAttribute(36, "ChildContent", (RenderFragment)(column =>
                    {
                        column.OpenComponent<RadzenTabs>(37);
                        column.AddComponentParameter(38, "TabPosition", TabPosition.Top);
                        // Client render mode keeps every tab's content in the page and switches
                        // tabs in the browser, so the form keeps its inputs when the tab changes.
                        column.AddComponentParameter(39, "RenderMode", TabRenderMode.Client);
                        column.AddAttribute(40, "Tabs", (RenderFragment)(tabs =>
                        {
                            tabs.OpenComponent<RadzenTabsItem>(41);
                            tabs.AddComponentParameter(42, "Text", "SDXL 1.0");
                            tabs.AddAttribute(43, "ChildContent", (RenderFragment)(tab =>
                            {
                                tab.OpenComponent<GenerateImagesSDXL>(44);
                                // The child form builds the request and hands it back through this
                                // callback. The page only adds the picture bytes before sending
                                // it.
                                tab.AddComponentParameter(45, "MaskCreateImage", EventCallback.Factory.Create<StabilityAIStableDiffusionXLMasking2ImageQLJsonRequest>(this, MaskCreateImage));
                                tab.AddComponentParameter(46, "createComponentsIndex", 2);
                                tab.AddAttribute(47, "ChildContent", (RenderFragment)(settings =>
                                {
                                    settings.OpenComponent<RadzenPanel>(48);
                                    settings.AddComponentParameter(49, "AllowCollapse", true);
                                    settings.AddComponentParameter(50, "Class", "w-100 mb-3 background-color-catskill-white-50");
                                    settings.AddAttribute(51, "HeaderTemplate", (RenderFragment)(header =>
                                    {
                                        header.OpenComponent<RadzenText>(52);
                                        header.AddComponentParameter(53, "TextStyle", TextStyle.H6);
                                        header.AddComponentParameter(54, "Class", "rz-display-flex rz-align-items-center rz-m-0");
                                        header.AddAttribute(55, "ChildContent", (RenderFragment)(title =>
                                        {
                                            title.OpenComponent<RadzenIcon>(56);
                                            title.AddComponentParameter(57, "Icon", "account_box");
                                            title.AddComponentParameter(58, "class", "rz-mr-1");
                                            title.CloseComponent();
                                            title.AddMarkupContent(59, "<b>初始图像</b>");
                                        }));
                                        header.CloseComponent();
                                    }));
                                    settings.AddAttribute(60, "ChildContent", (RenderFragment)(panel =>
                                    {
                                        panel.OpenComponent<RadzenStack>(61);
                                        panel.AddComponentParameter(62, "Orientation", Orientation.Vertical);
                                        panel.AddComponentParameter(63, "Gap", "4");
                                        panel.AddAttribute(64, "ChildContent", (RenderFragment)(input =>
                                        {
                                            input.AddMarkupContent(65, "<div>输入图像的尺寸必须是 1024x1024、1152x896、1216x832、1344x768、1536x640、640x1536、768x1344、832x1216 或 896x1152 之一，不符合以上格式的图像，将自动缩放和剪切至最接近的尺寸。</div>\r\n");
                                            input.OpenComponent<RadzenFileInput<string>>(66);
                                            input.AddComponentParameter(67, "ChooseText", "选择");
                                            input.AddComponentParameter(68, "Name", "初始图像");
                                            input.AddComponentParameter(69, "Placeholder", "初始图像");
                                            input.AddComponentParameter(70, "class", "w-100");
                                            input.AddComponentParameter(71, "Change", EventCallback.Factory.Create<string>(this, args => OnChange(args, "FileInput")));
                                            input.AddComponentParameter(72, "Error", EventCallback.Factory.Create<UploadErrorEventArgs>(this, args => OnError(args, "FileInput")));
                                            input.AddComponentParameter(73, "InputAttributes", new Dictionary<string, object> { { "aria-label", "select file" } });
                                            // Value, ValueChanged and ValueExpression form a
                                            // two-way bind. The field follows the input, and the
                                            // input shows whatever the field holds, including the
                                            // reworked PNG after the next render.
                                            input.AddComponentParameter(74, "Value", m_InitialStageImageAsBase64);
                                            input.AddComponentParameter(75, "ValueChanged", EventCallback.Factory.Create<string>(this, value => m_InitialStageImageAsBase64 = value));
                                            input.AddComponentParameter(76, "ValueExpression", (Expression<Func<string>>)(() => m_InitialStageImageAsBase64));
                                            input.AddComponentParameter(77, "FileName", fileName);
                                            input.AddComponentParameter(78, "FileNameChanged", EventCallback.Factory.Create<string>(this, value => fileName = value));
                                            input.AddComponentParameter(79, "FileSize", fileSize);
                                            input.AddComponentParameter(80, "FileSizeChanged", EventCallback.Factory.Create<long?>(this, value => fileSize = value));
                                            input.CloseComponent();
                                        }));
                                        panel.CloseComponent();
                                    }));
                                    settings.CloseComponent();
                                }));
                                tab.CloseComponent();
                            }));
                            tabs.CloseComponent();
                        }));
                        column.CloseComponent();
                    }));
                    row.CloseComponent();

                    row.OpenComponent<RadzenColumn>(81);
                    row.AddComponentParameter(82, "SizeXS", (int?)12);
                    row.AddComponentParameter(83, "SizeSM", (int?)6);
                    row.AddComponentParameter(84, "SizeMD", (int?)7);
                    row.AddComponentParameter(85, "SizeLG", (int?)8);
                    row.AddComponentParameter(86, "SizeXL", (int?)9);
                    row.AddComponentParameter(87, "SizeXX", (int?)10);
                    row.AddAttribute(88, "ChildContent", (RenderFragment)(column =>
                    {
                        column.OpenComponent<RadzenStack>(89);
                        // Visible is tied to item, so clearing item in itemChanged or
                        // MaskCreateImage removes the card on the next render.
                        column.AddComponentParameter(90, "Visible", item != null);
                        column.AddAttribute(91, "ChildContent", (RenderFragment)(result =>
                        {
                            result.OpenComponent<AnyimageCardComponent>(92);
                            result.AddComponentParameter(93, "item", item);
                            // The card calls back through this when it wants to be dismissed.
                            result.AddComponentParameter(94, "itemChanged", EventCallback.Factory.Create(this, new Action(itemChanged)));
                            result.CloseComponent();
                        }));
                        column.CloseComponent();
                    }));
                    row.CloseComponent();
                }));
                page.CloseComponent();
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// Runs through an EventCallback that targets this component, so Blazor re-renders it
        /// afterwards and the card disappears.
        /// </summary>
        public void itemChanged()
        {
            item = null;
        }

        /// <summary>
        /// Handler for the file input's Change event. A null value ends it before anything is
        /// decoded or opened.
        /// </summary>
        private async void OnChange(string value, string name)
        {
            if (value is null)
            {
                return;
            }
            // Expects a data URL of the form "prefix,base64". values[1] holds the upload's bytes.
            var values = value.Split(",");
            byte[] imageBuffer = Convert.FromBase64String(values[1]);
            try
            {
                // An empty payload decodes to a zero-length array and stops here, before the busy
                // dialog opens.
                if (imageBuffer?.Length == 0)
                {
                    return;
                }
            }
            catch (Exception)
            {
            }

            // Both sizes start empty and are filled inside the background task from the loaded
            // picture's dimensions.
            System.Drawing.Size scaleSize = System.Drawing.Size.Empty;
            System.Drawing.Size newSize = System.Drawing.Size.Empty;
            // This task is not awaited. BusyDialog opens a dialog that does not return until
            // Close is called, so every path inside the task, success or failure, has to call
            // DialogService.Close or the page stays blocked. The dialog opens before the task
            // starts, so a quick resize cannot close it before it is shown.
            var busyDialog = this.BusyDialog();
            Task.Run(async () =>
            {
                try
                {
                    // Load detects the format from the bytes. A picture it cannot read throws into
                    // the outer catch, not the inner one.
                    using var img = Image.Load(imageBuffer);
                    try
                    {

                        var size = new System.Drawing.Size(img.Width, img.Height);
                        // newSize is the target canvas used by the resize below.
                        scaleSize = size.GetPreferredScaleSize();
                        newSize = size.GetPreferredSize();
                        // BoxPad never crops and never enlarges. A smaller picture is centred on
                        // opaque white, and a larger one is shrunk with its aspect ratio kept and
                        // then padded. The output is always exactly newSize. For example,
                        // 1000x800 into 1152x896 gets 76px of white on the left and right and 48px
                        // on the top and bottom.
                        img.Mutate(x => x
                                    .Resize(new ResizeOptions()
                                    {
                                        Mode = ResizeMode.BoxPad,
                                        PadColor = Color.FromRgba(255, 255, 255, 255),
                                        Size = new SixLabors.ImageSharp.Size(newSize.Width, newSize.Height),
                                        Position = AnchorPositionMode.Center
                                    })
                            );
                        using MemoryStream result = new MemoryStream();
                        // Writes 8-bit RGBA at the highest compression and leaves out optional
                        // chunks and metadata, so data carried in the upload's metadata does not
                        // reach the request.
                        PngEncoder pngEncoder = new()
                        {
                            ColorType = PngColorType.RgbWithAlpha,
                            ChunkFilter = PngChunkFilter.ExcludeAll,
                            BitDepth = PngBitDepth.Bit8,
                            CompressionLevel = PngCompressionLevel.BestCompression,
                            TextCompressionThreshold = 0,
                            IgnoreMetadata = true,
                        };
                        // Awaited inside the task, so the field is replaced only after the whole
                        // PNG is in the stream.
                        await img.SaveAsPngAsync(result, pngEncoder);
                        imageBuffer = result.ToArray();
                        // A PNG prefix goes in front of the new PNG bytes. This replaces the value
                        // ValueChanged stored from the raw upload.
                        this.m_InitialStageImageAsBase64 = $"data:image/png;base64,{Convert.ToBase64String(imageBuffer)}";
                        // Closing the dialog completes the busyDialog task awaited at the end of
                        // OnChange, which lets the handler finish.
                        DialogService.Close(null);
                    }catch (Exception ex)
                    {
                        this.m_InitialStageImageAsBase64 = null;
                        // Duration is in milliseconds, so the notice stays for four seconds.
                        NotificationService?.Notify(new NotificationMessage { Severity = NotificationSeverity.Info, Summary = "图片无法读取", Detail = ex.Message, Duration = 4000 });
                        DialogService.Close(null);
                    }

                }
                catch (Exception ex)
                {
                    // This outer catch handles a failed load. Like the inner path, it clears the
                    // field, notifies and closes the dialog so the page is released.
                    this.m_InitialStageImageAsBase64 = null;
                    NotificationService?.Notify(new NotificationMessage { Severity = NotificationSeverity.Info, Summary = "图片无法读取", Detail = ex.Message, Duration = 4000 });
                    DialogService.Close(null);
                }
            });
            // The handler completes only once the dialog has been closed from inside the task.
            await busyDialog;
        }
        /// <summary>
        /// Opens a modal with the loading component and a resizing notice. The task returned by
        /// OpenAsync completes only when DialogService.Close is called. Esc closing is turned off
        /// and the title bar is hidden, so Close from the resize task is the way the dialog ends.
        /// </summary>
        private async Task BusyDialog()
        {
            await DialogService.OpenAsync(
                "",
                ds => builder =>
                {
                    builder.OpenComponent<RadzenStack>(0);
                    builder.AddComponentParameter(1, "AlignItems", AlignItems.Center);
                    builder.AddComponentParameter(2, "Gap", "2rem");
                    builder.AddAttribute(3, "ChildContent", (RenderFragment)(content =>
                    {
                        content.OpenComponent<MyLoading>(4);
                        content.AddComponentParameter(5, "visivle", true);
                        content.AddComponentParameter(6, "defaultBG", "n");
                        content.CloseComponent();
                        content.OpenComponent<RadzenText>(7);
                        content.AddComponentParameter(8, "TextStyle", TextStyle.H6);
                        content.AddAttribute(9, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(10, "调整图片尺寸中...")));
                        content.CloseComponent();
                    }));
                    builder.CloseComponent();
                }
            , new DialogOptions { ShowTitle = false, Style = "min-height:auto;min-width:auto;width:auto", CloseDialogOnEsc = false }
                );
        }
        private void OnError(UploadErrorEventArgs args, string name)
        {
        }
        /// <summary>
        /// Called by the child form with its prepared request. It returns without contacting the
        /// service when no picture is loaded.
        /// </summary>
        public async Task MaskCreateImage(StabilityAIStableDiffusionXLMasking2ImageQLJsonRequest requestJson)
        {

            if (String.IsNullOrEmpty(this.m_InitialStageImageAsBase64))
            {
                return;
            }

            // Clearing item and re-rendering hides the previous result while the new one is being
            // generated.
            item = null;
            InvokeAsync(StateHasChanged);

            // Everything after the first comma is the base64 payload, so
            // "data:image/png;base64,abc" gives "abc". With no comma, IndexOf returns -1, the
            // start becomes 0, and the whole string is taken.
            var base64Data = this.m_InitialStageImageAsBase64.Substring(this.m_InitialStageImageAsBase64.IndexOf(",") + 1);
            // The request carries raw bytes, not the data URL.
            requestJson.Prompt.InitImage = Convert.FromBase64String(base64Data);
            try
            {

                var res = await sdk.StabilityAIStableDiffusionXLMasking2ImageAsync(requestJson);
                // The status code decides which callback runs. The then callback reloads the
                // library and shows the result; the Catch callback shows a failure notice.
                new common.axios(res.StatusCode).then(() =>
                {

                    RefreshAIImageUI();

                    // A local async void function lets the synchronous then callback start the
                    // refresh without awaiting it.
                    async void RefreshAIImageUI()
                    {
                        // The library is reloaded first, so StoreZalvetro.PictureList holds the entry
                        // whose Response.MessageId matches the one just returned.
                        await showMyImageLibrary(0);
                        item = StoreZalvetro.PictureList.Where(m => m.Response.MessageId == res.Result.MessageId).First();
                        await InvokeAsync(StateHasChanged);
                        // Calls the page script function scrollToBottom with "layoutBody", so the
                        // new card scrolls into view.
                        await JS.InvokeVoidAsync("scrollToBottom", "layoutBody");
                    }
                }).Catch(() =>
                {
                    // Uses the service's status description when it exists, otherwise a fixed
                    // request-failed text.
                    NotificationService?.Notify(new NotificationMessage()
                    {
                        Severity = NotificationSeverity.Info,
                        Summary = "生成失败",
                        Detail = res?.StatusDescription ?? "请求失败",
                        Duration = 4000
                    });
                });
            }
            catch (TaskCanceledException timeout)
            {
                // A cancellation whose token was never requested is treated as a timeout and
                // reported. A requested cancellation ends quietly.
                if (!timeout.CancellationToken.IsCancellationRequested)
                {
                    NotificationService?.Notify(new NotificationMessage()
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
    }
}
