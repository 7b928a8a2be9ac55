/*
 * Holds the app's shared gallery and user state, picks image and video output sizes from an
 * input's aspect ratio, and drives gallery fetches, downloads and text-to-speech. StoreRoot keeps
 * its state in static fields, so every component instance sees the same user, gallery and SDK
 * client. InitListCatalogs stores a catalog id that showMyImageLibrary later sends when it fetches
 * a page of messages. Both calls route the status through axios, so their success code runs only
 * on 200, and each success saves the gallery object through JavaScript interop. Speech uses one
 * cancellation source at a time, and CurrentSpeech marks the text being spoken.
 */
using Android.App;
using Android.Media;
using Android.OS;
using Com.Lanmevan.MobileQL.Entities.DataModels;
using Com.Lanmevan.MobileQL.Entities.DataModels.AIAnyimages;
using Com.Lanmevan.MobileQL.Entities.Protocols.AIAnychats;
using Com.Lanmevan.MobileQL.Entities.Protocols.AIAnyimages;
using Com.Lanmevan.MobileQL.Entities.Protocols.Commons;
using Com.Lanmevan.PosterBench.LibraryService;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using Microsoft.Maui.Media;
using static Belvoro.Components.Pages.Login;
using System;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;


namespace Belvoro.store
{
    /// <summary>
    /// Gallery state that is serialized as a whole to local storage each time the catalog id or
    /// picture list changes.
    /// </summary>
    public class Zalvetro
    {
		/// <summary>
		/// Replaced by each page fetched in showMyImageLibrary, so it holds only the latest page
		/// and not an accumulated list.
		/// </summary>
		public AIImageMessageQLJsonObject[] PictureList { get; set; }

		/// <summary>
		/// Guid.Empty until InitListCatalogs finds at least one catalog; showMyImageLibrary sends
		/// whatever value it holds.
		/// </summary>
		public Guid catalogId { get; set; }

		public string newCreatePicture { get; set; }

		public string newCreatePictureMessageId { get; set; }
	}


	public static class StabilityAIStableDiffusionXLExtension
	{
		/// <summary>
		/// Picks a target width from the height-to-width ratio, then scales the height by the same
		/// factor, so the aspect ratio is kept instead of snapping to a fixed pair.
		/// </summary>
		public static Size GetPreferredScaleSize(this Size currentSize)
		{
			var ratio = (float)currentSize.Height / currentSize.Width;
			float width = currentSize.Width;
			// The tiers are checked from tallest to widest, and the first threshold the ratio
			// reaches wins. For example, 1000x1500 gives a ratio of 1.5, which passes 1.4615… but
			// not 1.75, so width becomes 832.
			if (ratio >= 2.4)
			{
				width = 640;
			}
			else if (ratio >= 1.75)
			{
				width = 768;
			}
			else if (ratio >= 1.4615384615384615)
			{
				width = 832;
			}
			else if (ratio >= 1.2857142857142858)
			{
				width = 896;
			}
			else if (ratio >= 1F)
			{
				width = 1024;
			}
			else if (ratio >= 0.7777777777777778)
			{
				width = 1152;
			}
			else if (ratio >= 0.6842105263157895)
			{
				width = 1216;
			}
			else if (ratio >= 0.5714285714285714)
			{
				width = 1344;
			}
			else if (ratio >= 0.4166666666666667)
			{
				width = 1536;
			}

			// Width is a float here, so the division is not integer division. Continuing the
			// example, 1500 / (1000 / 832) gives 1248, and the result is 832x1248. When the ratio
			// is below every tier, width stays unchanged and so does the size.
			float height = currentSize.Height / (currentSize.Width / width);

			return new Size((int)width, (int)height);
		}

		/// <summary>
		/// Same tiers as GetPreferredScaleSize, but returns a fixed width and height pair without
		/// keeping the input's exact ratio. For example, a ratio of 1.5 gives 832x1216.
		/// </summary>
		public static Size GetPreferredSize(this Size currentSize)
		{
			var ratio = (float)currentSize.Height / currentSize.Width;
			if (ratio >= 2.4)
			{
				return new Size(640, 1536);
			}
			if (ratio >= 1.75)
			{
				return new Size(768, 1344);
			}
			if (ratio >= 1.4615384615384615)
			{
				return new Size(832, 1216);
			}
			if (ratio >= 1.2857142857142858)
			{
				return new Size(896, 1152);
			}
			if (ratio >= 1F)
			{
				return new Size(1024, 1024);
			}
			if (ratio >= 0.7777777777777778)
			{
				return new Size(1152, 896);
			}
			if (ratio >= 0.6842105263157895)
			{
				return new Size(1216, 832);
			}
			if (ratio >= 0.5714285714285714)
			{
				return new Size(1344, 768);
			}
			// Every ratio below 0.5714… ends here, including those the scale method sends to its
			// extra 0.4166… tier.
			return new Size(1536, 640);
		}

		/// <summary>
		/// Scales the input by one factor so that it fills preferredSize in both dimensions. Note
		/// that ratioX compares heights and ratioY compares widths.
		/// </summary>
		public static Size GetPreferredStableVideoDiffusionScaleSize(Size currentSize, Size preferredSize)
		{
			var ratioX = (float)currentSize.Height / preferredSize.Height;
			var ratioY = (float)currentSize.Width / preferredSize.Width;
			// The side with the smaller ratio is matched exactly and the other side is scaled by
			// the same factor, so it ends up at least as large as the preferred size. For example,
			// 1000x1000 against 1024x576 gives ratioX 1.736 and ratioY 0.977, so the result is
			// 1024x1024.
			if (ratioX < ratioY)
			{
				return new Size((int)(currentSize.Width / ratioX), preferredSize.Height);
			}
			else
			{
				return new Size(preferredSize.Width, (int)(currentSize.Height / ratioY));
			}
		}

		/// <summary>
		/// Picks one of three video sizes. A ratio of at least 16/9 is treated as portrait, a ratio
		/// from 1 up to that is treated as square, and anything wider than square is treated as
		/// landscape. For example, 1080x1920 has ratio 1.78 and gives 576x1024.
		/// </summary>
		public static Size GetPreferredStableVideoDiffusionSize(Size currentSize)
		{
			var ratio = (float)currentSize.Height / currentSize.Width;
			if (ratio >= 16D / 9D)
			{
				return new Size(576, 1024);
			}
			if (ratio >= 1F)
			{
				return new Size(768, 768);
			}
			return new Size(1024, 576);
		}
	}

}

namespace Belvoro.store
{
    /// <summary>
    /// Blazor component base whose static members are shared by every page that derives from it.
    /// Only JS and cts are per instance.
    /// </summary>
    public class StoreRoot : ComponentBase
    {
        /// <summary>
        /// Injected by the framework. setZalvetroState depends on it, so the save methods need an
        /// instance that has been rendered with injection done.
        /// </summary>
        [Inject]
        public IJSRuntime? JS { get; set; }


        /// <summary>
        /// 我的加载页面
        /// </summary>
        public static bool MyLoading = false;

        /// <summary>
        /// 语音播报按钮图标
        /// </summary>
        public static string SpeechIconActive = "play_arrow";

        /// <summary>
        /// 存储当前语音播放的文本
        /// </summary>
        public static string CurrentSpeech = "";

        /// <summary>
        /// 用于取消语音播放
        /// </summary>
        public CancellationTokenSource? cts;

        /// <summary>
        /// 页面宽度
        /// </summary>
        public static int PageWidth { get; set; }


        /// <summary>
        /// 存储当前用户
        /// </summary>
        public static User StoreUser = new User()
        {
            accessToken = "",
            userCode = "",
            phone = "",
            pwd = "",
            userName = "",
            workspaceCode = "",
            isLogin = false,
            goOrderList = false,
            avatarUrl = "/icon/I.png",
            startTime = new DateTime(),
            m_DefaultAvatar = "https://service.example/Static/img/platformDefaultAccount/twitter_default_profile_400x400.png"
        };
        /// <summary>
        /// 存储图库数据
        /// </summary>
        public static Zalvetro StoreZalvetro = new Zalvetro()
        {
            PictureList = new AIImageMessageQLJsonObject[0],
            catalogId = Guid.Empty,
            newCreatePicture = "",
            newCreatePictureMessageId = "",
        };


        /// <summary>
        /// 设置中间件
        /// </summary>
        public static MobileQLSdkClient sdk = new MobileQLSdkClient(new HttpClientFactory()
                , new Com.Lanmevan.Localization.Resources.ErrorCodeResource()
				, new Com.Lanmevan.Web.Extensions.Configurations.APIHostOption()
                {
                    Host = "service.example",
                    DefaultAreaName = "MobileQL",
                    Schema = "https",
                    Port = 443
                });

        /// <summary>
        /// 获取图库的id
        /// </summary>
        public async Task InitListCatalogs()
        {
            // The call is awaited, so this method goes on only once it has finished.
            ListAIAnyimageCatalogJsonResponse response =
		        await sdk.ListCatalogsAsync(new AuthorizationJsonRequest() {
		            AccessToken = StoreRoot.StoreUser.accessToken,
		            WorkspaceCode = StoreRoot.StoreUser.workspaceCode,
		            UserCode = StoreRoot.StoreUser.userCode
		        });
            // StatusCode decides the branch. A non-200 response runs the empty Catch, so catalogId
            // keeps its previous value.
            new Belvoro.common.axios(response.StatusCode).
                then(() =>
                {
                    // With an empty catalog list nothing is stored. Only the first catalog is ever
                    // used.
                    if (response.Catalogs.Length > 0)
                    {
                        StoreZalvetro.catalogId = response.Catalogs[0].Id;
                        // Saves the whole StoreZalvetro object, not just the catalog id.
                        setZalvetroState();
                    }
                }).Catch(() =>
                {
                });
        }


        /// <summary>
        /// 保存图库数据到本地存储
        /// </summary>
        public async void setZalvetroState()
        {
            // The whole gallery state is stored as JSON under the key "zalvetro" through the page's
            // setLocalStorage function.
            await this.JS.InvokeVoidAsync("setLocalStorage", "zalvetro", System.Text.Json.JsonSerializer.Serialize(StoreZalvetro));
        }


		/// <summary>
		/// 下载到手机上
		/// </summary>
		public async Task downloadImage(downloadImage fileContentResult, Guid MessageId)
        {

            // The file is named after MessageId, so saving the same message again overwrites the
            // earlier file. The extension is taken from the last dot-separated part of the
            // download name.
            var fileName = System.IO.Path.Combine(Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDcim).Path, MessageId.ToString() + "." + fileContentResult.FileDownloadName.Split(".").Last());
            await System.IO.File.WriteAllBytesAsync(fileName, fileContentResult.FileContents);
            // Scanning the new file lets the phone's gallery apps see it.
            MediaScannerConnection.ScanFile(Android.App.Application.Context, [fileName], null, null);
        }



        /// <summary>
        /// 获取我的图库
        /// </summary>
        public async Task showMyImageLibrary(int skip)
        {
            // Skip is the offset into the catalog's messages and Limit caps the page at 15. Paging
            // forward therefore means calling again with skip increased by 15.
            GetAIAnyimageMessageJsonResponse MessagesResponse = await sdk.GetMessagesAsync(new GetAIAnyimageMessageJsonRequest()
            {
                AccessToken = StoreUser.accessToken,
                WorkspaceCode = StoreUser.workspaceCode,
                UserCode = StoreUser.userCode,
                AdditionalContentDetection = [],
                CatalogId = StoreRoot.StoreZalvetro.catalogId,
                NickName = StoreUser.nickName,
                Skip = skip,
				Limit = 15,
			});

            // Saving only on success keeps a failed fetch from overwriting the stored list.
            new Belvoro.common.axios(MessagesResponse.StatusCode).then(()=> {
                StoreZalvetro.PictureList = MessagesResponse.Messages;
                setZalvetroState();
            }).Catch(()=> { });
        }



        /// <summary>
        /// 文本转语音
        /// </summary>
        public async Task SpeakNowDefaultSettingsAsync(string speakContent)
        {
            // Calling this again with the same text stops it. Calling it with different text
            // replaces the current speech.
            try
            {
                // This is the toggle case: the text currently playing was requested again, so the
                // speech is cancelled and the marker is cleared instead of restarting.
                if (CurrentSpeech == speakContent)
                {
                    CancelSpeech();
                    CurrentSpeech = "";
                    return;
                }
                // Cancels any earlier speech first, so only one utterance plays at a time. The
                // earlier call then ends in its own OperationCanceledException handler.
                CancelSpeech();
                CurrentSpeech = speakContent;
                // Re-renders on the component's dispatcher before the long await, so the UI
                // reflects CurrentSpeech while the speech is playing.
                await this.InvokeAsync(this.StateHasChanged);

                // A fresh source is made for each utterance, because a cancelled source cannot be
                // reused.
                cts = new CancellationTokenSource();
                var cancellationToken = cts.Token;

                await TextToSpeech.Default.SpeakAsync(speakContent, cancelToken: cancellationToken);
                // Runs only when speech finishes normally. A cancel throws, and then CurrentSpeech
                // is left to whoever cancelled.
                CurrentSpeech = "";
                await this.InvokeAsync(this.StateHasChanged);
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception)
            {
                // For failures other than cancellation the marker is cleared, so the UI does not
                // keep showing this text as playing.
                CurrentSpeech = "";
                await this.InvokeAsync(this.StateHasChanged);
            }
            finally
            {
                // Clearing cts lets CancelSpeech's null check treat it as no speech in progress.
                cts?.Dispose();
                cts = null;
            }
        }


        /// <summary>
        /// 停止播放语音
        /// </summary>
        public void CancelSpeech()
        {
            try
            {
                // 没有正在播放的语音时直接返回
                if (cts?.IsCancellationRequested ?? true)
                    return;

                // Any exception from Cancel is swallowed, for example ObjectDisposedException if
                // the source has already been disposed.
                cts.Cancel();
            }
            catch (Exception)
            {
            }
        }

    }


    /// <summary>
    /// 接收用户数据
    /// </summary>
    public class User
    {
        /// <summary>
        /// 登录接口自动获取，在其他信息完善后也不会修改
        /// </summary>
        public string accessToken { get; set; }

        /// <summary>
        /// 登录接口自动获取，在其他信息完善后也不会修改
        /// </summary>
        public string userCode { get; set; }

        /// <summary>
        /// 登录接口获取或者页面输入修改
        /// </summary>
        public string phone { get; set; }

        /// <summary>
		/// 登录接口获取或者页面输入修改
		/// </summary>
		public string pwd { get; set; }

        /// <summary>
        /// 登录接口自动获取，可能页面修改但是不上传
        /// </summary>
        public string userName { get; set; }

        /// <summary>
        /// 登录接口自动获取，在其他信息完善后也不会修改
        /// </summary>
        public string workspaceCode { get; set; }

        /// <summary>
        /// 验证是否登录
        /// </summary>
        public bool isLogin { get; set; }

        /// <summary>
        /// 是否跳转订单列表
        /// </summary>
        public bool goOrderList { get; set; }


        /// <summary>
        /// 动态修改头像
        /// </summary>
        public string avatarUrl { get; set; }

        /// <summary>
        /// 图片生成时间
        /// </summary>
        public DateTime startTime { get; set; }

        /// <summary>
        /// 昵称
        /// </summary>
        public string nickName { get; set; }

        /// <summary>
        /// 默认头像
        /// </summary>
        public string m_DefaultAvatar { get; set; }
    }
}
