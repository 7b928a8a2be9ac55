/*
 * Builds and drives a Blazor page that turns an uploaded picture into a new image through a Stable
 * Diffusion XL image-to-image request. The render tree has two columns: a left column holding the
 * generation form with an initial-image upload and a strength slider, and a right column showing a
 * result card once one exists. When a file is picked, OnChange decodes it and shows a busy dialog
 * while a background task pads and resizes the image to a preferred SDXL size, then stores it as a
 * PNG data URL. ImageCreateImage later turns that data URL back into bytes, sends the request,
 * fetches the original image, and picks the matching entry from the shared picture list to show as
 * the card.
 */
using Android.OS;
using Com.Lanmevan.GraphQL.Entities;
using Com.Lanmevan.MobileQL.Entities.DataModels.AIAnyimages;
using Com.Lanmevan.MobileQL.Entities.Protocols.AIAnychats;
using Com.Lanmevan.MobileQL.Entities.Protocols.AIAnyimages;
using Com.Lanmevan.PosterBench.LibraryService;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using Belvoro.common;
using Belvoro.Components.Pages.Components;
using Belvoro.store;
using Radzen;
using Radzen.Blazor;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.Formats;
using SixLabors.ImageSharp.Formats.Png;
using SixLabors.ImageSharp.Processing;
using System.Drawing;
using System.Linq.Expressions;
using System.Net.Http;
using Size = System.Drawing.Size;

namespace Belvoro.Components.Pages.Zalvetro
{
    /// <summary>
    /// The page is served at /Image2Image, which is also the path both trailing breadcrumb items
    /// link to.
    /// </summary>
    [Route("/Image2Image")]
    public class Image2Image : StoreRoot
    {
        /// <summary>
        /// Holds the prepared initial image as a data URL ("data:image/png;base64,..."). While it
        /// is null or empty, ImageCreateImage returns without sending anything.
        /// </summary>
        private string m_InitialStageImageAsBase64;
        /// <summary>
        /// Two-way bound to the file input's FileName, so the input keeps showing the chosen name
        /// across re-renders.
        /// </summary>
        private string fileName;
        /// <summary>
        /// Two-way bound to the file input's FileSize, in the same way as fileName.
        /// </summary>
        private long? fileSize;
        /// <summary>
        /// The result shown in the right column; the card's stack is visible only while this is
        /// non-null.
        /// </summary>
        private AIImageMessageQLJsonObject item;

        /// <summary>
        /// Used only to call the page's scrollToBottom script after a result is shown.
        /// </summary>
        [Inject]
        public IJSRuntime JS { get; set; }

        private HttpClient Http { get; set; }

        /// <summary>
        /// Opens and closes the busy dialog shown while an upload is being resized.
        /// </summary>
        [Inject]
        private DialogService DialogService { get; set; }

        /// <summary>
        /// Every use goes through ?., so a missing service drops the message rather than throwing.
        /// </summary>
        [Inject]
        private NotificationService NotificationService { get; set; }

        [Inject]
        private NavigationManager nav { get; set; }

        /// <summary>
        /// Strength as a whole percent from 0 to 100, bound to the slider; ImageCreateImage divides
        /// it by 100, so the default 35 is sent as 0.35f.
        /// </summary>
        private int ImageStrength = 35;

        /// <summary>
        /// Sequence numbers in this tree are fixed literals per call site, as Blazor's diffing
        /// expects; renumbering them changes how renders are matched, not what is shown.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The injected style keeps each upload row's file name on one line and cuts long names
            // off with an ellipsis.
            builder.AddMarkupContent(0, "<style>\r\n    .rz-fileupload-row div:nth-child(2) {\r\n        white-space: nowrap; /* 让文本不换行 */\r\n        overflow: hidden; /* 隐藏超出部分的文本 */\r\n        text-overflow: ellipsis; /* 显示省略号 */\r\n    }\r\n</style>\r\n");
            builder.OpenComponent<RadzenStack>(1);
            builder.AddAttribute(2, "Orientation", Orientation.Vertical);
            builder.AddAttribute(3, "class", "h-100 w-100");
            builder.AddAttribute(4, "ChildContent", (RenderFragment)(page =>
            {
                page.OpenElement(5, "div");
                page.AddAttribute(6, "style", "margin:0 10%");
                page.OpenComponent<RadzenBreadCrumb>(7);
                page.AddAttribute(8, "Class", "rz-mt-2");
                page.AddAttribute(9, "ChildContent", (RenderFragment)(crumbs =>
                {
                    crumbs.OpenComponent<RadzenBreadCrumbItem>(10);
                    crumbs.AddAttribute(11, "Path", "/");
                    crumbs.AddAttribute(12, "Text", "开始");
                    crumbs.CloseComponent();
                    crumbs.OpenComponent<RadzenBreadCrumbItem>(13);
                    crumbs.AddAttribute(14, "Path", "/Image2Image");
                    crumbs.AddAttribute(15, "Text", "百图");
                    crumbs.CloseComponent();
                    crumbs.OpenComponent<RadzenBreadCrumbItem>(16);
                    crumbs.AddAttribute(17, "Path", "/Image2Image");
                    crumbs.AddAttribute(18, "Text", "图像生成图像");
                    crumbs.CloseComponent();
                }));
                page.CloseComponent();
                page.OpenElement(19, "div");
                page.AddAttribute(20, "style", "font-size: clamp(2.75rem, 3.06vw, 3.375rem)");
                page.AddContent(21, "ANYIMAGE - ");
                // The header time is read again on every render, so it shows the month, day, hour
                // and minute of the latest render, not of page load.
                page.AddContent(22, DateTime.Now.ToString("MM月dd日HH:mm"));
                page.CloseElement();
                page.CloseElement();

                page.OpenComponent<RadzenRow>(23);
                page.AddAttribute(24, "AlignItems", AlignItems.Start);
                page.AddAttribute(25, "Gap", "4px");
                page.AddAttribute(26, "JustifyContent", JustifyContent.Start);
                page.AddAttribute(27, "RowGap", "4px");
                page.AddAttribute(28, "ChildContent", (RenderFragment)(row =>
                {
                    row.OpenComponent<RadzenColumn>(29);
                    // At every breakpoint the two columns sum to 12 (12+12 on XS, 6+6 on SM, 5+7
                    // on MD, 4+8 on LG, 3+9 on XL, 2+10 on XX), so on XS each column takes the
                    // full row and they stack.
                    row.AddAttribute(30, "SizeXS", (int?)12);
                    row.AddAttribute(31, "SizeSM", (int?)6);
                    row.AddAttribute(32, "SizeMD", (int?)5);
                    row.AddAttribute(33, "SizeLG", (int?)4);
                    row.AddAttribute(34, "SizeXL", (int?)3);
                    row.AddAttribute(35, "SizeXX", (int?)2);
                    row.AddAttribute(36, "ChildContent", (RenderFragment)(column =>
                    {
                        column.OpenComponent<RadzenTabs>(37);
                        column.AddAttribute(38, "TabPosition", TabPosition.Top);
                        column.AddAttribute(39, "RenderMode", TabRenderMode.Client);
                        column.AddAttribute(40, "Tabs", (RenderFragment)(tabs =>
                        {
                            tabs.OpenComponent<RadzenTabsItem>(41);
                            tabs.AddAttribute(42, "Text", "SDXL 1.0");
                            tabs.AddAttribute(43, "ChildContent", (RenderFragment)(tab =>
                            {
                                tab.OpenComponent<GenerateImagesSDXL>(44);
                                // The generation form builds the request and hands it back here;
                                // ImageCreateImage then fills in the image bytes and the strength.
                                tab.AddAttribute(45, "ImageCreateImage", EventCallback.Factory.Create<StabilityAIStableDiffusionXLImage2ImageQLJsonRequest>(this, ImageCreateImage));
                                tab.AddAttribute(46, "createComponentsIndex", 1);
                                tab.AddAttribute(47, "ChildContent", (RenderFragment)(panels =>
                                {
                                    // Both panels write to the same builder in this order, so the
                                    // upload panel appears above the strength panel inside the
                                    // form.
                                    RenderInitialImagePanel(panels);
                                    RenderImageStrengthPanel(panels);
                                }));
                                tab.CloseComponent();
                            }));
                            tabs.CloseComponent();
                        }));
                        column.CloseComponent();
                    }));
                    row.CloseComponent();

                    row.OpenComponent<RadzenColumn>(48);
                    row.AddAttribute(49, "SizeXS", (int?)12);
                    row.AddAttribute(50, "SizeSM", (int?)6);
                    row.AddAttribute(51, "SizeMD", (int?)7);
                    row.AddAttribute(52, "SizeLG", (int?)8);
                    row.AddAttribute(53, "SizeXL", (int?)9);
                    row.AddAttribute(54, "SizeXX", (int?)10);
                    row.AddAttribute(55, "ChildContent", (RenderFragment)(column =>
                    {
                        column.OpenComponent<RadzenStack>(56);
                        // Visibility follows item, which ImageCreateImage clears before each
                        // request and itemChanged clears when the card reports a change.
                        column.AddAttribute(57, "Visible", item != null);
                        column.AddAttribute(58, "ChildContent", (RenderFragment)(result =>
                        {
                            result.OpenComponent<AnyimageCardComponent>(59);
                            result.AddAttribute(60, "item", item);
                            result.AddAttribute(61, "itemChanged", EventCallback.Factory.Create(this, itemChanged));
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
        /// Shared header for both collapsible panels: an icon followed by the title in bold.
        /// </summary>
        private void RenderPanelHeader(RenderTreeBuilder builder, string title)
        {
            builder.OpenComponent<RadzenText>(0);
            builder.AddAttribute(1, "TextStyle", TextStyle.H6);
            builder.AddAttribute(2, "Class", "rz-display-flex rz-align-items-center rz-m-0");
            builder.AddAttribute(3, "ChildContent", (RenderFragment)(header =>
            {
                header.OpenComponent<RadzenIcon>(4);
                header.AddAttribute(5, "Icon", "account_box");
                header.AddAttribute(6, "class", "rz-mr-1");
                header.CloseComponent();
                header.OpenElement(7, "b");
                header.AddContent(8, title);
                header.CloseElement();
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// The file input binds its value as a string, so the field receives the upload as a data
        /// URL that OnChange later replaces with a resized PNG.
        /// </summary>
        private void RenderInitialImagePanel(RenderTreeBuilder builder)
        {
            builder.OpenComponent<RadzenPanel>(0);
            builder.AddAttribute(1, "AllowCollapse", true);
            builder.AddAttribute(2, "Class", "w-100 mb-3 background-color-catskill-white-50");
            builder.AddAttribute(3, "HeaderTemplate", (RenderFragment)(header => RenderPanelHeader(header, "初始图像")));
            builder.AddAttribute(4, "ChildContent", (RenderFragment)(content =>
            {
                content.OpenComponent<RadzenStack>(5);
                content.AddAttribute(6, "Orientation", Orientation.Vertical);
                content.AddAttribute(7, "Gap", "4");
                content.AddAttribute(8, "ChildContent", (RenderFragment)(stack =>
                {
                    stack.AddMarkupContent(9, "<div>输入图像的尺寸必须是 1024x1024、1152x896、1216x832、1344x768、1536x640、640x1536、768x1344、832x1216 或 896x1152 之一，不符合以上格式的图像，将自动缩放和剪切至最接近的尺寸。</div>");
                    stack.OpenComponent<RadzenFileInput<string>>(10);
                    stack.AddAttribute(11, "ChooseText", "选择");
                    stack.AddAttribute(12, "Name", "初始图像");
                    stack.AddAttribute(13, "Placeholder", "初始图像");
                    stack.AddAttribute(14, "class", "w-100");
                    // OnChange is also called with the input's current value, and it returns at
                    // once when that value is null.
                    stack.AddAttribute(15, "Change", EventCallback.Factory.Create<string>(this, args => OnChange(args, "FileInput")));
                    stack.AddAttribute(16, "Error", EventCallback.Factory.Create<UploadErrorEventArgs>(this, args => OnError(args, "FileInput")));
                    stack.AddAttribute(17, "InputAttributes", new Dictionary<string, object> { { "aria-label", "select file" } });
                    stack.AddAttribute(18, "Value", m_InitialStageImageAsBase64);
                    stack.AddAttribute(19, "ValueChanged", EventCallback.Factory.Create<string>(this, value => m_InitialStageImageAsBase64 = value));
                    stack.AddAttribute(20, "ValueExpression", (Expression<Func<string>>)(() => m_InitialStageImageAsBase64));
                    stack.AddAttribute(21, "FileName", fileName);
                    stack.AddAttribute(22, "FileNameChanged", EventCallback.Factory.Create<string>(this, value => fileName = value));
                    stack.AddAttribute(23, "FileSize", fileSize);
                    stack.AddAttribute(24, "FileSizeChanged", EventCallback.Factory.Create<long?>(this, value => fileSize = value));
                    stack.CloseComponent();
                }));
                content.CloseComponent();
            }));
            builder.CloseComponent();
        }

        private void RenderImageStrengthPanel(RenderTreeBuilder builder)
        {
            builder.OpenComponent<RadzenPanel>(0);
            builder.AddAttribute(1, "AllowCollapse", true);
            builder.AddAttribute(2, "Class", "w-100 mb-3 background-color-catskill-white-50");
            builder.AddAttribute(3, "HeaderTemplate", (RenderFragment)(header => RenderPanelHeader(header, "图像强度")));
            builder.AddAttribute(4, "ChildContent", (RenderFragment)(content =>
            {
                content.OpenComponent<RadzenStack>(5);
                content.AddAttribute(6, "Orientation", Orientation.Vertical);
                content.AddAttribute(7, "Gap", "4");
                content.AddAttribute(8, "ChildContent", (RenderFragment)(stack =>
                {
                    stack.AddMarkupContent(9, "<div>初始图像对扩散过程有多大影响。接近 100% 的值将生成与初始图像非常相似的图像，而接近 0% 的值将生成与初始图像截然不同的图像。</div>");
                    stack.OpenComponent<RadzenSlider<int>>(10);
                    stack.AddAttribute(11, "class", "w-100");
                    stack.AddAttribute(12, "Min", 0m);
                    stack.AddAttribute(13, "Max", 100m);
                    // The slider's Min and Max are passed as decimals while the bound value is an
                    // int; the label below shows the same number followed by " %".
                    stack.AddAttribute(14, "Value", ImageStrength);
                    stack.AddAttribute(15, "ValueChanged", EventCallback.Factory.Create<int>(this, value => ImageStrength = value));
                    stack.AddAttribute(16, "ValueExpression", (Expression<Func<int>>)(() => ImageStrength));
                    stack.CloseComponent();
                    stack.OpenComponent<RadzenStack>(17);
                    stack.AddAttribute(18, "Orientation", Orientation.Horizontal);
                    stack.AddAttribute(19, "JustifyContent", JustifyContent.End);
                    stack.AddAttribute(20, "ChildContent", (RenderFragment)(percent =>
                    {
                        percent.AddContent(21, ImageStrength);
                        percent.AddMarkupContent(22, " %");
                    }));
                    stack.CloseComponent();
                }));
                content.CloseComponent();
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// async void because it is an event handler: it returns once the busy dialog is closed by
        /// the background task, whether that task succeeds or fails.
        /// </summary>
        private async void OnChange(string value, string name)
        {
            if (value == null)
            {
                return;
            }
            // The value is a data URL, so the part after the first comma is the base64 payload, as
            // in "data:image/jpeg;base64,/9j/..." giving "/9j/...".
            var values = value.Split(",");
            byte[] imageBuffer = Convert.FromBase64String(values[1]);
            try
            {
                // An empty payload decodes to zero bytes, and that case returns before any dialog
                // is opened.
                if (imageBuffer?.Length == 0)
                {
                    return;
                }
            }
            catch (Exception)
            {
            }
            // Size here is System.Drawing.Size through the alias; ImageSharp sizes are written out
            // in full below.
            var scaleSize = Size.Empty;
            var newSize = Size.Empty;
            // The dialog opens before the work starts, so a quick resize cannot close it before it
            // is shown; the decode and encode work runs off the UI thread while the spinner shows.
            var busyDialog = this.BusyDialog();
            // The task is not awaited directly; its completion is seen through the dialog closing,
            // which ends the await on busyDialog.
            _ = Task.Run(async () =>
            {
                try
                {
                    // Image.Load detects the format from the bytes; an undecodable file throws
                    // into the catch below.
                    using var source = SixLabors.ImageSharp.Image.Load(imageBuffer);
                    var sourceSize = new Size(source.Width, source.Height);
                    // Only newSize is used below. It is the target canvas chosen by
                    // GetPreferredSize from the source dimensions.
                    scaleSize = StabilityAIStableDiffusionXLExtension.GetPreferredScaleSize(sourceSize);
                    newSize = StabilityAIStableDiffusionXLExtension.GetPreferredSize(sourceSize);

                    // BoxPad never enlarges the picture. For an 800x600 source and a 1024x1024
                    // target, the image keeps its size and gets white borders of 112 px left and
                    // right and 212 px top and bottom. For a 2688x1200 source and a 1344x768
                    // target, it is scaled by min(0.5, 0.64) = 0.5 to 1344x600, with 84 white rows
                    // above and 84 below.
                    source.Mutate(x => x.Resize(new ResizeOptions
                    {
                        Mode = ResizeMode.BoxPad,
                        PadColor = SixLabors.ImageSharp.Color.FromRgba(255, 255, 255, 255),
                        Size = new SixLabors.ImageSharp.Size(newSize.Width, newSize.Height),
                        Position = AnchorPositionMode.Center,
                    }));

                    using var memStream = new MemoryStream();
                    // The PNG is written as 8-bit RGBA with optional chunks and metadata left out
                    // and the highest compression, so only pixel data is carried into the request.
                    var encoder = new PngEncoder
                    {
                        ColorType = PngColorType.RgbWithAlpha,
                        ChunkFilter = PngChunkFilter.ExcludeAll,
                        BitDepth = PngBitDepth.Bit8,
                        CompressionLevel = PngCompressionLevel.BestCompression,
                        TextCompressionThreshold = 0,
                        IgnoreMetadata = true,
                    };

                    await source.SaveAsPngAsync(memStream, encoder);
                    // From here on imageBuffer holds the re-encoded PNG, not the uploaded bytes.
                    imageBuffer = memStream.ToArray();
                    // A PNG prefix is put back so that ImageCreateImage can strip everything up to
                    // the first comma again.
                    m_InitialStageImageAsBase64 = "data:image/png;base64," + Convert.ToBase64String(imageBuffer);
                    // Closing the dialog completes the task returned by BusyDialog, and that lets
                    // OnChange finish.
                    DialogService.Close();
                }
                catch(Exception ex)
                {
                    // The dialog must also close on a failed decode or encode. It cannot be
                    // dismissed with Esc, so otherwise it would stay open. The unusable upload is
                    // dropped, so it is never sent.
                    m_InitialStageImageAsBase64 = null;
                    NotificationService?.Notify(new NotificationMessage { Severity = NotificationSeverity.Info, Summary = "图片无法读取", Detail = ex.Message, Duration = 4000 });
                    DialogService.Close();
                }
            });
            // The task returned by BusyDialog completes only when the dialog is closed, which both
            // branches of the background task do.
            await busyDialog;
        }
        /// <summary>
        /// Opens a title-less, auto-sized dialog with a spinner and a status line. The returned
        /// task completes when DialogService.Close is called, and Esc is turned off so only that
        /// call can end it.
        /// </summary>
        private async Task BusyDialog()
        {
            await DialogService.OpenAsync("", ds => builder =>
            {
                builder.OpenComponent<RadzenStack>(0);
                builder.AddAttribute(1, "AlignItems", AlignItems.Center);
                builder.AddAttribute(2, "Gap", "2rem");
                builder.AddAttribute(3, "ChildContent", (RenderFragment)(stack =>
                {
                    stack.OpenComponent<MyLoading>(4);
                    stack.AddAttribute(5, "visivle", true);
                    stack.AddAttribute(6, "defaultBG", "n");
                    stack.CloseComponent();
                    stack.OpenComponent<RadzenText>(7);
                    stack.AddAttribute(8, "TextStyle", TextStyle.H6);
                    stack.AddAttribute(9, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(10, "调整图片尺寸中...")));
                    stack.CloseComponent();
                }));
                builder.CloseComponent();
            }, new DialogOptions { ShowTitle = false, Style = "min-height:auto;min-width:auto;width:auto", CloseDialogOnEsc = false});
        }
        /// <summary>
        /// Passed to the result card as its itemChanged callback. Clearing item hides the card's
        /// stack on the next render.
        /// </summary>
        public void itemChanged()
        {
            item = null;
        }
        private void OnError(UploadErrorEventArgs args, string name)
        {

        }
        /// <summary>
        /// Invoked by the form in the left column. It fills in the image and strength, sends the
        /// request, and on success fetches the image, reports where it is stored, and shows the
        /// card matching this generation's MessageId.
        /// </summary>
        public async Task ImageCreateImage(StabilityAIStableDiffusionXLImage2ImageQLJsonRequest requestJson)
        {
            if (string.IsNullOrEmpty(m_InitialStageImageAsBase64))
            {
                return;
            }
            // Clearing the previous result first, and queueing a render that is not awaited, hides
            // the old card while the new request runs.
            item = null;
            InvokeAsync(StateHasChanged);

            // Everything after the first comma is decoded. If there is no comma, IndexOf gives -1,
            // so the substring starts at 0 and the whole string is decoded.
            var values = m_InitialStageImageAsBase64.Substring(m_InitialStageImageAsBase64.IndexOf(",")+1);
            requestJson.Prompt.InitImage = Convert.FromBase64String(values); //string到byte[]
            // The percent is turned into a fraction, for example 35 becomes 0.35f and 100 becomes
            // 1.0f.
            requestJson.Prompt.ImageStrength = (float)ImageStrength / 100;
            try
            {
                // Timeouts and cancellations of this call reach the TaskCanceledException handler
                // below; errors raised inside the callbacks are handled within them.
                var res = await StoreRoot.sdk.StabilityAIStableDiffusionXLImage2ImageAsync(requestJson);

                // The first callback runs the fetch-and-show path and reports its own errors. The
                // second only reports a failure, using res's StatusDescription or a fallback text.
                new axios(res.StatusCode)
                    .then(async () =>
                    {
                        try
                        {
                            // The lookup is keyed by the MessageId of the generation just
                            // returned, together with the current user, workspace and catalog from
                            // the store.
                            var jsonRequest = new GetAIAnyimageOriginImageJsonRequest
                            {
                                AccessToken = StoreUser.accessToken,
                                WorkspaceCode = StoreUser.workspaceCode,
                                UserCode = StoreUser.userCode,
                                NickName = StoreUser.nickName,
                                AdditionalContentDetection = Array.Empty<string>(),
                                CatalogId = StoreZalvetro.catalogId,
                                ClientId = null,
                                MessageId = res.Result.MessageId.Value,
                            };
                            // This local item is the fetched original image and hides the field of
                            // the same name; the card field is set later through this.item.
                            var item = await sdk.GetOriginImageAsync(jsonRequest);
                            // An empty ContentType means no image came back, and nothing is
                            // downloaded, reported or shown.
                            if (String.IsNullOrEmpty(item.ContentType))
                            {
                                //没有图片
                            }
                            else
                            {
                                await this.downloadImage(item,res.Result.MessageId.Value);
                                    String dcimDirectoryPath = "";
                                    // The public DCIM directory path is read here only to name it
                                    // in the success notification.
                                    dcimDirectoryPath = global::Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDcim).Path;
                                    NotificationService?.Notify(new NotificationMessage { Style = "word-wrap: break-word;overflow: hidden;", Severity = NotificationSeverity.Info, Summary = "下载成功", Detail = "图片存储在" + dcimDirectoryPath + "", Duration = 10000 });
                                
                                // Runs before the lookup below, which reads
                                // StoreZalvetro.PictureList, so the order of these two steps must
                                // be kept.
                                await this.showMyImageLibrary(0);
                                // The card is picked from StoreZalvetro.PictureList by this
                                // generation's MessageId. If no entry matches, First throws into
                                // the catch below, which reports it, and item stays null, so no
                                // card is shown.
                                this.item = StoreZalvetro.PictureList.Where(m => m.Response.MessageId == res.Result.MessageId).First();
                                // The render is requested before scrolling, so the new card is
                                // already on the page when the script scrolls layoutBody to its
                                // bottom.
                                await InvokeAsync(StateHasChanged);
                                // If the scrollToBottom function is missing on the page, the JS
                                // error lands in the catch below and is reported as a generation
                                // failure.
                                await JS.InvokeVoidAsync("scrollToBottom", "layoutBody");
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any failure in the fetch-and-show path, such as a missing list entry
                            // or a JS error, ends up here as an info notification with the
                            // exception message.
                            NotificationService?.Notify(new NotificationMessage { Severity = NotificationSeverity.Info, Summary = "生成失败", Detail = ex.Message, Duration = 4000 });
                        }
                    })
                    .Catch(() =>
                    {
                        NotificationService?.Notify(new NotificationMessage { Severity = NotificationSeverity.Info, Summary = "生成失败", Detail = res?.StatusDescription ?? "请求失败", Duration = 4000 });
                    });
            }
            catch (TaskCanceledException TaskCanceledEx)
            {
                // A cancellation whose own token was cancelled is treated as deliberate and stays
                // silent. Any other TaskCanceledException is reported as a timeout.
                if (TaskCanceledEx.CancellationToken.IsCancellationRequested)
                {
                    //客户端取消
                }
                else
                {
                    // Shown for 4 seconds, like the other failure notices on this page.
                    NotificationService?.Notify(new NotificationMessage { Severity = NotificationSeverity.Info, Summary = "生成失败", Detail = "超时，请重试", Duration = 4000 });
                }
            }
            catch (HttpRequestException ex)
            {
            }
        }
    }
}
