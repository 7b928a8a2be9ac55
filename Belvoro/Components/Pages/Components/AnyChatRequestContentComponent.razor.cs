/*
 * Renders a chat session as a vertical list of rows: one request row per message, plus a response
 * row when that message has responses. Each row has an avatar, the text, a time-and-model footer
 * and small action buttons. BuildRenderTree walks the currentSession parameter and hands each row
 * to BuildRequestRow or BuildResponseRow, which share BuildAvatar, BuildFooter, BuildTimeAndModel
 * and BuildIconButton. Button clicks reach the handlers at the end: restart sends the prompt back
 * through the inputChanged callback, copy puts text on the clipboard and shows a notification, and
 * play passes the response text to the inherited speech method.
 */
using Com.Lanmevan.MobileQL.Entities.DataModels.AIAnychats;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Maui.ApplicationModel.DataTransfer;
using Radzen;
using Radzen.Blazor;

namespace Belvoro.Components.Pages.Components
{
    /// <summary>
    /// Builds its markup by hand in BuildRenderTree; the base class supplies CurrentSpeech and
    /// SpeakNowDefaultSettingsAsync, which are used below.
    /// </summary>
    public class AnyChatRequestContentComponent : store.StoreRoot
    {
        private const string RequestAvatarPath = "https://static.example/Static/img/platformDefaultAccount/twitter_default_profile_400x400.png";
        private const string ResponseAvatarPath = "https://static.example/Static/img/posterbench/logo_yellowblue_x40.png";

        /// <summary>
        /// Used by OnCopyRequest to confirm a successful copy.
        /// </summary>
        [Inject] private NotificationService NotificationService { get; set; } = default!;
        /// <summary>
        /// Messages shown in list order; when null, only the empty outer stack renders.
        /// </summary>
        [Parameter] public List<Com.Lanmevan.MobileQL.Entities.DataModels.AIAnychats.AIChatCompletionMessageJsonObject>? currentSession { get; set; }
        /// <summary>
        /// Raised with a prompt when its restart button is pressed, so the parent can take that
        /// text back as input.
        /// </summary>
        [Parameter] public EventCallback<string> inputChanged { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The outer stack fills its container with no gap between rows; its child content is
            // the loop below.
            builder.OpenComponent<RadzenStack>(0);
            builder.AddComponentParameter(1, "Gap", "0px");
            builder.AddComponentParameter(2, "Orientation", Orientation.Vertical);
            builder.AddComponentParameter(3, "class", "w-100 h-100 flex-shrink-0");
            builder.AddAttribute(4, "ChildContent", (RenderFragment)(listBuilder =>
            {
                // With no session the outer stack still renders, just without rows.
                if (currentSession == null)
                    return;
                foreach (var item in currentSession)
                {
                    // Sequence numbers 0–5 repeat on every pass of the loop; Blazor diffs by these
                    // positions, so the request block and the optional response block (6–11) keep
                    // fixed numbers across renders.
                    listBuilder.OpenComponent<RadzenStack>(0);
                    listBuilder.AddComponentParameter(1, "Orientation", Orientation.Horizontal);
                    listBuilder.AddComponentParameter(2, "class", "w-100");
                    listBuilder.AddComponentParameter(3, "Gap", "0.5rem");
                    listBuilder.AddComponentParameter(4, "Style", "padding:1rem");
                    listBuilder.AddAttribute(5, "ChildContent", (RenderFragment)(rowBuilder => BuildRequestRow(rowBuilder, item)));
                    listBuilder.CloseComponent();
                    // A response row is added only when the message has at least one response,
                    // because BuildResponseRow reads Responses[0].
                    if (item?.Responses.Count != 0)
                    {
                        listBuilder.OpenComponent<RadzenStack>(6);
                        listBuilder.AddComponentParameter(7, "Orientation", Orientation.Horizontal);
                        listBuilder.AddComponentParameter(8, "Gap", "0.5rem");
                        // Response rows get a tinted background that sets them apart from request
                        // rows.
                        listBuilder.AddComponentParameter(9, "class", "bg-indigo-50 w-100");
                        listBuilder.AddComponentParameter(10, "Style", "padding:1rem");
                        listBuilder.AddAttribute(11, "ChildContent", (RenderFragment)(rowBuilder => BuildResponseRow(rowBuilder, item)));
                        listBuilder.CloseComponent();
                    }
                }
            }));
            builder.CloseComponent();
        }

        private void BuildRequestRow(RenderTreeBuilder builder, AIChatCompletionMessageJsonObject item)
        {
            builder.OpenComponent<RadzenColumn>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(avatarBuilder => BuildAvatar(avatarBuilder, RequestAvatarPath)));
            builder.CloseComponent();
            builder.OpenComponent<RadzenColumn>(2);
            builder.AddComponentParameter(3, "class", "flex-1 overflow-hidden");
            builder.AddAttribute(4, "ChildContent", (RenderFragment)(contentBuilder =>
            {
                contentBuilder.OpenComponent<RadzenText>(0);
                contentBuilder.AddComponentParameter(1, "class", "w-100 ");
                contentBuilder.AddComponentParameter(2, "TextStyle", TextStyle.Subtitle1);
                // The request's prompt is the row's main text.
                contentBuilder.AddAttribute(3, "ChildContent", (RenderFragment)(textBuilder => textBuilder.AddContent(0, item?.Request.Prompt)));
                contentBuilder.CloseComponent();
                contentBuilder.OpenComponent<RadzenStack>(4);
                contentBuilder.AddComponentParameter(5, "JustifyContent", JustifyContent.SpaceBetween);
                contentBuilder.AddComponentParameter(6, "Orientation", Orientation.Horizontal);
                contentBuilder.AddAttribute(7, "ChildContent", (RenderFragment)(footerBuilder => BuildFooter(
                    footerBuilder,
                    infoBuilder => BuildTimeAndModel(infoBuilder, item?.Request.created_time.ToString("HH:mm:ss"), item!.Model),
                    actionBuilder =>
                    {
                        // The restart button takes sequences 0–8 and the copy button 10–18, so the
                        // two ranges never overlap.
                        BuildIconButton(actionBuilder, 0, "restart_alt", args => OnRestartRequestButtonClick(item?.Request.Prompt));
                        BuildIconButton(actionBuilder, 10, "content_copy", args =>
                        {
                            // The copy task is discarded and the handler returns a completed task,
                            // so the click finishes without waiting for the clipboard write.
                            _ = OnCopyRequest(item?.Request.Prompt);
                            return Task.CompletedTask;
                        });
                    })));
                contentBuilder.CloseComponent();
            }));
            builder.CloseComponent();
        }

        private void BuildResponseRow(RenderTreeBuilder builder, AIChatCompletionMessageJsonObject item)
        {
            builder.OpenComponent<RadzenColumn>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(avatarBuilder => BuildAvatar(avatarBuilder, ResponseAvatarPath)));
            builder.CloseComponent();
            builder.OpenComponent<RadzenColumn>(2);
            builder.AddComponentParameter(3, "class", "flex-1 overflow-hidden");
            builder.AddAttribute(4, "ChildContent", (RenderFragment)(contentBuilder =>
            {
                contentBuilder.OpenComponent<RadzenText>(0);
                contentBuilder.AddComponentParameter(1, "class", "w-100 ");
                contentBuilder.AddComponentParameter(2, "TextStyle", TextStyle.Subtitle1);
                // Only the first choice of the first response is shown; further responses or
                // choices are not rendered.
                contentBuilder.AddAttribute(3, "ChildContent", (RenderFragment)(textBuilder => textBuilder.AddContent(0, item?.Responses[0].Choices[0].Text)));
                contentBuilder.CloseComponent();
                contentBuilder.OpenComponent<RadzenStack>(4);
                contentBuilder.AddComponentParameter(5, "JustifyContent", JustifyContent.SpaceBetween);
                contentBuilder.AddComponentParameter(6, "Orientation", Orientation.Horizontal);
                contentBuilder.AddAttribute(7, "ChildContent", (RenderFragment)(footerBuilder => BuildFooter(
                    footerBuilder,
                    infoBuilder => BuildTimeAndModel(infoBuilder, item?.Responses[0].Choices[0].created_time.ToString("HH:mm:ss"), item!.Model),
                    actionBuilder =>
                    {
                        // The icon shows stop while CurrentSpeech equals this response's text and
                        // play otherwise; the match is by string value, so two responses with
                        // identical text would both show stop.
                        var speechIcon = CurrentSpeech == item?.Responses[0].Choices[0].Text ? "stop_circle" : "play_arrow";
                        BuildIconButton(actionBuilder, 0, speechIcon, args =>
                        {
                            // As with copy, the speech task is not awaited, so the click handler
                            // returns at once.
                            _ = PlaySound(item?.Responses[0].Choices[0].Text);
                            return Task.CompletedTask;
                        });
                        BuildIconButton(actionBuilder, 10, "content_copy", args =>
                        {
                            _ = OnCopyRequest(item?.Responses[0].Choices[0].Text);
                            return Task.CompletedTask;
                        });
                    })));
                contentBuilder.CloseComponent();
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// A round avatar image for a row; the caller chooses the request or the response path.
        /// </summary>
        private static void BuildAvatar(RenderTreeBuilder builder, string path)
        {
            builder.OpenComponent<RadzenImage>(0);
            builder.AddComponentParameter(1, "Path", path);
            builder.AddComponentParameter(2, "class", "rounded-circle border border-0 rz-p-0 rz-m-auto d-block avatar-md");
            builder.AddComponentParameter(3, "style", "inset: 0px; box-sizing: border-box; ");
            builder.AddComponentParameter(4, "AlternateText", "community");
            builder.CloseComponent();
        }

        /// <summary>
        /// Emits two sibling stacks, info first and actions second; the caller's SpaceBetween stack
        /// pushes them to opposite ends of the footer.
        /// </summary>
        private static void BuildFooter(RenderTreeBuilder builder, RenderFragment info, RenderFragment actions)
        {
            builder.OpenComponent<RadzenStack>(0);
            builder.AddComponentParameter(1, "Orientation", Orientation.Horizontal);
            builder.AddComponentParameter(2, "Gap", "1rem");
            builder.AddComponentParameter(3, "AlignItems", AlignItems.Center);
            builder.AddAttribute(4, "ChildContent", info);
            builder.CloseComponent();
            builder.OpenComponent<RadzenStack>(5);
            builder.AddComponentParameter(6, "Orientation", Orientation.Horizontal);
            builder.AddComponentParameter(7, "Gap", "4");
            builder.AddAttribute(8, "ChildContent", actions);
            builder.CloseComponent();
        }

        private static void BuildTimeAndModel(RenderTreeBuilder builder, string? time, string model)
        {
            builder.OpenComponent<RadzenText>(0);
            builder.AddComponentParameter(1, "TagName", TagName.Span);
            builder.AddComponentParameter(2, "TextAlign", TextAlign.JustifyAll);
            builder.AddComponentParameter(3, "TextStyle", TextStyle.Overline);
            builder.AddComponentParameter(4, "Text", time);
            builder.AddComponentParameter(5, "class", "mb-0");
            builder.CloseComponent();
            // A model name containing "3.5" gets the secondary badge and the 3.5 Turbo label; any
            // other name, including an empty one, gets the primary badge and the 4 O label. The
            // model must not be null, since Contains is called on it.
            bool isFastModel = model.Contains("3.5");
            builder.OpenComponent<RadzenBadge>(6);
            builder.AddComponentParameter(7, "IsPill", true);
            builder.AddComponentParameter(8, "Variant", Variant.Text);
            builder.AddComponentParameter(9, "BadgeStyle", isFastModel ? BadgeStyle.Secondary : BadgeStyle.Primary);
            builder.AddComponentParameter(10, "Text", isFastModel ? "最快-3.5 Turbo" : "最好-4 O");
            builder.CloseComponent();
        }

        /// <summary>
        /// Each button uses nine consecutive sequence numbers starting at sequence, so callers must
        /// space buttons at least nine apart.
        /// </summary>
        private void BuildIconButton(RenderTreeBuilder builder, int sequence, string icon, Func<MouseEventArgs, Task> onClick)
        {
            builder.OpenComponent<RadzenButton>(sequence);
            builder.AddComponentParameter(sequence + 1, "ButtonType", ButtonType.Button);
            builder.AddComponentParameter(sequence + 2, "ButtonStyle", ButtonStyle.Secondary);
            builder.AddComponentParameter(sequence + 3, "Icon", icon);
            builder.AddComponentParameter(sequence + 4, "Shade", Shade.Default);
            builder.AddComponentParameter(sequence + 5, "Size", ButtonSize.ExtraSmall);
            builder.AddComponentParameter(sequence + 6, "Variant", Variant.Flat);
            // The callback is bound to this component, so Blazor re-renders it after the click
            // handler's task completes.
            builder.AddComponentParameter(sequence + 7, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, onClick));
            builder.AddComponentParameter(sequence + 8, "Style", "height: 24px; width: 24px;");
            builder.CloseComponent();
        }

        /// <summary>
        /// Speaks the text through the base class's speech method; a cancellation or any other
        /// exception stops here and never reaches the caller, so a failed playback leaves the page
        /// unchanged.
        /// </summary>
        public async Task PlaySound(string content)
        {
            try
            {
                await SpeakNowDefaultSettingsAsync(content);
            }
            catch (OperationCanceledException)
            {
                // Do not really care about this one.
            }
            catch (Exception)
            {
            }
        }
        public void OnDeleteMessageButtonClick()
        {

        }
        /// <summary>
        /// A null or empty prompt is ignored; otherwise the parent receives it through
        /// inputChanged.
        /// </summary>
        private async Task OnRestartRequestButtonClick(string content)
        {
            if (!string.IsNullOrEmpty(content))
                await inputChanged.InvokeAsync(content);
        }
        /// <summary>
        /// Copies non-empty text to the system clipboard, then shows a success notification for
        /// five seconds; null or empty text does nothing. The notification appears only after the
        /// clipboard write completes.
        /// </summary>
        private async Task OnCopyRequest(string content)
        {
            if (!string.IsNullOrEmpty(content))
            {
                await Clipboard.SetTextAsync(content);
                NotificationService?.Notify(new NotificationMessage
                {
                    Detail = "内容已经被复制到粘贴板。",
                    Duration = 5000,
                    Severity = NotificationSeverity.Success,
                });
            }
        }
    }
}
