/*
 * Renders a wallet page that shows the signed-in user's token usage against their quota as a
 * progress bar with two formatted totals below it. OnInitializedAsync requests quota-limit records
 * through sdk with StoreUser's code and access token. It keeps the records whose CountItem
 * contains "Token" and stores the summed used and total amounts, divided by 100, in two fields.
 * The first render runs before that request finishes, so the bar and figures start at zero and
 * update when initialisation completes. BuildRenderTree builds the breadcrumbs and nested cards by
 * hand and hands the usage area to RenderUsage, which calls RenderAmount for each total.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Radzen;
using Radzen.Blazor;

namespace Belvoro.Components.Pages.PersonalCenter
{
    /// <summary>
    /// The second breadcrumb below points back to this same route.
    /// </summary>
    [Route("/MyWallet")]
    public class MyWallet : store.StoreRoot
    {
        /// <summary>
        /// Used only by the Catch callback in OnInitializedAsync, and called with a
        /// null-conditional there.
        /// </summary>
        [Inject]
        private NotificationService NotificationService { get; set; }

        [Inject]
        private NavigationManager nav { get; set; }
         
        /// <summary>
        /// Summed UsedNum of the token records divided by 100; it is bound as the progress bar's
        /// Value and printed as the first amount.
        /// </summary>
        private double m_TotalTokenUsage;

        /// <summary>
        /// Summed TotalNum divided by 100; it serves as the progress bar's Max and as the second
        /// amount, and stays 0 until the request has finished.
        /// </summary>
        private double m_TotalTokenQuotaLimits;
        
        /// <summary>
        /// Starts as an empty array, so it is never null.
        /// </summary>
        private Tuple<DateTime, double>[] m_Latest30DayQuotaUsages = Array.Empty<Tuple<DateTime, double>>();

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Sequence numbers are fixed literals so the diff can match frames across renders, and
            // each must stay unique within its own builder.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "style", "margin:0 auto;width:80%");
            builder.OpenComponent<RadzenStack>(2);
            builder.AddComponentParameter(3, "Orientation", Radzen.Orientation.Vertical);
            builder.AddComponentParameter(4, "class", "h-100 w-100");
            builder.AddComponentParameter(5, "Gap", "4");
            // Each ChildContent lambda writes into its own builder, so the nested ranges (10…,
            // 30…, 40…, 50…) keep separate sequence spaces.
            builder.AddAttribute(6, "ChildContent", (RenderFragment)(page =>
            {
                page.OpenComponent<RadzenBreadCrumb>(10);
                page.AddComponentParameter(11, "Class", "rz-mt-2");
                page.AddAttribute(12, "ChildContent", (RenderFragment)(crumbs =>
                {
                    crumbs.OpenComponent<RadzenBreadCrumbItem>(13);
                    crumbs.AddComponentParameter(14, "Path", "/");
                    crumbs.AddComponentParameter(15, "Text", "开始");
                    crumbs.CloseComponent();
                    crumbs.OpenComponent<RadzenBreadCrumbItem>(16);
                    crumbs.AddComponentParameter(17, "Path", "/MyWallet");
                    crumbs.AddComponentParameter(18, "Text", "我的钱包");
                    crumbs.CloseComponent();
                }));
                page.CloseComponent();

                // AddMarkupContent inserts the string as raw HTML without escaping it.
                page.AddMarkupContent(20, "<div>我的钱包</div>");

                page.OpenComponent<RadzenCard>(21);
                page.AddComponentParameter(22, "class", "rz-background-color-info-lighter rz-shadow-0 rz-border-radius-0 ");
                page.AddComponentParameter(23, "Style", "padding:2rem;");
                page.AddAttribute(24, "ChildContent", (RenderFragment)(outer =>
                {
                    outer.OpenComponent<RadzenCard>(30);
                    outer.AddAttribute(31, "ChildContent", (RenderFragment)(inner =>
                    {
                        inner.OpenComponent<RadzenStack>(40);
                        inner.AddComponentParameter(41, "Orientation", Radzen.Orientation.Vertical);
                        inner.AddComponentParameter(42, "class", "h-100 w-100");
                        inner.AddComponentParameter(43, "Gap", "4");
                        inner.AddAttribute(44, "ChildContent", (RenderFragment)(usage =>
                        {
                            usage.AddMarkupContent(50, "<div>用量</div>");
                            usage.OpenComponent<RadzenStack>(51);
                            usage.AddComponentParameter(52, "Orientation", Radzen.Orientation.Vertical);
                            usage.AddComponentParameter(53, "Gap", "10px");
                            usage.AddComponentParameter(54, "Reverse", false);
                            usage.AddComponentParameter(55, "class", "w-100");
                            // RenderUsage reads both fields at render time, so every re-render
                            // picks up their current values.
                            usage.AddAttribute(56, "ChildContent", (RenderFragment)RenderUsage);
                            usage.CloseComponent();
                        }));
                        inner.CloseComponent();
                    }));
                    outer.CloseComponent();
                }));
                page.CloseComponent();
            }));
            builder.CloseComponent();
            builder.CloseElement();
        }

        private void RenderUsage(RenderTreeBuilder builder)
        {
            builder.OpenComponent<RadzenStack>(60);
            builder.AddComponentParameter(61, "Orientation", Radzen.Orientation.Vertical);
            builder.AddComponentParameter(62, "AlignItems", AlignItems.Center);
            builder.AddComponentParameter(63, "JustifyContent", JustifyContent.SpaceBetween);
            builder.AddComponentParameter(64, "Gap", "4px");
            builder.AddComponentParameter(65, "class", "w-100  rz-mt-5 rz-px-3");
            builder.AddAttribute(66, "ChildContent", (RenderFragment)(bar =>
            {
                // The bar's fill is Value divided by Max, so a usage of 500 against a limit of
                // 2000 gives a quarter-full bar.
                bar.OpenComponent<RadzenProgressBar>(70);
                bar.AddComponentParameter(71, "class", "w-100");
                bar.AddComponentParameter(72, "Style", "height: 0.75rem; background-color: rgb(236,72,127, .5);");
                bar.AddComponentParameter(73, "ShowValue", false);
                bar.AddComponentParameter(74, "ProgressBarStyle", ProgressBarStyle.Secondary);
                bar.AddComponentParameter(75, "Value", m_TotalTokenUsage);
                // ValueChanged is a plain Action, so it sets the field without re-rendering this
                // page. MaxChanged below is created through EventCallback.Factory with this as
                // receiver, so it re-renders the page after running.
                bar.AddComponentParameter(76, "ValueChanged", new Action<double>(value => m_TotalTokenUsage = value));
                bar.AddComponentParameter(77, "Max", m_TotalTokenQuotaLimits);
                bar.AddComponentParameter(78, "MaxChanged", EventCallback.Factory.Create<double>(this, value => m_TotalTokenQuotaLimits = value));
                bar.CloseComponent();

                bar.OpenComponent<RadzenStack>(80);
                bar.AddComponentParameter(81, "Orientation", Radzen.Orientation.Horizontal);
                bar.AddComponentParameter(82, "AlignItems", AlignItems.Center);
                bar.AddComponentParameter(83, "JustifyContent", JustifyContent.SpaceBetween);
                bar.AddComponentParameter(84, "Gap", "4px");
                bar.AddComponentParameter(85, "class", "w-100  rz-px-3");
                bar.AddAttribute(86, "ChildContent", (RenderFragment)(amounts =>
                {
                    // "#,0" rounds to a whole number with the current culture's group separator,
                    // so 2000.4 is shown as "2,000".
                    RenderAmount(amounts, 90, m_TotalTokenUsage.ToString("#,0"), "已用");
                    RenderAmount(amounts, 91, m_TotalTokenQuotaLimits.ToString("#,0"), "全部");
                }));
                bar.CloseComponent();
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// Emits one column with the amount above its caption. OpenRegion starts a fresh sequence
        /// range, so the fixed numbers 0–18 inside can repeat on every call, while the caller's
        /// distinct sequences 90 and 91 keep the two regions apart.
        /// </summary>
        private static void RenderAmount(RenderTreeBuilder builder, int sequence, string amount, string caption)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<RadzenStack>(0);
            builder.AddComponentParameter(1, "Orientation", Radzen.Orientation.Vertical);
            builder.AddComponentParameter(2, "Gap", "0");
            builder.AddComponentParameter(3, "JustifyContent", JustifyContent.Center);
            builder.AddComponentParameter(4, "AlignItems", AlignItems.Center);
            builder.AddAttribute(5, "ChildContent", (RenderFragment)(texts =>
            {
                texts.OpenComponent<RadzenText>(10);
                texts.AddComponentParameter(11, "TextStyle", TextStyle.Subtitle2);
                texts.AddComponentParameter(12, "TagName", TagName.Span);
                texts.AddComponentParameter(13, "class", "rz-mb-0");
                texts.AddComponentParameter(14, "Text", amount);
                texts.CloseComponent();
                texts.OpenComponent<RadzenText>(15);
                texts.AddComponentParameter(16, "TextStyle", TextStyle.Overline);
                texts.AddComponentParameter(17, "TagName", TagName.Span);
                texts.AddComponentParameter(18, "Text", caption);
                texts.CloseComponent();
            }));
            builder.CloseComponent();
            builder.CloseRegion();
        }

        /// <summary>
        /// Returns "" for null. Any other value goes through Convert.ToDateTime, which throws for
        /// input it cannot convert, and is printed as a two-digit month, a dash and a two-digit
        /// day.
        /// </summary>
        private string FormatAsMonth(object value)
        {
            if (value != null)
            {
                return Convert.ToDateTime(value).ToString("MM-dd");
            }
            return string.Empty;
        }
        /// <summary>
        /// Gives the same month-day output as FormatAsMonth, but a conversion failure is caught
        /// here and yields "" instead of throwing.
        /// </summary>
        private string FormatAsDay(object value)
        {
            if (value == null)
            {
                return string.Empty;
            }
            string strFormat = string.Empty;
            try
            {
                DateTime dataContent = Convert.ToDateTime(value);
                return dataContent.ToString("MM-dd");
            }
            catch (Exception)
            {
            }
            return strFormat;
        }
        /// <summary>
        /// Only a boxed double survives the cast. A boxed int, a null or any other type throws
        /// inside the try and yields "", while 1234.5 becomes "1,234.50".
        /// </summary>
        private string FormatAsUsage(object value)
        {
            string strFormat = string.Empty;
            try
            {
                strFormat = ((double)value).ToString("#,#.00");
            }
            catch (Exception)
            { }
            return strFormat;
        }

        protected override async Task OnInitializedAsync()
        {
            // Task.Run puts the blocking .Result wait on a thread-pool thread, so the render
            // thread is not held. The outer await lets the page render once with zeros and again
            // after this finishes.
            await Task.Run(async () =>
            {
                var response = sdk
                    .GetExistQuotaLimitAnnotations(new()
                    {
                        UserCode = StoreUser.userCode,
                        AccessToken = StoreUser.accessToken
                    }).Result;
                // The status code goes to common.axios along with two callbacks: the then callback
                // computes the totals and the Catch callback posts a notification. That type
                // decides which one runs.
                new common.axios(response.StatusCode)
                    .then(() =>
                    {
                        var list = response.QuotaLimits.Where(m => m.CountItem.Contains("Token")).ToArray();
                        // Amounts come in hundredths: TotalNum values of 150000 and 50000 sum to
                        // 200000, which becomes 2000. Casting to double before dividing keeps the
                        // fraction, so a sum of 12345 gives 123.45.
                        m_TotalTokenQuotaLimits = (double)(list?.Sum(x => x.TotalNum) ?? 0) / 100;
                        m_TotalTokenUsage = (double)(list?.Sum(x => x.UsedNum) ?? 0) / 100;
                    })
                    .Catch(() =>
                    {
                        // Shows an Info message for four seconds. Detail falls back to the fixed
                        // text when the response or its StatusDescription is null.
                        NotificationService?.Notify(new NotificationMessage
                        {
                            Severity = NotificationSeverity.Info,
                            Summary = "请求失败",
                            Detail = response?.StatusDescription ?? "请求失败",
                            Duration = 4000
                        });
                    });


            });
        }
    }
}
