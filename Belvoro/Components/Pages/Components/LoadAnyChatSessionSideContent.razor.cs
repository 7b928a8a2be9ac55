/*
 * Renders a collapsible side panel that lists the signed-in user's saved chat sessions and hands a
 * chosen session to the parent. OnInitialized starts Refresh, which fetches the session list with
 * the user code and access token from StoreRoot.StoreUser, stores it in Chats and re-renders. Each
 * card's click runs gptDetails, which fetches that session's messages, asks the parent to close
 * the panel and then raises oldSessionChanged with the session id and messages. Panel visibility
 * comes only from the IsMyDatabaseOpen parameter, and closing is left to the parent through
 * IsMyDatabaseOpenChanged.
 */
#pragma warning disable BL0005

using Com.Lanmevan.MobileQL.Entities.DataModels.AIAnychats;
using Com.Lanmevan.MobileQL.Entities.DataModels;
using Com.Lanmevan.MobileQL.Entities.Protocols.AIAnychats;
using Com.Lanmevan.MobileQL.Entities.Protocols.Commons;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Belvoro.store;
using Radzen;
using Radzen.Blazor;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Belvoro.Components.Pages.Components
{
	/// <summary>
	/// Side panel listing the signed-in user's saved chat sessions as clickable cards; the panel
	/// shows only while IsMyDatabaseOpen is true.
	/// </summary>
	public class LoadAnyChatSessionSideContentComponent : ComponentBase
	{
		[Inject]
		NotificationService? NotificationService { get; set; }

		/// <summary>
		/// Null until a list load succeeds; while null, RenderPanel leaves out the card container
		/// and only the header and rule show.
		/// </summary>
		private AIChatCompletionPurposeSimplifiedJsonObject[]? Chats;

		[Parameter]
		public bool IsMyDatabaseOpen { get; set; } = false;

		[Parameter]
		public EventCallback IsMyDatabaseOpenChanged { get; set; }

		[Parameter]
		public EventCallback<(System.Guid, List<AIChatCompletionMessageJsonObject>)> oldSessionChanged { get; set; }

		/// <summary>
		/// Sequence numbers are fixed per source position so Blazor's diff can match frames between
		/// renders; RenderPanel, RenderHeader, RenderChatList and RenderChatTexts continue the
		/// numbering from here.
		/// </summary>
		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenComponent<RadzenStack>(0);
			builder.AddComponentParameter(1, "AlignItems", AlignItems.Center);
			// When IsMyDatabaseOpen is false the RadzenStack outputs nothing, so the whole panel,
			// including the header and cards, is hidden.
			builder.AddComponentParameter(2, "Visible", IsMyDatabaseOpen);
			builder.AddComponentParameter(3, "JustifyContent", JustifyContent.SpaceBetween);
			builder.AddComponentParameter(4, "Orientation", Orientation.Vertical);
			builder.AddComponentParameter(5, "Gap", "0");
			builder.AddComponentParameter(6, "Style", "background-color: #e9eff5 ");
			builder.AddComponentParameter(7, "class", "w-100 p-4 rz-panel background-color-catskill-white-100 rz-my-4 flex-shrink-0");
			builder.AddAttribute(8, "ChildContent", (RenderFragment)RenderPanel);
			builder.CloseComponent();
		}

		private void RenderPanel(RenderTreeBuilder panel)
		{
			panel.OpenComponent<RadzenStack>(9);
			panel.AddComponentParameter(10, "AlignItems", AlignItems.Center);
			panel.AddComponentParameter(11, "JustifyContent", JustifyContent.SpaceBetween);
			panel.AddComponentParameter(12, "Gap", "8");
			panel.AddComponentParameter(13, "Orientation", Orientation.Horizontal);
			panel.AddComponentParameter(14, "class", "w-100 mb-4");
			panel.AddAttribute(15, "ChildContent", (RenderFragment)RenderHeader);
			panel.CloseComponent();
			panel.AddMarkupContent(28, "\r\n\r\n    <hr>");

			if (Chats != null)
			{
				panel.OpenComponent<RadzenStack>(29);
				panel.AddComponentParameter(30, "AlignItems", AlignItems.Center);
				panel.AddComponentParameter(31, "JustifyContent", JustifyContent.Start);
				panel.AddComponentParameter(32, "Orientation", Orientation.Horizontal);
				panel.AddComponentParameter(33, "Gap", "1rem");
				panel.AddComponentParameter(34, "Wrap", FlexWrap.Wrap);
				panel.AddComponentParameter(35, "class", "w-100");
				panel.AddAttribute(36, "ChildContent", (RenderFragment)RenderChatList);
				panel.CloseComponent();
			}
		}

		private void RenderHeader(RenderTreeBuilder header)
		{
			header.OpenComponent<RadzenText>(16);
			header.AddComponentParameter(17, "TextStyle", TextStyle.H6);
			header.AddComponentParameter(18, "Text", "我的数据库");
			header.AddComponentParameter(19, "class", "rz-my-0");
			header.CloseComponent();
			header.AddMarkupContent(20, "\r\n        ");
			header.OpenComponent<RadzenButton>(21);
			header.AddComponentParameter(22, "Variant", Variant.Outlined);
			header.AddComponentParameter(23, "Shade", Shade.Light);
			header.AddComponentParameter(24, "Icon", "close");
			header.AddComponentParameter(25, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, close));
			header.AddComponentParameter(26, "ButtonStyle", ButtonStyle.Secondary);
			header.AddComponentParameter(27, "class", " rz-my-auto rz-text-body1 rz-border-radius-6");
			header.CloseComponent();
		}

		private void RenderChatList(RenderTreeBuilder list)
		{
			// Reads Chats once into a local, so a Refresh that replaces the array during a render
			// does not change the array being looped over.
			var chats = Chats;
			if (chats == null)
			{
				return;
			}

			// Each card reuses sequence numbers 37 to 51 on every pass; the loop emits them in the
			// same order, and the diff matches cards by position.
			foreach (var chat in chats)
			{
				list.OpenComponent<RadzenStack>(37);
				// foreach gives each pass its own chat variable, so each card's click fetches the
				// session it shows rather than the last one.
				list.AddComponentParameter(38, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, e => gptDetails(chat)));
				list.AddComponentParameter(39, "AlignItems", AlignItems.Center);
				list.AddComponentParameter(40, "JustifyContent", JustifyContent.SpaceBetween);
				list.AddComponentParameter(41, "Orientation", Orientation.Horizontal);
				list.AddComponentParameter(42, "Gap", "0");
				list.AddComponentParameter(43, "Style", "max-width: 300px;");
				list.AddComponentParameter(44, "class", "w-100 rz-panel rz-p-2");
				list.AddAttribute(45, "ChildContent", (RenderFragment)(card =>
				{
					card.OpenComponent<RadzenStack>(46);
					card.AddComponentParameter(47, "AlignItems", AlignItems.Start);
					card.AddComponentParameter(48, "JustifyContent", JustifyContent.SpaceBetween);
					card.AddComponentParameter(49, "Orientation", Orientation.Vertical);
					card.AddComponentParameter(50, "Gap", "0");
					// Passes the card's own chat into RenderChatTexts, which writes the name line
					// and the time line.
					card.AddAttribute(51, "ChildContent", (RenderFragment)(texts => RenderChatTexts(texts, chat)));
					card.CloseComponent();
				}));
				list.CloseComponent();
			}
		}

		private void RenderChatTexts(RenderTreeBuilder texts, AIChatCompletionPurposeSimplifiedJsonObject chat)
		{
			texts.OpenComponent<RadzenText>(52);
			texts.AddComponentParameter(53, "TextStyle", TextStyle.Body1);
			texts.AddComponentParameter(54, "TagName", TagName.Span);
			texts.AddComponentParameter(55, "Text", chat.Name);
			texts.AddComponentParameter(56, "class", "mb-0");
			texts.CloseComponent();
			texts.AddMarkupContent(57, "\r\n                        ");
			texts.OpenComponent<RadzenText>(58);
			texts.AddComponentParameter(59, "TextStyle", TextStyle.Overline);
			texts.AddComponentParameter(60, "TagName", TagName.Span);
			// The format keeps a leading space and leaves out the year; for a time of 5 March,
			// 14:07 it yields " 03-05 14:07".
			texts.AddComponentParameter(61, "Text", chat.created_time.ToString(" MM-dd HH:mm"));
			texts.CloseComponent();
		}

		private void Change(string text)
		{
		}

		private void OnClick(string text)
		{
		}

		private void OnRemoveChatSessionClick(string text, string text2)
		{
		}

		/// <summary>
		/// async void, so exceptions from the parent's IsMyDatabaseOpenChanged handler are not observable by
		/// callers.
		/// </summary>
		private async void close()
		{
			// The component never sets IsMyDatabaseOpen itself; the panel hides only when the
			// parent passes false back in.
			await this.IsMyDatabaseOpenChanged.InvokeAsync();

		}
		/// <summary>
		/// Loads the session list on a thread-pool thread and blocks on the SDK call with .Result.
		/// The handlers assign Chats, and the list is rendered once the load has finished.
		/// </summary>
		public async Task Refresh()
		{
			await Task.Run(() =>
			{
				var request = new AuthorizationJsonRequest()
				{
					UserCode = StoreRoot.StoreUser.userCode,
					AccessToken = StoreRoot.StoreUser.accessToken,
				};

				// The response's StatusCode goes to common.axios together with two callbacks; the
				// then callback stores Purposes, and the Catch callback shows a notification.
				var response = StoreRoot.sdk.ListAIAnychatSessionAsync(request).Result;
				new common.axios(response.StatusCode)
				.then(() =>
				{
					this.Chats = response.Purposes;
				})
				.Catch(() =>
				{
					// Uses StatusDescription as the detail and falls back to a fixed text when it
					// is null.
					NotificationService?.Notify(new NotificationMessage { Severity = NotificationSeverity.Info, Summary = $"数据库加载失败", Detail = response?.StatusDescription ?? "请求失败", Duration = 4000 });
				});

			});
			// Chats was set on a thread-pool thread, so the re-render is sent through InvokeAsync
			// onto the renderer's dispatcher.
			await InvokeAsync(StateHasChanged);
		}

		protected override async void OnInitialized()
		{
			// Refresh runs without being awaited, so the first render happens with Chats still
			// null and the list appears once the load completes.
			Refresh();
		}

		private async Task gptDetails(AIChatCompletionPurposeSimplifiedJsonObject item)
		{
			var request = new GetAIAnychatSessionJsonRequest()
			{
				AccessToken = StoreRoot.StoreUser.accessToken,
				UserCode = StoreRoot.StoreUser.userCode,
				PurposeId = item.Id,
				NickName = StoreRoot.StoreUser.nickName,
				AdditionalContentDetection = ["HUAWEI"]
			};
			// Waits for the session to be fetched without blocking the calling thread.
			var response = await StoreRoot.sdk.GetAIAnychatSessionAsync(request);
			new common.axios(response.StatusCode)
				.then(async () =>
				{
					// Asks the parent to close the panel before the chosen session is handed over;
					// close is async void and is not awaited.
					this.close();
					Guid sessionID = response.Purpose.Id;
					List<AIChatCompletionMessageJsonObject> chats = response.Purpose.Session.Messages;
					// Hands the parent the session id and its message list as one tuple, for it to
					// load as the current conversation.
					await this.oldSessionChanged.InvokeAsync((sessionID, chats));
				})
				.Catch(() =>
				{
					NotificationService?.Notify(new NotificationMessage { Severity = NotificationSeverity.Info, Summary = $"Session加载失败", Detail = response?.StatusDescription ?? "请求失败", Duration = 4000 });
				});
		}
	} }
