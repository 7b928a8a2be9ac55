/*
 * Shows the signed-in user's paid orders as a page of cards, building the render tree in C#
 * instead of from Razor markup. OnInitializedAsync sets MyLoading and fetches orders through
 * StoreRoot.sdk on a worker thread. It keeps only paid orders, sorts them newest first into
 * m_Orders, and then clears MyLoading. BuildRenderTree shows only a loading component while
 * MyLoading is set. Otherwise it lays out breadcrumbs, a title and a RadzenDataList bound to
 * m_Orders. The list calls RenderOrder for each item, which hands the card's parts to
 * RenderOrderHeader, RenderOrderPeriod, RenderOrderDetails and RenderOrderAmounts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Com.Lanmevan.MobileQL.Entities.Protocols.Commons;
using Com.Lanmevan.InterhostQL.Entities.Payments.Protocols;
using Com.Lanmevan.InterhostQL.Entities.Payments;
using Com.Lanmevan.InterhostQL.Entities.Payments.DataModels;
using Com.Lanmevan.PosterBench.LibraryService;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Belvoro.store;
using Belvoro.common;
using Radzen;
using Radzen.Blazor;
using System.Data;

namespace Belvoro.Components.Pages.PersonalCenter
{
    /// <summary>
    /// The page is routed at /MyBilling, and StoreRoot supplies the sdk, StoreUser and MyLoading
    /// members that the load path reads below.
    /// </summary>
    [Route("/MyBilling")]
    public class MyBilling : StoreRoot
    {
        /// <summary>
        /// The Catch callback in OnInitializedAsync uses this for a four-second notice carrying the
        /// response's StatusDescription.
        /// </summary>
        [Inject] private NotificationService NotificationService { get; set; }
        [Inject] private NavigationManager nav { get; set; }
        /// <summary>
        /// It starts as an empty array rather than null, so the first render binds the data list to
        /// zero items. The load replaces the whole array instead of changing it in place, so the
        /// list receives a new reference on the next render.
        /// </summary>
        private SimplifiedOrderJsonObject[] m_Orders = Array.Empty<SimplifiedOrderJsonObject>();

        /// <summary>
        /// Every builder call takes a fixed literal sequence number, and Blazor's diffing matches
        /// frames by those numbers. When editing, keep each number tied to its own call and never
        /// compute them at runtime, or unchanged elements are rebuilt instead of updated.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // While loading, only the full-screen loading component is emitted and the method
            // returns. None of the list markup or its item templates run until MyLoading is false.
            if (MyLoading)
            {
                builder.OpenComponent<Belvoro.Components.Pages.Components.MyLoading>(0);
                builder.AddComponentParameter(1, "FullScreen", true);
                builder.AddComponentParameter(2, "visivle", MyLoading);
                builder.CloseComponent();
                return;
            }

            try
            {
                // Row, column, vertical stack, header stack and card are nested in that order.
                // Size 12 fills the width on small screens, while SizeLG 10 narrows the column to
                // ten of twelve grid columns on large screens.
                builder.OpenComponent<RadzenRow>(3);
                builder.AddComponentParameter(4, "class", "w-100 ");
                builder.AddComponentParameter(5, "JustifyContent", JustifyContent.Center);
                builder.AddAttribute(6, "ChildContent", (RenderFragment)(row =>
                {
                    row.OpenComponent<RadzenColumn>(7);
                    row.AddComponentParameter(8, "Size", (int?)12);
                    row.AddComponentParameter(9, "SizeLG", (int?)10);
                    row.AddAttribute(10, "ChildContent", (RenderFragment)(column =>
                    {
                        column.OpenComponent<RadzenStack>(11);
                        column.AddComponentParameter(12, "Orientation", Orientation.Vertical);
                        column.AddComponentParameter(13, "class", "h-100 w-100");
                        column.AddAttribute(14, "ChildContent", (RenderFragment)(page =>
                        {
                            page.OpenComponent<RadzenStack>(15);
                            page.AddComponentParameter(16, "Style", "padding: 0 1rem");
                            page.AddAttribute(17, "ChildContent", (RenderFragment)(header =>
                            {
                                // The first crumb links to the root path and the second to this
                                // page's own route, so the trail always ends at this page.
                                header.OpenComponent<RadzenBreadCrumb>(18);
                                header.AddComponentParameter(19, "Class", "rz-mt-2");
                                header.AddAttribute(20, "ChildContent", (RenderFragment)(crumbs =>
                                {
                                    crumbs.OpenComponent<RadzenBreadCrumbItem>(21);
                                    crumbs.AddComponentParameter(22, "Path", "/");
                                    crumbs.AddComponentParameter(23, "Text", "开始");
                                    crumbs.CloseComponent();
                                    crumbs.AddMarkupContent(24, "\r\n");
                                    crumbs.OpenComponent<RadzenBreadCrumbItem>(25);
                                    crumbs.AddComponentParameter(26, "Path", "/MyBilling");
                                    crumbs.AddComponentParameter(27, "Text", "我的账单");
                                    crumbs.CloseComponent();
                                }));
                                header.CloseComponent();
                                header.AddMarkupContent(28, "\r\n");
                                // The plain title div sits under the breadcrumbs inside the same
                                // padded header stack.
                                header.AddMarkupContent(29, "<div>我的账单</div>");
                            }));
                            page.CloseComponent();
                            page.AddMarkupContent(30, "\r\n");
                            page.OpenComponent<RadzenCard>(31);
                            page.AddComponentParameter(32, "class", "rz-background-color-info-lighter rz-shadow-0 rz-border-radius-0 ");
                            page.AddComponentParameter(33, "Style", "padding:1rem;");
                            page.AddAttribute(34, "ChildContent", (RenderFragment)(card =>
                            {
                                // Virtualization is on and paging is off, so the list works over
                                // the full m_Orders array but only renders items near the
                                // viewport. Each rendered item goes through RenderOrder as the
                                // template.
                                card.OpenComponent<RadzenDataList<SimplifiedOrderJsonObject>>(35);
                                card.AddComponentParameter(36, "AllowVirtualization", true);
                                card.AddComponentParameter(37, "WrapItems", false);
                                card.AddComponentParameter(38, "AllowPaging", false);
                                card.AddComponentParameter(39, "Data", (IEnumerable<SimplifiedOrderJsonObject>)m_Orders);
                                card.AddComponentParameter(40, "class", "h-100 overflow-auto");
                                card.AddAttribute(41, "Template", (RenderFragment<SimplifiedOrderJsonObject>)RenderOrder);
                                card.CloseComponent();
                            }));
                            page.CloseComponent();
                        }));
                        column.CloseComponent();
                    }));
                    row.CloseComponent();
                }));
                builder.CloseComponent();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns a fragment for each order, which is the RenderFragment&lt;T&gt; shape that the
        /// data list's Template expects. The order is captured by the nested lambdas, so each card
        /// renders from its own item. The top stack spreads the header's two sides apart with
        /// SpaceBetween, and the bottom row holds the codes and amounts.
        /// </summary>
        private RenderFragment RenderOrder(SimplifiedOrderJsonObject order) => builder =>
        {
            builder.OpenComponent<RadzenRow>(42);
            builder.AddComponentParameter(43, "Gap", "0px");
            builder.AddComponentParameter(44, "RowGap", "8px");
            builder.AddComponentParameter(45, "class", "w-100 rz-px-4 rz-py-3");
            builder.AddAttribute(46, "ChildContent", (RenderFragment)(body =>
            {
                body.OpenComponent<RadzenStack>(47);
                body.AddComponentParameter(48, "AlignItems", AlignItems.Center);
                body.AddComponentParameter(49, "JustifyContent", JustifyContent.SpaceBetween);
                body.AddComponentParameter(50, "Orientation", Orientation.Horizontal);
                body.AddComponentParameter(51, "Wrap", FlexWrap.Wrap);
                body.AddComponentParameter(52, "Gap", "2px");
                body.AddComponentParameter(53, "class", "w-100");
                body.AddAttribute(54, "ChildContent", (RenderFragment)(top => RenderOrderHeader(top, order)));
                body.CloseComponent();
                // Numbering resumes at 118 because 55 to 117 are used by RenderOrderHeader and
                // RenderOrderPeriod. This keeps every literal unique within one card.
                body.AddMarkupContent(118, "\r\n\r\n");
                body.OpenComponent<RadzenRow>(119);
                body.AddComponentParameter(120, "Gap", "0px");
                body.AddComponentParameter(121, "class", "w-100");
                body.AddAttribute(122, "ChildContent", (RenderFragment)(bottom => RenderOrderDetails(bottom, order)));
                body.CloseComponent();
            }));
            builder.CloseComponent();
        };

        /// <summary>
        /// Builds the two sides of the card's top line. The left column holds the product name over
        /// the service period, and the right column holds the order number over its creation time.
        /// </summary>
        private void RenderOrderHeader(RenderTreeBuilder builder, SimplifiedOrderJsonObject order)
        {
            builder.OpenComponent<RadzenStack>(55);
            builder.AddComponentParameter(56, "AlignItems", AlignItems.Start);
            builder.AddComponentParameter(57, "JustifyContent", JustifyContent.Center);
            builder.AddComponentParameter(58, "Orientation", Orientation.Vertical);
            builder.AddComponentParameter(59, "Wrap", FlexWrap.NoWrap);
            builder.AddComponentParameter(60, "Gap", "1px");
            builder.AddAttribute(61, "ChildContent", (RenderFragment)(product =>
            {
                product.OpenComponent<RadzenText>(62);
                product.AddComponentParameter(63, "TextStyle", TextStyle.H6);
                product.AddComponentParameter(64, "TagName", TagName.H6);
                product.AddComponentParameter(65, "class", "mb-0");
                // When the order or its ProductName is null, the ?. chain passes null and the
                // heading renders as empty text.
                product.AddAttribute(66, "ChildContent", (RenderFragment)(name => name.AddContent(67, order?.ProductName)));
                product.CloseComponent();
                product.AddMarkupContent(68, "\r\n");
                product.OpenComponent<RadzenStack>(69);
                product.AddComponentParameter(70, "AlignItems", AlignItems.Start);
                product.AddComponentParameter(71, "JustifyContent", JustifyContent.End);
                product.AddComponentParameter(72, "Orientation", Orientation.Horizontal);
                product.AddComponentParameter(73, "Wrap", FlexWrap.NoWrap);
                product.AddComponentParameter(74, "class", "w-100");
                product.AddAttribute(75, "ChildContent", (RenderFragment)(period => RenderOrderPeriod(period, order)));
                product.CloseComponent();
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(96, "\r\n\r\n");
            builder.OpenComponent<RadzenStack>(97);
            builder.AddComponentParameter(98, "AlignItems", AlignItems.End);
            builder.AddComponentParameter(99, "JustifyContent", JustifyContent.Center);
            builder.AddComponentParameter(100, "Orientation", Orientation.Vertical);
            builder.AddComponentParameter(101, "Wrap", FlexWrap.NoWrap);
            builder.AddComponentParameter(102, "Gap", "1px");
            builder.AddAttribute(103, "ChildContent", (RenderFragment)(number =>
            {
                number.OpenComponent<RadzenText>(104);
                number.AddComponentParameter(105, "TextStyle", TextStyle.Body2);
                number.AddComponentParameter(106, "TagName", TagName.Span);
                number.AddComponentParameter(107, "class", "rz-color-secondary mb-0");
                number.AddAttribute(108, "ChildContent", (RenderFragment)(text =>
                {
                    // The non-breaking space keeps the label joined to the number when the header
                    // wraps on narrow screens.
                    text.AddContent(109, "NO:\u00A0");
                    text.AddContent(110, order?.OrderNo);
                }));
                number.CloseComponent();
                number.AddMarkupContent(111, "\r\n");
                number.OpenComponent<RadzenText>(112);
                number.AddComponentParameter(113, "TextStyle", TextStyle.Body2);
                number.AddComponentParameter(114, "TagName", TagName.Span);
                number.AddComponentParameter(115, "class", "rz-color-base-600 mb-0");
                number.AddAttribute(116, "ChildContent", (RenderFragment)(text =>
                    text.AddContent(117, order?.created_time.ToString("MM-dd HH:mm:ss") ?? string.Empty)));
                number.CloseComponent();
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// If either bound is left at default(DateTime), the single 赠送 label replaces the date
        /// range. A null order compares as null, which is not equal to default, so it takes the
        /// range branch, and both date Text values become null.
        /// </summary>
        private void RenderOrderPeriod(RenderTreeBuilder builder, SimplifiedOrderJsonObject order)
        {
            if (order?.OverallStartDate == default(DateTime) || order?.OverallEndDate == default(DateTime))
            {
                builder.OpenComponent<RadzenText>(76);
                builder.AddComponentParameter(77, "TextStyle", TextStyle.H4);
                builder.AddComponentParameter(78, "TagName", TagName.Span);
                builder.AddComponentParameter(79, "class", "rz-color-secondary mb-0");
                builder.AddAttribute(80, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(81, "赠送")));
                builder.CloseComponent();
                return;
            }

            builder.OpenComponent<RadzenText>(82);
            builder.AddComponentParameter(83, "TextStyle", TextStyle.Body2);
            // The start date is shown as year-month-day with no time part.
            builder.AddComponentParameter(84, "Text", order?.OverallStartDate.ToString("yyyy-MM-dd"));
            builder.AddComponentParameter(85, "class", "rz-color-base-600 mb-0");
            builder.CloseComponent();
            builder.OpenComponent<RadzenText>(86);
            builder.AddComponentParameter(87, "TextStyle", TextStyle.Body2);
            builder.AddComponentParameter(88, "Text", "");
            builder.AddComponentParameter(89, "class", "rz-color-base-600 mb-0");
            builder.AddAttribute(90, "ChildContent", (RenderFragment)(text => text.AddContent(91, " \u00A0 ~\u00A0")));
            builder.CloseComponent();
            builder.OpenComponent<RadzenText>(92);
            builder.AddComponentParameter(93, "TextStyle", TextStyle.Body2);
            // The end date is shown one day earlier than stored. For example, an OverallEndDate on
            // day 11 displays as day 10, and month or year boundaries roll back correctly through
            // AddDays.
            builder.AddComponentParameter(94, "Text", order?.OverallEndDate.AddDays(-1d).ToString("yyyy-MM-dd"));
            builder.AddComponentParameter(95, "class", "rz-color-base-600 mb-0");
            builder.CloseComponent();
        }

        /// <summary>
        /// Splits the bottom row into two columns, full width on small screens and half width from
        /// the MD breakpoint up. Codes go on the left and amounts on the right.
        /// </summary>
        private void RenderOrderDetails(RenderTreeBuilder builder, SimplifiedOrderJsonObject order)
        {
            builder.OpenComponent<RadzenColumn>(123);
            builder.AddComponentParameter(124, "Size", (int?)12);
            builder.AddComponentParameter(125, "SizeMD", (int?)6);
            builder.AddAttribute(126, "ChildContent", (RenderFragment)(codes =>
            {
                codes.OpenComponent<RadzenStack>(127);
                codes.AddComponentParameter(128, "AlignItems", AlignItems.Start);
                codes.AddComponentParameter(129, "JustifyContent", JustifyContent.Start);
                codes.AddComponentParameter(130, "Orientation", Orientation.Vertical);
                codes.AddComponentParameter(131, "Wrap", FlexWrap.Wrap);
                codes.AddComponentParameter(132, "class", "w-100");
                codes.AddAttribute(133, "ChildContent", (RenderFragment)(list =>
                {
                    list.OpenComponent<RadzenStack>(134);
                    list.AddComponentParameter(135, "AlignItems", AlignItems.Start);
                    list.AddComponentParameter(136, "JustifyContent", JustifyContent.Start);
                    list.AddComponentParameter(137, "Orientation", Orientation.Vertical);
                    list.AddComponentParameter(138, "Wrap", FlexWrap.NoWrap);
                    // Visible hides the whole 推广码 block when UsingCode is null or empty, so an
                    // order without that code leaves no caption with an empty value under it.
                    list.AddComponentParameter(139, "Visible", !string.IsNullOrEmpty(order?.UsingCode));
                    list.AddAttribute(140, "ChildContent", (RenderFragment)(code =>
                    {
                        code.OpenComponent<RadzenText>(141);
                        code.AddComponentParameter(142, "TextStyle", TextStyle.Caption);
                        code.AddComponentParameter(143, "TagName", TagName.Span);
                        code.AddComponentParameter(144, "Text", "推广码");
                        code.AddComponentParameter(145, "class", "rz-color-base-400 mb-1");
                        code.CloseComponent();
                        code.AddMarkupContent(146, "\r\n");
                        code.OpenComponent<RadzenText>(147);
                        code.AddComponentParameter(148, "TextStyle", TextStyle.Body2);
                        code.AddComponentParameter(149, "TagName", TagName.Span);
                        code.AddComponentParameter(150, "class", "rz-text-body2 rz-border-secondary-light rz-border-radius-1 rz-color-secondary mb-0 py-1 px-2");
                        code.AddAttribute(151, "ChildContent", (RenderFragment)(text => text.AddContent(152, order?.UsingCode)));
                        code.CloseComponent();
                    }));
                    list.CloseComponent();
                    list.AddMarkupContent(153, "\r\n");
                    list.OpenComponent<RadzenStack>(154);
                    list.AddComponentParameter(155, "AlignItems", AlignItems.Start);
                    list.AddComponentParameter(156, "JustifyContent", JustifyContent.Start);
                    list.AddComponentParameter(157, "Orientation", Orientation.Vertical);
                    list.AddComponentParameter(158, "Wrap", FlexWrap.NoWrap);
                    // The coupon block follows the same rule with CouponCode. The two blocks are
                    // decided independently, so a card can show both, one or neither.
                    list.AddComponentParameter(159, "Visible", !string.IsNullOrEmpty(order?.CouponCode));
                    list.AddAttribute(160, "ChildContent", (RenderFragment)(coupon =>
                    {
                        coupon.OpenComponent<RadzenText>(161);
                        coupon.AddComponentParameter(162, "TextStyle", TextStyle.Caption);
                        coupon.AddComponentParameter(163, "TagName", TagName.Span);
                        coupon.AddComponentParameter(164, "Text", "Coupon code");
                        coupon.AddComponentParameter(165, "class", "rz-color-base-400 mb-1");
                        coupon.CloseComponent();
                        coupon.AddMarkupContent(166, "\r\n");
                        coupon.OpenComponent<RadzenText>(167);
                        coupon.AddComponentParameter(168, "TextStyle", TextStyle.Body2);
                        coupon.AddComponentParameter(169, "TagName", TagName.Span);
                        coupon.AddComponentParameter(170, "class", "rz-text-body2 rz-border-secondary-light rz-border-radius-1 rz-color-secondary mb-0 py-1 px-2");
                        coupon.AddAttribute(171, "ChildContent", (RenderFragment)(text => text.AddContent(172, order?.CouponCode)));
                        coupon.CloseComponent();
                    }));
                    list.CloseComponent();
                }));
                codes.CloseComponent();
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(173, "\r\n\r\n");
            builder.OpenComponent<RadzenColumn>(174);
            builder.AddComponentParameter(175, "Size", (int?)12);
            builder.AddComponentParameter(176, "SizeMD", (int?)6);
            builder.AddAttribute(177, "ChildContent", (RenderFragment)(amounts =>
            {
                amounts.OpenComponent<RadzenStack>(178);
                amounts.AddComponentParameter(179, "AlignItems", AlignItems.End);
                amounts.AddComponentParameter(180, "JustifyContent", JustifyContent.End);
                amounts.AddComponentParameter(181, "Orientation", Orientation.Vertical);
                amounts.AddComponentParameter(182, "Wrap", FlexWrap.Wrap);
                amounts.AddComponentParameter(183, "class", "w-100");
                amounts.AddAttribute(184, "ChildContent", (RenderFragment)(content => RenderOrderAmounts(content, order)));
                amounts.CloseComponent();
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// Writes a caption, then the total and the paid amount on one line. The paid amount uses
        /// the larger H4 style and is followed by the 元 unit.
        /// </summary>
        private void RenderOrderAmounts(RenderTreeBuilder builder, SimplifiedOrderJsonObject order)
        {
            string title = "总金额 / 实际支付";
            builder.OpenComponent<RadzenText>(185);
            builder.AddComponentParameter(186, "TextStyle", TextStyle.Caption);
            builder.AddComponentParameter(187, "TagName", TagName.Span);
            builder.AddComponentParameter(188, "Text", title);
            builder.AddComponentParameter(189, "class", "rz-color-base-400 mb-1");
            builder.CloseComponent();
            builder.AddMarkupContent(190, "\r\n");
            builder.OpenComponent<RadzenStack>(191);
            builder.AddComponentParameter(192, "AlignItems", AlignItems.End);
            builder.AddComponentParameter(193, "JustifyContent", JustifyContent.End);
            builder.AddComponentParameter(194, "Orientation", Orientation.Horizontal);
            builder.AddComponentParameter(195, "Wrap", FlexWrap.NoWrap);
            builder.AddAttribute(196, "ChildContent", (RenderFragment)(line =>
            {
                line.OpenComponent<RadzenText>(197);
                line.AddComponentParameter(198, "TextStyle", TextStyle.Body2);
                line.AddComponentParameter(199, "TagName", TagName.Span);
                line.AddComponentParameter(200, "class", "rz-color-base-600 mb-0");
                // The #,0.00 format groups thousands and fixes two decimals under the current
                // culture. With English separators, 1234.5 shows as 1,234.50 and 0 as 0.00, and a
                // null order yields null text.
                line.AddAttribute(201, "ChildContent", (RenderFragment)(text => text.AddContent(202, order?.TotalAmount.ToString("#,0.00"))));
                line.CloseComponent();
                // Added as markup so the &nbsp; entities render as spaces. Plain content would
                // escape them and show them literally.
                line.AddMarkupContent(203, "\r\n&nbsp;/&nbsp;\r\n");
                line.OpenComponent<RadzenText>(204);
                line.AddComponentParameter(205, "TextStyle", TextStyle.H4);
                line.AddComponentParameter(206, "TagName", TagName.Span);
                line.AddComponentParameter(207, "class", "rz-color-secondary mb-0");
                // The paid amount uses the same format as the total, so the two figures line up
                // digit for digit on either side of the slash.
                line.AddAttribute(208, "ChildContent", (RenderFragment)(text => text.AddContent(209, order?.ActualPayment.ToString("#,0.00"))));
                line.CloseComponent();
                line.AddMarkupContent(210, "\r\n");
                line.OpenComponent<RadzenText>(211);
                line.AddComponentParameter(212, "TextStyle", TextStyle.Overline);
                line.AddComponentParameter(213, "TagName", TagName.Span);
                line.AddComponentParameter(214, "class", "rz-color-base-600 mb-0");
                line.AddAttribute(215, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(216, "元")));
                line.CloseComponent();
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// Sets MyLoading and pushes a render first, so the loading component is on screen before
        /// the request starts waiting.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            MyLoading = true;
            await InvokeAsync(StateHasChanged);

            // The request runs inside Task.Run and waits with .Result there, so the wait holds a
            // thread-pool thread rather than the renderer's. Because this work runs off the
            // renderer's context, each UI update inside it goes through InvokeAsync.
            await Task.Run(async () =>
            {
                var sdk = StoreRoot.sdk;
                // The request carries the stored user code and access token, the AIAnychat
                // classification, and a PayChannels array with one element holding the enum's
                // default value.
                var response = sdk.ListAvailableSimplifiedOrders(new ListAvailableOrderJsonRequest()
                {
                    UserCode = StoreUser.userCode,
                    AccessToken = StoreUser.accessToken,
                    CommodityClassification = "AIAnychat",
                    PayChannels = new Com.Lanmevan.Foundation.BaseTypes.Enums.PayChannel[] {
                        default,
                    },

                }).Result;

                // The response's status code is passed to common.axios. The then callback holds
                // the list update and the Catch callback holds the notification, so which one runs
                // is decided there.
                new common.axios(response.StatusCode).then(async () =>
                {
                    // Keeps only orders whose PayState is Paid and sorts them by created_time,
                    // newest first. For example, orders created at 10:00 (paid), 11:00 (unpaid)
                    // and 12:00 (paid) leave two entries, 12:00 then 10:00.
                    m_Orders = response.Orders
                                                                        .Where(m => m.PayState == Com.Lanmevan.Foundation.BaseTypes.Enums.PayState.Paid)
                                                                        .OrderByDescending(x => x.created_time).ToArray();

                    // Marshalled through InvokeAsync because this code runs on a worker thread,
                    // and the renderer must be called on its own dispatcher.
                    await InvokeAsync(StateHasChanged);
                }).Catch(() =>
                {
                    // NotificationService is reached through ?., and the detail falls back to 请求失败
                    // when the response or its StatusDescription is null. Duration is in
                    // milliseconds, so the notice stays for four seconds.
                    NotificationService?.Notify(new NotificationMessage() { Severity = NotificationSeverity.Info, Summary = "请求失败", Detail = response?.StatusDescription ?? "请求失败", Duration = 4000 });
                });

                // Cleared after both callbacks have been handed to common.axios. The next
                // BuildRenderTree pass then takes the list branch instead of the loading branch.
                MyLoading = false;
            });
        }
    }
}
