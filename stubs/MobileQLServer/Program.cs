// Stand-in for the MobileQL service, which cannot be had here. It answers the calls that
// MobileQLSdkClient makes, from memory, with the project's own protocol classes. Sign-in, SMS,
// billing, the chat model and the image model are plain stand-ins: the SMS code is printed on the
// console, products, coupons, quota and forbidden words come from stand-in-data.json, orders exist
// only when a test places them and stay unpaid unless it marks one paid, and answers and images
// are computed from the request.
// Start: dotnet run --project stubs/MobileQLServer --urls http://127.0.0.1:5080
using System.Collections.Concurrent;
using Com.Lanmevan.Cognitive.AICreationKit.Models;
using Com.Lanmevan.Cognitive.AICreationKit.Protocols;
using Com.Lanmevan.Foundation.BaseTypes.Enums;
using Com.Lanmevan.Foundation.Types;
using Com.Lanmevan.GraphQL.Entities;
using Com.Lanmevan.InterhostQL.Entities.Payments.DataModels;
using Com.Lanmevan.InterhostQL.Entities.Payments.Protocols;
using Com.Lanmevan.MobileQL.Entities.DataModels.Accounts;
using Com.Lanmevan.MobileQL.Entities.DataModels.AIAnychats;
using Com.Lanmevan.MobileQL.Entities.DataModels.AIAnyimages;
using Com.Lanmevan.MobileQL.Entities.DataModels.Charges;
using Com.Lanmevan.MobileQL.Entities.Protocols.Accounts;
using Com.Lanmevan.MobileQL.Entities.Protocols.AIAnychats;
using Com.Lanmevan.MobileQL.Entities.Protocols.AIAnyimages;
using Com.Lanmevan.MobileQL.Entities.Protocols.Charges;
using Com.Lanmevan.MobileQL.Entities.Protocols.Commons;
using Com.Lanmevan.MobileQL.Entities.Protocols.Payments;
using MobileQLServer;

StandIn.Build(args, Console.Out).App.Run();

namespace MobileQLServer
{
    public static class StandIn
    {
        /// <summary>
        /// The web host answering POST /{area}/{call}; SMS codes are written to console.
        /// </summary>
        public static (WebApplication App, MobileQLService Service) Build(string[] args, TextWriter console)
        {
            var app = WebApplication.CreateBuilder(args).Build();
            var service = new MobileQLService(StandInData.Load(Path.Combine(AppContext.BaseDirectory, "stand-in-data.json")), console);
            app.MapPost("/{area}/{call}", async (string call, HttpRequest request) =>
            {
                using var reader = new StreamReader(request.Body);
                return service.Handle(call, await reader.ReadToEndAsync());
            });
            return (app, service);
        }
    }

    public class StandInData
    {
        public List<Com.Lanmevan.MobileQL.Entities.DataModels.Payments.ProductJsonObject> Products { get; set; } = new();
        public Dictionary<string, decimal> CouponPercentOff { get; set; } = new();
        public List<QuotaLimitAnnotationJsonObject> NewUserQuota { get; set; } = new();
        public Dictionary<string, AIContentTextDetectionCategory> ForbiddenWords { get; set; } = new();

        public static StandInData Load(string path) => File.ReadAllText(path).GetObject<StandInData>();
    }

    public class Account
    {
        public string Phone, Password, UserCode, NickName, WorkspaceCode;
        public SimplifiedCatalogQLJsonObject Catalog;
        public List<AIChatCompletionPurposeJsonObject> Purposes = new();
        public List<AIImageMessageQLJsonObject> Images = new();
        public Dictionary<Guid, byte[]> Originals = new();
        public List<QuotaLimitAnnotationJsonObject> Quota = new();
        public List<SimplifiedOrderJsonObject> Orders = new();
    }

    /// <summary>
    /// The calls, keyed by the client's method names; every reply carries its status in its body
    /// and as the HTTP status.
    /// </summary>
    public class MobileQLService
    {
        private readonly StandInData m_Data;
        private readonly TextWriter m_Console;
        private readonly ConcurrentDictionary<string, Account> m_Accounts = new();
        private readonly Dictionary<string, SMSVerificationCodeDataObject> m_Codes = new();
        private readonly Dictionary<string, Func<string, object>> m_Calls = new();

        public MobileQLService(StandInData data, TextWriter console)
        {
            m_Data = data;
            m_Console = console;
            On<RenewVerificationCodeJsonRequest>("RenewVerificationCodeAsync", r => SendCode<RenewVerificationCodeJsonResponse>(r.PhoneNumber, SMSVerificationCodeDataObject.PURPOSE_REGISTER));
            On<RenewUserTokenJsonRequest>("RegenerateResetPasswordTokenAsync", r => m_Accounts.ContainsKey(r.PhoneNumber ?? "")
                ? SendCode<RenewUserTokenJsonResponse>(r.PhoneNumber, SMSVerificationCodeDataObject.PURPOSE_FORGET_PASSWORD)
                : Fail<RenewUserTokenJsonResponse>(404, "该手机号尚未注册"));
            On<RegisterJsonRequest>("RegisterWithSMSVerificationCodeAsync", Register);
            On<PasswordTokenJsonRequest>("SigninWithSSOAsync", Signin);
            On<ResetPasswordJsonRequest>("ResetPasswordWithMobileAsync", ResetPassword);
            On<DestroyAccountRequest>("DestroyAccount", r => Authorized<JsonResponse>(r, a =>
            {
                if (a.Password != r.Password)
                    return Fail<JsonResponse>(403, "密码错误");
                m_Accounts.TryRemove(a.Phone, out _);
                return new JsonResponse(200, "账号已注销");
            }));
            On<GetAIChatCompletionJsonRequest>("GenerateQianwenCompletionAsync", Complete);
            On<AuthorizationJsonRequest>("ListAIAnychatSessionAsync", r => Authorized<ListAIAnychatSessionJsonResponse>(r, a => new ListAIAnychatSessionJsonResponse
            {
                StatusCode = 200,
                Purposes = a.Purposes.OrderByDescending(p => p.created_time).Select(p => new AIChatCompletionPurposeSimplifiedJsonObject
                {
                    Id = p.Id, created_time = p.created_time, IsActive = true, Name = p.Name, UserCode = p.UserCode, PurposeKind = p.PurposeKind
                }).ToArray()
            }));
            On<GetAIAnychatSessionJsonRequest>("GetAIAnychatSessionAsync", r => Authorized<GetAIAnychatSessionJsonResponse>(r, a =>
            {
                var purpose = a.Purposes.FirstOrDefault(p => p.Id == r.PurposeId);
                return purpose == null ? Fail<GetAIAnychatSessionJsonResponse>(404, "会话不存在") : new GetAIAnychatSessionJsonResponse { StatusCode = 200, Purpose = purpose };
            }));
            On<AuthorizationJsonRequest>("ListCatalogsAsync", r => Authorized<ListAIAnyimageCatalogJsonResponse>(r, a => new ListAIAnyimageCatalogJsonResponse { StatusCode = 200, Catalogs = new[] { a.Catalog } }));
            On<GetAIAnyimageMessageJsonRequest>("GetMessagesAsync", r => Authorized<GetAIAnyimageMessageJsonResponse>(r, a => new GetAIAnyimageMessageJsonResponse
            {
                StatusCode = 200,
                Messages = a.Images.OrderByDescending(m => m.created_time).Skip(r.Skip).Take(r.Limit).ToArray()
            }));
            On<DeleteAIAnyimageMessageJsonRequest>("DeleteMessageAsync", r => Authorized<JsonResponse>(r, a =>
                a.Images.RemoveAll(m => m.Id == r.MessageId) == 0 ? Fail<JsonResponse>(404, "图片不存在") : new JsonResponse(200, "图片已删除")));
            On<GetAIAnyimageOriginImageJsonRequest>("GetOriginImageAsync", r => Authorized<JsonResponse>(r, a =>
                a.Originals.TryGetValue(r.MessageId, out var png) ? Results.File(png, "image/png", r.MessageId + ".png") : Fail<JsonResponse>(404, "图片不存在")));
            On<StabilityAIStableDiffusionXLText2ImageQLJsonRequest>("StabilityAIStableDiffusionXLText2ImageAsync", r =>
                Generate<StabilityAIStableDiffusionXLText2ImageQLJsonResponse>(r, r.Prompt, null, 1f, (res, result) => res.Result = result));
            On<StabilityAIStableDiffusionXLImage2ImageQLJsonRequest>("StabilityAIStableDiffusionXLImage2ImageAsync", r =>
                Generate<StabilityAIStableDiffusionXLImage2ImageQLJsonResponse>(r, r.Prompt, r.Prompt?.InitImage, 1f - (r.Prompt?.ImageStrength ?? 0.35f), (res, result) => res.Result = result));
            On<StabilityAIStableDiffusionXLMasking2ImageQLJsonRequest>("StabilityAIStableDiffusionXLMasking2ImageAsync", r =>
                Generate<StabilityAIStableDiffusionXLMasking2ImageQLJsonResponse>(r, r.Prompt, r.Prompt?.InitImage, 0.5f, (res, result) => res.Result = result));
            On<AITextContentModerationJsonRequest>("DetectTextAsync", r => Authorized<AITextContentModerationJsonResponse>(r, a => Moderate(r)));
            On<AuthorizationJsonRequest>("GetProducts", r => Authorized<ListProductJsonResponse>(r, a => new ListProductJsonResponse { StatusCode = 200, Products = m_Data.Products.ToArray() }));
            On<CheckOrderJsonRequest>("CheckCoupon", r => Authorized<CheckOrderJsonResponse>(r, a => CheckCoupon(r)));
            On<ListAvailableOrderJsonRequest>("ListAvailableSimplifiedOrders", r => Authorized<ListAvailableSimplifiedOrderJsonResponse>(r, a => new ListAvailableSimplifiedOrderJsonResponse
            {
                StatusCode = 200,
                UserCode = a.UserCode,
                Orders = a.Orders.ToArray()
            }));
            On<AuthorizationJsonRequest>("GetExistQuotaLimitAnnotations", r => Authorized<QuotaLimitAnnotationJsonResponse>(r, a => new QuotaLimitAnnotationJsonResponse
            {
                StatusCode = 200,
                WorkspaceCode = a.WorkspaceCode,
                QuotaLimits = a.Quota.ToArray()
            }));
        }

        public IResult Handle(string call, string body)
        {
            if (!m_Calls.TryGetValue(call, out var handler))
                return Results.NotFound();
            var reply = handler(body);
            return reply is JsonResponse response
                ? Results.Content(JsonUtility.GetJsonString(response), "application/json", null, response.StatusCode)
                : (IResult)reply;
        }

        /// <summary>
        /// What the payment hand-off would record: an unpaid order for the account of that phone.
        /// Only tests call it; the app's own calls never create or pay an order.
        /// </summary>
        public SimplifiedOrderJsonObject PlaceOrder(string phone, string productCode)
        {
            var account = m_Accounts[phone];
            var product = m_Data.Products.First(p => p.ProductCode == productCode);
            var order = new SimplifiedOrderJsonObject
            {
                Id = Guid.NewGuid(), created_time = DateTime.Now, IsActive = true, UserCode = account.UserCode, GroupCode = account.WorkspaceCode,
                ProductCode = product.ProductCode, ProductName = product.Name, ProductNum = 1, TotalAmount = product.Price, ActualPayment = product.Price,
                PayState = PayState.Unpaid, OrderNo = RandomUtility.RandomStringFixLength(16, Charset.Digit)
            };
            lock (account) account.Orders.Add(order);
            return order;
        }

        /// <summary>What a completed payment would do. Only tests call it.</summary>
        public void MarkOrderPaid(SimplifiedOrderJsonObject order)
        {
            order.PayState = PayState.Paid;
            order.PayDate = DateTime.Now;
        }

        private void On<T>(string call, Func<T, object> handler) where T : JsonRequest
            => m_Calls[call] = body => body.TryGetObject<T>(out var request) && request != null ? handler(request) : Fail<JsonResponse>(400, "请求格式错误");

        private static T Fail<T>(int statusCode, string statusDescription) where T : JsonResponse, new()
            => new T { StatusCode = statusCode, StatusDescription = statusDescription };

        private object Authorized<T>(JsonRequest request, Func<Account, object> handler) where T : JsonResponse, new()
        {
            var userCode = IdentityTokenHelper.GetUserId(request.AccessToken);
            var account = m_Accounts.Values.FirstOrDefault(a => a.UserCode == userCode);
            if (account == null)
                return Fail<T>(401, "登录过期，请重新登录");
            lock (account) return handler(account);
        }

        #region 账户
        private T SendCode<T>(string phone, string purpose) where T : JsonResponse, new()
        {
            if (string.IsNullOrEmpty(phone))
                return Fail<T>(400, "请输入手机号");
            var key = phone + "|" + purpose;
            SMSVerificationCodeDataObject code;
            lock (m_Codes)
            {
                if (m_Codes.TryGetValue(key, out var old) && old.RenewableTime > DateTime.Now)
                    return Fail<T>(429, "请稍后再获取验证码");
                code = m_Codes[key] = old == null ? SMSVerificationCodeDataObject.Create(phone, purpose) : SMSVerificationCodeDataObject.Renew(old);
            }
            m_Console.WriteLine($"SMS to {phone} ({purpose}): {code.VerificationCode}");
            return new T { StatusCode = 200, StatusDescription = "验证码已发送" };
        }

        private bool TakeCode(string phone, string purpose, string verificationCode)
        {
            lock (m_Codes)
            {
                var key = phone + "|" + purpose;
                return m_Codes.TryGetValue(key, out var code) && code.ExpiryTime > DateTime.Now && code.VerificationCode == verificationCode && m_Codes.Remove(key);
            }
        }

        private object Register(RegisterJsonRequest request)
        {
            if (string.IsNullOrEmpty(request.PhoneNumber) || string.IsNullOrEmpty(request.Password))
                return Fail<RegisterJsonResponse>(400, "请输入手机号和密码");
            if (m_Accounts.ContainsKey(request.PhoneNumber))
                return Fail<RegisterJsonResponse>(409, "该手机号已注册");
            if (!TakeCode(request.PhoneNumber, SMSVerificationCodeDataObject.PURPOSE_REGISTER, request.SMSVerificationCode))
                return Fail<RegisterJsonResponse>(400, "验证码错误或已过期");
            var userCode = "U" + RandomUtility.RandomStringFixLength(12, Charset.Upper | Charset.Digit);
            var account = new Account
            {
                Phone = request.PhoneNumber, Password = request.Password, UserCode = userCode,
                NickName = "用户" + request.PhoneNumber[^4..], WorkspaceCode = "W" + userCode[1..],
                Catalog = new SimplifiedCatalogQLJsonObject { Id = Guid.NewGuid(), created_time = DateTime.Now, IsActive = true, Name = "我的图库", UserCode = userCode, PurposeKind = AIContentPurposeKind.Image },
                Quota = m_Data.NewUserQuota.Select(q => new QuotaLimitAnnotationJsonObject
                {
                    Id = Guid.NewGuid(), created_time = DateTime.Now, ProductCode = q.ProductCode, ProductName = q.ProductName, CountItem = q.CountItem, CountName = q.CountName,
                    TotalNum = q.TotalNum, TotalNumDisplay = q.TotalNum, StartDate = DateTime.Today, EndDate = DateTime.Today.AddDays(30), IsDisplay = true, GroupCode = "W" + userCode[1..]
                }).ToList()
            };
            if (!m_Accounts.TryAdd(request.PhoneNumber, account))
                return Fail<RegisterJsonResponse>(409, "该手机号已注册");
            return new RegisterJsonResponse
            {
                StatusCode = 200,
                StatusDescription = "注册成功，请登录",
                UserProfile = new UserProfileJsonObject { UserCode = userCode, NickName = account.NickName, AccountName = request.AccountName, PhoneNumber = request.PhoneNumber }
            };
        }

        private object Signin(PasswordTokenJsonRequest request)
        {
            if (!m_Accounts.TryGetValue(request.Email ?? "", out var account) || account.Password != request.Password)
                return Fail<PasswordTokenJsonResponse>(401, "手机号或密码错误");
            return new PasswordTokenJsonResponse
            {
                StatusCode = 200,
                AccessToken = IdentityTokenHelper.GetToken(account.UserCode),
                UserProfile = new UserProfileJsonObject { UserCode = account.UserCode, NickName = account.NickName, PhoneNumber = account.Phone },
                TeamProfiles = new[] { new TeamProfileJsonObject { WorkspaceCode = account.WorkspaceCode, WorkspaceName = account.NickName + "的空间", IsDefault = true, HolderKind = HolderKind.PrivateOwner } }
            };
        }

        private object ResetPassword(ResetPasswordJsonRequest request)
        {
            if (!m_Accounts.TryGetValue(request.PhoneNumber ?? "", out var account))
                return Fail<ResetPasswordJsonResponse>(404, "该手机号尚未注册");
            if (string.IsNullOrEmpty(request.Password))
                return Fail<ResetPasswordJsonResponse>(400, "请输入新密码");
            if (!TakeCode(request.PhoneNumber, SMSVerificationCodeDataObject.PURPOSE_FORGET_PASSWORD, request.Token))
                return Fail<ResetPasswordJsonResponse>(400, "验证码错误或已过期");
            account.Password = request.Password;
            return new ResetPasswordJsonResponse { StatusCode = 200, StatusDescription = "密码已重置", PhoneNumber = request.PhoneNumber };
        }
        #endregion

        #region 对话
        private object Complete(GetAIChatCompletionJsonRequest request) => Authorized<GetAIChatCompletionJsonResponse>(request, account =>
        {
            if (string.IsNullOrWhiteSpace(request.Prompt))
                return Fail<GetAIChatCompletionJsonResponse>(400, "请输入内容");
            var now = DateTime.Now;
            var purpose = account.Purposes.FirstOrDefault(p => p.Id == request.PurposeId);
            if (purpose == null && request.PurposeId != Guid.Empty)
                return Fail<GetAIChatCompletionJsonResponse>(404, "会话不存在");
            if (purpose == null)
            {
                purpose = new AIChatCompletionPurposeJsonObject
                {
                    Id = Guid.NewGuid(), created_time = now, IsActive = true, Name = now.ToString("yyyy-MM-dd HH:mm:ss"), UserCode = account.UserCode, PurposeKind = AIContentPurposeKind.Chat,
                    Session = new AIChatCompletionSessionJsonObject { Id = Guid.NewGuid(), created_time = now, PurposeKind = AIContentPurposeKind.Chat, Messages = new List<AIChatCompletionMessageJsonObject>() }
                };
                account.Purposes.Add(purpose);
            }
            var remembered = purpose.Session.Messages.TakeLast(Math.Max(0, request.MemoryNumber)).Select(m => m.Request.Prompt).ToList();
            var answer = $"（{request.Model}）收到：“{request.Prompt}”，共 {request.Prompt.Length} 字。"
                + (remembered.Count == 0 ? "这是本会话记住的第一句。" : $"我还记得前 {remembered.Count} 轮：{string.Join("；", remembered.Select(p => $"“{p}”"))}。");
            var messageId = Guid.NewGuid();
            var message = new AIChatCompletionMessageJsonObject
            {
                Id = messageId, created_time = now, IsActive = true, SessionId = purpose.Session.Id, Model = request.Model,
                Request = new AIChatCompletionPromptJsonObject { Id = Guid.NewGuid(), MessageId = messageId, created_time = now, Prompt = request.Prompt },
                Responses = new List<AIChatCompletionChoiceJsonObject>
                {
                    new()
                    {
                        Id = Guid.NewGuid(), created_time = DateTime.Now, RequestId = messageId, IsExceptional = false,
                        Choices = new List<AIChatCompletionChoiceContentJsonObject> { new() { Id = Guid.NewGuid(), created_time = DateTime.Now, Index = 0, Text = answer, FinishReason = "stop" } },
                        Usage = new AIChatCompletionChoiceUsageJsonObject { PromptTokens = request.Prompt.Length, CompletionTokens = answer.Length, TotalTokens = request.Prompt.Length + answer.Length }
                    }
                }
            };
            purpose.Session.Messages.Add(message);
            foreach (var quota in account.Quota.Where(q => q.CountItem.Contains("Token")).Take(1))
            {
                quota.UsedNum += request.Prompt.Length + answer.Length;
                quota.UsedNumDisplay = quota.UsedNum;
            }
            return new GetAIChatCompletionJsonResponse { StatusCode = 200, PurposeId = purpose.Id, Message = message };
        });
        #endregion

        #region 图片
        private object Generate<T>(AuthorizationJsonRequest request, StableDiffusionXLText2ImagePromptQLJsonObject prompt, byte[] initImage, float weight, Action<T, AIImageBaseResponseQLJsonObject> setResult)
            where T : JsonResponse, new() => Authorized<T>(request, account =>
        {
            var text = string.Join(" ", prompt?.Prompts?.Where(p => p.Weight >= 0).Select(p => p.Prompt) ?? Array.Empty<string>());
            if (string.IsNullOrWhiteSpace(text))
                return Fail<T>(400, "请输入提示词");
            var seed = prompt.Seed != 0 ? prompt.Seed : RandomUtility.GetRandom(1, int.MaxValue - 1);
            var (png, jpeg, width, height) = ImagePainter.Paint(text, seed, prompt.Width, prompt.Height, initImage, weight);
            var messageId = Guid.NewGuid();
            if (prompt is StableDiffusionXLImage2ImagePromptQLJsonObject image2image) image2image.InitImage = Array.Empty<byte>();
            if (prompt is StableDiffusionXLMasking2ImagePromptQLJsonObject masking) masking.InitImage = masking.MaskImage = Array.Empty<byte>();
            prompt.Seed = seed;
            prompt.Width = width;
            prompt.Height = height;
            prompt.MessageId = messageId;
            var result = new AIImageBaseResponseQLJsonObject
            {
                Id = Guid.NewGuid(), created_time = DateTime.Now, IsActive = true, CatalogId = account.Catalog.Id, MessageId = messageId,
                ImageLocation = messageId + ".png", ImageMime = "image/png", LocationKind = FileStoreLocationKind.RelativePath, Seed = seed,
                ThumbnailAsBase64Jpeg = "data:image/jpeg;base64," + Convert.ToBase64String(jpeg), TextDetectionResult = new()
            };
            account.Originals[messageId] = png;
            account.Images.Add(new AIImageMessageQLJsonObject
            {
                Id = messageId, created_time = DateTime.Now, IsActive = true, SessionId = account.Catalog.Id,
                Request = JsonUtility.GetJsonString(prompt), Response = result
            });
            var response = new T { StatusCode = 200 };
            setResult(response, result);
            return response;
        });
        #endregion

        #region 审核与订购
        private AITextContentModerationJsonResponse Moderate(AITextContentModerationJsonRequest request)
        {
            if (string.IsNullOrEmpty(request.Text))
                return Fail<AITextContentModerationJsonResponse>(400, "请输入要审核的文字");
            var found = m_Data.ForbiddenWords.Where(w => request.Text.Contains(w.Key)).GroupBy(w => w.Value).Select(g => new HttpTextDetectionResultJsonObject
            {
                Id = Guid.NewGuid(), created_time = DateTime.Now, Orientation = request.Orientation, Source = HttpTextDetectionResultJsonObject.DETECTION_SOURCE_CUSTOM,
                Status = AIContentTextDetectionStatus.Block, Category = g.Key, Confidence = 1f, Segments = g.Select(w => w.Key).ToList()
            }).ToList();
            if (found.Count == 0)
                found.Add(new HttpTextDetectionResultJsonObject { Id = Guid.NewGuid(), created_time = DateTime.Now, Orientation = request.Orientation, Source = HttpTextDetectionResultJsonObject.DETECTION_SOURCE_CUSTOM, Status = AIContentTextDetectionStatus.Pass, Segments = new() });
            return new AITextContentModerationJsonResponse { StatusCode = 200, Results = found };
        }

        private CheckOrderJsonResponse CheckCoupon(CheckOrderJsonRequest request)
        {
            var code = request.AgencyCouponUsingCode ?? request.CouponCode?.FirstOrDefault();
            if (!m_Data.Products.Any(p => p.ProductCode == request.ProductOrSkuCode))
                return Fail<CheckOrderJsonResponse>(404, "商品不存在");
            if (string.IsNullOrEmpty(code) || !m_Data.CouponPercentOff.TryGetValue(code, out var percent))
                return Fail<CheckOrderJsonResponse>(400, "优惠码无效");
            var total = request.TotalAmount * Math.Max(1, request.ProductNum);
            var discount = Math.Round(total * percent / 100M, 2);
            return new CheckOrderJsonResponse { StatusCode = 200, IsSuccess = true, TotalAmount = total, DiscountAmount = discount, ActualPayment = total - discount };
        }
        #endregion
    }
}
