/*
 * Turns each MobileQL call except one into a one-line method that hands its request to PostAsync.
 * PostAsync takes the call name from the calling method's name through CallerMemberName, so every
 * public method's name is part of the URL it posts to. PostAsync sends through SendAsync, parses
 * the body into the expected reply type and then corrects its status from the HTTP reply.
 * GetOriginImageAsync uses SendAsync directly because its answer is a file, not JSON. The three
 * fields are set once in the constructor and only read afterwards, and each request takes its
 * client from the factory under the name MobileQLSdkClient.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using Com.Lanmevan.Cognitive.AICreationKit.Protocols;
using Com.Lanmevan.Foundation.Types;
using Com.Lanmevan.GraphQL.Entities;
using Com.Lanmevan.InterhostQL.Entities.Payments.Protocols;
using Com.Lanmevan.Localization.Resources;
using Com.Lanmevan.MobileQL.Entities.DataModels.AIAnyimages;
using Com.Lanmevan.MobileQL.Entities.Protocols.Accounts;
using Com.Lanmevan.MobileQL.Entities.Protocols.AIAnychats;
using Com.Lanmevan.MobileQL.Entities.Protocols.AIAnyimages;
using Com.Lanmevan.MobileQL.Entities.Protocols.Charges;
using Com.Lanmevan.MobileQL.Entities.Protocols.Commons;
using Com.Lanmevan.MobileQL.Entities.Protocols.Payments;
using Com.Lanmevan.Web.Extensions.Configurations;

namespace Com.Lanmevan.PosterBench.LibraryService
{
    /// <summary>
    /// Client of the MobileQL service. Each call posts its request as JSON to
    /// {Schema}://{Host}:{Port}/{DefaultAreaName}/{call} and returns the typed reply. A refused or
    /// failed call comes back as a reply whose StatusCode and StatusDescription say why; it never
    /// throws. Awaits do not resume on the caller's context, so callers may block on .Result.
    /// </summary>
    public class MobileQLSdkClient
    {
        private readonly IHttpClientFactory m_HttpClientFactory;
        /// <summary>
        /// Turns a reason phrase, a status name or an exception message into text for the request's
        /// culture; it is used only to fill StatusDescription on failures.
        /// </summary>
        private readonly ErrorCodeResource m_ErrorCodeResource;
        private readonly APIHostOption m_APIHostOption;

        public MobileQLSdkClient(IHttpClientFactory httpClientFactory, ErrorCodeResource errorCodeResource, APIHostOption apiHostOption)
        {
            m_HttpClientFactory = httpClientFactory;
            m_ErrorCodeResource = errorCodeResource;
            m_APIHostOption = apiHostOption;
        }

        #region 账户
        /// <summary>
        /// PostAsync receives "RenewVerificationCodeAsync" here through CallerMemberName, so
        /// renaming any method in these regions changes the URL segment it posts to.
        /// </summary>
        public Task<RenewVerificationCodeJsonResponse> RenewVerificationCodeAsync(RenewVerificationCodeJsonRequest request) => PostAsync<RenewVerificationCodeJsonResponse>(request);
        public Task<RenewUserTokenJsonResponse> RegenerateResetPasswordTokenAsync(RenewUserTokenJsonRequest request) => PostAsync<RenewUserTokenJsonResponse>(request);
        public Task<PasswordTokenJsonResponse> SigninWithSSOAsync(PasswordTokenJsonRequest request) => PostAsync<PasswordTokenJsonResponse>(request);
        public Task<RegisterJsonResponse> RegisterWithSMSVerificationCodeAsync(RegisterJsonRequest request) => PostAsync<RegisterJsonResponse>(request);
        public Task<ResetPasswordJsonResponse> ResetPasswordWithMobileAsync(ResetPasswordJsonRequest request) => PostAsync<ResetPasswordJsonResponse>(request);
        /// <summary>
        /// The reply is parsed as a bare JsonResponse, so only StatusCode and StatusDescription
        /// come back.
        /// </summary>
        public Task<JsonResponse> DestroyAccount(DestroyAccountRequest request) => PostAsync<JsonResponse>(request);
        #endregion

        #region 对话
        public Task<GetAIChatCompletionJsonResponse> GenerateQianwenCompletionAsync(GetAIChatCompletionJsonRequest request) => PostAsync<GetAIChatCompletionJsonResponse>(request);
        /// <summary>
        /// Like ListCatalogsAsync, GetProducts and GetExistQuotaLimitAnnotations, this sends a
        /// plain AuthorizationJsonRequest; the call name in the URL alone says which list is
        /// wanted.
        /// </summary>
        public Task<ListAIAnychatSessionJsonResponse> ListAIAnychatSessionAsync(AuthorizationJsonRequest request) => PostAsync<ListAIAnychatSessionJsonResponse>(request);
        public Task<GetAIAnychatSessionJsonResponse> GetAIAnychatSessionAsync(GetAIAnychatSessionJsonRequest request) => PostAsync<GetAIAnychatSessionJsonResponse>(request);
        #endregion

        #region 图片
        public Task<ListAIAnyimageCatalogJsonResponse> ListCatalogsAsync(AuthorizationJsonRequest request) => PostAsync<ListAIAnyimageCatalogJsonResponse>(request);
        public Task<GetAIAnyimageMessageJsonResponse> GetMessagesAsync(GetAIAnyimageMessageJsonRequest request) => PostAsync<GetAIAnyimageMessageJsonResponse>(request);
        public Task<JsonResponse> DeleteMessageAsync(DeleteAIAnyimageMessageJsonRequest request) => PostAsync<JsonResponse>(request);
        public Task<StabilityAIStableDiffusionXLText2ImageQLJsonResponse> StabilityAIStableDiffusionXLText2ImageAsync(StabilityAIStableDiffusionXLText2ImageQLJsonRequest request) => PostAsync<StabilityAIStableDiffusionXLText2ImageQLJsonResponse>(request);
        public Task<StabilityAIStableDiffusionXLImage2ImageQLJsonResponse> StabilityAIStableDiffusionXLImage2ImageAsync(StabilityAIStableDiffusionXLImage2ImageQLJsonRequest request) => PostAsync<StabilityAIStableDiffusionXLImage2ImageQLJsonResponse>(request);
        public Task<StabilityAIStableDiffusionXLMasking2ImageQLJsonResponse> StabilityAIStableDiffusionXLMasking2ImageAsync(StabilityAIStableDiffusionXLMasking2ImageQLJsonRequest request) => PostAsync<StabilityAIStableDiffusionXLMasking2ImageQLJsonResponse>(request);

        /// <summary>
        /// The original image as a file; a refused or failed call gives an empty one whose
        /// ContentType is null.
        /// </summary>
        public async Task<downloadImage> GetOriginImageAsync(GetAIAnyimageOriginImageJsonRequest request)
        {
            try
            {
                // No call name is passed, so CallerMemberName in SendAsync fills in
                // "GetOriginImageAsync" from this method.
                using var reply = await SendAsync(request).ConfigureAwait(false);
                // Unlike PostAsync, this method does not read the body of a non-success reply, so
                // no status or description reaches the caller.
                if (!reply.IsSuccessStatusCode)
                {
                    return new downloadImage();
                }
                // The whole image is buffered in memory before the result is built.
                var bytes = await reply.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                // MediaType leaves out any parameters of the Content-Type header and is null when
                // the header is absent. The file name prefers the filename* form of
                // Content-Disposition and otherwise uses the plain filename with its surrounding
                // quotes trimmed.
                return new downloadImage(bytes, reply.Content.Headers.ContentType?.MediaType)
                {
                    FileDownloadName = reply.Content.Headers.ContentDisposition?.FileNameStar ?? reply.Content.Headers.ContentDisposition?.FileName?.Trim('"')
                };
            }
            catch (Exception)
            {
                return new downloadImage();
            }
        }
        #endregion

        #region 审核
        public Task<AITextContentModerationJsonResponse> DetectTextAsync(AITextContentModerationJsonRequest request) => PostAsync<AITextContentModerationJsonResponse>(request);
        #endregion

        #region 订购
        /// <summary>
        /// The ordering calls have no Async suffix, and their URL segments are those bare names.
        /// </summary>
        public Task<ListProductJsonResponse> GetProducts(AuthorizationJsonRequest request) => PostAsync<ListProductJsonResponse>(request);
        public Task<CheckOrderJsonResponse> CheckCoupon(CheckOrderJsonRequest request) => PostAsync<CheckOrderJsonResponse>(request);
        public Task<ListAvailableSimplifiedOrderJsonResponse> ListAvailableSimplifiedOrders(ListAvailableOrderJsonRequest request) => PostAsync<ListAvailableSimplifiedOrderJsonResponse>(request);
        public Task<QuotaLimitAnnotationJsonResponse> GetExistQuotaLimitAnnotations(AuthorizationJsonRequest request) => PostAsync<QuotaLimitAnnotationJsonResponse>(request);
        #endregion

        /// <summary>
        /// call defaults to the invoking method's name. PostAsync passes its own caller's name on
        /// explicitly, because letting it default there would give "PostAsync".
        /// </summary>
        private Task<HttpResponseMessage> SendAsync(JsonRequest request, [CallerMemberName] string call = null)
        {
            var uri = $"{m_APIHostOption.Schema}://{m_APIHostOption.Host}:{m_APIHostOption.Port}/{m_APIHostOption.DefaultAreaName}/{call}";
            // The access token, culture and address travel inside the JSON body, as fields of
            // JsonRequest, not in headers set here.
            var content = new StringContent(JsonUtility.GetJsonString(request), Encoding.UTF8, "application/json");
            // The reply message is returned undisposed; each caller wraps it in a using.
            return m_HttpClientFactory.CreateClient(nameof(MobileQLSdkClient)).PostAsync(uri, content);
        }

        /// <summary>
        /// The new() constraint lets a failure be reported by building an empty T, and the
        /// JsonResponse constraint gives access to its status fields.
        /// </summary>
        private async Task<T> PostAsync<T>(JsonRequest request, [CallerMemberName] string call = null) where T : JsonResponse, new()
        {
            try
            {
                using var reply = await SendAsync(request, call).ConfigureAwait(false);
                // The body is read whatever the HTTP status, since an error reply may carry the
                // service's own StatusCode and description.
                var body = await reply.Content.ReadAsStringAsync().ConfigureAwait(false);
                // When TryGetObject fails or yields null, a fresh T is built. Its description is
                // the reason phrase, or else the status name such as "NotFound", looked up for the
                // request's culture.
                if (!body.TryGetObject<T>(out var response) || response == null)
                {
                    response = new T { StatusDescription = m_ErrorCodeResource.GetString(reply.ReasonPhrase ?? reply.StatusCode.ToString(), request.CultureName) };
                }
                // The HTTP status overrides the body's code when the reply is not a success, and
                // fills it in when the body has none. For example, a body with StatusCode 200
                // under HTTP 500 returns 500 with the body's description, and a 200 reply whose
                // body has no code returns 200.
                if (response.StatusCode == 0 || !reply.IsSuccessStatusCode)
                {
                    response.StatusCode = (int)reply.StatusCode;
                }
                return response;
            }
            catch (Exception ex)
            {
                // Any failure to connect, send or read comes back as 503, with the exception
                // message passed through the error resource for the request's culture.
                return new T { StatusCode = (int)HttpStatusCode.ServiceUnavailable, StatusDescription = m_ErrorCodeResource.GetString(ex.Message, request.CultureName) };
            }
        }
    }
}
