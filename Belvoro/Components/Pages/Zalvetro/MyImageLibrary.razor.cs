/*
 * Backs an image-library page that loads image entries by skip offset through showMyImageLibrary
 * and offers copy, download and delete actions on each entry. OnInitializedAsync loads offset 0,
 * first awaiting InitListCatalogs when StoreZalvetro.catalogId is Guid.Empty. PageChanged loads
 * the requested offset and then records it in pageIndex and pageSkip, and OnDeleteImage reuses
 * pageSkip to reload the same page. Download and delete requests carry StoreUser credentials and
 * the catalog id and go through StoreRoot.sdk. The copy, download and delete handlers share
 * m_IsDisabled as a busy flag and clear it in their finally blocks.
 */
using Com.Lanmevan.MobileQL.Entities.DataModels.AIAnyimages;
using Com.Lanmevan.MobileQL.Entities.Protocols.AIAnychats;
using Com.Lanmevan.PosterBench.LibraryService;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using Radzen;
using Radzen.Blazor;
using Radzen.Blazor.Rendering;
using Belvoro.common;
using Belvoro.Components.Pages.Components;
using Belvoro.store;
using System.Net.Http.Json;
using System.Text.Json;

namespace Belvoro.Components.Pages.Zalvetro
{
    public partial class MyImageLibrary : StoreRoot
    {
        [Inject] public IJSRuntime JS { get; set; }

        private string message;

        private HttpClient Http { get; set; }



        /// <summary>
        /// Starts as an empty array rather than null, so it can be enumerated before the first load
        /// completes.
        /// </summary>
        public AIImageMessageQLJsonObject[] PictureList = Array.Empty<AIImageMessageQLJsonObject>();
        public int count = 15;
        public int PageSize = 15;
        /// <summary>
        /// Last pager position, written by PageChanged only after its load finishes; OnDeleteImage
        /// reloads from pageSkip.
        /// </summary>
        public int pageIndex;
        public int pageSkip;
        private Density Density = Density.Compact;

        private void OnClick(string name)
        {
        }

        /// <summary>
        /// Runs the load on a worker thread. With 15 per page, the third page arrives as PageIndex
        /// 2 and Skip 30. If showMyImageLibrary throws, both fields keep the previous page's
        /// values.
        /// </summary>
        async Task PageChanged(PagerEventArgs args)
        {
            await Task.Run(async () =>
           {
               await showMyImageLibrary(args.Skip);
               pageIndex = args.PageIndex;
               pageSkip = args.Skip;
           });
        }

        /// <summary>
        /// Busy flag shared by the copy, download and delete handlers; each one sets it on entry
        /// and clears it in finally.
        /// </summary>
        private bool m_IsDisabled = false;
        /// <summary>
        /// Copies the prompt texts of one picture to the clipboard, one per line. Any failure is
        /// reported in a notification, and the buttons are re-enabled in every case.
        /// </summary>
        async Task OnCopy(string[] text)
        {
            try
            {
                m_IsDisabled = true;
                string data = string.Empty;
                // A null or empty array leaves data empty, so an empty string is still written to
                // the clipboard and the success notice still shows.
                if (text != null && text.Length > 0)
                {
                    data = "";
                    // Each line gets its own trailing newline, so ["a", "b"] becomes "a", newline,
                    // "b", newline.
                    foreach (string line in text)
                    {
                        data = $"{data}{line}{System.Environment.NewLine}";
                    }
                }
                // Uses the MAUI clipboard; an exception here skips the success notice and goes to
                // the catch.
                await Microsoft.Maui.ApplicationModel.DataTransfer.Clipboard.SetTextAsync(data);
                NotificationService?.Notify(new NotificationMessage { Detail = "提示语已经被复制到剪切板。", Duration = 5000, Severity = NotificationSeverity.Success });
            }
            catch (Exception exception)
            {
                NotificationService?.Notify(new NotificationMessage { Severity = NotificationSeverity.Info, Summary = "复制失败", Detail = exception.Message, Duration = 4000 });
            }
            finally
            {
                m_IsDisabled = false;
            }

        }

        /// <summary>
        /// Sets the busy flag and re-renders before the work moves to a worker thread. An existing
        /// file only triggers a notice with its path and sends no request.
        /// </summary>
        async Task OnDownloadImage(AIImageMessageQLJsonObject item)
        {
            m_IsDisabled = true;
            await InvokeAsync(StateHasChanged);
            await Task.Run(() =>
            {
                try
                {
                    string fullFileName = "";
                    // The saved file is named after the message id, with the extension taken from
                    // the text after the last dot in ImageLocation. For example, "abc.png" gives
                    // "<id>.png".
                    fullFileName = System.IO.Path.Combine(Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDcim).Path, item.Response.MessageId + "." + item.Response.ImageLocation.Split(".").Last());
                    if (!File.Exists(fullFileName))
                    {

                        // The request is built from the current user's credentials and the
                        // selected catalog; MessageId is cast from the response's value.
                        var client = StoreRoot.sdk;
                        var request = new GetAIAnyimageOriginImageJsonRequest
                        {
                            AccessToken = StoreUser.accessToken,
                            WorkspaceCode = StoreUser.workspaceCode,
                            UserCode = StoreUser.userCode,
                            NickName = StoreUser.nickName,
                            AdditionalContentDetection = Array.Empty<string>(),
                            CatalogId = StoreZalvetro.catalogId,
                            ClientId = null,
                            MessageId = (Guid)item.Response.MessageId
                        };
                        // Waits synchronously, but on the Task.Run thread rather than the
                        // caller's; a failed call surfaces here and reaches the catch below.
                        var res = client.GetOriginImageAsync(request).Result;
                        // An empty ContentType produces neither a success nor a failure notice.
                        if (!string.IsNullOrEmpty(res.ContentType))
                        {
                            // fullFileName is used only in the notice text; downloadImage receives
                            // just the response and the id.
                            this.downloadImage(res, (Guid)item.Response.MessageId);
                            NotificationService?.Notify(new NotificationMessage { Style = "word-wrap: break-word;overflow: hidden;", Severity = NotificationSeverity.Info, Summary = $"下载成功", Detail = $"图片存储在{fullFileName}", Duration = 10000 });
                        }
                    }
                    else
                    {
                        NotificationService?.Notify(new NotificationMessage { Style = "word-wrap: break-word;overflow: hidden;", Severity = NotificationSeverity.Info, Summary = $"本地已存在该图片", Detail = $"图片存储在{fullFileName}", Duration = 10000 });
                    }
                }
                catch (Exception)
                {
                    // Any exception from path building, the request or downloadImage ends up here
                    // with one generic message.
                    NotificationService?.Notify(new NotificationMessage { Severity = NotificationSeverity.Info, Summary = $"下载失败", Detail = $"请求失败", Duration = 4000 });
                }
                finally
                {
                    m_IsDisabled = false;
                }
            });
        }
        /// <summary>
        /// Works like OnDownloadImage: busy flag, a re-render, then a blocking SDK call on a worker
        /// thread.
        /// </summary>
        async Task OnDeleteImage(AIImageMessageQLJsonObject item)
        {
            m_IsDisabled = true;
            await InvokeAsync(StateHasChanged);
            await Task.Run(() =>
            {
                try
                {
                    var client = StoreRoot.sdk;
                    var request = new DeleteAIAnyimageMessageJsonRequest
                    {
                        AccessToken = StoreUser.accessToken,
                        WorkspaceCode = StoreUser.workspaceCode,
                        UserCode = StoreUser.userCode,
                        CatalogId = StoreZalvetro.catalogId,
                        MessageId = (Guid)item.Response.MessageId
                    };
                    var response = client.DeleteMessageAsync(request).Result;

                    // axios is given the status code. The then callback reloads the current page
                    // and re-renders before notifying, and the Catch callback only notifies.
                    new axios(response.StatusCode).then(async () =>
                    {
                        // Reloads from pageSkip so the list stays on the page the user was
                        // viewing.
                        await showMyImageLibrary(pageSkip);
                        await InvokeAsync(StateHasChanged);
                        NotificationService?.Notify(new NotificationMessage { Severity = NotificationSeverity.Info, Summary = $"删除成功", Detail = response?.StatusDescription ?? $"删除失败", Duration = 4000 });
                    }).Catch(() =>
                    {
                        NotificationService?.Notify(new NotificationMessage { Severity = NotificationSeverity.Info, Summary = $"删除失败", Detail = response?.StatusDescription ?? $"请求失败", Duration = 4000 });
                    });
                }
                catch (Exception)
                {
                    NotificationService?.Notify(new NotificationMessage { Severity = NotificationSeverity.Info, Summary = $"删除失败", Detail = $"请求失败", Duration = 4000 });
                }
                finally
                {
                    m_IsDisabled = false;
                }
            });
        }
        [Inject]
        private NotificationService NotificationService { get; set; }

        [Inject]
        private NavigationManager nav { get; set; }


        /// <summary>
        /// MyLoading is set before either branch and cleared only after the first page load has
        /// been awaited.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            MyLoading = true;
            // Guid.Empty is treated as no selected catalog, so InitListCatalogs is awaited first
            // and the load starts only after it completes.
            if (StoreZalvetro.catalogId != Guid.Empty)
            {
                await Task.Run(() =>
                {
                    return showMyImageLibrary(0);
                });
            }
            else
            {
                await InitListCatalogs();
                await Task.Run(() =>
                {
                    return showMyImageLibrary(0);
                });
            }

            MyLoading = false;
        }

    }
}
