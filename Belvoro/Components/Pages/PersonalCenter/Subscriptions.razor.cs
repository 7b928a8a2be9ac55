/*
 * Renders the store's subscription page: a breadcrumb header and then one card per product in the
 * Products array, each showing the name, an optional recommendation blurb, the price, the validity
 * period, an order link and an HTML description. BuildRenderTree builds the outer row, column and
 * stack by hand, then hands the inner stack to RenderHeader and RenderProductList, and
 * RenderProductList calls RenderProductCard once per product. OnInitializedAsync fetches the
 * products through sdk.GetProducts with the StoreUser credentials. It then either swaps in the
 * cleaned-up array or posts a notification, so the only state shared between loading and rendering
 * is Products.
 */
using Com.Lanmevan.MobileQL.Entities.DataModels;
using Com.Lanmevan.MobileQL.Entities.DataModels.Payments;
using Com.Lanmevan.MobileQL.Entities.Protocols.Charges;
using Com.Lanmevan.MobileQL.Entities.Protocols.Commons;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Belvoro.common;
using Belvoro.store;
using Radzen;
using Radzen.Blazor;
using System;
using System.Threading.Tasks;

namespace Belvoro.Components.Pages.PersonalCenter
{
    /// <summary>
    /// Makes the component routable at this path, which is also the Path of the second breadcrumb
    /// item below.
    /// </summary>
    [Route("/Subscriptions")]
    public class Subscriptions:StoreRoot
    {
        /// <summary>
        /// Only the failure branch of OnInitializedAsync uses it, and it is called with ?. so a
        /// missing service silently skips the notification.
        /// </summary>
        [Inject]
        private NotificationService NotificationService { get; set; }

        [Inject]
        private NavigationManager nav { get; set; }

        /// <summary>
        /// Starts as an empty array so the first render, which runs before the product request
        /// finishes, loops over zero cards instead of hitting null in RenderProductList.
        /// </summary>
        private ProductJsonObject[] Products = new ProductJsonObject[0];

        /// <summary>
        /// Sequence numbers passed to the builder are fixed literals that Blazor uses to match
        /// frames between renders, so they must stay constant and unique within each method rather
        /// than computed at run time.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<RadzenRow>(0);
            builder.AddComponentParameter(1, "class", "w-100 ");
            builder.AddComponentParameter(2, "JustifyContent", JustifyContent.Center);
            // Each ChildContent is a RenderFragment lambda, so the nested builders run later, when
            // the row renders its children, not at the point this line executes.
            builder.AddAttribute(3, "ChildContent", (RenderFragment)(rowBuilder =>
            {
                rowBuilder.OpenComponent<RadzenColumn>(4);
                rowBuilder.AddComponentParameter(5, "Size", (int?)12);
                // Full width on small screens and 10 of 12 grid columns from the large breakpoint
                // up, which leaves a margin around the centred content.
                rowBuilder.AddComponentParameter(6, "SizeLG", (int?)10);
                rowBuilder.AddAttribute(7, "ChildContent", (RenderFragment)(columnBuilder =>
                {
                    columnBuilder.OpenComponent<RadzenStack>(8);
                    columnBuilder.AddComponentParameter(9, "Orientation", Orientation.Vertical);
                    columnBuilder.AddComponentParameter(10, "class", "h-100 w-100");
                    // The header is emitted before the product list, so the breadcrumb always sits
                    // above the cards.
                    columnBuilder.AddAttribute(11, "ChildContent", (RenderFragment)(pageBuilder =>
                    {
                        RenderHeader(pageBuilder);
                        RenderProductList(pageBuilder);
                    }));
                    columnBuilder.CloseComponent();
                }));
                rowBuilder.CloseComponent();
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// Builds a padded stack holding a two-item breadcrumb (root, then this page) followed by a
        /// plain-text title.
        /// </summary>
        private void RenderHeader(RenderTreeBuilder builder)
        {
            builder.OpenComponent<RadzenStack>(12);
            builder.AddComponentParameter(13, "Style", "padding: 0 1rem");
            builder.AddAttribute(14, "ChildContent", (RenderFragment)(headerBuilder =>
            {
                headerBuilder.OpenComponent<RadzenBreadCrumb>(15);
                headerBuilder.AddComponentParameter(16, "Class", "rz-mt-2");
                headerBuilder.AddAttribute(17, "ChildContent", (RenderFragment)(crumbBuilder =>
                {
                    crumbBuilder.OpenComponent<RadzenBreadCrumbItem>(18);
                    crumbBuilder.AddComponentParameter(19, "Path", "/");
                    crumbBuilder.AddComponentParameter(20, "Text", "开始");
                    crumbBuilder.CloseComponent();

                    // The gaps in the sequence numbers are harmless, because Blazor only needs
                    // them to be unique and increasing within this method.
                    crumbBuilder.OpenComponent<RadzenBreadCrumbItem>(22);
                    crumbBuilder.AddComponentParameter(23, "Path", "/Subscriptions");
                    crumbBuilder.AddComponentParameter(24, "Text", "购买及兑换");
                    crumbBuilder.CloseComponent();
                }));
                headerBuilder.CloseComponent();
                // Added as a fixed markup string, so it is inserted as HTML and not diffed piece
                // by piece.
                headerBuilder.AddMarkupContent(26, "<div>购买及兑换</div>");
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// Builds a bordered, centred outer stack and, inside it, a horizontal stack that wraps, so
        /// cards flow onto new lines as the width shrinks.
        /// </summary>
        private void RenderProductList(RenderTreeBuilder builder)
        {
            builder.OpenComponent<RadzenStack>(28);
            builder.AddComponentParameter(29, "Orientation", Orientation.Vertical);
            builder.AddComponentParameter(30, "AlignItems", AlignItems.Center);
            builder.AddComponentParameter(31, "JustifyContent", JustifyContent.Center);
            builder.AddComponentParameter(32, "Gap", "2");
            builder.AddComponentParameter(33, "class", "rz-border-base-300 rz-border-radius background-color-catskill-white-100 rz-mx-4 rz-px-2 rz-px-xs-2 rz-px-sm-4 rz-px-md-6 rz-px-lg-12 rz-py-2 rz-py-xs-2 rz-py-sm-4 rz-py-md-6 rz-py-lg-12 max-body-w-1440 mb-4");
            builder.AddAttribute(34, "ChildContent", (RenderFragment)(listBuilder =>
            {
                listBuilder.OpenComponent<RadzenStack>(35);
                listBuilder.AddComponentParameter(36, "Orientation", Orientation.Horizontal);
                listBuilder.AddComponentParameter(37, "AlignItems", AlignItems.Start);
                listBuilder.AddComponentParameter(38, "JustifyContent", JustifyContent.Start);
                listBuilder.AddComponentParameter(39, "Gap", "2");
                listBuilder.AddComponentParameter(40, "Wrap", FlexWrap.Wrap);
                listBuilder.AddComponentParameter(41, "class", "w-100");
                listBuilder.AddAttribute(42, "ChildContent", (RenderFragment)(cardsBuilder =>
                {
                    // When Products is empty the wrapping stack renders with no children; a null
                    // array would throw here.
                    foreach (var product in Products)
                    {
                        RenderProductCard(cardsBuilder, product);
                    }
                }));
                listBuilder.CloseComponent();
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// Renders one product; every section reads from the product argument only, so cards do not
        /// depend on one another or on their order.
        /// </summary>
        private void RenderProductCard(RenderTreeBuilder builder, ProductJsonObject product)
        {
            string cardClass = "rz-border-radius-2 mb-3 mx-1";
            // For example, a recommended product gets "rz-border-radius-2 mb-3 mx-1
            // rz-border-secondary-light", while any other product gets the info colour and turns
            // off the start, end and bottom borders, leaving only the top edge.
            if (product.IsRecommend)
            {
                cardClass += " rz-border-secondary-light";
            }
            else
            {
                cardClass += " rz-border-info-light border-start-0 border-end-0 border-bottom-0";
            }

            builder.OpenComponent<RadzenCard>(43);
            // The 4px top border set here is the coloured strip chosen by cardClass above.
            builder.AddComponentParameter(44, "Style", "max-width: 300px; border-top-width: 4px;");
            builder.AddComponentParameter(45, "class", cardClass);
            builder.AddAttribute(46, "ChildContent", (RenderFragment)(cardBuilder =>
            {
                cardBuilder.OpenComponent<RadzenStack>(47);
                cardBuilder.AddComponentParameter(48, "AlignItems", AlignItems.Center);
                cardBuilder.AddComponentParameter(49, "JustifyContent", JustifyContent.Center);
                cardBuilder.AddComponentParameter(50, "Orientation", Orientation.Horizontal);
                cardBuilder.AddComponentParameter(51, "Wrap", FlexWrap.Wrap);
                cardBuilder.AddComponentParameter(52, "Gap", "1rem");
                cardBuilder.AddComponentParameter(53, "class", "mb-3");
                cardBuilder.AddAttribute(54, "ChildContent", (RenderFragment)(titleBuilder =>
                {
                    titleBuilder.OpenComponent<RadzenBadge>(55);
                    titleBuilder.AddComponentParameter(56, "IsPill", true);
                    titleBuilder.AddComponentParameter(57, "BadgeStyle", BadgeStyle.Secondary);
                    titleBuilder.AddComponentParameter(58, "Shade", Shade.Default);
                    titleBuilder.AddComponentParameter(59, "Text", "推荐");
                    // The badge is always added to the tree but shown only for recommended
                    // products, so the card layout keeps the same frame structure either way.
                    titleBuilder.AddComponentParameter(60, "Visible", product.IsRecommend);
                    titleBuilder.CloseComponent();

                    titleBuilder.OpenComponent<RadzenText>(62);
                    titleBuilder.AddComponentParameter(63, "TextStyle", TextStyle.H5);
                    titleBuilder.AddComponentParameter(64, "TagName", TagName.H5);
                    titleBuilder.AddComponentParameter(65, "TextAlign", TextAlign.Center);
                    titleBuilder.AddComponentParameter(66, "Text", product.Name);
                    titleBuilder.CloseComponent();
                }));
                cardBuilder.CloseComponent();

                cardBuilder.OpenComponent<RadzenStack>(68);
                cardBuilder.AddComponentParameter(69, "AlignItems", AlignItems.Center);
                cardBuilder.AddComponentParameter(70, "JustifyContent", JustifyContent.Center);
                cardBuilder.AddComponentParameter(71, "Orientation", Orientation.Horizontal);
                cardBuilder.AddComponentParameter(72, "Wrap", FlexWrap.Wrap);
                cardBuilder.AddComponentParameter(73, "Gap", "1rem");
                // Hidden when Recommendation is null or "", so cards without a blurb skip the
                // fixed 70px block entirely.
                cardBuilder.AddComponentParameter(74, "Visible", !string.IsNullOrEmpty(product.Recommendation));
                cardBuilder.AddComponentParameter(75, "class", "overflow-hidden mb-3");
                // The fixed height with overflow-hidden clips long recommendation text, which
                // keeps cards with a blurb at equal height.
                cardBuilder.AddComponentParameter(76, "Style", "height: 70px; max-height: 70px;");
                cardBuilder.AddAttribute(77, "ChildContent", (RenderFragment)(recommendationBuilder =>
                {
                    recommendationBuilder.OpenComponent<RadzenText>(78);
                    recommendationBuilder.AddComponentParameter(79, "TextStyle", TextStyle.Subtitle1);
                    recommendationBuilder.AddComponentParameter(80, "TagName", TagName.P);
                    recommendationBuilder.AddComponentParameter(81, "TextAlign", TextAlign.Center);
                    recommendationBuilder.AddComponentParameter(82, "Text", product.Recommendation);
                    recommendationBuilder.CloseComponent();
                }));
                cardBuilder.CloseComponent();

                cardBuilder.OpenComponent<RadzenStack>(84);
                cardBuilder.AddComponentParameter(85, "AlignItems", AlignItems.Center);
                cardBuilder.AddComponentParameter(86, "JustifyContent", JustifyContent.Center);
                cardBuilder.AddComponentParameter(87, "Orientation", Orientation.Horizontal);
                cardBuilder.AddComponentParameter(88, "Wrap", FlexWrap.NoWrap);
                cardBuilder.AddComponentParameter(89, "Gap", "0px");
                cardBuilder.AddComponentParameter(90, "class", "mb-3");
                cardBuilder.AddAttribute(91, "ChildContent", (RenderFragment)(priceBuilder =>
                {
                    priceBuilder.AddMarkupContent(92, "<small class=\"text-muted mt-auto mb-2\">￥</small>");
                    priceBuilder.OpenElement(93, "font");
                    priceBuilder.AddAttribute(94, "size", "+3");
                    priceBuilder.AddAttribute(95, "class", "rz-color-black");
                    // Formats with grouping and two decimals in the current culture, for example
                    // 1234.5 becomes "1,234.50" and 0 becomes "0.00" under comma grouping.
                    priceBuilder.AddContent(96, product.Price.ToString("#,0.00"));
                    priceBuilder.CloseElement();
                    priceBuilder.AddMarkupContent(98, "<small class=\"text-muted mt-auto mb-2\">元</small>");
                }));
                cardBuilder.CloseComponent();

                cardBuilder.OpenComponent<RadzenStack>(100);
                cardBuilder.AddComponentParameter(101, "AlignItems", AlignItems.Center);
                cardBuilder.AddComponentParameter(102, "JustifyContent", JustifyContent.Center);
                cardBuilder.AddComponentParameter(103, "Orientation", Orientation.Horizontal);
                cardBuilder.AddComponentParameter(104, "Wrap", FlexWrap.NoWrap);
                cardBuilder.AddComponentParameter(105, "Gap", "0px");
                cardBuilder.AddComponentParameter(106, "class", "mb-3");
                cardBuilder.AddAttribute(107, "ChildContent", (RenderFragment)(expireBuilder =>
                {
                    expireBuilder.AddMarkupContent(108, "<small class=\"text-muted mt-auto mb-2\">\r\n                                    使用权的有效期为\r\n                                </small>");
                    expireBuilder.OpenElement(109, "small");
                    expireBuilder.AddAttribute(110, "class", "font-weight-bold mt-auto mb-2");
                    // Shows the span with grouping and no decimals, for example 30 becomes "30"
                    // and 1200 becomes "1,200".
                    expireBuilder.AddContent(111, product.ExpireSpan.ToString("#,0"));
                    expireBuilder.CloseElement();

                    expireBuilder.OpenElement(113, "small");
                    expireBuilder.AddAttribute(114, "class", "text-muted mt-auto mb-2");
                    // Picks the unit text from ExpireSpanType, and any value other than Day, Month
                    // or Year shows "--"; each branch has its own sequence number, so switching
                    // units is diffed as a different frame.
                    switch (product.ExpireSpanType)
                    {
                        case ExpireSpanType.Day:
                            expireBuilder.AddContent(115, "天");
                            break;
                        case ExpireSpanType.Month:
                            expireBuilder.AddContent(116, "月");
                            break;
                        case ExpireSpanType.Year:
                            expireBuilder.AddContent(117, "年");
                            break;
                        default:
                            expireBuilder.AddContent(118, "--");
                            break;
                    }
                    expireBuilder.CloseElement();
                }));
                cardBuilder.CloseComponent();

                cardBuilder.OpenComponent<RadzenStack>(120);
                cardBuilder.AddComponentParameter(121, "AlignItems", AlignItems.Center);
                cardBuilder.AddComponentParameter(122, "JustifyContent", JustifyContent.Center);
                cardBuilder.AddComponentParameter(123, "Orientation", Orientation.Horizontal);
                cardBuilder.AddComponentParameter(124, "Wrap", FlexWrap.NoWrap);
                cardBuilder.AddComponentParameter(125, "Gap", "1rem");
                cardBuilder.AddComponentParameter(126, "class", "mb-3");
                cardBuilder.AddAttribute(127, "ChildContent", (RenderFragment)(orderBuilder =>
                {
                    // The order link is the fixed store prefix with ProductCode appended as the
                    // last path segment, for example code "P1" ends the URL with
                    // "/CreateOrder/P1".
                    string orderUrl = "https://store.example/AIAnychat/CreateOrder/" + product.ProductCode;
                    string buttonClass = "rz-button rz-button-sm rz-variant-flat rz-shade-light";
                    // Uses the same recommended-versus-other split as the card border, so the
                    // button colour matches the card's top strip.
                    if (product.IsRecommend)
                    {
                        buttonClass += " rz-background-color-secondary-light";
                    }
                    else
                    {
                        buttonClass += " rz-background-color-info-light";
                    }

                    orderBuilder.OpenComponent<NavLink>(128);
                    orderBuilder.AddComponentParameter(129, "href", orderUrl);
                    orderBuilder.AddComponentParameter(130, "class", buttonClass);
                    orderBuilder.AddAttribute(131, "ChildContent", (RenderFragment)(linkBuilder =>
                    {
                        linkBuilder.OpenComponent<RadzenText>(132);
                        linkBuilder.AddComponentParameter(133, "TextStyle", TextStyle.Caption);
                        linkBuilder.AddComponentParameter(134, "TagName", TagName.P);
                        linkBuilder.AddComponentParameter(135, "TextAlign", TextAlign.Center);
                        linkBuilder.AddComponentParameter(136, "Text", "购买及兑换");
                        linkBuilder.AddComponentParameter(137, "class", "rz-color-white mb-0");
                        linkBuilder.CloseComponent();
                    }));
                    orderBuilder.CloseComponent();
                }));
                cardBuilder.CloseComponent();

                cardBuilder.OpenElement(139, "div");
                cardBuilder.AddAttribute(140, "class", "rz-border-radius-2 background-color-catskill-white-50 overflow-auto px-4 py-2 mb-2");
                // The fixed 120px height with overflow-auto lets long descriptions scroll inside
                // the card instead of stretching it.
                cardBuilder.AddAttribute(141, "style", "height: 120px; max-height: 120px;");
                // Wrapping Description in MarkupString makes Blazor insert it as raw HTML rather
                // than escaped text, so any tags in it render as markup.
                cardBuilder.AddContent(142, new MarkupString(product.Description));
                cardBuilder.CloseElement();

                cardBuilder.OpenComponent<RadzenStack>(144);
                cardBuilder.AddComponentParameter(145, "AlignItems", AlignItems.Center);
                cardBuilder.AddComponentParameter(146, "JustifyContent", JustifyContent.Start);
                cardBuilder.AddComponentParameter(147, "Orientation", Orientation.Horizontal);
                cardBuilder.AddComponentParameter(148, "Wrap", FlexWrap.Wrap);
                cardBuilder.AddComponentParameter(149, "Gap", "1rem");
                // Unlike the recommendation block, this note is always shown on every card.
                cardBuilder.AddComponentParameter(150, "Visible", true);
                cardBuilder.AddComponentParameter(151, "class", "overflow-hidden mb-3");
                cardBuilder.AddAttribute(152, "ChildContent", (RenderFragment)(noteBuilder =>
                {
                    noteBuilder.OpenComponent<RadzenText>(153);
                    noteBuilder.AddComponentParameter(154, "TextStyle", TextStyle.Caption);
                    noteBuilder.AddComponentParameter(155, "TagName", TagName.P);
                    noteBuilder.AddComponentParameter(156, "TextAlign", TextAlign.Justify);
                    noteBuilder.AddComponentParameter(157, "Text", "以上为按一般使用的平均消耗估计，每次使用的扣减额度按实际使用的字节数计算。");
                    noteBuilder.AddComponentParameter(158, "class", "mb-0");
                    noteBuilder.CloseComponent();
                }));
                cardBuilder.CloseComponent();
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// ComponentBase renders once before this task completes and again after it completes,
        /// which is how the loaded Products reach the screen without an explicit StateHasChanged.
        /// </summary>
        protected override  async Task OnInitializedAsync()
        {
            await Task.Run(async () =>
            {             
                // The request carries the access token and user code held by StoreUser, so those
                // must be set before the page initialises.
                AuthorizationJsonRequest request = new AuthorizationJsonRequest
                {
                    AccessToken = StoreUser.accessToken,
                    UserCode = StoreUser.userCode,
                };
                // The call blocks on .Result inside Task.Run, so it is the thread-pool thread that
                // waits, not the caller's.
                var response = sdk.GetProducts(request).Result;
                // The status code is passed to axios, and the then callback replaces Products
                // while the Catch callback posts a notification; both read the same response.
                new axios(response.StatusCode).then(() =>
                {
                    // Products is replaced by the response array, not merged, so a later load
                    // fully overwrites earlier results.
                    Products = response.Products;
                    foreach (var item in Products)
                    {
                        // Both Replace calls require non-null Description and Name. For example,
                        // the name "GPT-4 Plan" becomes "4 O Plan", and every "GPT-" is removed
                        // from the description.
                        item.Description=item.Description.Replace("GPT-","");
                        item.Name= item.Name.Replace("GPT-4","4 O");
                    }

                }).Catch(() =>
                {
                    // Shows the response's StatusDescription for 4000 ms, or a fixed fallback text
                    // when the response or its description is null.
                    NotificationService?.Notify(new NotificationMessage
                    {
                        Severity = NotificationSeverity.Info,
                        Summary = "请求失败",
                        Detail =   response?.StatusDescription??"请求失败",
                        Duration = 4000
                    });
                });
            });
        }
        void OnClick(string name)
        {

        }
    }
}
