/*
 * Renders a card for one generated-image message: the picture, badges for model, quality, style
 * and sampler read from the message's JSON request, the weighted prompt lines, the seed, and a row
 * of action buttons. The picture is read from the device's public DCIM folder when a file named
 * after the message id exists there; otherwise the response's thumbnail is shown. The render code
 * and the download handler build that file path the same way, so both check for the same file.
 * Each handler sets the shared m_IsDisabled flag while it runs, and the render code reads it to
 * disable the buttons and hide the view link. The delete handler reports to the parent through
 * itemChanged.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Radzen;
using Radzen.Blazor;
using System;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using PromptObject = Com.Lanmevan.MobileQL.Entities.DataModels.AIAnyimages.AIImageBasePromptQLJsonObject;

namespace Belvoro.Components.Pages.Components
{
    /// <summary>
    /// The UI is built in code by overriding BuildRenderTree rather than from markup, so every
    /// layout change is made through the RenderTreeBuilder calls below.
    /// </summary>
    public class AnyimageCardComponent : Belvoro.store.StoreRoot
    {
        /// <summary>
        /// While set, the copy, download and delete buttons render as disabled and the view link is
        /// hidden. OnCopy, OnDownloadImage and OnDeleteImage each set it at the start and clear it
        /// in a finally block, so the flag is cleared on both success and failure.
        /// </summary>
        bool m_IsDisabled;

        /// <summary>
        /// The message to display. Its Request holds the prompt JSON read by ReadPrompt, and its
        /// Response supplies the message id, image location, MIME type, thumbnail and seed used
        /// during rendering.
        /// </summary>
        [Parameter]
        public Com.Lanmevan.MobileQL.Entities.DataModels.AIAnyimages.AIImageMessageQLJsonObject item { get; set; }

        /// <summary>
        /// Raised only by OnDeleteImage, after the disabled state has been rendered.
        /// </summary>
        [Parameter]
        public EventCallback itemChanged { get; set; }

        /// <summary>
        /// Every call goes through ?., so a null service only skips the message.
        /// </summary>
        [Inject]
        private NotificationService NotificationService { get; set; }

        /// <summary>
        /// Parses item.Request each time it is called and keeps no cached copy. Each badge row, the
        /// prompt list and the copy button call it separately, so each one gets its own freshly
        /// parsed object.
        /// </summary>
        private PromptObject ReadPrompt()
        {
            return JsonSerializer.Deserialize<PromptObject>(item?.Request);
        }

        /// <summary>
        /// The numbers passed to Open and Add calls are sequence numbers that Blazor uses to match
        /// frames between renders. They must stay constant, distinct literals at each call site, so
        /// keep the existing numbers when editing and use unused values for new frames.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<RadzenCard>(0);
            builder.AddComponentParameter(1, "class", "w-100");
            // The card's ChildContent is a nested RenderFragment lambda. Each level gets its own
            // builder parameter (card, content, badges and so on), and frames must be added to
            // that builder, not to an outer one.
            builder.AddAttribute(2, "ChildContent", (RenderFragment)(card =>
            {
                card.OpenComponent<RadzenStack>(3);
                card.AddComponentParameter(4, "AlignItems", AlignItems.Start);
                card.AddComponentParameter(5, "Gap", "8px");
                card.AddComponentParameter(6, "JustifyContent", JustifyContent.Start);
                card.AddComponentParameter(7, "Orientation", Orientation.Vertical);
                card.AddComponentParameter(8, "Wrap", FlexWrap.NoWrap);
                card.AddComponentParameter(9, "class", "w-100");
                card.AddAttribute(10, "ChildContent", (RenderFragment)(content =>
                {
                    // This folder and the file name below are built exactly as in OnDownloadImage.
                    // If one changes without the other, the card stops finding pictures that were
                    // already saved.
                    var dcimFolder = Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDcim);
                    // The local file name is the message id plus the text after the last dot of
                    // ImageLocation. For example, id 123 with "abc.png" gives "123.png". It must
                    // match the path built in OnDownloadImage, or a saved picture is never found
                    // again.
                    string localPath = Path.Combine(dcimFolder.Path, item.Response.MessageId.ToString() + "." + item.Response.ImageLocation.Split(".").Last());

                    // The file existence check runs on every render, so once OnDownloadImage has
                    // saved the original, a later render shows it instead of the thumbnail.
                    if (File.Exists(localPath))
                    {
                        // Reads the whole file on every render and inlines it as a data URL. For
                        // example, ImageMime "image/png" gives "data:image/png;base64," followed
                        // by the encoded bytes, so the image needs no separate request.
                        string dataUrl = "data:" + item.Response.ImageMime + ";base64," + Convert.ToBase64String(File.ReadAllBytes(localPath));
                        content.OpenComponent<RadzenImage>(11);
                        content.AddComponentParameter(12, "Path", dataUrl);
                        content.AddComponentParameter(13, "Visible", true);
                        content.AddComponentParameter(14, "Style", " width: 100%; object-fit: cover;");
                        content.CloseComponent();
                    }
                    else
                    {
                        // Fallback while no local file exists: the response thumbnail is passed to
                        // the image's Path unchanged.
                        content.OpenComponent<RadzenImage>(15);
                        content.AddComponentParameter(16, "Path", item.Response.ThumbnailAsBase64Jpeg);
                        content.AddComponentParameter(17, "Visible", true);
                        content.AddComponentParameter(18, "Style", " width: 100%; object-fit: cover;");
                        content.CloseComponent();
                    }

                    content.OpenComponent<RadzenStack>(19);
                    content.AddComponentParameter(20, "AlignItems", AlignItems.Start);
                    content.AddComponentParameter(21, "Gap", "4px");
                    content.AddComponentParameter(22, "JustifyContent", JustifyContent.Start);
                    content.AddComponentParameter(23, "Orientation", Orientation.Horizontal);
                    content.AddComponentParameter(24, "Wrap", FlexWrap.Wrap);
                    content.AddComponentParameter(25, "class", "w-100 rz-px-2");
                    content.AddAttribute(26, "ChildContent", (RenderFragment)(badges =>
                    {
                        // Parsed inside this fragment, so it runs each time the badge row renders.
                        var prompt = ReadPrompt();

                        badges.OpenComponent<RadzenBadge>(27);
                        badges.AddComponentParameter(28, "BadgeStyle", BadgeStyle.Base);
                        badges.AddComponentParameter(29, "IsPill", true);
                        badges.AddComponentParameter(30, "Shade", Shade.Light);
                        badges.AddComponentParameter(31, "Variant", Variant.Flat);
                        // The model name badge has no Visible condition and is always shown. The
                        // next two badges are hidden when their text is null or empty.
                        badges.AddComponentParameter(32, "Text", prompt.AlgorithmModelName);
                        badges.CloseComponent();

                        badges.OpenComponent<RadzenBadge>(34);
                        badges.AddComponentParameter(35, "BadgeStyle", BadgeStyle.Info);
                        badges.AddComponentParameter(36, "IsPill", true);
                        badges.AddComponentParameter(37, "Shade", Shade.Light);
                        badges.AddComponentParameter(38, "Variant", Variant.Flat);
                        badges.AddComponentParameter(39, "Text", prompt?.Quality);
                        // Hides the badge when the prompt has no quality, so no empty pill is
                        // drawn.
                        badges.AddComponentParameter(40, "Visible", !string.IsNullOrEmpty(prompt?.Quality));
                        badges.CloseComponent();

                        badges.OpenComponent<RadzenBadge>(42);
                        badges.AddComponentParameter(43, "BadgeStyle", BadgeStyle.Warning);
                        badges.AddComponentParameter(44, "IsPill", true);
                        badges.AddComponentParameter(45, "Shade", Shade.Light);
                        badges.AddComponentParameter(46, "Variant", Variant.Flat);
                        badges.AddComponentParameter(47, "Text", prompt.Style);
                        // Same rule as quality: an empty Style hides the badge.
                        badges.AddComponentParameter(48, "Visible", !string.IsNullOrEmpty(prompt?.Style));
                        badges.CloseComponent();
                    }));
                    content.CloseComponent();

                    content.OpenComponent<RadzenStack>(50);
                    content.AddComponentParameter(51, "AlignItems", AlignItems.Start);
                    content.AddComponentParameter(52, "Gap", "4px");
                    content.AddComponentParameter(53, "JustifyContent", JustifyContent.Start);
                    content.AddComponentParameter(54, "Orientation", Orientation.Horizontal);
                    content.AddComponentParameter(55, "Wrap", FlexWrap.Wrap);
                    content.AddComponentParameter(56, "class", "w-100 rz-px-2");
                    content.AddAttribute(57, "ChildContent", (RenderFragment)(samplerRow =>
                    {
                        // The sampler row parses the request again rather than sharing the badge
                        // row's object, because each fragment is a separate closure.
                        var prompt = ReadPrompt();

                        samplerRow.OpenComponent<RadzenBadge>(58);
                        samplerRow.AddComponentParameter(59, "BadgeStyle", BadgeStyle.Secondary);
                        samplerRow.AddComponentParameter(60, "IsPill", true);
                        samplerRow.AddComponentParameter(61, "Shade", Shade.Light);
                        samplerRow.AddComponentParameter(62, "Variant", Variant.Outlined);
                        samplerRow.AddComponentParameter(63, "Text", prompt.Sampler);
                        // Hides the sampler pill when Sampler is null or empty, which leaves this
                        // row with no visible content.
                        samplerRow.AddComponentParameter(64, "Visible", !string.IsNullOrEmpty(prompt.Sampler));
                        samplerRow.CloseComponent();
                    }));
                    content.CloseComponent();

                    content.OpenComponent<RadzenStack>(66);
                    content.AddComponentParameter(67, "AlignItems", AlignItems.Start);
                    content.AddComponentParameter(68, "Gap", "0px");
                    content.AddComponentParameter(69, "JustifyContent", JustifyContent.Start);
                    content.AddComponentParameter(70, "Orientation", Orientation.Vertical);
                    content.AddComponentParameter(71, "Wrap", FlexWrap.Wrap);
                    content.AddComponentParameter(72, "class", "w-100 rz-px-2");
                    content.AddAttribute(73, "ChildContent", (RenderFragment)(prompts =>
                    {
                        prompts.OpenComponent<RadzenText>(74);
                        prompts.AddComponentParameter(75, "TagName", TagName.P);
                        prompts.AddComponentParameter(76, "TextStyle", TextStyle.Overline);
                        prompts.AddComponentParameter(77, "TextAlign", TextAlign.Left);
                        // Section heading for the prompt list; the text means "prompt words".
                        prompts.AddComponentParameter(78, "Text", "提示词");
                        prompts.AddComponentParameter(79, "class", "mb-0 W-100");
                        prompts.CloseComponent();

                        // Each iteration reuses the same sequence numbers 80 to 85. That is valid,
                        // because they belong to one call site, and Blazor tells the repeated
                        // frames apart by their position in the loop.
                        foreach (PromptObject.PromptsType line in ReadPrompt()?.Prompts)
                        {
                            prompts.OpenComponent<RadzenText>(80);
                            prompts.AddComponentParameter(81, "TagName", TagName.P);
                            prompts.AddComponentParameter(82, "TextStyle", TextStyle.Body2);
                            prompts.AddComponentParameter(83, "TextAlign", TextAlign.Left);
                            // The "#.0" format always prints one decimal place and drops a leading
                            // zero. For example, weight 1.5 gives "1.5: text", 2 gives "2.0:
                            // text", and 0.5 gives ".5: text".
                            prompts.AddComponentParameter(84, "Text", line.Weight.ToString("#.0") + ": " + line.Prompt);
                            // The CSS classes cut long prompts off after three lines; the full
                            // text is still what the copy button puts on the clipboard.
                            prompts.AddComponentParameter(85, "class", "w-100 text-truncate text-wrap text-ellipsis-3");
                            prompts.CloseComponent();
                        }

                        prompts.OpenComponent<RadzenStack>(86);
                        prompts.AddComponentParameter(87, "AlignItems", AlignItems.Center);
                        prompts.AddComponentParameter(88, "Gap", "16px");
                        prompts.AddComponentParameter(89, "JustifyContent", JustifyContent.SpaceBetween);
                        prompts.AddComponentParameter(90, "Orientation", Orientation.Horizontal);
                        prompts.AddComponentParameter(91, "Wrap", FlexWrap.Wrap);
                        prompts.AddAttribute(92, "ChildContent", (RenderFragment)(seedRow =>
                        {
                            seedRow.OpenComponent<RadzenText>(93);
                            seedRow.AddComponentParameter(94, "TagName", TagName.Span);
                            seedRow.AddComponentParameter(95, "TextStyle", TextStyle.Overline);
                            seedRow.AddComponentParameter(96, "TextAlign", TextAlign.Left);
                            // Label for the seed value; the text means "seed".
                            seedRow.AddComponentParameter(97, "Text", "种子");
                            seedRow.AddComponentParameter(98, "class", "mb-0 W-100");
                            seedRow.CloseComponent();

                            seedRow.OpenComponent<RadzenText>(100);
                            seedRow.AddComponentParameter(101, "TagName", TagName.Span);
                            seedRow.AddComponentParameter(102, "TextStyle", TextStyle.Body2);
                            seedRow.AddComponentParameter(103, "TextAlign", TextAlign.Left);
                            // The seed is cast to uint and shown with digit grouping. For example,
                            // 1234567 gives "1,234,567" in a culture that uses a comma as the
                            // group separator.
                            seedRow.AddComponentParameter(104, "Text", ((uint)item.Response?.Seed).ToString("#,0"));
                            seedRow.AddComponentParameter(105, "class", "mb-0 W-100");
                            seedRow.CloseComponent();
                        }));
                        prompts.CloseComponent();
                    }));
                    content.CloseComponent();

                    content.OpenComponent<RadzenStack>(107);
                    content.AddComponentParameter(108, "AlignItems", AlignItems.Start);
                    content.AddComponentParameter(109, "Gap", "0px");
                    content.AddComponentParameter(110, "JustifyContent", JustifyContent.SpaceBetween);
                    content.AddComponentParameter(111, "Orientation", Orientation.Horizontal);
                    content.AddComponentParameter(112, "Wrap", FlexWrap.Wrap);
                    content.AddComponentParameter(113, "class", "w-100");
                    content.AddAttribute(114, "ChildContent", (RenderFragment)(actions =>
                    {
                        actions.OpenComponent<RadzenStack>(115);
                        actions.AddComponentParameter(116, "AlignItems", AlignItems.Start);
                        actions.AddComponentParameter(117, "Gap", "16px");
                        actions.AddComponentParameter(118, "JustifyContent", JustifyContent.Start);
                        actions.AddComponentParameter(119, "Orientation", Orientation.Horizontal);
                        actions.AddComponentParameter(120, "Wrap", FlexWrap.Wrap);
                        actions.AddAttribute(121, "ChildContent", (RenderFragment)(leftButtons =>
                        {
                            leftButtons.OpenComponent<RadzenButton>(122);
                            leftButtons.AddComponentParameter(123, "ButtonStyle", ButtonStyle.Secondary);
                            leftButtons.AddComponentParameter(124, "Icon", "content_copy");
                            leftButtons.AddComponentParameter(125, "Shade", Shade.Light);
                            leftButtons.AddComponentParameter(126, "Size", ButtonSize.Small);
                            leftButtons.AddComponentParameter(127, "Variant", Variant.Outlined);
                            // The copy button sends only the prompt texts, without their weights.
                            // OnCopy receives an array built from a freshly parsed request when
                            // the click happens.
                            leftButtons.AddComponentParameter(128, "Click", EventCallback.Factory.Create<MouseEventArgs>(this,
                                args => OnCopy(ReadPrompt()?.Prompts?.Select(x => x.Prompt).ToArray())));
                            leftButtons.AddComponentParameter(129, "Disabled", m_IsDisabled);
                            leftButtons.CloseComponent();

                            leftButtons.OpenComponent<RadzenButton>(131);
                            leftButtons.AddComponentParameter(132, "ButtonStyle", ButtonStyle.Secondary);
                            leftButtons.AddComponentParameter(133, "Icon", "download");
                            leftButtons.AddComponentParameter(134, "Shade", Shade.Light);
                            leftButtons.AddComponentParameter(135, "Size", ButtonSize.Small);
                            leftButtons.AddComponentParameter(136, "Variant", Variant.Outlined);
                            leftButtons.AddComponentParameter(137, "Click", EventCallback.Factory.Create<MouseEventArgs>(this,
                                args => OnDownloadImage(item)));
                            leftButtons.AddComponentParameter(138, "Disabled", m_IsDisabled);
                            leftButtons.CloseComponent();

                            leftButtons.OpenComponent<RadzenLink>(140);
                            leftButtons.AddComponentParameter(141, "Icon", "visibility");
                            leftButtons.AddComponentParameter(142, "Target", "_blank");
                            // The view link is built from the store's catalog id and this
                            // message's id, and opens in a new browser target. It is hidden rather
                            // than disabled while a handler runs.
                            leftButtons.AddComponentParameter(143, "Path", $"https://www.imagehub.example/AIAnychat/MyImage?library_id={StoreZalvetro.catalogId}&image_id={item.Response.MessageId}");
                            // A RadzenLink has no button styling of its own, so these classes make
                            // it look like the small outlined icon buttons next to it.
                            leftButtons.AddComponentParameter(144, "class", "rz-button rz-button-sm rz-variant-outlined rz-secondary rz-shade-light rz-button-icon-only");
                            leftButtons.AddComponentParameter(145, "Visible", !m_IsDisabled);
                            leftButtons.CloseComponent();
                        }));
                        actions.CloseComponent();

                        actions.OpenComponent<RadzenStack>(147);
                        actions.AddComponentParameter(148, "AlignItems", AlignItems.Start);
                        actions.AddComponentParameter(149, "Gap", "16px");
                        actions.AddComponentParameter(150, "JustifyContent", JustifyContent.Start);
                        actions.AddComponentParameter(151, "Orientation", Orientation.Horizontal);
                        actions.AddComponentParameter(152, "Wrap", FlexWrap.Wrap);
                        actions.AddAttribute(153, "ChildContent", (RenderFragment)(rightButtons =>
                        {
                            rightButtons.OpenComponent<RadzenButton>(154);
                            rightButtons.AddComponentParameter(155, "ButtonStyle", ButtonStyle.Secondary);
                            rightButtons.AddComponentParameter(156, "Icon", "delete");
                            rightButtons.AddComponentParameter(157, "Disabled", m_IsDisabled);
                            rightButtons.AddComponentParameter(158, "Shade", Shade.Light);
                            rightButtons.AddComponentParameter(159, "Size", ButtonSize.Small);
                            rightButtons.AddComponentParameter(160, "Variant", Variant.Outlined);
                            // Delete sits in its own stack on the right; the SpaceBetween
                            // justification of the parent row pushes it away from the copy and
                            // download buttons.
                            rightButtons.AddComponentParameter(161, "Click", EventCallback.Factory.Create<MouseEventArgs>(this,
                                args => OnDeleteImage(item)));
                            rightButtons.CloseComponent();
                        }));
                        actions.CloseComponent();
                    }));
                    content.CloseComponent();
                }));
                card.CloseComponent();
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// Copies the prompt lines to the system clipboard through MAUI's Clipboard and reports the
        /// outcome with a notification.
        /// </summary>
        private async Task OnCopy(string[] text)
        {
            m_IsDisabled = true;
            try
            {
                // 复制成功后提示
                if (text == null || text.Length == 0)
                {
                    // A null or empty array returns without copying and without a notification;
                    // the finally block still clears the flag.
                    return;
                }
                // Each line is followed by a newline, including the last one. For example, ["a",
                // "b"] becomes "a", newline, "b", newline.
                string copytext = "";
                foreach (string line in text)
                {
                    copytext = copytext + line + Environment.NewLine;
                }
                // Awaited, so any failure from the clipboard call reaches the catch block below
                // and is shown with the exception message.
                await Microsoft.Maui.ApplicationModel.DataTransfer.Clipboard.SetTextAsync(copytext);
                // Success is reported only after the clipboard write has completed.
                NotificationService?.Notify(new NotificationMessage()
                {
                    Detail = "提示语已经被复制到剪切板。",
                    Duration = 5000,
                    Severity = NotificationSeverity.Success
                });
            }
            catch (Exception exception)
            {
                // Possible that clipboard service is unavailable.
                NotificationService?.Notify(new NotificationMessage() { Severity = NotificationSeverity.Info, Summary = "复制失败", Detail = exception.Message, Duration = 4000 });
            }
            finally
            {
                // Clears the flag on every path, including the early return above.
                m_IsDisabled = false;
            }
        }

        /// <summary>
        /// Fetches the original image for a message and saves it under the DCIM path used by the
        /// render code, unless a file is already there. It reports the outcome with a notification.
        /// </summary>
        async Task OnDownloadImage(Com.Lanmevan.MobileQL.Entities.DataModels.AIAnyimages.AIImageMessageQLJsonObject item)
        {
            // Set before the re-render below, so the buttons show as disabled while the download
            // runs.
            m_IsDisabled = true;
            // StateHasChanged is called through InvokeAsync so it runs on the component's
            // dispatcher, and the disabled state is drawn before the download work starts.
            await InvokeAsync(() => { StateHasChanged(); });
            // The request, the file check and the saving run on a thread-pool thread, not on the
            // render dispatcher.
            await Task.Run(() =>
            {
                try
                {
                    string path = "";
                    var picturesPath = Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDcim);
                    // Same name rule as the render code: the message id, a dot, and the text after
                    // the last dot of ImageLocation. For example, id 123 with "x.y.jpg" gives
                    // "123.jpg".
                    path = Path.Combine(picturesPath.Path, item.Response.MessageId.ToString() + "." + item.Response.ImageLocation.Split(".").Last());
                    if (!File.Exists(path))
                    {
                        // The request carries the stored user's session fields and the catalog id
                        // from the stores, plus this message's id. The call is waited on with
                        // .Result inside the background task.
                        var result = sdk.GetOriginImageAsync(new Com.Lanmevan.MobileQL.Entities.Protocols.AIAnychats.GetAIAnyimageOriginImageJsonRequest()
                        {
                            AccessToken = StoreUser.accessToken,
                            WorkspaceCode = StoreUser.workspaceCode,
                            UserCode = StoreUser.userCode,
                            NickName = StoreUser.nickName,
                            AdditionalContentDetection = [],
                            CatalogId = StoreZalvetro.catalogId,
                            ClientId = null,
                            MessageId = (Guid)item.Response.MessageId
                        }).Result;
                        // An empty ContentType is taken as no image: nothing is saved and no
                        // notification is shown.
                        if (!string.IsNullOrEmpty(result.ContentType))
                        {

                            // The message id is passed along with the result; the path shown in
                            // the notification below is the same path the render code checks.
                            downloadImage(result, (Guid)item.Response.MessageId);
                            NotificationService?.Notify(new NotificationMessage()
                            {
                                Style = "word-wrap: break-word;overflow: hidden;",
                                Severity = NotificationSeverity.Info,
                                Summary = "下载成功",
                                Detail = "图片存储在" + path,
                                Duration = 10000
                            });

                        }
                    }
                    else
                    {
                        // The file already exists, so no request is made; the notification shows
                        // where the file is.
                        NotificationService?.Notify(new NotificationMessage()
                        {
                            Style = "word-wrap: break-word;overflow: hidden;",
                            Severity = NotificationSeverity.Info,
                            Summary = "本地已存在该图片",
                            Detail = "图片存储在" + path,
                            Duration = 10000
                        });
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from the request or the save ends up here. The message shows a
                    // fixed detail text instead of the exception text.
                    NotificationService?.Notify(new NotificationMessage()
                    {
                        Severity = NotificationSeverity.Info,
                        Summary = "下载失败",
                        Detail = "请求失败",
                        Duration = 4000
                    });

                }
                finally
                {
                    // Runs inside the background task, so the flag is cleared on the worker thread
                    // once the download attempt has finished.
                    m_IsDisabled = false;
                }

            });


        }

        /// <summary>
        /// Disables the card, re-renders, then notifies the parent through itemChanged before
        /// running a background step.
        /// </summary>
        async Task OnDeleteImage(Com.Lanmevan.MobileQL.Entities.DataModels.AIAnyimages.AIImageMessageQLJsonObject item)
        {
            m_IsDisabled = true;
            await InvokeAsync(() => { StateHasChanged(); });
            // Awaited after the re-render, so the parent's handler runs while this card already
            // shows as disabled.
            await itemChanged.InvokeAsync();
            await Task.Run(async () =>
            {
                try
                {


                }
                finally
                {
                    // Clears the flag once the background step has finished, as in the other
                    // handlers.
                    m_IsDisabled = false;
                }

            });

        }
    }
}
