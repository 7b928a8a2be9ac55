/*
 * Serves the /login page, which signs in, registers or resets a password by phone number, with the
 * current mode held in loginform. BuildRenderTree draws a full-screen loading indicator while
 * isCache is true; otherwise it draws a card whose form comes from BuildForm and shows the fields
 * for the current mode. OnInitializedAsync shows a one-time consent dialog, then tries to resume a
 * saved session and go to /Anychat. phoneVerify_click requests an SMS code and starts a countdown
 * Timer, which Dispose stops. submit sends the request for the current mode. Timer and Task.Run
 * callbacks change shared fields off the render context, so each redraws through
 * InvokeAsync(StateHasChanged).
 */
using Com.Lanmevan.GraphQL.Entities;
using Com.Lanmevan.MobileQL.Entities.Protocols.Accounts;
using Com.Lanmevan.PosterBench.LibraryService;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using Radzen;
using Radzen.Blazor;
using Belvoro.common;
using Belvoro.store;
using System.Linq.Expressions;
using System.Threading;

namespace Belvoro.Components.Pages
{
    /// <summary>
    /// Renders inside IndependenceLayout instead of the app's default layout.
    /// </summary>
    [Microsoft.AspNetCore.Components.Layout(typeof(Layout.IndependenceLayout))]
    [Route("/login")]
    public class Login : StoreRoot, IDisposable
    {
        [Inject] IJSRuntime JS { get; set; }
        [Inject] private NavigationManager nav { get; set; }
        [Inject] DialogService DialogService { get; set; }
        [Inject] private NotificationService NotificationService { get; set; }
        /// <summary>
        /// Starts true, so the first renders show only the loading screen. OnInitializedAsync sets
        /// it false when there is no saved user or the saved session is rejected. On a successful
        /// resume it stays true and the page navigates away.
        /// </summary>
        public bool isCache = true;
        /// <summary>
        /// tabTitle, loginform and buttonTitle are kept in step by switchForm. Their starting
        /// values match the "登录" case there, so the page opens in login mode.
        /// </summary>
        public string tabTitle = "用手机号登录";
        public string loginform = "登录";
        public string buttonTitle = "登录";
        /// <summary>
        /// Button label for the SMS request. During a countdown it becomes "获取" followed by the
        /// remaining seconds, and it returns to this value when the countdown ends.
        /// </summary>
        public string PhoneVerifyName = "获取";
        /// <summary>
        /// Only one entry exists, and CallingCodeId starts at 1 so the dropdown opens with "+86" selected.
        /// </summary>
        List<CallingCode> callingCodes = new List<CallingCode>() { 
            new CallingCode(){ CodeId = 1, Code = "+86" },
        };
        /// <summary>
        /// Bound two-way to the calling-code dropdown through Value, ValueChanged and
        /// ValueExpression. It holds a CodeId from callingCodes, not the code text.
        /// </summary>
        public int CallingCodeId = 1;
        /// <summary>
        /// One dropdown row. TextProperty "Code" supplies the shown text and ValueProperty "CodeId"
        /// supplies the bound value.
        /// </summary>
        public class CallingCode
        {
            public int CodeId { get; set; }
            public string Code { get; set; }
        }
        public class HttpClientFactory : IHttpClientFactory
        {
            /// <summary>
            /// Ignores name and returns a new HttpClient on every call.
            /// </summary>
            public HttpClient CreateClient(string name)
            {
                return new HttpClient();
            }
        }
        /// <summary>
        /// One shared instance bound to every text box in the form. switchForm does not clear it,
        /// so typed values carry over when the mode changes.
        /// </summary>
        Credentials credentials = new Credentials();
        public class Credentials
        {
            /// <summary>
            /// Entered without the calling code. Each request prepends "+86", or "86" for the
            /// register AccountName.
            /// </summary>
            public string phoneNumber { get; set; }
            public string phoneVerify { get; set; }
            public string pwd { get; set; }
            /// <summary>
            /// Repeat of pwd. It is only shown and compared in register and reset modes.
            /// </summary>
            public string pwd2 { get; set; }

        }
        /// <summary>
        /// Set to "errorPwd" when a login fails; BuildForm then shows the alert. The next login
        /// submit clears it before sending.
        /// </summary>
        public string errorPwd = "";
        private void goUser()
        {
            // The three-argument NavigateTo takes forceLoad and replace. Passing false for both
            // keeps the SPA navigation and adds a history entry.
            nav.NavigateTo("/UserAgreement",false,false);
        }        
        private void goprivacy()
        {
            nav.NavigateTo("/PrivacyPolicy", false,false);

        }
        /// <summary>
        /// Set by the login checkbox. submit also sets it true once the user accepts the
        /// confirmation dialog, so that dialog is only asked once per page instance.
        /// </summary>
        public bool isAgree;
        /// <summary>
        /// Created anew after each successful code request and disposed from inside its own
        /// callback when the count runs out, or by Dispose.
        /// </summary>
        private System.Threading.Timer? PhoneVerifyNameTimer;
        /// <summary>
        /// Disables the SMS button for the whole countdown, so a second request cannot start while
        /// a timer is running.
        /// </summary>
        public bool isPhoneVerifyDisabled = false;
        /// <summary>
        /// Only reachable in register and reset modes, because BuildForm shows the SMS button only
        /// when loginform is not "登录". So the else branch serves reset mode.
        /// </summary>
        async void phoneVerify_click()
        {
            JsonResponse response;
            if (loginform == "注册")
            {
                var data = new RenewVerificationCodeJsonRequest
                {
                    PhoneNumber = "+86" + credentials.phoneNumber,
                    Purpose = "VerificationCode"
                };
                response = await sdk.RenewVerificationCodeAsync(data);
            }
            else
            {
                var data = new RenewUserTokenJsonRequest
                {
                    PhoneNumber = "+86" + credentials.phoneNumber,
                    Purpose = "VerificationCode"
                };
                response = await sdk.RegenerateResetPasswordTokenAsync(data);
            }

            // The response status goes to common.axios. The then callback starts the countdown,
            // and the Catch callback reports the failure with the server's StatusDescription.
            new common.axios(response.StatusCode).then(() =>
            {
                // Example: the first tick fires at once (due time 0) and decrements 61 to 60,
                // showing "获取60". Later ticks arrive every 1000 ms. At about 60 s the label reads
                // "获取0", and the tick after that makes number -1 and ends the countdown. The
                // button stays disabled for roughly 61 seconds.
                int number = 61;
                isPhoneVerifyDisabled = true;
                PhoneVerifyNameTimer = new System.Threading.Timer(async (state) =>
                {
                    number--;
                    if (number < 0)
                    {
                        // Disposing from inside the callback stops later ticks. Clearing
                        // phoneVerify makes the user enter the code from a new request.
                        PhoneVerifyNameTimer.Dispose();
                        PhoneVerifyName = "获取";
                        isPhoneVerifyDisabled = false;
                        credentials.phoneVerify = "";
                    }
                    else
                    {
                        PhoneVerifyName = $"获取{number}";
                    }
                    // The timer callback runs on a thread-pool thread, so the redraw has to go
                    // through InvokeAsync to reach the renderer's context.
                    await InvokeAsync(StateHasChanged);
                }, null, 0, 1000);
            }).Catch(() =>
            {
                NotificationService?.Notify(new NotificationMessage() { Severity = NotificationSeverity.Info, Summary = "发送失败", Detail = response?.StatusDescription ?? "请求失败", Duration = 4000 });
            });
        }
        /// <summary>
        /// The whole body runs inside Task.Run, so every UI update in it goes through InvokeAsync.
        /// The two early returns, on a password mismatch or a declined dialog, happen before
        /// isbusySubmit is set, so the button is never left busy.
        /// </summary>
        async void submit()
        {
            await Task.Run(async () =>
            {
                // Register and reset need the repeated password to match before anything is sent.
                if (loginform != "登录" && credentials.pwd != credentials.pwd2)
                {
                    NotificationService?.Notify(new NotificationMessage() { Severity = NotificationSeverity.Info, Summary = buttonTitle, Detail = "两次输入的密码不一致", Duration = 4000 });
                    return;
                }
                // The mode decides the request. "登录" signs in, "注册" registers, and any other
                // value, set by the "忘记密码" link, resets the password.
                switch (loginform)
                {
                    case "登录":
                        // Without the checkbox ticked, a confirmation dialog is awaited. Any
                        // result other than true, including the dialog being closed, cancels the
                        // login.
                        if (!isAgree)
                        {
                            var result = await DialogService.Confirm("已阅读同意《用户协议》和《隐私政策》", "用户协议及隐私政策", new ConfirmOptions { OkButtonText = "同意并继续", CancelButtonText = "取消" });
                            if (result != true)
                            {
                                return;
                            }

                        }
                        isAgree = true;
                        isbusySubmit = true;
                        errorPwd = "";
                        // Redraws before the request so the button shows busy and any earlier
                        // error alert disappears while waiting.
                        await InvokeAsync(StateHasChanged);
                        var data = new PasswordTokenJsonRequest
                        {
                            Email = "+86" + credentials.phoneNumber,
                            Password = credentials.pwd
                        };


                        // The login id goes in the Email field as "+86" plus the phone number.
                        var loginResponse = sdk.SigninWithSSOAsync(data).Result;
                        new common.axios(loginResponse.StatusCode).then(async () =>
                        {
                            StoreUser.isLogin = true;
                            // When the profile has no NickName, nickName and userName both fall
                            // back to the first team profile's WorkspaceName. workspaceCode also
                            // comes from that first team profile.
                            StoreUser.nickName = loginResponse.UserProfile.NickName ?? loginResponse.TeamProfiles.First().WorkspaceName;
                            StoreUser.userName = loginResponse.UserProfile.NickName ?? loginResponse.TeamProfiles.First().WorkspaceName;
                            StoreUser.userCode = loginResponse.UserProfile.UserCode;
                            StoreUser.workspaceCode = loginResponse.TeamProfiles.First().WorkspaceCode;
                            StoreUser.accessToken = loginResponse.AccessToken;
                            StoreUser.phone = credentials.phoneNumber;
                            StoreUser.pwd = credentials.pwd;
                            StoreUser.startTime = DateTime.Now;
                            // pwd is nulled only while the object is serialized, so the JSON saved
                            // below never carries the password. The finally block puts it back in
                            // memory even if serialization throws.
                            var userPwd = StoreUser.pwd;
                            string userJSON;
                            try
                            {
                                StoreUser.pwd = null;
                                userJSON = System.Text.Json.JsonSerializer.Serialize(StoreUser);
                            }
                            finally
                            {
                                StoreUser.pwd = userPwd;
                            }
                            // This "user" entry is what OnInitializedAsync reads to resume the
                            // session on a later visit.
                            await JS.InvokeVoidAsync("setLocalStorage", "user", userJSON);
                            try
                            {
                                // Any exception from loading the catalogs is swallowed, so
                                // navigation to /Anychat happens either way.
                                await InitListCatalogs();
                            }
                            catch { }
                            
                            nav.NavigateTo("/Anychat", false,false);
                        }).Catch(() =>
                        {
                            // Marks the failure for BuildForm, which then shows the alert above
                            // the fields.
                            errorPwd = "errorPwd";
                            InvokeAsync(StateHasChanged);
                        });

                        break;
                    case "注册":
                        isbusySubmit = true;
                        // PhoneNumber carries the "+" form and AccountName the same digits without
                        // "+". Source is the enum's default value.
                        var registerData = new RegisterJsonRequest
                        {
                            PhoneNumber = "+86" + credentials.phoneNumber,
                            AccountName = "86" + credentials.phoneNumber,
                            Password = credentials.pwd,
                            SMSVerificationCode = credentials.phoneVerify,
                            Source = default(Com.Lanmevan.Foundation.BaseTypes.Enums.AccountSourceKind),
                        };
                        var registerResponse = sdk.RegisterWithSMSVerificationCodeAsync(registerData).Result;
                        new common.axios(registerResponse.StatusCode).then(() =>
                        {
                            NotificationService?.Notify(new NotificationMessage() { Severity = NotificationSeverity.Info, Summary = "注册成功", Detail = registerResponse?.StatusDescription ?? "请登录账号", Duration = 4000 });
                            // After a successful registration the form switches to login mode. The
                            // phone number and password stay filled in because credentials is not
                            // reset.
                            switchForm("登录");
                        }).Catch(() =>
                        {
                            NotificationService?.Notify(new NotificationMessage() { Severity = NotificationSeverity.Info, Summary = "注册失败", Detail = registerResponse?.StatusDescription ?? "请求失败", Duration = 4000 });

                        });
                        break;
                    default:
                        isbusySubmit = true;
                        // Token takes the SMS code from the verification field; the reset-mode
                        // code comes from RegenerateResetPasswordTokenAsync in phoneVerify_click.
                        var resetPwdData = new ResetPasswordJsonRequest
                        {
                            PhoneNumber = "+86" + credentials.phoneNumber,
                            Password = credentials.pwd,
                            Token = credentials.phoneVerify
                        };
                        var response = sdk.ResetPasswordWithMobileAsync(resetPwdData).Result;
                        new common.axios(response.StatusCode).then(() =>
                        {
                            NotificationService?.Notify(new NotificationMessage() { Severity = NotificationSeverity.Info, Summary = "重置成功", Detail = response?.StatusDescription ?? "重置密码成功", Duration = 4000 });
                            switchForm("登录");
                        }).Catch(() =>
                        {
                            NotificationService?.Notify(new NotificationMessage() { Severity = NotificationSeverity.Info, Summary = "重置失败", Detail = response?.StatusDescription ?? "请求失败", Duration = 4000 });
                        });
                        break;

                }
                // Runs after every branch of the switch, including a failed request, so the submit
                // button becomes usable again, and the form is redrawn to show it.
                isbusySubmit = false;
                await InvokeAsync(StateHasChanged);
            });
        }
        /// <summary>
        /// Drives both IsBusy and Disabled on the submit button. It is set per branch before each
        /// request and cleared after the switch.
        /// </summary>
        public bool isbusySubmit = false;

        /// <summary>
        /// Stops a running SMS countdown when the page is left.
        /// </summary>
        public void Dispose() => PhoneVerifyNameTimer?.Dispose();
        /// <summary>
        /// Changes only the mode and its titles. BuildForm reads loginform on the next render to
        /// pick which fields and links to show.
        /// </summary>
        private void switchForm(string name)
        {
            loginform = name;
            switch (name)
            {
                case "登录":
                    tabTitle = "用手机号登录";
                    buttonTitle = "登录";
                    break;
                case "注册":
                    tabTitle = "用手机号注册";
                    buttonTitle = "注册";
                    break;
                // Any name other than "登录" or "注册" selects reset mode. The form itself only passes
                // "忘记密码" here.
                default:
                    tabTitle = "重置密码";
                    buttonTitle = "重置密码";
                    break;

            }

        }

        /// <summary>
        /// Closes the consent dialog and records "firstStart" in localStorage, so
        /// OnInitializedAsync skips the dialog on later visits. Both dialog buttons call this
        /// method.
        /// </summary>
        private async void closeFirstWindow()
        {
            DialogService.Close(true);
            await JS.InvokeVoidAsync("setLocalStorage", "firstStart", "firstStart");
        }
        protected override async Task OnInitializedAsync()
        {
            await Task.Run(async () =>
            {
                // An empty or missing "firstStart" entry means the consent dialog has not been
                // closed on this browser before.
                string firstStart = await JS.InvokeAsync<string>("getLocalStorage", "firstStart");
                if (string.IsNullOrEmpty(firstStart))
                {
                    // OpenAsync is awaited, so the session check below waits until the dialog is
                    // closed. The dialog's content is built by hand with RenderTreeBuilder calls
                    // instead of markup.
                    await DialogService.OpenAsync("", ds => dialog =>
                    {
                        dialog.OpenComponent<RadzenStack>(0);
                        dialog.AddAttribute(1, "class", "w-100 ");
                        dialog.AddAttribute(2, "Orientation", Orientation.Vertical);
                        dialog.AddAttribute(3, "ChildContent", (RenderFragment)(stack =>
                        {
                            stack.AddMarkupContent(4, "<div style=\"font-size: clamp(16px, 1vw, 25px)\">欢迎使用燃贴AI</div>");
                            stack.OpenComponent<RadzenStack>(5);
                            stack.AddAttribute(6, "ChildContent", (RenderFragment)(inner =>
                            {
                                inner.OpenElement(7, "p");
                                inner.AddMarkupContent(8, "<span>您可使用本应用以实现浏览、推荐、下载、安装、更新功能。请你同意以下必要权限，以及阅读并同意我们的</span>");
                                inner.OpenComponent<RadzenStack>(9);
                                inner.AddAttribute(10, "Orientation", Orientation.Horizontal);
                                inner.AddAttribute(11, "Style", "display:inline!important");
                                inner.AddAttribute(12, "ChildContent", (RenderFragment)(links =>
                                {
                                    links.OpenComponent<RadzenLink>(13);
                                    links.AddAttribute(14, "Path", "UserAgreement");
                                    links.AddAttribute(15, "Text", "用户协议");
                                    links.CloseComponent();
                                    links.AddMarkupContent(16, "和");
                                    links.OpenComponent<RadzenLink>(17);
                                    links.AddAttribute(18, "Path", "PrivacyPolicy");
                                    links.AddAttribute(19, "Text", "隐私政策");
                                    links.CloseComponent();
                                }));
                                inner.CloseComponent();
                                inner.AddMarkupContent(20, "<span>，了解您的用户权益及相关使用数据的处理方法。</span>");
                                inner.CloseElement();
                                inner.OpenComponent<RadzenStack>(21);
                                inner.AddAttribute(22, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(23, "收集你的手机号码，用于创建账号，并完善相关的网络识别信息")));
                                inner.CloseComponent();
                                inner.OpenComponent<RadzenStack>(24);
                                inner.AddAttribute(25, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(26, "收集你的剪切板，用于访问和收集用户剪贴板内容。这可能是为了提供特定功能或增强用户体验。")));
                                inner.CloseComponent();
                                inner.OpenComponent<RadzenStack>(27);
                                inner.AddAttribute(28, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(29, "收集你的相册，用于使用相册数据的目的，即通过 AI 技术生成图片。说明生成的图片可能用于什么用途，例如美化照片等")));
                                inner.CloseComponent();
                            }));
                            stack.CloseComponent();
                            stack.OpenComponent<RadzenButton>(30);
                            // The button's Click is an EventCallback, so after closeFirstWindow
                            // runs the framework re-renders this component.
                            stack.AddAttribute(31, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, closeFirstWindow));
                            stack.AddAttribute(32, "Shade", Shade.Darker);
                            stack.AddAttribute(33, "Size", ButtonSize.Medium);
                            stack.AddAttribute(34, "Variant", Variant.Filled);
                            stack.AddAttribute(35, "Text", "不同意");
                            stack.AddAttribute(36, "class", "w-100");
                            stack.CloseComponent();
                            stack.OpenComponent<RadzenButton>(37);
                            stack.AddAttribute(38, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, closeFirstWindow));
                            stack.AddAttribute(39, "ButtonStyle", ButtonStyle.Secondary);
                            stack.AddAttribute(40, "Shade", Shade.Darker);
                            stack.AddAttribute(41, "Size", ButtonSize.Medium);
                            stack.AddAttribute(42, "Variant", Variant.Filled);
                            stack.AddAttribute(43, "Text", "同意");
                            stack.AddAttribute(44, "class", "w-100");
                            stack.CloseComponent();
                        }));
                        dialog.CloseComponent();
                    });

                }
                string userJSON = await JS.InvokeAsync<string>("getLocalStorage", "user");
                if (!string.IsNullOrEmpty(userJSON))
                {
                    // Replaces the store's user with the saved copy. Its userCode and accessToken
                    // are then sent to GetProducts, and that call's status decides whether the
                    // session is resumed.
                    StoreUser = System.Text.Json.JsonSerializer.Deserialize<User>(userJSON);
                    var response = sdk.GetProducts(new Com.Lanmevan.MobileQL.Entities.Protocols.Commons.AuthorizationJsonRequest()
                    {
                        UserCode = StoreUser.userCode,
                        AccessToken = StoreUser.accessToken
                    }).Result;
                    // On success the cached zalvetro data is restored if present and the user goes
                    // straight to the chat page; the loading screen stays up until then.
                    new axios(response.StatusCode).then(async () =>
                    {

                        string productJSON = await JS.InvokeAsync<string>("getLocalStorage", "zalvetro");
                        if (!string.IsNullOrEmpty(productJSON))
                        {
                            StoreZalvetro = System.Text.Json.JsonSerializer.Deserialize<Belvoro.store.Zalvetro>(productJSON);
                        }
                        nav.NavigateTo("/Anychat",false,false);
                    }).Catch(() =>
                    {
                        // A rejected session shows a notice and turns off isCache. The login form
                        // then appears on the render that follows initialization.
                        NotificationService?.Notify(new NotificationMessage() { Severity = NotificationSeverity.Info, Summary = "登录过期", Detail =  "登录过期", Duration = 4000 });
                        isCache = false;
                    });
                }
                else
                {
                    isCache = false;
                }
                // PageWidth comes from the page's getPageWidth JS function. It is read whether or
                // not a session was resumed.
                PageWidth = await JS.InvokeAsync<int>("getPageWidth");
                await base.OnInitializedAsync();
            });
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Hides every element with class rzi-times on this page.
            builder.AddMarkupContent(0, "<style>\r\n    .rzi-times {\r\n        display: none;\r\n    }\r\n</style>");
            if (isCache)
            {
                // Full-screen loading component. Returning right after it means none of the form
                // is built while isCache is true.
                builder.OpenComponent<Components.MyLoading>(1);
                builder.AddAttribute(2, "FullScreen", true);
                builder.AddAttribute(3, "visivle", true);
                builder.CloseComponent();
                return;
            }
            // Nested row, column, card, column and tabs hold a single tab. Its header is tabTitle
            // and its body is BuildForm, so a mode change updates both.
            builder.OpenComponent<RadzenRow>(4);
            builder.AddAttribute(5, "class", "w-100");
            builder.AddAttribute(6, "JustifyContent", JustifyContent.Center);
            builder.AddAttribute(7, "ChildContent", (RenderFragment)(row =>
            {
                row.OpenComponent<RadzenColumn>(8);
                row.AddAttribute(9, "Size", 11);
                row.AddAttribute(10, "SizeXS", 10);
                row.AddAttribute(11, "SizeSM", 6);
                row.AddAttribute(12, "SizeMD", 6);
                row.AddAttribute(13, "SizeLG", 6);
                row.AddAttribute(14, "SizeXL", 5);
                // The column is narrower on mid-size screens (SM to LG 6, XL 5) and wider on the
                // smallest and largest (XS 10, XX 11, default 11).
                row.AddAttribute(15, "SizeXX", 11);
                row.AddAttribute(16, "ChildContent", (RenderFragment)(column =>
                {
                    column.OpenComponent<RadzenCard>(17);
                    column.AddAttribute(18, "ChildContent", (RenderFragment)(card =>
                    {
                        card.OpenComponent<RadzenColumn>(19);
                        card.AddAttribute(20, "class", "");
                        card.AddAttribute(21, "ChildContent", (RenderFragment)(cardColumn =>
                        {
                            cardColumn.OpenComponent<RadzenImage>(22);
                            cardColumn.AddAttribute(23, "Path", "https://static.brand.example/Static/img/ai_anychats/ai_anychat_brand_extra_small.png");
                            cardColumn.AddAttribute(24, "Style", "width: 100px;");
                            cardColumn.CloseComponent();
                            cardColumn.OpenComponent<RadzenTabs>(25);
                            cardColumn.AddAttribute(26, "Tabs", (RenderFragment)(tabs =>
                            {
                                tabs.OpenComponent<RadzenTabsItem>(27);
                                tabs.AddAttribute(28, "Text", tabTitle);
                                tabs.AddAttribute(29, "ChildContent", (RenderFragment)(tab =>
                                {
                                    tab.OpenComponent<RadzenStack>(30);
                                    tab.AddAttribute(31, "Orientation", Orientation.Vertical);
                                    tab.AddAttribute(32, "Gap", "1vh");
                                    // The BuildForm method group becomes a RenderFragment. It runs
                                    // on every render, so the form always follows the current
                                    // loginform and credentials.
                                    tab.AddAttribute(33, "ChildContent", (RenderFragment)BuildForm);
                                    tab.CloseComponent();
                                }));
                                tabs.CloseComponent();
                            }));
                            cardColumn.CloseComponent();
                        }));
                        card.CloseComponent();
                    }));
                    column.CloseComponent();
                }));
                row.CloseComponent();
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// Sequence numbers are fixed literals per call site, and conditional blocks keep their own
        /// numbers. This lets the renderer match elements between renders as fields appear and
        /// disappear with the mode.
        /// </summary>
        private void BuildForm(RenderTreeBuilder form)
        {
            // Shown only after a failed login. It persists through mode switches until the next
            // login submit clears errorPwd.
            if (errorPwd == "errorPwd")
            {
                form.OpenElement(0, "div");
                form.AddAttribute(1, "class", errorPwd + " ");
                form.AddAttribute(2, "Style", "width:90%");
                form.OpenComponent<RadzenAlert>(3);
                form.AddAttribute(4, "Variant", Variant.Filled);
                form.AddAttribute(5, "AlertStyle", AlertStyle.Danger);
                form.AddAttribute(6, "Size", AlertSize.Large);
                form.AddAttribute(7, "Shade", Shade.Darker);
                form.AddAttribute(8, "AllowClose", false);
                form.AddAttribute(9, "ChildContent", (RenderFragment)(alert => alert.AddMarkupContent(10, "错误的用户名和密码,错误5次会冻结30分钟")));
                form.CloseComponent();
                form.CloseElement();
            }
            form.OpenComponent<RadzenRow>(11);
            form.AddAttribute(12, "class", "w-100");
            form.AddAttribute(13, "Gap", "0.5rem");
            form.AddAttribute(14, "ChildContent", (RenderFragment)(phoneRow =>
            {
                phoneRow.OpenComponent<RadzenColumn>(15);
                phoneRow.AddAttribute(16, "Size", 5);
                phoneRow.AddAttribute(17, "ChildContent", (RenderFragment)(col =>
                {
                    // The calling-code picker. AllowClear lets the user clear the value.
                    col.OpenComponent<RadzenDropDown<int>>(18);
                    col.AddAttribute(19, "AllowClear", true);
                    col.AddAttribute(20, "Placeholder", "Select something");
                    col.AddAttribute(21, "Data", callingCodes);
                    col.AddAttribute(22, "Style", "width: 100%;");
                    col.AddAttribute(23, "TextProperty", "Code");
                    col.AddAttribute(24, "ValueProperty", "CodeId");
                    col.AddAttribute(25, "Name", "CallingCodeId");
                    col.AddAttribute(26, "Value", CallingCodeId);
                    col.AddAttribute(27, "ValueChanged", EventCallback.Factory.Create<int>(this, (int value) => CallingCodeId = value));
                    col.AddAttribute(28, "ValueExpression", (Expression<Func<int>>)(() => CallingCodeId));
                    col.CloseComponent();
                }));
                phoneRow.CloseComponent();
                phoneRow.OpenComponent<RadzenColumn>(29);
                phoneRow.AddAttribute(30, "Size", 7);
                phoneRow.AddAttribute(31, "ChildContent", (RenderFragment)(col =>
                {
                    col.OpenComponent<RadzenTextBox>(32);
                    col.AddAttribute(33, "class", "w-100");
                    col.AddAttribute(34, "Name", "phoneNumber");
                    col.AddAttribute(35, "Placeholder", "请输入您的手机号码");
                    col.AddAttribute(36, "Value", credentials.phoneNumber);
                    col.AddAttribute(37, "ValueChanged", EventCallback.Factory.Create<string>(this, (string value) => credentials.phoneNumber = value));
                    col.AddAttribute(38, "ValueExpression", (Expression<Func<string>>)(() => credentials.phoneNumber));
                    col.CloseComponent();
                }));
                phoneRow.CloseComponent();
            }));
            form.CloseComponent();
            // Register and reset modes add a row with the SMS code box and the button that calls
            // phoneVerify_click.
            if (loginform != "登录")
            {
                form.OpenComponent<RadzenRow>(39);
                form.AddAttribute(40, "class", "w-100");
                form.AddAttribute(41, "Gap", "0.5rem");
                form.AddAttribute(42, "ChildContent", (RenderFragment)(verifyRow =>
                {
                    verifyRow.OpenComponent<RadzenColumn>(43);
                    verifyRow.AddAttribute(44, "Size", 8);
                    verifyRow.AddAttribute(45, "ChildContent", (RenderFragment)(col =>
                    {
                        col.OpenComponent<RadzenTextBox>(46);
                        col.AddAttribute(47, "class", "w-100");
                        col.AddAttribute(48, "Placeholder", "短信验证码");
                        col.AddAttribute(49, "Name", "Address1");
                        col.AddAttribute(50, "Value", credentials.phoneVerify);
                        col.AddAttribute(51, "ValueChanged", EventCallback.Factory.Create<string>(this, (string value) => credentials.phoneVerify = value));
                        col.AddAttribute(52, "ValueExpression", (Expression<Func<string>>)(() => credentials.phoneVerify));
                        col.CloseComponent();
                    }));
                    verifyRow.CloseComponent();
                    verifyRow.OpenComponent<RadzenColumn>(53);
                    verifyRow.AddAttribute(54, "Size", 4);
                    verifyRow.AddAttribute(55, "ChildContent", (RenderFragment)(col =>
                    {
                        col.OpenComponent<RadzenButton>(56);
                        col.AddAttribute(57, "Style", "white-space: nowrap");
                        // While the countdown runs, the button is disabled and its text is the
                        // countdown label from PhoneVerifyName.
                        col.AddAttribute(58, "Disabled", isPhoneVerifyDisabled);
                        col.AddAttribute(59, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, phoneVerify_click));
                        col.AddAttribute(60, "Text", PhoneVerifyName);
                        col.AddAttribute(61, "class", "w-100");
                        col.AddAttribute(62, "ButtonStyle", ButtonStyle.Secondary);
                        col.CloseComponent();
                    }));
                    verifyRow.CloseComponent();
                }));
                form.CloseComponent();
            }
            form.OpenComponent<RadzenStack>(63);
            form.AddAttribute(64, "ChildContent", (RenderFragment)(pwdStack =>
            {
                pwdStack.OpenComponent<RadzenTextBox>(65);
                pwdStack.AddAttribute(66, "type", "password");
                pwdStack.AddAttribute(67, "Placeholder", "请输入6位以上密码，建议8到20位包含数字及大小写字母的密码");
                pwdStack.AddAttribute(68, "style", "width: 100%;");
                pwdStack.AddAttribute(69, "Name", "pwd");
                pwdStack.AddAttribute(70, "Value", credentials.pwd);
                pwdStack.AddAttribute(71, "ValueChanged", EventCallback.Factory.Create<string>(this, (string value) => credentials.pwd = value));
                pwdStack.AddAttribute(72, "ValueExpression", (Expression<Func<string>>)(() => credentials.pwd));
                pwdStack.CloseComponent();
            }));
            form.CloseComponent();
            // The repeat-password box appears in the same modes where submit compares pwd and
            // pwd2.
            if (loginform != "登录")
            {
                form.OpenComponent<RadzenStack>(73);
                form.AddAttribute(74, "Orientation", Orientation.Horizontal);
                form.AddAttribute(75, "ChildContent", (RenderFragment)(pwd2Stack =>
                {
                    pwd2Stack.OpenComponent<RadzenTextBox>(76);
                    pwd2Stack.AddAttribute(77, "type", "password");
                    pwd2Stack.AddAttribute(78, "Placeholder", "请再次输入密码");
                    pwd2Stack.AddAttribute(79, "style", "width: 100%;");
                    pwd2Stack.AddAttribute(80, "Name", "pwd2");
                    pwd2Stack.AddAttribute(81, "Value", credentials.pwd2);
                    pwd2Stack.AddAttribute(82, "ValueChanged", EventCallback.Factory.Create<string>(this, (string value) => credentials.pwd2 = value));
                    pwd2Stack.AddAttribute(83, "ValueExpression", (Expression<Func<string>>)(() => credentials.pwd2));
                    pwd2Stack.CloseComponent();
                }));
                form.CloseComponent();
            }
            // The agreement checkbox and links appear only in login mode, the only mode where
            // submit checks isAgree.
            if (loginform == "登录")
            {
                form.OpenComponent<RadzenStack>(84);
                form.AddAttribute(85, "Orientation", Orientation.Vertical);
                form.AddAttribute(86, "AlignItems", AlignItems.Center);
                form.AddAttribute(87, "Gap", "1vh");
                form.AddAttribute(88, "ChildContent", (RenderFragment)(agreeStack =>
                {
                    agreeStack.OpenComponent<RadzenStack>(89);
                    agreeStack.AddAttribute(90, "Orientation", Orientation.Horizontal);
                    agreeStack.AddAttribute(91, "ChildContent", (RenderFragment)(checkStack =>
                    {
                        checkStack.OpenComponent<RadzenCheckBox<bool>>(92);
                        checkStack.AddAttribute(93, "Value", isAgree);
                        checkStack.AddAttribute(94, "Name", "");
                        // Bound through Change rather than ValueChanged. The handler sets isAgree,
                        // and the next render passes it back in as Value.
                        checkStack.AddAttribute(95, "Change", EventCallback.Factory.Create<bool>(this, (bool v) => isAgree = v));
                        checkStack.CloseComponent();
                        checkStack.AddMarkupContent(96, " 我已阅读并同意");
                    }));
                    agreeStack.CloseComponent();
                    agreeStack.OpenComponent<RadzenStack>(97);
                    agreeStack.AddAttribute(98, "Orientation", Orientation.Horizontal);
                    agreeStack.AddAttribute(99, "AlignItems", AlignItems.Center);
                    agreeStack.AddAttribute(100, "ChildContent", (RenderFragment)(links =>
                    {
                        links.OpenComponent<RadzenLink>(101);
                        links.AddAttribute(102, "Path", "UserAgreement");
                        links.AddAttribute(103, "Text", "用户协议");
                        links.CloseComponent();
                        links.AddMarkupContent(104, "和");
                        links.OpenComponent<RadzenLink>(105);
                        links.AddAttribute(106, "Path", "PrivacyPolicy");
                        links.AddAttribute(107, "Text", "隐私政策");
                        links.CloseComponent();
                    }));
                    agreeStack.CloseComponent();
                }));
                form.CloseComponent();
            }
            form.OpenComponent<RadzenButton>(108);
            form.AddAttribute(109, "Text", buttonTitle);
            form.AddAttribute(110, "class", "w-100");
            form.AddAttribute(111, "IsBusy", isbusySubmit);
            form.AddAttribute(112, "Disabled", isbusySubmit);
            // Click runs submit as an EventCallback. Because submit is async void, the callback
            // does not wait for the request, and the redraws come from submit's own InvokeAsync
            // calls.
            form.AddAttribute(113, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, submit));
            form.AddAttribute(114, "ButtonStyle", ButtonStyle.Secondary);
            form.CloseComponent();
            form.AddMarkupContent(115, "<hr class=\"w-100\" style=\"height:1px\">");
            form.OpenComponent<RadzenStack>(116);
            form.AddAttribute(117, "Orientation", Orientation.Horizontal);
            form.AddAttribute(118, "JustifyContent", JustifyContent.Center);
            // Shows links to the other two modes. Login mode shows "注册 | 忘记密码", register mode
            // shows "登录 | 忘记密码", and "忘记密码" mode shows "登录 | 注册".
            form.AddAttribute(119, "ChildContent", (RenderFragment)(switchStack =>
            {
                if (loginform != "登录")
                {
                    switchStack.OpenElement(120, "div");
                    switchStack.OpenElement(121, "span");
                    switchStack.AddAttribute(122, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => switchForm("登录")));
                    switchStack.AddContent(123, "登录");
                    switchStack.CloseElement();
                    switchStack.CloseElement();
                }
                if (loginform == "忘记密码")
                {
                    // In "忘记密码" mode the next block's link has no leading separator, so one is
                    // added here between "登录" and "注册".
                    switchStack.AddMarkupContent(124, "<div><span style=\"margin: 0 2vw;\">|</span></div>");
                }
                if (loginform != "注册")
                {
                    switchStack.OpenElement(125, "div");
                    switchStack.OpenElement(126, "span");
                    switchStack.AddAttribute(127, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => switchForm("注册")));
                    switchStack.AddContent(128, "注册");
                    switchStack.CloseElement();
                    switchStack.CloseElement();
                }
                // This block carries its own leading separator, which sits after either "注册"
                // (login mode) or "登录" (register mode).
                if (loginform != "忘记密码")
                {
                    switchStack.OpenElement(129, "div");
                    switchStack.AddMarkupContent(130, "<span style=\"margin: 0 2vw;\">|</span>");
                    switchStack.OpenElement(131, "span");
                    switchStack.AddAttribute(132, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => switchForm("忘记密码")));
                    switchStack.AddContent(133, "忘记密码");
                    switchStack.CloseElement();
                    switchStack.CloseElement();
                }
            }));
            form.CloseComponent();
        }
       
    }
}
