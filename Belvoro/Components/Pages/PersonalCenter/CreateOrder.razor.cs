/*
 * A Blazor page, reached by a product code in its route, that shows one product's order card and
 * lets the user apply a promotion code, pick one of two payment methods and go on to pay. On
 * initialization it fetches the product list through the inherited sdk and StoreUser members,
 * keeps the product whose code matches the route, and uses its price as the starting total. The
 * markup is built by hand with RenderTreeBuilder: BuildRenderTree wraps RenderPage, which hosts
 * RenderOrderCard, and these compose the small fragment helpers StackRow, PaymentCard and
 * RenderCouponItem. Event handlers change the component's fields (total, discount, selection,
 * alert state) and the next render reads them back. The m_IsDisabled flag is shared by every
 * handler to lock the inputs while a request or navigation is running.
 */
using Com.Lanmevan.GraphQL.Entities;
using Com.Lanmevan.MobileQL.Entities.DataModels;
using Com.Lanmevan.MobileQL.Entities.DataModels.Payments;
using Com.Lanmevan.MobileQL.Entities.Protocols.Charges;
using Com.Lanmevan.MobileQL.Entities.Protocols.Payments;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using Radzen;
using Radzen.Blazor;
using System.Linq;
using System.Linq.Expressions;
using System.Text.Json;

namespace Belvoro.Components.Pages.PersonalCenter
{
    /// <summary>
    /// 订阅 
    /// </summary>
    [Route("/CreateOrder/{ProductCode}")]
    public class CreateOrder : store.StoreRoot
    {

        /// <summary>
        /// The three alert fields are always set together by SetErrorCodeMessage or
        /// ClearErrorMessage, and RenderOrderCard reads them to drive the alert's visibility, style
        /// and body.
        /// </summary>
        private bool m_IsShowErrorMessage = false;
        private MarkupString m_ErrorMessage;
        private AlertStyle m_AlertStyle = AlertStyle.Danger;
        /// <summary>
        /// isHtmlContent decides whether the stack holding the iframe is visible, and htmlContent
        /// is passed straight through as that iframe's src.
        /// </summary>
        private bool isHtmlContent = false;
        private string htmlContent = "";

        /// <summary>
        /// Rendered as a MarkupString just after the iframe, so its text is inserted into the page
        /// as HTML, not as escaped text.
        /// </summary>
        private MarkupString newHtmlContent;

        private string m_AlipayLogoUrl = "https://www.vendor.example/Static/img/payment/alipay/alipay.png";

        private string m_WechatpayLogoUrl = "https://www.vendor.example/Static/img/payment/wechat/wechatpay.png";

        /// <summary>
        /// Stays null until OnInitializedAsync finds a product whose code equals the route's
        /// ProductCode. While it is null, RenderOrderCard renders nothing and OnUseCoupon shows an
        /// error instead of calling the service.
        /// </summary>
        private ProductJsonObject? m_CurrentProduct = null;

        [Inject]
        private IJSRuntime JS { get; set; }

        [Inject]
        private NavigationManager nav { get; set; }

        /// <summary>
        /// This busy flag is raised while a coupon check or navigation runs. It disables the code
        /// textbox, the apply button and the checkboxes, puts the pay button into its busy state,
        /// and makes both selection handlers ignore clicks.
        /// </summary>
        private bool m_IsDisabled = false;

        [Inject]
        private NotificationService NotificationService { get; set; }

        /// <summary>
        /// -1 means no price is known yet, and it is shown literally as "-1.00". The product price
        /// replaces it on load, and a successful coupon check replaces it with the discounted
        /// amount.
        /// </summary>
        private decimal m_ActualPayment = -1M;

        /// <summary>
        /// The discount row is only shown when this is greater than zero, so resetting it to 0
        /// hides the row again.
        /// </summary>
        private decimal m_DiscountAmount = 0M;

        /// <summary>
        /// Two-way bound to the coupon textbox through Value and ValueChanged in RenderCouponItem.
        /// </summary>
        private string m_UsingCode = "";

        private string form = "";

        private bool m_HasUsingCode = false;

        /// <summary>
        /// 支付宝（已被选中）
        /// </summary>
        private bool m_IsAlipaySelected = true;
        /// <summary>
        /// 微信支付（已被选中）
        /// </summary>
        private bool m_IsWechatpaySelected = false;

        /// <summary>
        /// 微信小程序的AppKey值
        /// </summary>
        private string m_AIAnychatMiniappKey = "YOUR_WECHAT_MINIAPP_APPID";

        private string m_WechatMiniappUrl = null;

        /// <summary>
        /// Filled from the last route segment. It selects the product, is sent as ProductOrSkuCode
        /// in the coupon check, and is appended to the payment address in OnCreateOrder.
        /// </summary>
        [Parameter]
        public string? ProductCode { get; set; }

        /// <summary>
        /// The outer element is a centred div at 80% width holding a vertical RadzenStack, whose
        /// whole content comes from RenderPage.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "style", "margin:0 auto;width:80%");
            builder.OpenComponent<RadzenStack>(2);
            builder.AddComponentParameter(3, "Orientation", Orientation.Vertical);
            builder.AddComponentParameter(4, "class", "h-100 w-100");
            builder.AddComponentParameter(5, "ChildContent", (RenderFragment)RenderPage);
            builder.CloseComponent();
            builder.CloseElement();
        }

        /// <summary>
        /// Each RenderFragment lambda gets its own builder, so sequence numbers start again at 0
        /// inside it. Within one builder they only need to stay fixed and increasing for Blazor's
        /// diffing to match frames between renders.
        /// </summary>
        private void RenderPage(RenderTreeBuilder builder)
        {
            builder.OpenComponent<RadzenBreadCrumb>(0);
            builder.AddComponentParameter(1, "Class", "rz-mt-2");
            builder.AddComponentParameter(2, "ChildContent", (RenderFragment)(crumbs =>
            {
                crumbs.OpenComponent<RadzenBreadCrumbItem>(0);
                crumbs.AddComponentParameter(1, "Path", "/");
                crumbs.AddComponentParameter(2, "Text", "开始");
                crumbs.CloseComponent();
                crumbs.OpenComponent<RadzenBreadCrumbItem>(3);
                crumbs.AddComponentParameter(4, "Path", "/Subscriptions");
                crumbs.AddComponentParameter(5, "Text", "购买及兑换");
                crumbs.CloseComponent();
            }));
            builder.CloseComponent();
            // This markup frame takes sequence 3 between the breadcrumb component and the iframe
            // stack, which keeps the numbers in this builder increasing.
            builder.AddMarkupContent(3, "<div>购买及兑换</div>\r\n");

            builder.OpenComponent<RadzenStack>(4);
            // The iframe and the raw markup below it only appear when isHtmlContent is true.
            builder.AddComponentParameter(5, "Visible", isHtmlContent);
            builder.AddComponentParameter(6, "ChildContent", (RenderFragment)(frame =>
            {
                frame.OpenElement(0, "iframe");
                frame.AddAttribute(1, "width", "500");
                frame.AddAttribute(2, "height", "500");
                frame.AddAttribute(3, "src", htmlContent);
                frame.CloseElement();
                frame.AddContent(4, newHtmlContent);
            }));
            builder.CloseComponent();

            builder.OpenComponent<RadzenCard>(7);
            builder.AddComponentParameter(8, "class", "rz-mx-auto px-5 py-4");
            builder.AddComponentParameter(9, "ChildContent", (RenderFragment)RenderOrderCard);
            builder.CloseComponent();
        }

        /// <summary>
        /// Composes the order card from a title, the alert, and rows built with StackRow. Each
        /// row's visibility is fixed by the flag passed in, or computed from the fields at render
        /// time.
        /// </summary>
        private void RenderOrderCard(RenderTreeBuilder builder)
        {
            var product = m_CurrentProduct;
            if (product == null) return;

            // Worked example: a product with ExpireSpanType.Month and ExpireSpan 12 renders the
            // validity row as "12" followed by "月".
            string durationUnit = GetDurationUnit(product);

            builder.OpenComponent<RadzenText>(0);
            builder.AddComponentParameter(1, "TagName", TagName.H6);
            builder.AddComponentParameter(2, "TextAlign", TextAlign.Justify);
            builder.AddComponentParameter(3, "TextStyle", TextStyle.H6);
            builder.AddComponentParameter(4, "Text", "购买及兑换");
            builder.AddComponentParameter(5, "class", "mb-4 fw-bold");
            builder.CloseComponent();

            builder.OpenComponent<RadzenAlert>(6);
            builder.AddComponentParameter(7, "Variant", Variant.Flat);
            builder.AddComponentParameter(8, "AlertStyle", m_AlertStyle);
            builder.AddComponentParameter(9, "Size", AlertSize.Small);
            builder.AddComponentParameter(10, "Shade", Shade.Darker);
            builder.AddComponentParameter(11, "AllowClose", false);
            // The alert stays in the tree and is only hidden, so clearing or setting an error only
            // needs the flag to change and a re-render.
            builder.AddComponentParameter(12, "Visible", m_IsShowErrorMessage);
            // Because m_ErrorMessage is a MarkupString, the status text is written as HTML rather
            // than as escaped text.
            builder.AddComponentParameter(13, "ChildContent", (RenderFragment)(alert => alert.AddContent(0, m_ErrorMessage)));
            builder.CloseComponent();

            builder.AddContent(14, StackRow(Orientation.Horizontal, JustifyContent.Center, FlexWrap.NoWrap, "0px", "w-100 mb-3", true, row =>
            {
                row.OpenComponent<RadzenText>(0);
                row.AddComponentParameter(1, "TagName", TagName.H5);
                row.AddComponentParameter(2, "TextAlign", TextAlign.Justify);
                row.AddComponentParameter(3, "TextStyle", TextStyle.H5);
                row.AddComponentParameter(4, "Text", product.Name);
                row.AddComponentParameter(5, "class", "w-100");
                row.CloseComponent();
            }));

            builder.AddContent(15, StackRow(Orientation.Horizontal, JustifyContent.Center, FlexWrap.NoWrap, "0px", "w-100 mb-3", true, row =>
            {
                row.AddMarkupContent(0, "<small class=\"text-muted mt-auto mb-2\">￥</small>\r\n");
                row.OpenElement(1, "font");
                row.AddAttribute(2, "size", "+3");
                row.AddAttribute(3, "class", "rz-color-black");
                // The "#,0.00" format groups thousands and keeps two decimals, so a price of
                // 1234.5 shows as "1,234.50".
                row.AddContent(4, product.Price.ToString("#,0.00"));
                row.CloseElement();
                row.AddMarkupContent(5, "\r\n<small class=\"text-muted mt-auto mb-2\">元</small>");
            }));

            builder.AddContent(16, StackRow(Orientation.Horizontal, JustifyContent.Center, FlexWrap.NoWrap, "0px", "mb-3", true, row =>
            {
                row.AddMarkupContent(0, "<small class=\"text-muted mt-auto mb-2\">使用权的有效期为</small>\r\n");
                row.OpenElement(1, "small");
                row.AddAttribute(2, "class", "font-weight-bold mt-auto mb-2");
                // The "#,0" format has no decimals: 12 shows as "12" and 1500 as "1,500".
                row.AddContent(3, product.ExpireSpan.ToString("#,0"));
                row.CloseElement();
                row.AddMarkupContent(4, "\r\n");
                row.OpenElement(5, "small");
                row.AddAttribute(6, "class", "text-muted mt-auto mb-2");
                row.AddContent(7, durationUnit);
                row.CloseElement();
            }));

            // Visible only after a coupon check has stored a positive discount, for example 20
            // shown as "20.00".
            builder.AddContent(17, StackRow(Orientation.Horizontal, JustifyContent.Center, FlexWrap.NoWrap, "0px", "w-100 mb-3", m_DiscountAmount > 0M, row =>
            {
                row.AddMarkupContent(0, "<small class=\"text-muted mt-auto mb-2\">折扣</small>\r\n&nbsp;\r\n<small class=\"text-muted mt-auto mb-2\">￥</small>\r\n");
                row.OpenElement(1, "font");
                row.AddAttribute(2, "size", "+3");
                row.AddAttribute(3, "class", "rz-color-black");
                row.AddContent(4, m_DiscountAmount.ToString("#,0.00"));
                row.CloseElement();
                row.AddMarkupContent(5, "\r\n<small class=\"text-muted mt-auto mb-2\">元</small>");
            }));

            builder.AddContent(18, StackRow(Orientation.Horizontal, JustifyContent.Start, FlexWrap.Wrap, "0px", "w-100 mb-3", false, row =>
            {
                row.AddMarkupContent(0, "<small class=\"text-muted mt-auto mb-2\">我授权Posterboard AI Anychat保存此支付方式，并在订阅与此支付方式关联时自动收取费用。</small>");
            }));

            // The accordion's Items fragment is RenderCouponItem, which holds the code textbox and
            // the apply button.
            builder.OpenComponent<RadzenAccordion>(19);
            builder.AddComponentParameter(20, "class", "mb-3");
            builder.AddComponentParameter(21, "Items", (RenderFragment)RenderCouponItem);
            builder.CloseComponent();

            builder.AddContent(22, StackRow(Orientation.Horizontal, JustifyContent.Start, FlexWrap.Wrap, "8px", "w-100 mb-3", true, row =>
            {
                // Both cards call their handler with true, so clicking a card selects it and
                // clears the other. Each card's checkbox shows the matching selection field.
                row.AddContent(0, PaymentCard(() => OnAlipaySelected(true), " rz-py-2 rz-px-1 rz-border-base-500 rz-border-radius-1 rz-p-4 rz-ripple", m_IsAlipaySelected, m_AlipayLogoUrl, "Alipay"));
                row.AddContent(1, PaymentCard(() => OnWechatpaySelected(true), "rz-py-2 rz-px-1 rz-border-base-500 rz-border-radius-1 rz-p-4 rz-ripple", m_IsWechatpaySelected, m_WechatpayLogoUrl, "Wechatpay"));
            }));

            builder.AddContent(23, StackRow(Orientation.Horizontal, JustifyContent.SpaceBetween, FlexWrap.NoWrap, "0px", "w-100 mb-3", true, row =>
            {
                row.AddContent(0, StackRow(Orientation.Horizontal, JustifyContent.Start, FlexWrap.NoWrap, "0px", "w-100 mb-0", true, total =>
                {
                    total.AddMarkupContent(0, "<small class=\"text-muted mt-auto mb-2\">总计需要支付</small>\r\n&nbsp;\r\n<small class=\"text-muted mt-auto mb-2\">￥</small>\r\n");
                    total.OpenElement(1, "font");
                    total.AddAttribute(2, "size", "+3");
                    total.AddAttribute(3, "class", "rz-color-black");
                    // Shows the current total. Before a product loads, or when none matches, this
                    // reads "-1.00".
                    total.AddContent(4, m_ActualPayment.ToString("#,0.00"));
                    total.CloseElement();
                    total.AddMarkupContent(5, "\r\n<small class=\"text-muted mt-auto mb-2\">元</small>");
                }));

                row.OpenComponent<RadzenButton>(1);
                row.AddComponentParameter(2, "Variant", Variant.Flat);
                // Creating the callback with this as receiver makes Blazor re-render this
                // component once OnCreateOrder's task finishes.
                row.AddComponentParameter(3, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, OnCreateOrder));
                row.AddComponentParameter(4, "Text", "付款");
                row.AddComponentParameter(5, "Size", ButtonSize.Medium);
                row.AddComponentParameter(6, "Shade", Shade.Dark);
                row.AddComponentParameter(7, "ButtonStyle", ButtonStyle.Secondary);
                // While m_IsDisabled is true the pay button shows its busy state.
                row.AddComponentParameter(8, "IsBusy", m_IsDisabled);
                row.AddComponentParameter(9, "Style", "width: 120px");
                row.CloseComponent();
            }));

            builder.AddMarkupContent(24, "<hr class=\"mb-4\">");

            builder.AddContent(25, StackRow(Orientation.Vertical, JustifyContent.Center, FlexWrap.NoWrap, "8px", "mb-3 w-100", true, row =>
            {
                row.AddMarkupContent(0, "<small class=\"text-muted mt-auto mb-2 w-100\">您现在可以在小程序中使用您的账户进行支付和使用</small>\r\n");
                row.AddContent(1, StackRow(Orientation.Vertical, JustifyContent.Center, FlexWrap.NoWrap, "8px", "mb-3 w-100", true, promotion =>
                {
                    promotion.OpenComponent<RadzenImage>(0);
                    promotion.AddComponentParameter(1, "Path", "https://www.vendor.example/Static/img/promotions/wechat_miniapp.png");
                    promotion.AddComponentParameter(2, "Style", "width: 287px;");
                    promotion.AddComponentParameter(3, "class", "mb-2");
                    promotion.CloseComponent();
                    promotion.AddMarkupContent(4, "\r\n<small class=\"text-muted mt-auto\">使用微信“扫一扫”打开小程序，或在微信中搜索“示例小助手”</small>");
                }));
            }));
        }

        /// <summary>
        /// Builds the single accordion item for promotion codes. Its textbox edits m_UsingCode and
        /// its button runs OnUseCoupon.
        /// </summary>
        private void RenderCouponItem(RenderTreeBuilder builder)
        {
            builder.OpenComponent<RadzenAccordionItem>(0);
            builder.AddComponentParameter(1, "Text", "使用您的推广码的折扣");
            builder.AddComponentParameter(2, "Icon", "card_giftcard");
            builder.AddComponentParameter(3, "IconColor", "#ed4b82");
            builder.AddComponentParameter(4, "class", "background-color-catskill-white-100");
            // cssClass is null here, so StackRow adds no class parameter to this stack.
            builder.AddComponentParameter(5, "ChildContent", StackRow(Orientation.Horizontal, JustifyContent.Start, FlexWrap.NoWrap, "2px", null, true, coupon =>
            {
                coupon.OpenComponent<RadzenTextBox>(0);
                coupon.AddComponentParameter(1, "Placeholder", "输入兑换码");
                coupon.AddComponentParameter(2, "Disabled", m_IsDisabled);
                coupon.AddComponentParameter(3, "Style", "width: 150px;");
                coupon.AddComponentParameter(4, "Value", m_UsingCode);
                // ValueChanged writes the typed text into m_UsingCode, and ValueExpression tells
                // the input which field it edits.
                coupon.AddComponentParameter(5, "ValueChanged", EventCallback.Factory.Create<string>(this, value => m_UsingCode = value));
                coupon.AddComponentParameter(6, "ValueExpression", (Expression<Func<string>>)(() => m_UsingCode));
                coupon.CloseComponent();
                coupon.AddMarkupContent(7, "\r\n");
                coupon.OpenComponent<RadzenButton>(8);
                coupon.AddComponentParameter(9, "Variant", Variant.Text);
                coupon.AddComponentParameter(10, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, OnUseCoupon));
                coupon.AddComponentParameter(11, "Text", "选用");
                coupon.AddComponentParameter(12, "Shade", Shade.Dark);
                coupon.AddComponentParameter(13, "ButtonStyle", ButtonStyle.Secondary);
                coupon.AddComponentParameter(14, "Disabled", m_IsDisabled);
                coupon.CloseComponent();
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// Returns a fragment for one selectable payment card: clicking the card runs onSelect, and
        /// the checkbox and logo inside it reflect isSelected, logoUrl and altText.
        /// </summary>
        private RenderFragment PaymentCard(Action onSelect, string cssClass, bool isSelected, string logoUrl, string altText) => builder =>
        {
            builder.OpenComponent<RadzenCard>(0);
            // The Action is wrapped in an EventCallback on this component, so a click both runs
            // the selection handler and triggers a re-render that updates both checkboxes.
            builder.AddComponentParameter(1, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, onSelect));
            builder.AddComponentParameter(2, "class", cssClass);
            builder.AddComponentParameter(3, "ChildContent", (RenderFragment)(card =>
            {
                card.OpenElement(0, "div");
                card.AddAttribute(1, "class", "d-flex flex-row justify-content-between align-items-center mb-0");
                card.OpenComponent<RadzenCheckBox<bool>>(2);
                // The checkbox receives only Value and no ValueChanged, so it mirrors isSelected.
                // A selection change only happens through the card's onclick.
                card.AddComponentParameter(3, "Value", isSelected);
                card.AddComponentParameter(4, "Style", "width: 20px; height: 20px; margin-right: 8px;");
                card.AddComponentParameter(5, "Disabled", m_IsDisabled);
                card.CloseComponent();
                card.AddMarkupContent(6, "\r\n");
                card.OpenElement(7, "img");
                card.AddAttribute(8, "class", "flex-grow-1");
                card.AddAttribute(9, "style", "max-width: 100px; width: 100px;");
                card.AddAttribute(10, "src", logoUrl);
                card.AddAttribute(11, "alt", altText);
                card.CloseElement();
                card.CloseElement();
            }));
            builder.CloseComponent();
        };

        /// <summary>
        /// A static helper that wraps content in a center-aligned RadzenStack with the given
        /// orientation, justification, wrap, gap and visibility. Most rows in the card are built
        /// through it.
        /// </summary>
        private static RenderFragment StackRow(Orientation orientation, JustifyContent justifyContent, FlexWrap wrap, string gap, string? cssClass, bool visible, RenderFragment content) => builder =>
        {
            builder.OpenComponent<RadzenStack>(0);
            builder.AddComponentParameter(1, "AlignItems", AlignItems.Center);
            builder.AddComponentParameter(2, "JustifyContent", justifyContent);
            builder.AddComponentParameter(3, "Orientation", orientation);
            builder.AddComponentParameter(4, "Wrap", wrap);
            builder.AddComponentParameter(5, "Gap", gap);
            builder.AddComponentParameter(6, "Visible", visible);
            // The class parameter is skipped when cssClass is null. Leaving out sequence 7 is fine
            // because the numbers that are used still increase.
            if (cssClass != null)
            {
                builder.AddComponentParameter(7, "class", cssClass);
            }
            builder.AddComponentParameter(8, "ChildContent", content);
            builder.CloseComponent();
        };

        /// <summary>
        /// Maps the product's span type to the unit shown after ExpireSpan. Any other value, or one
        /// not listed, shows "--".
        /// </summary>
        private static string GetDurationUnit(ProductJsonObject product)
        {
            switch (product.ExpireSpanType)
            {
                case ExpireSpanType.Day:
                    return "天";
                case ExpireSpanType.Month:
                    return "月";
                case ExpireSpanType.Year:
                    return "年";
                default:
                    return "--";
            }
        }

        /// <summary>
        /// Loads the products once, when the component initializes. Blazor renders again after this
        /// task completes, so the card appears with the fields set here.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            await Task.Run(async () =>
            {
                // GetProducts is awaited by blocking on .Result inside Task.Run. The call uses the
                // current user's code and access token.
                var response = sdk.GetProducts(new()
                {
                    UserCode = StoreUser.userCode,
                    AccessToken = StoreUser.accessToken
                }).Result;

                new common.axios(response.StatusCode).then(() =>
                {
                    // FirstOrDefault gives null when no product matches ProductCode, and the ??
                    // then leaves m_ActualPayment at the -1 sentinel.
                    m_CurrentProduct = response.Products.Where(m => m.ProductCode == ProductCode).FirstOrDefault();
                    m_ActualPayment = m_CurrentProduct?.Price ?? -1M;
                }).Catch(() =>
                {
                    // The failure path only shows a four-second notification with the response's
                    // StatusDescription, or the generic text if that is null. The product stays
                    // null.
                    NotificationService?.Notify(new NotificationMessage { Severity = NotificationSeverity.Info, Summary = "请求失败", Detail = response?.StatusDescription ?? "请求失败", Duration = 4000 });
                });
            });
        }

        /// <summary>
        /// Checks the typed promotion code against the current product and updates the total and
        /// discount from the reply. The inputs are locked for the whole call.
        /// </summary>
        private async Task OnUseCoupon()
        {
            var response = default(CheckOrderJsonResponse?);
            m_IsDisabled = true;
            try
            {
                ClearErrorMessage();

                // Without a loaded product there is no price to check against, so only the alert
                // is shown. The finally block still unlocks the inputs and re-renders.
                if (m_CurrentProduct == null)
                {
                    SetErrorCodeMessage("Failure to list the products available for subscription.");
                    return;
                }
                // An empty code does nothing beyond clearing the alert, so any earlier discount
                // stays in place.
                if (!string.IsNullOrEmpty(m_UsingCode))
                {
                    // The price is reset to full and the discount to zero before the request. A
                    // failed check therefore leaves the undiscounted total. For example, if the
                    // price is 100 and the reply gives ActualPayment 80 and DiscountAmount 20, the
                    // total shows "80.00" and the discount row shows "20.00".
                    m_ActualPayment = m_CurrentProduct.Price;
                    m_DiscountAmount = 0.0M;
                    response = await sdk.CheckCoupon(new()
                    {
                        AccessToken = StoreUser.accessToken,
                        UserCode = StoreUser.userCode,
                        WorkspaceCode = StoreUser.workspaceCode,
                        ProductOrSkuCode = ProductCode,
                        ProductNum = 1,
                        TotalAmount = m_CurrentProduct.Price,
                        AgencyCouponUsingCode = m_UsingCode
                    });
                    // The then callback copies the server's amounts into the fields. The Catch
                    // callback reports the StatusDescription both in the alert and as a
                    // notification.
                    new common.axios(response.StatusCode).then(() =>
                    {
                        m_ActualPayment = response.ActualPayment;
                        m_DiscountAmount = response.DiscountAmount;
                    }).Catch(() =>
                    {
                        // A null or empty description is ignored by SetErrorCodeMessage, so the
                        // alert then stays hidden and only the notification appears.
                        SetErrorCodeMessage(response?.StatusDescription);
                        NotificationService?.Notify(new NotificationMessage { Severity = NotificationSeverity.Info, Summary = "请求失败", Detail = response?.StatusDescription ?? "请求失败", Duration = 4000 });
                    });
                }
            }
            finally
            {
                // Unlocking and re-rendering happen in finally, so every exit from the early
                // return or the request path frees the inputs. InvokeAsync runs StateHasChanged on
                // the renderer's context.
                m_IsDisabled = false;
                await this.InvokeAsync(() => StateHasChanged());
            }
        }

        /// <summary>
        /// Shows key as a danger-style alert. A null or empty key leaves all alert state untouched.
        /// </summary>
        private void SetErrorCodeMessage(string key)
        {
            if (string.IsNullOrEmpty(key)) return;
            m_ErrorMessage = new MarkupString(key);
            m_AlertStyle = AlertStyle.Danger;
            m_IsShowErrorMessage = true;
        }

        /// <summary>
        /// 选中支付宝方式
        /// </summary>
        private void OnAlipaySelected(bool value)
        {
            // Clicks are ignored while a request or navigation is in progress.
            if (m_IsDisabled) return;
            // The two fields are always set to opposite values: true selects this method and
            // clears the other, and false does the reverse.
            m_IsWechatpaySelected = value == false;
            m_IsAlipaySelected = value == true;
        }

        /// <summary>
        /// 选中微信支付方式
        /// </summary>
        private void OnWechatpaySelected(bool value)
        {
            if (m_IsDisabled) return;
            //绑定属性
            m_IsWechatpaySelected = value == true;
            m_IsAlipaySelected = value == false;
        }

        /// <summary>
        /// Sends the browser to the external order page for the current product. The address is
        /// built from ProductCode alone.
        /// </summary>
        private async Task OnCreateOrder()
        {
            m_IsDisabled = true;

            try
            {
                // With forceLoad false, NavigationManager goes through the router when the address
                // is inside the app's base URI. Otherwise the browser loads the page.
                nav.NavigateTo("https://www.vendor.example/AIAnychat/CreateOrder/" + ProductCode, false);
            }
            catch (Exception)
            {
            }
            finally
            {
                // Runs right after NavigateTo returns, so the busy state is only held for the
                // duration of that call.
                m_IsDisabled = false;
            }
        }

        /// <summary>
        /// Hides the alert, empties its content, and resets its style to Info. OnUseCoupon calls
        /// this first, so every check starts with no stale message.
        /// </summary>
        private void ClearErrorMessage()
        {
            m_ErrorMessage = new MarkupString();
            m_AlertStyle = AlertStyle.Info;
            m_IsShowErrorMessage = false;
        }
    }
}
