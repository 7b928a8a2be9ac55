/*
 * Builds the app's main layout in code: a Radzen layout with a header, a collapsible sidebar menu
 * and a body that hosts the routed page. BuildRenderTree renders the shell and passes the header,
 * sidebar and profile menu to helper render methods, which share small region-wrapped item
 * builders. Sidebar state lives in sidebarExpanded and is changed by the header toggle, the
 * sidebar's own binding and a width check after menu clicks. Signing out, and a confirmed account
 * removal, can end in exit, which clears browser storage and the shared StoreRoot state before
 * going to the login page.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using Radzen;
using Radzen.Blazor;
using Belvoro.common;
using Belvoro.store;
using System;
using System.Threading.Tasks;

namespace Belvoro.Components.Layout;

public class MainLayout : LayoutComponentBase
{
	private const string DefaultAvatar = "https://cdn.example/Static/img/platformDefaultAccount/twitter_default_profile_400x400.png";
	private const string BrandImage = "https://cdn.example/Static/img/ai_anychats/ai_anychat_brand_extra_small.png";
	private const string Divider = "<div class=\"hr\" style=\"width:90%;margin:0 auto\"></div>";
	/// <summary>
	/// Raw CSS emitted after the layout; it pins non-profile navigation menus to the right, widens
	/// notification text and gives the divider markup its border.
	/// </summary>
	private const string LayoutStyle = "<style>\r\n    .rz-menu:not(.rz-profile-menu) .rz-navigation-menu {\r\n        right: 0;\r\n    }\r\n\r\n    .rz-notification-message p {\r\n        width: 100%;\r\n    }\r\n    .hr {\r\n        border: 1px solid #dee2e6 !important;\r\n        border-width: 1px !important;\r\n    }\r\n</style>";

	/// <summary>
	/// Starts open and is changed in three places: the header toggle, the sidebar's ExpandedChanged
	/// callback and PanelMenuItem on narrow pages.
	/// </summary>
	private bool sidebarExpanded = true;
	[Inject]
	private DialogService DialogService { get; set; }
	/// <summary>
	/// Used for the JavaScript functions getPageWidth and clearStorage.
	/// </summary>
	[Inject]
	private IJSRuntime JS { get; set; }

	/// <summary>
	/// Read only in the failed-removal notice, through a null-conditional call.
	/// </summary>
	[Inject]
	private NotificationService NotificationService { get; set; }
	[Inject] NavigationManager nav { get; set; }

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		// These four host components sit outside the layout so that dialogs, notifications,
		// context menus and tooltips raised through the Radzen services have a place to render.
		builder.OpenComponent<RadzenDialog>(0);
		builder.CloseComponent();
		builder.OpenComponent<RadzenNotification>(1);
		builder.CloseComponent();
		builder.OpenComponent<RadzenContextMenu>(2);
		builder.CloseComponent();
		builder.OpenComponent<RadzenTooltip>(3);
		builder.CloseComponent();

		builder.OpenComponent<RadzenLayout>(4);
		// The grid areas place the sidebar in a left column spanning both rows, with the header
		// above the body on the right.
		builder.AddAttribute(5, "Style", "height: 100vh; grid-template-areas: 'rz-sidebar rz-header' 'rz-sidebar rz-body' ");
		builder.AddAttribute(6, "ChildContent", (RenderFragment)(layout =>
		{
			layout.OpenComponent<RadzenHeader>(0);
			layout.AddAttribute(1, "ChildContent", (RenderFragment)RenderHeader);
			layout.CloseComponent();

			layout.OpenComponent<RadzenSidebar>(2);
			// Expanded plus ExpandedChanged form a two-way binding, so a collapse done by the
			// sidebar itself is written back into sidebarExpanded.
			layout.AddAttribute(3, "Expanded", sidebarExpanded);
			layout.AddAttribute(4, "ExpandedChanged", EventCallback.Factory.Create<bool>(this, value => sidebarExpanded = value));
			layout.AddAttribute(5, "ChildContent", (RenderFragment)RenderSidebar);
			layout.CloseComponent();

			layout.OpenComponent<RadzenBody>(6);
			layout.AddAttribute(7, "Style", "padding:0");
			layout.AddAttribute(8, "id", "layoutBody");
			layout.AddAttribute(9, "ChildContent", Body);
			layout.CloseComponent();
		}));
		builder.CloseComponent();

		// Sequence 7 follows the layout's own numbers 4 to 6, keeping sequence numbers rising
		// within this builder.
		builder.AddMarkupContent(7, LayoutStyle);
	}

	private void RenderHeader(RenderTreeBuilder builder)
	{
		builder.OpenComponent<RadzenStack>(0);
		builder.AddAttribute(1, "Orientation", Orientation.Horizontal);
		builder.AddAttribute(2, "AlignItems", AlignItems.Center);
		builder.AddAttribute(3, "JustifyContent", JustifyContent.SpaceBetween);
		builder.AddAttribute(4, "Gap", "0");
		builder.AddAttribute(5, "ChildContent", (RenderFragment)(stack =>
		{
			stack.OpenComponent<RadzenSidebarToggle>(0);
			// The toggle only flips the field; the re-render after the event callback passes the
			// new value to the sidebar's Expanded attribute.
			stack.AddAttribute(1, "Click", EventCallback.Factory.Create<EventArgs>(this, () => sidebarExpanded = !sidebarExpanded));
			stack.CloseComponent();

			stack.OpenComponent<RadzenImage>(2);
			stack.AddAttribute(3, "Path", BrandImage);
			stack.AddAttribute(4, "Style", "width: 100px;");
			stack.CloseComponent();

			stack.OpenComponent<RadzenProfileMenu>(5);
			stack.AddAttribute(6, "Click", EventCallback.Factory.Create<RadzenProfileMenuItem>(this, ClickRadzenProfileMenu));
			// The closed menu shows a 24px avatar, and the open card shows the same image at 32px.
			stack.AddAttribute(7, "Template", (RenderFragment)(template => AddAvatar(template, 24)));
			stack.AddAttribute(8, "ChildContent", (RenderFragment)RenderProfileMenuItems);
			stack.CloseComponent();
		}));
		builder.CloseComponent();
	}

	private void RenderProfileMenuItems(RenderTreeBuilder builder)
	{
		builder.OpenComponent<RadzenStack>(0);
		builder.AddAttribute(1, "Orientation", Orientation.Horizontal);
		builder.AddAttribute(2, "AlignItems", AlignItems.Center);
		builder.AddAttribute(3, "JustifyContent", JustifyContent.Center);
		builder.AddAttribute(4, "Gap", "1rem");
		builder.AddAttribute(5, "Style", "padding:0.3rem 1rem");
		builder.AddAttribute(6, "ChildContent", (RenderFragment)(card =>
		{
			// AddAvatar numbers its frames from 0, so it is wrapped in a region to keep those
			// numbers from clashing with the sibling stack at sequence 1.
			card.OpenRegion(0);
			AddAvatar(card, 32);
			card.CloseRegion();

			card.OpenComponent<RadzenStack>(1);
			card.AddAttribute(2, "Orientation", Orientation.Vertical);
			card.AddAttribute(3, "AlignItems", AlignItems.Center);
			card.AddAttribute(4, "JustifyContent", JustifyContent.Center);
			card.AddAttribute(5, "Gap", "0");
			card.AddAttribute(6, "ChildContent", (RenderFragment)(info =>
			{
				info.OpenComponent<RadzenText>(0);
				info.AddAttribute(1, "TagName", TagName.H6);
				info.AddAttribute(2, "TextAlign", TextAlign.Start);
				info.AddAttribute(3, "TextStyle", TextStyle.Body1);
				info.AddAttribute(4, "Text", StoreRoot.StoreUser.nickName);
				info.AddAttribute(5, "Style", "font-size:1rem");
				info.CloseComponent();

				info.OpenComponent<RadzenText>(6);
				info.AddAttribute(7, "TagName", TagName.H6);
				info.AddAttribute(8, "class", "color-catskill-white-500");
				info.AddAttribute(9, "TextAlign", TextAlign.Start);
				info.AddAttribute(10, "TextStyle", TextStyle.Body1);
				// The stored phone is shown with a fixed +86 prefix; an empty phone still shows
				// "+86".
				info.AddAttribute(11, "Text", "+86" + StoreRoot.StoreUser.phone);
				info.AddAttribute(12, "Style", "font-size:0.875rem");
				info.CloseComponent();
			}));
			card.CloseComponent();
		}));
		builder.CloseComponent();

		builder.AddMarkupContent(7, Divider);
		AddProfileItem(builder, 8, "购买及兑换", "Subscriptions", "line_weight");
		AddProfileItem(builder, 9, "我的钱包", "MyWallet", "attach_file");
		AddProfileItem(builder, 10, "我的账单", "MyBilling", "perm_media");
		AddProfileItem(builder, 11, "成为代理", "BecomeAgency", "announcement");
		builder.AddMarkupContent(12, Divider);
		// With a null path this item navigates nowhere, and its effect comes only from
		// ClickRadzenProfileMenu matching this exact text.
		AddProfileItem(builder, 13, "退出", null, "announcement");
	}

	private void RenderSidebar(RenderTreeBuilder builder)
	{
		builder.OpenComponent<RadzenPanelMenu>(0);
		builder.AddAttribute(1, "Click", EventCallback.Factory.Create<MenuItemEventArgs>(this, OnParentClicked));
		builder.AddAttribute(2, "Style", "width:300px");
		builder.AddAttribute(3, "Multiple", true);
		builder.AddAttribute(4, "ChildContent", (RenderFragment)(menu =>
		{
			AddPanelItem(menu, 0, "开始", "home", "", true);
			AddPanelGroup(menu, 1, "百答", "assignment", group =>
			{
				// Group children are built through a RenderFragment, so their sequence numbers
				// restart at 0 inside each group.
				AddPanelItem(group, 0, "会话", null, "Anychat", true);
			});
			AddPanelGroup(menu, 2, "百图", "camera_enhance", group =>
			{
				AddPanelItem(group, 0, "我的图库", null, "MyImageLibrary", true);
				AddPanelItem(group, 1, "文本生成图像", null, "Text2Image", true);
				AddPanelItem(group, 2, "图像生成图像", null, "Image2Image", true);
				AddPanelItem(group, 3, "遮罩生成图像", null, "Masking2Image", true);
			});
			AddPanelGroup(menu, 3, "个人中心", "settings", group =>
			{
				AddPanelItem(group, 0, "购买及兑换", "shopping_cart", "Subscriptions", true);
				AddPanelItem(group, 1, "我的钱包", "account_balance_wallet", "MyWallet", true);
				AddPanelItem(group, 2, "我的账单", "payments", "MyBilling", true);
				group.OpenComponent<RadzenPanelMenuItem>(3);
				group.AddAttribute(4, "Text", "注销账号");
				// Unlike the other items, this one has no Path; its click runs the two-step
				// account removal instead of navigating.
				group.AddAttribute(5, "Click", EventCallback.Factory.Create<MenuItemEventArgs>(this, logoutAccount));
				group.CloseComponent();
			});
			AddPanelItem(menu, 4, "内容审核", "policy", "Auditing", true);
			// Passing false leaves out the click handler, so opening the agreement or the privacy
			// policy never collapses the sidebar.
			AddPanelItem(menu, 5, "用户协议", "book", "UserAgreement", false);
			AddPanelItem(menu, 6, "隐私政策", "lock", "PrivacyPolicy", false);
		}));
		builder.CloseComponent();
	}

	/// <summary>
	/// The size sets width and height to the same value, and the 50% radius makes the image round;
	/// the image is always DefaultAvatar.
	/// </summary>
	private static void AddAvatar(RenderTreeBuilder builder, int size)
	{
		builder.OpenComponent<RadzenImage>(0);
		builder.AddAttribute(1, "Path", DefaultAvatar);
		builder.AddAttribute(2, "Style", $"width: {size}px;height:{size}px;border-radius:50%");
		builder.AddAttribute(3, "AlternateText", "community");
		builder.CloseComponent();
	}

	private static void AddProfileItem(RenderTreeBuilder builder, int sequence, string text, string path, string icon)
	{
		// Each call opens its own region, so the fixed sequence numbers inside stay stable for
		// diffing whatever sequence the caller passes.
		builder.OpenRegion(sequence);
		builder.OpenComponent<RadzenProfileMenuItem>(0);
		builder.AddAttribute(1, "Text", text);
		// Leaving Path out, rather than setting it to null, keeps the item from acting as a link.
		if (path != null)
		{
			builder.AddAttribute(2, "Path", path);
		}
		builder.AddAttribute(3, "Icon", icon);
		builder.CloseComponent();
		builder.CloseRegion();
	}

	private void AddPanelItem(RenderTreeBuilder builder, int sequence, string text, string icon, string path, bool collapseOnClick)
	{
		builder.OpenRegion(sequence);
		builder.OpenComponent<RadzenPanelMenuItem>(0);
		if (icon != null)
		{
			builder.AddAttribute(1, "Icon", icon);
		}
		builder.AddAttribute(2, "Text", text);
		builder.AddAttribute(3, "Path", path);
		// Only items built with collapseOnClick true get PanelMenuItem as their click handler,
		// which runs the narrow-page collapse.
		if (collapseOnClick)
		{
			builder.AddAttribute(4, "Click", EventCallback.Factory.Create<MenuItemEventArgs>(this, PanelMenuItem));
		}
		builder.CloseComponent();
		builder.CloseRegion();
	}

	private static void AddPanelGroup(RenderTreeBuilder builder, int sequence, string text, string icon, RenderFragment items)
	{
		builder.OpenRegion(sequence);
		builder.OpenComponent<RadzenPanelMenuItem>(0);
		builder.AddAttribute(1, "Text", text);
		builder.AddAttribute(2, "Icon", icon);
		builder.AddAttribute(3, "ChildContent", items);
		builder.CloseComponent();
		builder.CloseRegion();
	}

	public void ClickRadzenProfileMenu(RadzenProfileMenuItem RadzenProfileMenuItem)
	{
		// Matches on the visible label, so renaming the exit item's text stops it from signing
		// out.
		if (RadzenProfileMenuItem.Text == "退出")
		{
			exit();
		}
	}
	public async void PanelMenuItem()
	{
		// Asks the browser for the page width; for example, 800 collapses the sidebar and 1200
		// leaves it as is.
		var pageWidth = await JS.InvokeAsync<int>("getPageWidth");
		if (pageWidth < 1000)
		{
			sidebarExpanded = false;
			// StateHasChanged is routed through InvokeAsync because this continuation runs after
			// an awaited JavaScript call.
			await InvokeAsync(StateHasChanged);
		}
	}
	private async void exit()
	{
		// Browser storage is cleared first; the in-memory user and image state are reset next and
		// the login page is shown last.
		await JS.InvokeVoidAsync("clearStorage");
		// A blank user with isLogin false replaces the signed-in one, so pages reading StoreRoot
		// see a signed-out state.
		StoreRoot.StoreUser = new User
		{
			accessToken = string.Empty,
			avatarUrl = "/icon/I.png",
			goOrderList = false,
			m_DefaultAvatar = "https://cdn.example/Static/img/platformDefaultAccount/twitter_default_profile_400x400.png",
			userCode = string.Empty,
			isLogin = false,
			nickName = string.Empty,
			phone = string.Empty,
			pwd = string.Empty,
			userName = string.Empty,
			workspaceCode = string.Empty,
			startTime = default(DateTime),
		};
		StoreRoot.StoreZalvetro = new Zalvetro()
		{
			catalogId=Guid.Empty,
			newCreatePicture=string.Empty,
			newCreatePictureMessageId=string.Empty,
			PictureList=new Com.Lanmevan.MobileQL.Entities.DataModels.AIAnyimages.AIImageMessageQLJsonObject[] { }
		};

		// forceLoad is false, so this is client-side navigation inside the running app.
		nav.NavigateTo("/login", false);
	}
	private void OnParentClicked(MenuItemEventArgs args)
	{

	}

	private async void logoutAccount()
	{
		var confirmed = await DialogService.Confirm("注销账号后将删除所有数据和字豆,并且无法再次使用此账号注册？", "注销账号", new ConfirmOptions()
		{
			OkButtonText = "确定",
			CancelButtonText = "取消"
		});
		// Confirm yields a nullable bool, so closing the dialog without choosing counts the same
		// as cancel.
		if (confirmed == true)
		{
			var confirmedAgain = await DialogService.Confirm("注销账号后将删除所有数据和字豆,并且无法再次使用此账号注册，无法恢复数据！", "确定注销账号吗？", new ConfirmOptions()
			{
				OkButtonText = "确定",
				CancelButtonText = "取消"
			});
			if (confirmedAgain == true)
			{
				// DestroyAccount is awaited here, so the sign-out, the navigation and any notice
				// that follow run on the component's dispatcher.
				{
					// Sends the stored token, user code and password, with a fixed zh-Hans culture
					// name, to the account removal call.
					var response = await StoreRoot.sdk.DestroyAccount(new Com.Lanmevan.MobileQL.Entities.Protocols.Accounts.DestroyAccountRequest
					{
						AccessToken = StoreRoot.StoreUser.accessToken,
						UserCode = StoreRoot.StoreUser.userCode,
						CultureName = "zh-Hans",
						Password = StoreRoot.StoreUser.pwd,
					});

					// The status code is handed to axios; the callback passed to then runs exit,
					// and the one passed to Catch shows a four-second notice with the response's
					// status description, or a default text when there is none.
					new axios(response.StatusCode).then(async () =>
					{
						exit();
					}).Catch(() =>
					{
						NotificationService?.Notify(new NotificationMessage { Severity = NotificationSeverity.Info, Summary = "注销失败", Detail = response?.StatusDescription ?? "请求失败", Duration = 4000 });
					});
				}
			}
		}

	}
}
