/*
 * Renders the chat page at /Anychat as a hand-built Blazor render tree and drives one conversation
 * through the completion call on StoreRoot.sdk. Page state lives in fields: input holds the prompt
 * text, currentSession the messages on screen, and Cache_currentSession the server id of the
 * conversation, where Guid.Empty means nothing is saved yet. BuildRenderTree lays out a toolbar, a
 * content area and an input area, and the content area switches between a settings panel, the side
 * session component, the conversation component and welcome cards according to IsNewSession,
 * IsMyDatabaseOpen and IsSettingsOpen. SendAsync adds a pending message, sends the prompt, and
 * then either replaces that message with the reply or rolls it back. A two-level template dialog,
 * filled by a JavaScript call at startup, lets the user pick a group and then a prompt to copy
 * into input.
 */
using CommunityToolkit.Maui.Alerts;
using CommunityToolkit.Maui.Media;
using Com.Lanmevan.MobileQL.Entities.DataModels.AIAnychats;
using Com.Lanmevan.MobileQL.Entities.Protocols.AIAnychats;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using Belvoro.common;
using Belvoro.store;
using Belvoro.Components.Pages.Components;
using Radzen;
using Radzen.Blazor;
using System.Linq.Expressions;
using System.Net.Http;
using System.Text.RegularExpressions;

namespace Belvoro.Components.Pages.Baida
{
    /// <summary>
    /// The route maps /Anychat to this component, which is also the path of the second breadcrumb
    /// built in BuildToolbar. StoreRoot, reached here as a base class and through static members,
    /// supplies the user data and the sdk object that SendAsync uses.
    /// </summary>
    [Route("/Anychat")]
    public class Anychat : StoreRoot
    {
        /// <summary>
        /// JS is used only by OnInitializedAsync, to fetch the template groups from the page's
        /// JavaScript.
        /// </summary>
        [Inject] public IJSRuntime JS { get; set; }
        private HttpClient Http { get; set; }
        /// <summary>
        /// Holds the labels the template dialog shows. At the first level these are group names,
        /// and at the second level they are the prompts of one group. showTemplate and
        /// SelectTemplate replace the whole list each time the level changes, so it never mixes the
        /// two.
        /// </summary>
        public List<string> TemplateStringList = new List<string>();
        /// <summary>
        /// The full set of groups from JavaScript. Both dialog levels are rebuilt from it, and
        /// after loading it is only read.
        /// </summary>
        public List<SmallTemplate> SmallTemplateList = new List<SmallTemplate>();

        /// <summary>
        /// False means the dialog lists groups and true means it lists one group's prompts.
        /// BuildTemplateDialog and SelectTemplate both branch on this flag, so it must be set
        /// before the dialog is reopened.
        /// </summary>
        public bool TemplateLevel = false;

        /// <summary>
        /// One template group. name is its button label at the first level and list holds the
        /// prompt strings shown at the second level. Its shape has to match the objects returned by
        /// the JavaScript function so the interop call can deserialize them.
        /// </summary>
        public class SmallTemplate
        {
            public string? name { get; set; }
            public List<string>? list { get; set; }
        }
        public class jsonSmallTemplate
        {
            private List<SmallTemplate>? SmallTemplate { get; set; }
        }


        /// <summary>
        /// Assigned by the reference capture in BuildContentArea and null until the first render.
        /// SendAsync calls Refresh on it after the first successful reply of a new conversation.
        /// </summary>
        private LoadAnyChatSessionSideContentComponent loadAnyChatSessionSideContentComponent;
        /// <summary>
        /// Captured only while the conversation component is rendered. After that it keeps the last
        /// captured instance, which SendAsync uses to play a reply aloud.
        /// </summary>
        private AnyChatRequestContentComponent AnyChatRequestContentComponentRef;
        /// <summary>
        /// Set once during initialization. When it is true, the new-session and database buttons
        /// render with empty text, so only their icons show.
        /// </summary>
        public bool Miniwindow = false;

        /// <summary>
        /// Decides the compact layout from the page width, then starts loading template groups in
        /// the background. The method does not wait for that load, so the first render can happen
        /// while both template lists are still empty.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            // Worked case: a PageWidth of 480 is at most 500, so Miniwindow becomes true. A width
            // of 501 keeps the full button labels.
            if (StoreRoot.PageWidth <= 500)
            {
                Miniwindow = true;
            }

            // The task is started and not awaited. The lists are replaced whole when the call
            // returns, and a template dialog opened before then shows no buttons.
            Task.Run(async () =>
            {
                try
                {
                    // Calls the page-level JavaScript function registered as SmallTemplate and
                    // deserializes its result into groups. If this call or the name projection
                    // throws, the empty catch leaves both lists at their empty defaults.
                    List<SmallTemplate> list = await JS.InvokeAsync<List<SmallTemplate>>("SmallTemplate");

                    SmallTemplateList = list;

                    // Only names are projected for the first dialog level. A group whose name is
                    // null yields a null entry in this list.
                    TemplateStringList = SmallTemplateList.Select(m => m.name).ToList();
                }
                catch (Exception)
                {
                }
            });
        }
        private string select = "最快-3.5 Turbo";


        /// <summary>
        /// DialogService opens and closes the template dialog, and NotificationService shows the
        /// short notices. Every Notify call in this class goes through ?., so a missing service
        /// skips the notice rather than throwing.
        /// </summary>
        [Inject]
        private DialogService DialogService { get; set; }
        [Inject]
        private NotificationService NotificationService { get; set; }
        [Inject]
        private NavigationManager nav { get; set; }
        /// <summary>
        /// The prompt text. It is written by the text area bindings, speech input, template
        /// selection, example cards and the inputChanged callback. SendAsync sends it and clears it
        /// only after a successful reply, so a failed prompt stays in the box.
        /// </summary>
        private string input = "";
        /// <summary>
        /// Bound to the memory checkbox. While it is true, requests carry number as MemoryNumber;
        /// otherwise they carry 0.
        /// </summary>
        private bool isRead = true;
        /// <summary>
        /// How many earlier exchanges to attach when memory is on. It defaults to 3, and the
        /// numeric input caps it at 20 with its Max attribute.
        /// </summary>
        private int number = 3;
        /// <summary>
        /// Used both as the text area's MaxLength and as the right-hand figure of the character
        /// counter below it.
        /// </summary>
        private int MaxNumber = 65140;
        /// <summary>
        /// True shows the welcome cards and hides the conversation component. SendAsync clears it
        /// as soon as a send starts, and a failed first send sets it back.
        /// </summary>
        private bool IsNewSession = true;
        /// <summary>
        /// SessionName through FrequencyPenalty are two-way bound to the settings panel controls,
        /// and BuildSettingsPanel reads them again on every render.
        /// </summary>
        private string SessionName = "";
        private string SystemRoleDefinition = "";
        private int Temperature = 7;
        private int MaxTokens = 2048;
        private int PresencePenalty;
        private int FrequencyPenalty;
        /// <summary>
        /// Read once from StoreRoot.StoreUser when the component instance is created.
        /// BuildAuthorLine uses it as the avatar image path.
        /// </summary>
        private string m_DefaultAvatar = StoreRoot.StoreUser.m_DefaultAvatar;
        /// <summary>
        /// ModelValue is the label shown on the model split button, and it also picks the input
        /// card background. parameterModelValue is the identifier put into requests.
        /// HandleModelChanged keeps the two in step.
        /// </summary>
        private string ModelValue = "最快-3.5 Turbo";
        private string parameterModelValue = "gpt-3.5-turbo";

        /// <summary>
        /// Server id of the open conversation. Guid.Empty means no reply has saved it yet;
        /// SendAsync, addSession and oldSessionChanged all branch on or reset this value.
        /// </summary>
        private Guid Cache_currentSession = Guid.Empty;
        /// <summary>
        /// Each element is one exchange, with a request, a model label and responses. While a send
        /// is in flight, the last element is a placeholder with an empty response list.
        /// </summary>
        private List<AIChatCompletionMessageJsonObject> currentSession = new List<AIChatCompletionMessageJsonObject>();
        /// <summary>
        /// When true, SendAsync plays each reply through the conversation component, and the
        /// toolbar shows the volume_up icon.
        /// </summary>
        public bool volume = true;
        private bool IsMyDatabaseOpen = false;
        private bool IsSettingsOpen = false;
        /// <summary>
        /// True while a send is in flight. It drives both IsBusy and Disabled on the send button,
        /// which blocks a second send until the finally block in SendAsync clears it.
        /// </summary>
        private bool isDisabled;

        /// <summary>
        /// Appends without a separator. For example, "abc" followed by a capture of "def" leaves
        /// input as "abcdef".
        /// </summary>
        private void OnSpeechCaptured(string speechValue)
        {
            input += speechValue;
        }

        protected override void OnAfterRender(bool firstRender)
        {
        }

        public void OnResult(string result)
        {

        }
        public void StopRecording()
        {

        }

        /// <summary>
        /// Flips volume and reports the new state in a four-second notice. The toolbar icon follows
        /// on the next render because BuildToolbar picks volume_up or volume_off from this flag.
        /// </summary>
        public void isVolume()
        {
            volume = !volume;
            if (volume)
            {
                NotificationService?.Notify(new NotificationMessage() { Severity = NotificationSeverity.Info, Summary = "已开启自动播放", Detail = "", Duration = 4000 });
            }
            else
            {
                NotificationService?.Notify(new NotificationMessage() { Severity = NotificationSeverity.Info, Summary = "已关闭自动播放", Detail = "", Duration = 4000 });
            }
        }

        /// <summary>
        /// Asks for speech permission, listens in Simplified Chinese, and puts the recognized text
        /// into input. The token is passed to both the permission request and the listening call,
        /// so cancelling stops either step.
        /// </summary>
        private async Task SpeechInput(CancellationToken cancellationToken)
        {
            // On refusal, a toast and a Radzen notice both appear, and the method returns before
            // any listening starts. The notice detail gives step-by-step Windows settings
            // instructions for turning on online speech recognition.
            if (!(await SpeechToText.RequestPermissions(cancellationToken)))
            {
                await Toast.Make("Permission not granted")
                    .Show(CancellationToken.None);

                NotificationService?.Notify(new NotificationMessage() { Severity = NotificationSeverity.Info, Summary = "未授予权限", Detail = "Windows\r\n打开设置：\r\n\r\n按 Win + I 打开设置，或者在开始菜单中选择“设置”。\r\n进入隐私设置：\r\n\r\n选择“隐私与安全”选项。\r\n语音识别设置：\r\n\r\n在左侧菜单中找到“语音识别”选项并点击。\r\n启用在线语音识别：\r\n\r\n找到“在线语音识别”选项，并将其开关打开。", Duration = 4000 });
                return;
            }

            // The culture is fixed to zh-cn. The progress callback runs for each partial result
            // while listening continues.
            var recognitionResult = await SpeechToText.ListenAsync(System.Globalization.CultureInfo.GetCultureInfo("zh-cn"),
                new Progress<string>(partialText =>
                {
                    // Partial results are appended with a trailing space. For example, partials
                    // "a" then "ab" leave "a ab " after whatever input already held.
                    input += partialText + " ";
                }), cancellationToken);


            // On success the final text replaces input, discarding the partial text appended
            // during listening and anything typed before.
            if (recognitionResult.IsSuccessful)
            {
                input = recognitionResult.Text;
            }
            else
            {
                // Falls back to a fixed message when the result carries no exception. The same
                // text goes to both the toast and the notice.
                await Toast.Make(recognitionResult.Exception?.Message ?? "Unable to recognize speech")
                    .Show(CancellationToken.None);

                NotificationService?.Notify(new NotificationMessage() { Severity = NotificationSeverity.Info, Summary = "失败", Detail = recognitionResult.Exception?.Message ?? "Unable to recognize speech", Duration = 4000 });
            }


        }

        /// <summary>
        /// Closes any open dialog and opens a new one, so the dialog always matches the current
        /// TemplateLevel and TemplateStringList. Callers set those fields first and do not await
        /// this method.
        /// </summary>
        private async Task ShowCloseableFromOverlayDialog()
        {
            DialogService.Close(true);
            // The lambda hands BuildTemplateDialog over as the dialog's RenderFragment, so the
            // fields are read when the dialog renders, not when it is opened. A click on the
            // overlay closes the dialog.
            await DialogService.OpenAsync("选择模板", ds => BuildTemplateDialog, new DialogOptions() { CloseDialogOnOverlayClick = true });
        }

        /// <summary>
        /// Builds the dialog body from TemplateLevel and TemplateStringList. Level one shows a grid
        /// of group buttons. Level two adds a header with a back button and lists each prompt at
        /// full width.
        /// </summary>
        private void BuildTemplateDialog(RenderTreeBuilder builder)
        {
            builder.OpenComponent<RadzenStack>(0);
            builder.AddAttribute(1, "class", "w-100 ");
            // Only the prompt level gets a fixed 80vh height. The flex-1 row below then scrolls
            // inside it through overflow-auto.
            builder.AddAttribute(2, "Style", TemplateLevel ? "height:80vh" : "");
            builder.AddAttribute(3, "Orientation", Orientation.Vertical);
            builder.AddAttribute(4, "ChildContent", (RenderFragment)(stack =>
            {
                // The header row exists only at the prompt level. Its back button returns to the
                // group list through showTemplate.
                if (TemplateLevel)
                {
                    stack.OpenComponent<RadzenRow>(5);
                    stack.AddAttribute(6, "AlignItems", AlignItems.Center);
                    stack.AddAttribute(7, "class", "w-100 ");
                    stack.AddAttribute(8, "JustifyContent", JustifyContent.SpaceBetween);
                    stack.AddAttribute(9, "ChildContent", (RenderFragment)(header =>
                    {
                        header.OpenComponent<RadzenText>(10);
                        header.AddAttribute(11, "Text", "尝试这样问我:");
                        header.CloseComponent();
                        header.OpenComponent<RadzenButton>(12);
                        header.AddAttribute(13, "Shade", Shade.Lighter);
                        header.AddAttribute(14, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, args => showTemplate()));
                        header.AddAttribute(15, "Text", "返回");
                        header.AddAttribute(16, "ButtonStyle", ButtonStyle.Light);
                        header.CloseComponent();
                    }));
                    stack.CloseComponent();
                }

                stack.OpenComponent<RadzenRow>(17);
                stack.AddAttribute(18, "class", "w-100 overflow-auto flex-1");
                stack.AddAttribute(19, "Gap", "0.3rem");
                stack.AddAttribute(20, "JustifyContent", JustifyContent.Start);
                stack.AddAttribute(21, "ChildContent", (RenderFragment)(row =>
                {
                    // Each entry becomes one button. At level one the entries are group names, and
                    // at level two they are prompts; SelectTemplate receives whichever string was
                    // clicked.
                    foreach (var item in TemplateStringList)
                    {
                        if (!TemplateLevel)
                        {
                            // Group buttons take 6 of 12 columns at the base size and 3 at every
                            // listed breakpoint. That gives two per row on the smallest screens
                            // and four per row above.
                            row.OpenComponent<RadzenColumn>(22);
                            row.AddAttribute(23, "Size", 6);
                            row.AddAttribute(24, "SizeXX", 3);
                            row.AddAttribute(25, "SizeXS", 3);
                            row.AddAttribute(26, "SizeXL", 3);
                            row.AddAttribute(27, "SizeSM", 3);
                            row.AddAttribute(28, "SizeMD", 3);
                            row.AddAttribute(29, "SizeLG", 3);
                            row.AddAttribute(30, "ChildContent", (RenderFragment)(column =>
                            {
                                column.OpenComponent<RadzenButton>(31);
                                column.AddAttribute(32, "class", "w-100");
                                column.AddAttribute(33, "Shade", Shade.Lighter);
                                // The foreach variable is fresh on each pass, so each lambda
                                // captures its own item, and each button passes its own label to
                                // SelectTemplate.
                                column.AddAttribute(34, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, () => SelectTemplate(item)));
                                column.AddAttribute(35, "Text", item);
                                column.AddAttribute(36, "Style", "white-space: nowrap;");
                                column.AddAttribute(37, "Icon", "list");
                                column.AddAttribute(38, "ButtonStyle", ButtonStyle.Secondary);
                                column.CloseComponent();
                            }));
                            row.CloseComponent();
                        }
                        else
                        {
                            // Prompt buttons span all 12 columns, so each prompt sits on its own
                            // line with left-aligned text.
                            row.OpenComponent<RadzenColumn>(39);
                            row.AddAttribute(40, "Size", 12);
                            row.AddAttribute(41, "ChildContent", (RenderFragment)(column =>
                            {
                                column.OpenComponent<RadzenButton>(42);
                                column.AddAttribute(43, "Style", "text-align:left");
                                column.AddAttribute(44, "class", "w-100");
                                column.AddAttribute(45, "Shade", Shade.Lighter);
                                column.AddAttribute(46, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, () => SelectTemplate(item)));
                                column.AddAttribute(47, "Icon", "");
                                column.AddAttribute(48, "ButtonStyle", ButtonStyle.Secondary);
                                column.AddAttribute(49, "ChildContent", (RenderFragment)(content =>
                                {
                                    content.OpenElement(50, "div");
                                    content.AddAttribute(51, "class", "w-100");
                                    // The prompt is rendered as MarkupString, so any tags in it
                                    // act as HTML. This is why SelectTemplate strips tags before
                                    // copying the text into input.
                                    content.AddContent(52, new MarkupString(item));
                                    content.CloseElement();
                                }));
                                column.CloseComponent();
                            }));
                            row.CloseComponent();
                        }
                    }
                }));
                stack.CloseComponent();
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// Back on the group level, the group names are rebuilt, because SelectTemplate replaced
        /// TemplateStringList with one group's prompts.
        /// </summary>
        private void showTemplate()
        {
            // The level must be reset before the dialog reopens, because BuildTemplateDialog reads
            // TemplateLevel when it renders.
            TemplateLevel = false;
            TemplateStringList = SmallTemplateList.Select(m => m.name).ToList();
            ShowCloseableFromOverlayDialog();
        }

        /// <summary>
        /// A level-one click opens the chosen group. A level-two click copies the prompt into input
        /// and closes the dialog. The method is async void and awaits nothing, so an exception here
        /// is not returned to any caller.
        /// </summary>
        private async void SelectTemplate(string name)
        {
            if (!TemplateLevel)
            {
                TemplateLevel = true;
                // First throws InvalidOperationException when no group has that name. When several
                // groups share a name, only the first is opened. The group's list is used as is,
                // so it must be non-null for the dialog loop to run.
                TemplateStringList = SmallTemplateList.Where(m => m.name == name).First().list;
                ShowCloseableFromOverlayDialog();
            }
            else
            {
                // Removes anything shaped like a tag. For example, "<b>Hi</b> there" becomes "Hi
                // there" in the text area.
                input = Regex.Replace(name, "<[^>]*>", "");

                TemplateLevel = false;
                // Resets the level first, so the next time the dialog opens from the toolbar it
                // starts at the group list.
                DialogService.Close(true);
            }
        }

        private void OnClick(RadzenSplitButtonItem item, string buttonName)
        {
        }


        /// <summary>
        /// Always stores the label. The identifier changes only for the two known labels, so any
        /// other text updates the button caption but keeps the previous identifier.
        /// </summary>
        private void HandleModelChanged(string text)
        {
            ModelValue = text;
            if (text == "最快-3.5 Turbo")
            {
                parameterModelValue = "gpt-3.5-turbo";
            }
            else if (text == "最好-4 O")
            {
                // Choosing the stronger model also shows a notice. Its text says the same exchange
                // costs about 15 times as much and asks the user to review the question.
                parameterModelValue = "gpt-4";
                NotificationService?.Notify(new NotificationMessage() { Severity = NotificationSeverity.Info, Summary = "当前使用的是 最好-4 O ", Detail = "同样字数的问答，最好-4 O 的成本大约是 最快-3.5 Turbo 的 15 倍，所以请仔细审查您的问题和要求的答案，以防止成本超过您的预期。", Duration = 4000 });
            }
        }

        private void OnClick(string name)
        {
        }

        /// <summary>
        /// Stores the checkbox value. A notice appears only when memory is switched on; it explains
        /// that each question then carries earlier exchanges and costs more.
        /// </summary>
        private void ReadChange(bool value)
        {
            isRead = value;
            if (value == true)
            {
                NotificationService?.Notify(new NotificationMessage() { Severity = NotificationSeverity.Info, Summary = "记忆功能被启用", Detail = "记忆模式被启用后，您每次向AI提交的提问，将同时自动附加您之前提交的提问和AI的回答，附加的数量为您指定的消息数量。 这意味着在启用消息记忆的模式下，您的每次提问，均将变得极其昂贵，但AI对此次提问的回答的成本仅售到回答字数本身的影响，并不同时变得昂贵。", Duration = 4000 });
            }

        }
        /// <summary>
        /// Writes the committed text area value into input. The name argument is not used.
        /// </summary>
        private async void OnChange(string value, string name)
        {
            input = value;
        }

        /// <summary>
        /// Runs on every input event from the text area, so the character counter follows each
        /// keystroke. It expects a non-null e.Value.
        /// </summary>
        public async void oninput(ChangeEventArgs e)
        {
            input = e.Value.ToString();
        }



        /// <summary>
        /// The side component calls this through IsMyDatabaseOpenChanged to leave its database view. That
        /// brings back the conversation or welcome area and re-enables the buttons bound to
        /// IsMyDatabaseOpen.
        /// </summary>
        private void IsMyDatabaseOpenChanged()
        {
            IsMyDatabaseOpen = false;
        }


        /// <summary>
        /// This switches to the database view. The conversation view and welcome cards hide while
        /// IsMyDatabaseOpen is set.
        /// </summary>
        private void OpenMyDatabase()
        {
            IsMyDatabaseOpen = true;
        }

        private void CloseSettings()
        {
            IsSettingsOpen = false;
        }

        /// <summary>
        /// The settings values are already in the fields through the two-way bindings, so nothing
        /// needs copying here.
        /// </summary>
        private void OnSpecificationSubmitClick()
        {
            IsSettingsOpen = false;
        }


        /// <summary>
        /// Sends input as one turn of the current conversation and updates currentSession from the
        /// result. The send button is wired to this method and disabled while it runs.
        /// </summary>
        public async Task SendAsync()
        {
            // Only null or empty text is rejected. A prompt of spaces alone passes this check and
            // is sent.
            if (string.IsNullOrEmpty(input))
            {
                return;
            }


            try
            {
                // Disabling first blocks a second click from starting another send while this one
                // is in flight.
                isDisabled = true;

                // Clearing this flag makes the conversation component render instead of the
                // welcome cards, so the pending message shows at once.
                IsNewSession = false;

                // The placeholder carries the prompt, its time and an empty response list. It
                // stays last in the list until the reply replaces it or a failure removes it.
                currentSession.Add(new AIChatCompletionMessageJsonObject
                {
                    Request = new AIChatCompletionPromptJsonObject { Prompt = input, created_time = DateTime.Now },
                    Model = ModelValue,
                    Responses = new List<AIChatCompletionChoiceJsonObject>(),
                });

                // The two requests share token, workspace, user, model, memory count, prompt and
                // detection list; only the second adds PurposeId and NickName. MemoryNumber is
                // number when memory is on and 0 otherwise, so with the defaults it is 3, and with
                // the box unchecked it is 0.
                var request = new GetAIChatCompletionJsonRequest
                {
                    AccessToken = StoreRoot.StoreUser.accessToken,
                    WorkspaceCode = StoreRoot.StoreUser.workspaceCode,
                    UserCode = StoreRoot.StoreUser.userCode,
                    Model = parameterModelValue,
                    MemoryNumber = isRead ? number : 0,
                    Prompt = input,
                    AdditionalContentDetection = new[] { "HUAWEI", "CUSTOM" }
                };

                var currentRequest = new GetAIChatCompletionJsonRequest
                {
                    AccessToken = StoreRoot.StoreUser.accessToken,
                    WorkspaceCode = StoreRoot.StoreUser.workspaceCode,
                    UserCode = StoreRoot.StoreUser.userCode,
                    PurposeId = Cache_currentSession,
                    Model = parameterModelValue,
                    MemoryNumber = isRead ? number : 0,
                    Prompt = input,
                    NickName = StoreRoot.StoreUser.nickName,
                    AdditionalContentDetection = new[] { "HUAWEI", "CUSTOM" }
                };

                // The finally block re-enables the send button even when the sdk call throws. The
                // exception then reaches the outer catch, which discards it.
                try
                {
                    // An empty cached session id means no conversation exists yet, so the request
                    // without a PurposeId is sent; once a reply assigns an id, every later turn
                    // goes out as currentRequest carrying that id.
                    var response = await StoreRoot.sdk.GenerateQianwenCompletionAsync(Cache_currentSession == Guid.Empty? request: currentRequest).ConfigureAwait(true);


                    // The then callback handles a usable reply by saving the session and swapping
                    // in the reply. The Catch callback undoes the placeholder. Both callbacks work
                    // on currentSession as it stands when they run.
                    new axios(response.StatusCode).then(async () =>
                    {
                        // This check must come before Cache_currentSession is assigned below. Once
                        // the id is stored, the first reply of a new conversation would no longer
                        // be seen as new, and the side list would not refresh to show it.
                        if (Cache_currentSession == Guid.Empty) loadAnyChatSessionSideContentComponent.Refresh();

                        input = "";

                        // From here on, the session counts as saved, and the next SendAsync takes
                        // the currentRequest path.
                        Cache_currentSession = response.PurposeId;
                        // The placeholder is expected to be the last element, so the server's
                        // message replaces it in place rather than being added after it.
                        currentSession[currentSession.Count - 1] = response.Message;
                        if (volume)
                        {
                            // Reads the first choice of the first response, so the reply must hold
                            // at least one response with at least one choice, or the indexing
                            // throws.
                            await AnyChatRequestContentComponentRef.PlaySound(currentSession[currentSession.Count - 1].Responses[0].Choices[0].Text);
                        }

                    }).Catch(async () =>
                    {
                        // A failed first send leaves no saved conversation. The list is emptied
                        // and the welcome view returns, with an explicit re-render because this
                        // runs in a callback.
                        if (Cache_currentSession == Guid.Empty)
                        {
                            currentSession = new List<AIChatCompletionMessageJsonObject>();
                            IsNewSession = true;
                            await InvokeAsync(StateHasChanged);

                        }
                        else
                        {
                            // In a saved conversation, only the pending placeholder is removed,
                            // and earlier exchanges stay on screen.
                            currentSession.RemoveAt(currentSession.Count - 1);
                        }
                        // The failure notice appears in both branches. input is not cleared, so
                        // the user can send the same prompt again.
                        NotificationService?.Notify(new NotificationMessage() { Severity = NotificationSeverity.Info, Summary = "回答失败", Detail = "无法回答此问题", Duration = 4000 });
                    });

                }
                finally
                {
                    // The re-render runs through InvokeAsync so it is marshalled onto the
                    // component's dispatcher, whichever context this code resumes on.
                    isDisabled = false;
                    await InvokeAsync(StateHasChanged);
                }





            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Callback for the conversation component. It lets that component place text into the
        /// input box.
        /// </summary>
        private void inputChanged(string str)
        {
            input = str;
        }
        /// <summary>
        /// Returns to the unsaved state. The welcome cards show again, and the next send goes out
        /// without a PurposeId and creates a new conversation.
        /// </summary>
        private void addSession()
        {
            IsNewSession = true;
            Cache_currentSession = Guid.Empty;
            currentSession = new List<AIChatCompletionMessageJsonObject>();
        }

        /// <summary>
        /// Called by the side component when the user opens a stored conversation. Adopting its id
        /// makes later sends continue that conversation, and adopting its list shows its history.
        /// </summary>
        private void oldSessionChanged((Guid purposeId, List<AIChatCompletionMessageJsonObject> session) tvalue)
        {
            IsNewSession = false;
            Cache_currentSession = tvalue.purposeId;
            currentSession = tvalue.session;
        }

        /// <summary>
        /// The page is a full-height vertical stack. SpaceBetween pins the toolbar to the top and
        /// the input area to the bottom, with the content area between them.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The style block makes text inside buttons take full width and wrap. This lets long
            // template prompts break across lines inside their buttons.
            builder.AddMarkupContent(0, "<style>\r\n    button span {\r\n        width: 100% !important;\r\n        word-wrap: break-word;\r\n    }\r\n</style>\r\n");
            builder.OpenComponent<RadzenStack>(1);
            builder.AddAttribute(2, "Orientation", Orientation.Vertical);
            builder.AddAttribute(3, "JustifyContent", JustifyContent.SpaceBetween);
            builder.AddAttribute(4, "class", "h-100 w-100 overflow-hidden");
            builder.AddAttribute(5, "ChildContent", (RenderFragment)(page =>
            {
                // Each part gets its own sequence number and opens its own region. Inside a region
                // numbering starts again from 0, so the helpers can reuse low numbers without
                // clashing in the render diff.
                BuildToolbar(page, 6);
                BuildContentArea(page, 7);
                BuildInputArea(page, 8);
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// Builds the header row, with breadcrumbs on one side and the volume toggle, template
        /// button and model picker on the other.
        /// </summary>
        private void BuildToolbar(RenderTreeBuilder builder, int sequence)
        {
            // A region gives this subtree its own sequence space. Blazor matches frames by
            // sequence number within a region, and each source position keeps a fixed number
            // across renders.
            builder.OpenRegion(sequence);
            builder.OpenComponent<RadzenRow>(0);
            builder.AddAttribute(1, "class", "w-100 ");
            builder.AddAttribute(2, "style", "padding:0 1rem");
            builder.AddAttribute(3, "JustifyContent", JustifyContent.Center);
            builder.AddAttribute(4, "ChildContent", (RenderFragment)(row =>
            {
                row.OpenComponent<RadzenColumn>(5);
                row.AddAttribute(6, "Size", 12);
                row.AddAttribute(7, "SizeLG", 10);
                row.AddAttribute(8, "ChildContent", (RenderFragment)(column =>
                {
                    column.OpenComponent<RadzenBreadCrumb>(9);
                    column.AddAttribute(10, "Class", "rz-mt-2");
                    column.AddAttribute(11, "ChildContent", (RenderFragment)(crumbs =>
                    {
                        crumbs.OpenComponent<RadzenBreadCrumbItem>(12);
                        crumbs.AddAttribute(13, "Path", "/");
                        crumbs.AddAttribute(14, "Text", "开始");
                        crumbs.CloseComponent();
                        crumbs.OpenComponent<RadzenBreadCrumbItem>(15);
                        crumbs.AddAttribute(16, "Path", "/Anychat");
                        crumbs.AddAttribute(17, "Text", "百答");
                        crumbs.CloseComponent();
                    }));
                    column.CloseComponent();

                    column.OpenComponent<RadzenStack>(18);
                    column.AddAttribute(19, "Orientation", Orientation.Horizontal);
                    column.AddAttribute(20, "JustifyContent", JustifyContent.End);
                    column.AddAttribute(21, "Wrap", FlexWrap.NoWrap);
                    column.AddAttribute(22, "ChildContent", (RenderFragment)(actions =>
                    {
                        actions.OpenComponent<RadzenStack>(23);
                        actions.AddAttribute(24, "Orientation", Orientation.Horizontal);
                        actions.AddAttribute(25, "Gap", "10px");
                        actions.AddAttribute(26, "AlignItems", AlignItems.Center);
                        actions.AddAttribute(27, "ChildContent", (RenderFragment)(tools =>
                        {
                            // The two icon branches use different sequence numbers, so switching
                            // volume replaces the icon component. Both icons call isVolume.
                            if (volume)
                            {
                                tools.OpenComponent<RadzenIcon>(28);
                                tools.AddAttribute(29, "Icon", "volume_up");
                                tools.AddAttribute(30, "IconColor", "pink");
                                tools.AddAttribute(31, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, isVolume));
                                tools.CloseComponent();
                            }
                            else
                            {
                                tools.OpenComponent<RadzenIcon>(32);
                                tools.AddAttribute(33, "Icon", "volume_off");
                                tools.AddAttribute(34, "IconColor", "pink");
                                tools.AddAttribute(35, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, isVolume));
                                tools.CloseComponent();
                            }

                            tools.OpenComponent<RadzenButton>(36);
                            tools.AddAttribute(37, "Shade", Shade.Lighter);
                            tools.AddAttribute(38, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, showTemplate));
                            // Template selection is blocked while the database view is open, the
                            // same rule the database button applies to itself.
                            tools.AddAttribute(39, "Disabled", IsMyDatabaseOpen);
                            tools.AddAttribute(40, "Text", "选择模板");
                            tools.AddAttribute(41, "Style", "white-space: nowrap;");
                            tools.AddAttribute(42, "Icon", "dashboard");
                            tools.AddAttribute(43, "ButtonStyle", ButtonStyle.Secondary);
                            tools.CloseComponent();

                            tools.OpenElement(44, "div");
                            tools.OpenComponent<RadzenSplitButton>(45);
                            // Passes the clicked item's Text to HandleModelChanged. The item texts
                            // below must match the labels HandleModelChanged compares against, or
                            // the identifier will not change.
                            tools.AddAttribute(46, "Click", EventCallback.Factory.Create<RadzenSplitButtonItem>(this, selected => HandleModelChanged(selected.Text)));
                            tools.AddAttribute(47, "ButtonStyle", ButtonStyle.Secondary);
                            tools.AddAttribute(48, "Size", ButtonSize.ExtraSmall);
                            tools.AddAttribute(49, "Shade", Shade.Lighter);
                            tools.AddAttribute(50, "Variant", Variant.Flat);
                            tools.AddAttribute(51, "AlwaysOpenPopup", true);
                            // The caption shows the current label, so after a choice the button
                            // reads the chosen model.
                            tools.AddAttribute(52, "Text", ModelValue);
                            tools.AddAttribute(53, "Disabled", false);
                            tools.AddAttribute(54, "ChildContent", (RenderFragment)(models =>
                            {
                                models.OpenComponent<RadzenSplitButtonItem>(55);
                                models.AddAttribute(56, "Text", "最快-3.5 Turbo");
                                models.AddAttribute(57, "Value", "1");
                                models.CloseComponent();
                                models.OpenComponent<RadzenSplitButtonItem>(58);
                                models.AddAttribute(59, "Text", "最好-4 O");
                                models.AddAttribute(60, "Value", "2");
                                models.CloseComponent();
                            }));
                            tools.CloseComponent();
                            tools.CloseElement();
                        }));
                        actions.CloseComponent();
                    }));
                    column.CloseComponent();
                }));
                row.CloseComponent();
            }));
            builder.CloseComponent();
            builder.CloseRegion();
        }

        /// <summary>
        /// Builds the middle area, which grows and scrolls vertically. It holds the settings panel,
        /// the side session component, the conversation component when allowed, and the welcome
        /// cards.
        /// </summary>
        private void BuildContentArea(RenderTreeBuilder builder, int sequence)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<RadzenRow>(0);
            builder.AddAttribute(1, "class", "flex-grow-1  overflow-y-auto");
            builder.AddAttribute(2, "JustifyContent", JustifyContent.Center);
            builder.AddAttribute(3, "ChildContent", (RenderFragment)(row =>
            {
                row.OpenComponent<RadzenColumn>(4);
                row.AddAttribute(5, "Size", 12);
                row.AddAttribute(6, "SizeLG", 10);
                row.AddAttribute(7, "ChildContent", (RenderFragment)(column =>
                {
                    BuildSettingsPanel(column, 8);

                    // The side component is rendered on every pass. It gets the database flag and
                    // both callbacks, so it can load a stored session or close the database view.
                    column.OpenComponent<LoadAnyChatSessionSideContentComponent>(9);
                    column.AddAttribute(10, "oldSessionChanged", EventCallback.Factory.Create<(Guid purposeId, List<AIChatCompletionMessageJsonObject> session)>(this, oldSessionChanged));
                    column.AddAttribute(11, "IsMyDatabaseOpen", IsMyDatabaseOpen);
                    column.AddAttribute(12, "IsMyDatabaseOpenChanged", EventCallback.Factory.Create(this, IsMyDatabaseOpenChanged));
                    // The captured reference is what SendAsync uses to call Refresh, so this
                    // component must be present before any reply arrives.
                    column.AddComponentReferenceCapture(13, component => loadAnyChatSessionSideContentComponent = (LoadAnyChatSessionSideContentComponent)component);
                    column.CloseComponent();

                    // The conversation shows only for a started conversation, and only while
                    // neither the database view nor the settings panel is open.
                    if (!IsNewSession && !IsMyDatabaseOpen && !IsSettingsOpen)
                    {
                        column.OpenComponent<AnyChatRequestContentComponent>(14);
                        // The list is handed over as an object reference. Changes SendAsync makes
                        // to it appear after the next re-render of this page.
                        column.AddAttribute(15, "currentSession", currentSession);
                        column.AddAttribute(16, "inputChanged", EventCallback.Factory.Create<string>(this, inputChanged));
                        column.AddComponentReferenceCapture(17, component => AnyChatRequestContentComponentRef = (AnyChatRequestContentComponent)component);
                        column.CloseComponent();
                    }

                    BuildWelcome(column, 18);
                }));
                row.CloseComponent();
            }));
            builder.CloseComponent();
            builder.CloseRegion();
        }

        /// <summary>
        /// Builds the settings form with session name, role text, four sliders and a confirm
        /// button. Each control is two-way bound to its field, so edits are stored as soon as they
        /// happen.
        /// </summary>
        private void BuildSettingsPanel(RenderTreeBuilder builder, int sequence)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<RadzenStack>(0);
            builder.AddAttribute(1, "AlignItems", AlignItems.Start);
            builder.AddAttribute(2, "JustifyContent", JustifyContent.Start);
            builder.AddAttribute(3, "Orientation", Orientation.Vertical);
            builder.AddAttribute(4, "Gap", "0");
            // The settings panel is shown only while IsSettingsOpen is true. Closing it or pressing the
            // confirm button both just clear that flag.
            builder.AddAttribute(5, "Visible", IsSettingsOpen);
            builder.AddAttribute(6, "class", "w-100 p-4 rz-panel background-color-catskill-white-100 rz-my-4");
            builder.AddAttribute(7, "ChildContent", (RenderFragment)(panel =>
            {
                panel.OpenComponent<RadzenStack>(8);
                panel.AddAttribute(9, "AlignItems", AlignItems.Center);
                panel.AddAttribute(10, "JustifyContent", JustifyContent.SpaceBetween);
                panel.AddAttribute(11, "Gap", "8");
                panel.AddAttribute(12, "Orientation", Orientation.Horizontal);
                panel.AddAttribute(13, "class", "w-100 mb-4");
                panel.AddAttribute(14, "ChildContent", (RenderFragment)(header =>
                {
                    header.OpenComponent<RadzenText>(15);
                    header.AddAttribute(16, "TextStyle", TextStyle.H6);
                    header.AddAttribute(17, "Text", "调整");
                    header.AddAttribute(18, "class", "rz-my-0");
                    header.CloseComponent();
                    header.OpenComponent<RadzenButton>(19);
                    header.AddAttribute(20, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, args => CloseSettings()));
                    header.AddAttribute(21, "Variant", Variant.Text);
                    header.AddAttribute(22, "Shade", Shade.Light);
                    header.AddAttribute(23, "Icon", "close");
                    header.AddAttribute(24, "ButtonStyle", ButtonStyle.Secondary);
                    header.AddAttribute(25, "class", " rz-my-auto rz-text-body1 rz-border-radius-6");
                    header.CloseComponent();
                }));
                panel.CloseComponent();

                panel.OpenComponent<RadzenStack>(26);
                panel.AddAttribute(27, "AlignItems", AlignItems.Start);
                panel.AddAttribute(28, "JustifyContent", JustifyContent.Start);
                panel.AddAttribute(29, "Orientation", Orientation.Vertical);
                panel.AddAttribute(30, "Gap", "0");
                panel.AddAttribute(31, "Visible", true);
                panel.AddAttribute(32, "class", "w-100 rz-my-2 mx-auto");
                panel.AddAttribute(33, "Style", "max-width: 600px;");
                panel.AddAttribute(34, "ChildContent", (RenderFragment)(form =>
                {
                    AddFieldTitle(form, 35, "百答会话名称");
                    form.OpenComponent<RadzenTextBox>(36);
                    // The placeholder uses the time at render and a 12-hour hour. At 14:05 on
                    // March 7 it reads "CHAT - 03月07日02:05".
                    form.AddAttribute(37, "Placeholder", "CHAT - " + DateTime.Now.ToString("MM月dd日hh:mm"));
                    form.AddAttribute(38, "class", "w-100");
                    form.AddAttribute(39, "Value", SessionName);
                    form.AddAttribute(40, "ValueChanged", EventCallback.Factory.Create<string>(this, text => SessionName = text));
                    // Radzen input components take ValueExpression alongside Value and
                    // ValueChanged, matching what @bind would generate for the field.
                    form.AddAttribute(41, "ValueExpression", (Expression<Func<string>>)(() => SessionName));
                    form.CloseComponent();
                    form.AddMarkupContent(42, "<hr>");

                    AddFieldTitle(form, 43, "AI 角色");
                    form.OpenComponent<RadzenTextArea>(44);
                    form.AddAttribute(45, "Rows", 5);
                    // The role text area accepts at most 200 characters.
                    form.AddAttribute(46, "MaxLength", (long?)200L);
                    form.AddAttribute(47, "Placeholder", "You are a helpful assistant.");
                    form.AddAttribute(48, "class", "w-100 mb-4");
                    form.AddAttribute(49, "Value", SystemRoleDefinition);
                    form.AddAttribute(50, "ValueChanged", EventCallback.Factory.Create<string>(this, text => SystemRoleDefinition = text));
                    form.AddAttribute(51, "ValueExpression", (Expression<Func<string>>)(() => SystemRoleDefinition));
                    form.CloseComponent();

                    // Temperature group: three caption labels, a slider, the current value aligned
                    // right, and a hint about which values suit which tasks.
                    AddSettingGroup(form, 52, temperature =>
                    {
                        AddSettingRow(temperature, 0, JustifyContent.SpaceBetween, labels =>
                        {
                            AddSettingLabel(labels, 0, TextAlign.Justify, "准确");
                            AddSettingLabel(labels, 1, TextAlign.Justify, "平衡");
                            AddSettingLabel(labels, 2, TextAlign.Justify, "创意");
                        });
                        // The slider runs from 0 to 10 in steps of 1. With the default of 7, the
                        // label below it reads "7".
                        AddSettingSlider(temperature, 1, 10m, "1", Temperature, level => Temperature = level, () => Temperature);
                        AddSettingRow(temperature, 2, JustifyContent.End, current =>
                        {
                            AddSettingLabel(current, 0, TextAlign.JustifyAll, Temperature.ToString());
                        });
                        AddSettingHint(temperature, 3, "对于翻译、转换——如提取、标准化、格式转换、修改语法等要求准确的任务，可将系数设为 0——即准确——或者不超过 3；对于写作等任务，应将系数调高，如接近于 5——即平衡。如果希望 GPT 具有高度的创造性——如用于营销或广告文案，请考虑 7 和 10——即创意——之间的值。");
                    });

                    AddSettingGroup(form, 53, presence =>
                    {
                        AddSettingRow(presence, 0, JustifyContent.SpaceBetween, labels =>
                        {
                            AddSettingLabel(labels, 0, TextAlign.Justify, "话题广度");
                            AddSettingLabel(labels, 1, TextAlign.Justify, PresencePenalty.ToString());
                        });
                        // Presence slider from 0 to 20 in steps of 1. The value label sits in the
                        // caption row, not below the slider.
                        AddSettingSlider(presence, 1, 20m, "1", PresencePenalty, level => PresencePenalty = level, () => PresencePenalty);
                    });

                    AddSettingGroup(form, 54, frequency =>
                    {
                        AddSettingRow(frequency, 0, JustifyContent.SpaceBetween, labels =>
                        {
                            AddSettingLabel(labels, 0, TextAlign.Justify, "话题聚焦程度");
                            AddSettingLabel(labels, 1, TextAlign.Justify, FrequencyPenalty.ToString());
                        });
                        // Frequency slider with the same 0 to 20 range and step as the presence
                        // slider.
                        AddSettingSlider(frequency, 1, 20m, "1", FrequencyPenalty, level => FrequencyPenalty = level, () => FrequencyPenalty);
                    });

                    AddSettingGroup(form, 55, tokens =>
                    {
                        AddSettingRow(tokens, 0, JustifyContent.SpaceBetween, labels =>
                        {
                            AddSettingLabel(labels, 0, TextAlign.Justify, "最大算力");
                            AddSettingLabel(labels, 1, TextAlign.Justify, MaxTokens.ToString());
                        });
                        // Token slider from 0 to 16278 with a step of 10. It starts at the
                        // MaxTokens default of 2048.
                        AddSettingSlider(tokens, 1, 16278m, "10", MaxTokens, level => MaxTokens = level, () => MaxTokens);
                        AddSettingHint(tokens, 2, "设置更长的最大长度，可以允许 AI 进行更俱深度的推理和更详尽的阐述，但同时也会导致更长的处理和等待时间。");
                    });

                    // Full-width confirm button, which only closes the panel through
                    // OnSpecificationSubmitClick.
                    form.OpenComponent<RadzenRow>(56);
                    form.AddAttribute(57, "AlignItems", AlignItems.Center);
                    form.AddAttribute(58, "JustifyContent", JustifyContent.End);
                    form.AddAttribute(59, "Gap", "1rem");
                    form.AddAttribute(60, "class", "w-100");
                    form.AddAttribute(61, "ChildContent", (RenderFragment)(submitRow =>
                    {
                        submitRow.OpenComponent<RadzenColumn>(62);
                        submitRow.AddAttribute(63, "Size", 12);
                        submitRow.AddAttribute(64, "ChildContent", (RenderFragment)(submitColumn =>
                        {
                            submitColumn.OpenComponent<RadzenButton>(65);
                            submitColumn.AddAttribute(66, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, args => OnSpecificationSubmitClick()));
                            submitColumn.AddAttribute(67, "Text", "确定");
                            submitColumn.AddAttribute(68, "ButtonStyle", ButtonStyle.Secondary);
                            submitColumn.AddAttribute(69, "class", "w-100");
                            submitColumn.CloseComponent();
                        }));
                        submitRow.CloseComponent();
                    }));
                    form.CloseComponent();
                }));
                panel.CloseComponent();
            }));
            builder.CloseComponent();
            builder.CloseRegion();
        }

        /// <summary>
        /// Small overline caption placed above each text field of the settings form.
        /// </summary>
        private static void AddFieldTitle(RenderTreeBuilder builder, int sequence, string text)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<RadzenText>(0);
            builder.AddAttribute(1, "TextStyle", TextStyle.Overline);
            builder.AddAttribute(2, "TagName", TagName.Span);
            builder.AddAttribute(3, "Text", text);
            builder.CloseComponent();
            builder.CloseRegion();
        }

        /// <summary>
        /// Vertical, non-wrapping stack that wraps one slider group. The caller's fragment supplies
        /// the rows, with sequence numbers counted from 0 within that fragment.
        /// </summary>
        private static void AddSettingGroup(RenderTreeBuilder builder, int sequence, RenderFragment content)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<RadzenStack>(0);
            builder.AddAttribute(1, "AlignItems", AlignItems.Center);
            builder.AddAttribute(2, "JustifyContent", JustifyContent.SpaceBetween);
            builder.AddAttribute(3, "Orientation", Orientation.Vertical);
            builder.AddAttribute(4, "Gap", "2");
            builder.AddAttribute(5, "Wrap", FlexWrap.NoWrap);
            builder.AddAttribute(6, "class", "w-100 mb-4");
            builder.AddAttribute(7, "ChildContent", content);
            builder.CloseComponent();
            builder.CloseRegion();
        }

        /// <summary>
        /// Horizontal, non-wrapping row whose justification the caller chooses. SpaceBetween
        /// spreads the labels apart, and End pushes a single value label to the right.
        /// </summary>
        private static void AddSettingRow(RenderTreeBuilder builder, int sequence, JustifyContent justifyContent, RenderFragment content)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<RadzenStack>(0);
            builder.AddAttribute(1, "AlignItems", AlignItems.Center);
            builder.AddAttribute(2, "JustifyContent", justifyContent);
            builder.AddAttribute(3, "Orientation", Orientation.Horizontal);
            builder.AddAttribute(4, "Gap", "2");
            builder.AddAttribute(5, "Wrap", FlexWrap.NoWrap);
            builder.AddAttribute(6, "class", "w-100");
            builder.AddAttribute(7, "ChildContent", content);
            builder.CloseComponent();
            builder.CloseRegion();
        }

        private static void AddSettingLabel(RenderTreeBuilder builder, int sequence, TextAlign textAlign, string text)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<RadzenText>(0);
            builder.AddAttribute(1, "TagName", TagName.Span);
            builder.AddAttribute(2, "TextAlign", textAlign);
            builder.AddAttribute(3, "TextStyle", TextStyle.Body2);
            builder.AddAttribute(4, "Text", text);
            builder.CloseComponent();
            builder.CloseRegion();
        }

        /// <summary>
        /// Not static, because EventCallback.Factory.Create needs this as the receiver. That way
        /// each slider change triggers a re-render of the page and the value labels update.
        /// </summary>
        private void AddSettingSlider(RenderTreeBuilder builder, int sequence, decimal max, string step, int value, Action<int> setValue, Expression<Func<int>> valueExpression)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<RadzenSlider<int>>(0);
            builder.AddAttribute(1, "Min", 0m);
            builder.AddAttribute(2, "Max", max);
            builder.AddAttribute(3, "Step", step);
            builder.AddAttribute(4, "class", "w-100");
            builder.AddAttribute(5, "Value", value);
            builder.AddAttribute(6, "ValueChanged", EventCallback.Factory.Create<int>(this, setValue));
            builder.AddAttribute(7, "ValueExpression", valueExpression);
            builder.CloseComponent();
            builder.CloseRegion();
        }

        /// <summary>
        /// Paragraph-tagged overline text used for the explanatory hints under a slider group.
        /// </summary>
        private static void AddSettingHint(RenderTreeBuilder builder, int sequence, string text)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<RadzenText>(0);
            builder.AddAttribute(1, "TagName", TagName.P);
            builder.AddAttribute(2, "TextStyle", TextStyle.Overline);
            builder.AddAttribute(3, "Text", text);
            builder.CloseComponent();
            builder.CloseRegion();
        }

        /// <summary>
        /// Welcome cards: a news card with a model comparison table, and two example prompt cards.
        /// The whole stack is hidden by its Visible attribute unless the conversation is new and
        /// the database view is closed.
        /// </summary>
        private void BuildWelcome(RenderTreeBuilder builder, int sequence)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<RadzenStack>(0);
            builder.AddAttribute(1, "AlignItems", AlignItems.Center);
            builder.AddAttribute(2, "JustifyContent", JustifyContent.Center);
            builder.AddAttribute(3, "Orientation", Orientation.Horizontal);
            builder.AddAttribute(4, "Gap", "2");
            builder.AddAttribute(5, "Wrap", FlexWrap.Wrap);
            // A stored conversation loaded through oldSessionChanged, or a send in progress,
            // clears IsNewSession and hides these cards.
            builder.AddAttribute(6, "Visible", IsNewSession && !IsMyDatabaseOpen);
            builder.AddAttribute(7, "class", "w-100 h-100 rz-mt-4");
            builder.AddAttribute(8, "ChildContent", (RenderFragment)(welcome =>
            {
                welcome.OpenComponent<RadzenCard>(9);
                welcome.AddAttribute(10, "class", "w-100 m-1");
                welcome.AddAttribute(11, "Style", "max-width: 300px; ");
                welcome.AddAttribute(12, "ChildContent", (RenderFragment)(card =>
                {
                    card.OpenComponent<RadzenStack>(13);
                    card.AddAttribute(14, "Orientation", Orientation.Vertical);
                    card.AddAttribute(15, "JustifyContent", JustifyContent.Start);
                    card.AddAttribute(16, "Gap", "0.25rem");
                    card.AddAttribute(17, "Class", "rz-p-1");
                    card.AddAttribute(18, "ChildContent", (RenderFragment)(news =>
                    {
                        BuildAuthorLine(news, 19, "最新更新", "11月29日");

                        news.OpenElement(20, "div");
                        news.AddAttribute(21, "class", "d-flex flex-warp gap-1");
                        AddBadge(news, 22, "prinovik");
                        AddBadge(news, 23, "AI百答");
                        news.CloseElement();

                        news.OpenComponent<RadzenText>(24);
                        news.AddAttribute(25, "TextStyle", TextStyle.Subtitle1);
                        news.AddAttribute(26, "Style", "text-indent: 2.1rem;");
                        news.AddAttribute(27, "class", "mt-2");
                        news.AddAttribute(28, "ChildContent", (RenderFragment)(title => title.AddContent(29, "最快-3.5 vs. 最好-4 O 如何选择")));
                        news.CloseComponent();

                        news.OpenComponent<RadzenRow>(30);
                        news.AddAttribute(31, "Gap", "4px");
                        news.AddAttribute(32, "AlignItems", AlignItems.Start);
                        news.AddAttribute(33, "JustifyContent", JustifyContent.Center);
                        news.AddAttribute(34, "RowGap", "4px");
                        news.AddAttribute(35, "class", "rz-border-base-300 rz-p-4");
                        // Each group of cells adds up to the 12-column grid: headers 3+3+6, model
                        // titles 12, values 3+3+6. So each line of the table fills exactly one
                        // row.
                        news.AddAttribute(36, "ChildContent", (RenderFragment)(table =>
                        {
                            AddComparisonCell(table, 0, 3, "rz-text-button text-center", "准确性");
                            AddComparisonCell(table, 1, 3, "rz-text-button text-center", "成本");
                            AddComparisonCell(table, 2, 6, "rz-text-button text-center", "上下文");

                            AddComparisonCell(table, 3, 12, "rz-text-overline border-top pt-2 mb-0", "最快-3.5 Turbo (新)");
                            AddComparisonCell(table, 4, 3, "text-center", "最弱");
                            AddComparisonCell(table, 5, 3, "text-center", "基准");
                            // The \r\n inside the text is added as plain text content, so whether
                            // it shows as a line break depends on the surrounding CSS.
                            AddComparisonCell(table, 6, 6, "text-center", "总 16,384 TOKENS\r\n回答 4,096 TOKENS");

                            AddComparisonCell(table, 7, 12, "rz-text-overline border-top pt-2 mb-0", "最好-4 O (新)");
                            AddComparisonCell(table, 8, 3, "text-center", "最强");
                            AddComparisonCell(table, 9, 3, "text-center", "x 15");
                            AddComparisonCell(table, 10, 6, "text-center", "总 128,000 TOKENS\r\n回答 4,096 TOKENS");
                        }));
                        news.CloseComponent();
                    }));
                    card.CloseComponent();
                }));
                welcome.CloseComponent();

                welcome.OpenComponent<RadzenStack>(37);
                welcome.AddAttribute(38, "AlignItems", AlignItems.Center);
                welcome.AddAttribute(39, "JustifyContent", JustifyContent.SpaceBetween);
                welcome.AddAttribute(40, "Gap", "10px");
                welcome.AddAttribute(41, "Orientation", Orientation.Vertical);
                welcome.AddAttribute(42, "Style", "max-width: 300px; height:410px; max-height:410px;");
                welcome.AddAttribute(43, "class", "w-100 m-0 p-0");
                welcome.AddAttribute(44, "ChildContent", (RenderFragment)(examples =>
                {
                    // Each example card shows a ready-made prompt; clicking the prompt copies it
                    // into the input box.
                    BuildExampleCard(examples, 45, "人一生要眨眼多少次？要求一步步推理，列出推理过程，并给出答案");
                    BuildExampleCard(examples, 46, "建议20个比喻来描述燃贴AI百答智能写作软件的好处，要简短，不超过6个词，使用友好的语气，并包含新奇的东西。");
                }));
                welcome.CloseComponent();
            }));
            builder.CloseComponent();
            builder.CloseRegion();
        }

        /// <summary>
        /// One line with the avatar from m_DefaultAvatar, a caption, a bullet and a date. Example
        /// cards pass an empty caption, leaving just the avatar, bullet and date.
        /// </summary>
        private void BuildAuthorLine(RenderTreeBuilder builder, int sequence, string caption, string date)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<RadzenStack>(0);
            builder.AddAttribute(1, "Orientation", Orientation.Horizontal);
            builder.AddAttribute(2, "JustifyContent", JustifyContent.Start);
            builder.AddAttribute(3, "AlignItems", AlignItems.Center);
            builder.AddAttribute(4, "Gap", "0.25rem");
            builder.AddAttribute(5, "ChildContent", (RenderFragment)(line =>
            {
                line.OpenComponent<RadzenImage>(6);
                line.AddAttribute(7, "Path", m_DefaultAvatar);
                line.AddAttribute(8, "Style", "width: 20px; height: 20px; border-radius: 50%;");
                line.CloseComponent();
                AddCardText(line, 9, TextStyle.Caption, caption);
                AddCardText(line, 10, TextStyle.Overline, "•");
                AddCardText(line, 11, TextStyle.Overline, date);
            }));
            builder.CloseComponent();
            builder.CloseRegion();
        }

        /// <summary>
        /// Caption-sized or overline-sized text with no bottom margin, so the author line stays
        /// compact.
        /// </summary>
        private static void AddCardText(RenderTreeBuilder builder, int sequence, TextStyle textStyle, string text)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<RadzenText>(0);
            builder.AddAttribute(1, "TextStyle", textStyle);
            builder.AddAttribute(2, "Text", text);
            builder.AddAttribute(3, "class", "rz-mb-0");
            builder.CloseComponent();
            builder.CloseRegion();
        }

        /// <summary>
        /// Light pill badge used for the tag row of the news card.
        /// </summary>
        private static void AddBadge(RenderTreeBuilder builder, int sequence, string text)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<RadzenBadge>(0);
            builder.AddAttribute(1, "BadgeStyle", BadgeStyle.Light);
            builder.AddAttribute(2, "IsPill", true);
            builder.AddAttribute(3, "Text", text);
            builder.CloseComponent();
            builder.CloseRegion();
        }

        /// <summary>
        /// One grid cell whose width is size twelfths of the row. The text is added as plain
        /// content, not markup.
        /// </summary>
        private static void AddComparisonCell(RenderTreeBuilder builder, int sequence, int size, string cssClass, string text)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<RadzenColumn>(0);
            builder.AddAttribute(1, "Size", size);
            builder.AddAttribute(2, "class", cssClass);
            builder.AddAttribute(3, "ChildContent", (RenderFragment)(cell => cell.AddContent(4, text)));
            builder.CloseComponent();
            builder.CloseRegion();
        }

        /// <summary>
        /// Builds a card whose prompt text is clickable. The displayed text gets a trailing " »",
        /// but the click copies only the prompt itself.
        /// </summary>
        private void BuildExampleCard(RenderTreeBuilder builder, int sequence, string prompt)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<RadzenCard>(0);
            builder.AddAttribute(1, "class", "w-100 m-1");
            builder.AddAttribute(2, "Style", "max-width: 300px; height:410px; max-height:200px;");
            builder.AddAttribute(3, "ChildContent", (RenderFragment)(card =>
            {
                card.OpenComponent<RadzenStack>(4);
                card.AddAttribute(5, "Orientation", Orientation.Vertical);
                card.AddAttribute(6, "AlignItems", AlignItems.Start);
                card.AddAttribute(7, "JustifyContent", JustifyContent.Start);
                card.AddAttribute(8, "Gap", "0.25rem");
                card.AddAttribute(9, "Class", "rz-p-1");
                card.AddAttribute(10, "ChildContent", (RenderFragment)(body =>
                {
                    BuildAuthorLine(body, 11, "", "5月25日");

                    body.OpenComponent<RadzenRow>(12);
                    body.AddAttribute(13, "Gap", "0px");
                    body.AddAttribute(14, "AlignItems", AlignItems.Start);
                    body.AddAttribute(15, "JustifyContent", JustifyContent.Center);
                    body.AddAttribute(16, "RowGap", "0px");
                    body.AddAttribute(17, "class", "rz-border-base-300 rz-p-2 mt-2");
                    body.AddAttribute(18, "ChildContent", (RenderFragment)(row =>
                    {
                        row.OpenComponent<RadzenColumn>(19);
                        row.AddAttribute(20, "Size", 12);
                        row.AddAttribute(21, "class", "p-0 m-0");
                        row.AddAttribute(22, "ChildContent", (RenderFragment)(column =>
                        {
                            column.OpenComponent<RadzenText>(23);
                            column.AddAttribute(24, "TagName", TagName.P);
                            column.AddAttribute(25, "TextStyle", TextStyle.Body1);
                            column.AddAttribute(26, "Text", prompt + " »");
                            column.AddAttribute(27, "Style", "cursor: pointer;");
                            column.AddAttribute(28, "class", "mb-0 rz-color-secondary");
                            // Clicking sets input to the prompt, replacing anything typed. The
                            // card does not send it.
                            column.AddAttribute(29, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => input = prompt));
                            column.CloseComponent();
                        }));
                        row.CloseComponent();
                    }));
                    body.CloseComponent();
                }));
                card.CloseComponent();
            }));
            builder.CloseComponent();
            builder.CloseRegion();
        }

        /// <summary>
        /// Builds the bottom card: a toolbar, the text area with its send button, and a character
        /// counter.
        /// </summary>
        private void BuildInputArea(RenderTreeBuilder builder, int sequence)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<RadzenStack>(0);
            builder.AddAttribute(1, "Orientation", Orientation.Vertical);
            builder.AddAttribute(2, "ChildContent", (RenderFragment)(area =>
            {
                string cardClass = "w-100 rz-py-2 rz-px-4 rz-mx-auto  rz-shadow-0 rz-border-radius-0 ";
                // The light background applies to either of the two listed labels; any other
                // ModelValue gets the primary-lighter background. For example, choosing the
                // stronger model tints the card.
                if (ModelValue == "最快-3.5 Turbo" || ModelValue == "GPT-3.5 16K")
                {
                    cardClass += " background-color-catskill-white-100";
                }
                else
                {
                    cardClass += " rz-background-color-primary-lighter";
                }

                area.OpenComponent<RadzenCard>(3);
                area.AddAttribute(4, "class", cardClass);
                area.AddAttribute(5, "Style", "padding: 1rem; height: 200px; ");
                area.AddAttribute(6, "ChildContent", (RenderFragment)(card =>
                {
                    card.OpenComponent<RadzenStack>(7);
                    card.AddAttribute(8, "class", "h-100");
                    card.AddAttribute(9, "Orientation", Orientation.Vertical);
                    card.AddAttribute(10, "Gap", "4");
                    card.AddAttribute(11, "JustifyContent", JustifyContent.SpaceBetween);
                    card.AddAttribute(12, "ChildContent", (RenderFragment)(content =>
                    {
                        BuildInputToolbar(content, 13);

                        content.OpenComponent<RadzenCard>(14);
                        content.AddAttribute(15, "class", "w-100 flex-grow-1");
                        content.AddAttribute(16, "Style", "padding:0");
                        content.AddAttribute(17, "ChildContent", (RenderFragment)(editor =>
                        {
                            editor.OpenComponent<RadzenStack>(18);
                            editor.AddAttribute(19, "class", "h-100");
                            editor.AddAttribute(20, "Orientation", Orientation.Horizontal);
                            editor.AddAttribute(21, "JustifyContent", JustifyContent.Start);
                            editor.AddAttribute(22, "Gap", "0");
                            editor.AddAttribute(23, "ChildContent", (RenderFragment)(line =>
                            {
                                line.OpenComponent<RadzenTextArea>(24);
                                line.AddAttribute(25, "Placeholder", "为「prinovik·AI 内容工场」写一个激动人心的宣传口号");
                                // oninput writes input on each keystroke event, and ValueChanged
                                // and Change write it again when the value is committed. All three
                                // store the same text.
                                line.AddAttribute(26, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, oninput));
                                // The text area refuses typing beyond MaxNumber characters. Text
                                // set from code, such as templates or speech, is not cut by this
                                // attribute.
                                line.AddAttribute(27, "MaxLength", (long?)MaxNumber);
                                line.AddAttribute(28, "Change", EventCallback.Factory.Create<string>(this, text => OnChange(text, "TextArea with 5 maximum characters")));
                                line.AddAttribute(29, "class", "w-100 h-100");
                                line.AddAttribute(30, "aria-label", "TextArea with 5 maximum characters");
                                line.AddAttribute(31, "Value", input);
                                line.AddAttribute(32, "ValueChanged", EventCallback.Factory.Create<string>(this, text => input = text));
                                line.AddAttribute(33, "ValueExpression", (Expression<Func<string>>)(() => input));
                                line.CloseComponent();

                                line.OpenComponent<RadzenButton>(34);
                                line.AddAttribute(35, "IsBusy", isDisabled);
                                line.AddAttribute(36, "Disabled", isDisabled);
                                line.AddAttribute(37, "class", "border border-0 rz-color-secondary-light h-100");
                                // The button is wired straight to SendAsync, and isDisabled holds
                                // it busy and disabled until that call's finally block runs.
                                line.AddAttribute(38, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, SendAsync));
                                line.AddAttribute(39, "Text", "");
                                line.AddAttribute(40, "Icon", "send");
                                line.AddAttribute(41, "ButtonStyle", ButtonStyle.Light);
                                line.CloseComponent();
                            }));
                            editor.CloseComponent();
                        }));
                        content.CloseComponent();

                        content.OpenComponent<RadzenStack>(42);
                        content.AddAttribute(43, "Orientation", Orientation.Horizontal);
                        content.AddAttribute(44, "JustifyContent", JustifyContent.End);
                        content.AddAttribute(45, "ChildContent", (RenderFragment)(counter =>
                        {
                            // Shows the current length against the limit. For example, a
                            // 12-character prompt reads "12 / 65140".
                            counter.AddContent(46, input.Length);
                            counter.AddContent(47, " / ");
                            counter.AddContent(48, MaxNumber);
                        }));
                        content.CloseComponent();
                    }));
                    card.CloseComponent();
                }));
                area.CloseComponent();
            }));
            builder.CloseComponent();
            builder.CloseRegion();
        }

        /// <summary>
        /// Builds the row above the text area: the new-session button, the memory controls and the
        /// database button.
        /// </summary>
        private void BuildInputToolbar(RenderTreeBuilder builder, int sequence)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<RadzenStack>(0);
            builder.AddAttribute(1, "Orientation", Orientation.Horizontal);
            builder.AddAttribute(2, "JustifyContent", JustifyContent.SpaceBetween);
            builder.AddAttribute(3, "AlignItems", AlignItems.Center);
            builder.AddAttribute(4, "ChildContent", (RenderFragment)(toolbar =>
            {
                toolbar.OpenComponent<RadzenButton>(5);
                // addSession clears the conversation and id, so the welcome cards return on the
                // next render.
                toolbar.AddAttribute(6, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, addSession));
                toolbar.AddAttribute(7, "Shade", Shade.Lighter);
                toolbar.AddAttribute(8, "Disabled", false);
                toolbar.AddAttribute(9, "Style", "white-space: nowrap;");
                toolbar.AddAttribute(10, "Text", Miniwindow ? "" : "新会话");
                toolbar.AddAttribute(11, "Icon", "add");
                toolbar.AddAttribute(12, "ButtonStyle", ButtonStyle.Secondary);
                toolbar.AddAttribute(13, "class", "background-color-catskill-white-500");
                toolbar.CloseComponent();

                toolbar.OpenComponent<RadzenStack>(14);
                toolbar.AddAttribute(15, "Style", "white-space: nowrap;");
                toolbar.AddAttribute(16, "JustifyContent", JustifyContent.Center);
                toolbar.AddAttribute(17, "Orientation", Orientation.Horizontal);
                toolbar.AddAttribute(18, "Gap", "4");
                toolbar.AddAttribute(19, "AlignItems", AlignItems.Center);
                toolbar.AddAttribute(20, "ChildContent", (RenderFragment)(memory =>
                {
                    // Upper bound for the memory count field. No Min is given to the numeric
                    // input, so only the upper end is enforced here.
                    int maxMemory = 20;
                    memory.OpenComponent<RadzenCheckBox<bool>>(21);
                    memory.AddAttribute(22, "Value", isRead);
                    // Change goes through ReadChange, so turning memory on also shows the cost
                    // notice.
                    memory.AddAttribute(23, "Change", EventCallback.Factory.Create<bool>(this, ReadChange));
                    memory.AddAttribute(24, "Name", "CheckBox2");
                    memory.CloseComponent();

                    memory.OpenComponent<RadzenLabel>(25);
                    memory.AddAttribute(26, "Text", "允许读取上轮的提问");
                    memory.AddAttribute(27, "Component", "CheckBox2");
                    memory.AddAttribute(28, "Style", " vertical-align: middle;font-size:0.8rem");
                    memory.CloseComponent();

                    memory.OpenComponent<RadzenNumeric<int>>(29);
                    memory.AddAttribute(30, "Max", (decimal?)maxMemory);
                    memory.AddAttribute(31, "Style", "width:60px");
                    memory.AddAttribute(32, "Value", number);
                    // The count is stored as soon as the numeric input changes, and the next
                    // SendAsync reads it for MemoryNumber.
                    memory.AddAttribute(33, "Change", EventCallback.Factory.Create<int>(this, count => number = count));
                    memory.AddAttribute(34, "InputAttributes", new Dictionary<string, object> { { "aria-label", "enter value" } });
                    memory.CloseComponent();
                }));
                toolbar.CloseComponent();

                toolbar.OpenComponent<RadzenButton>(35);
                toolbar.AddAttribute(36, "Shade", Shade.Lighter);
                // Opens the database view through OpenMyDatabase, which hides the welcome cards
                // and the conversation.
                toolbar.AddAttribute(37, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, OpenMyDatabase));
                // The database button disables itself while that view is open, and the side
                // component's IsMyDatabaseOpenChanged callback re-enables it.
                toolbar.AddAttribute(38, "Disabled", IsMyDatabaseOpen);
                toolbar.AddAttribute(39, "Text", Miniwindow ? "" : "我的数据库");
                toolbar.AddAttribute(40, "Style", "white-space: nowrap;");
                toolbar.AddAttribute(41, "Icon", "list");
                toolbar.AddAttribute(42, "ButtonStyle", ButtonStyle.Secondary);
                toolbar.CloseComponent();
            }));
            builder.CloseComponent();
            builder.CloseRegion();
        }
    }
}
