/*
 * Keeps the settings for a form that generates images with SDXL: quality, the native flag,
 * sampler, guidance level, seed, positive and negative prompt, and at most one preset style. All
 * of these are fields shared by the UI handlers, and each handler changes only its own part.
 * OnInitialized picks the starting negative prompt from the createComponentsIndex parameter. On
 * submit, the fields are read once to build a weighted prompt list. Three requests (text, image
 * and mask) are then filled from the same values and handed in turn to the parent through its
 * EventCallback parameters, with the cost label kept in step with quality and the native flag.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Radzen;
using Radzen.Blazor;
using System.Threading.Tasks;
using Belvoro.store;
using Com.Lanmevan.MobileQL.Entities.DataModels.AIAnyimages;
using Com.Lanmevan.MobileQL.Entities.Protocols.AIAnyimages;
using Com.Lanmevan.Foundation.BaseTypes.Enums;

namespace Belvoro.Components.Pages.Components
{
    public partial class GenerateImagesSDXL : StoreRoot
    {
        #region SDXL生图配置
        /// <summary>
        /// Only the exact value "标准" counts as standard: it gives 30 steps, the "standard" quality
        /// string and the lower cost. Any other value gives 50 steps, "hd" and the higher cost row
        /// in UpdateCost.
        /// </summary>
        private string m_Quality = "标准";
        private string m_ImageStyle = "生动";

        private string qualityButton = "生动";

        /// <summary>
        /// The starting label matches what UpdateCost gives for the starting state (not native,
        /// quality "标准"), so it is correct before the user changes anything.
        /// </summary>
        string m_CurrentTokenExchange = "-160左右 燃贴字豆 / 每图片";
        /// <summary>
        /// This starting pair is the same as case 2 of the guidance switch, and CfgScale starts at
        /// 7 to match. The three fields must be changed together, or the label and the value sent
        /// will disagree.
        /// </summary>
        string m_ClassifierFreeGuidanceDisplayName = "平衡";
        int m_ClassifierFreeGuidanceScaleReference = 2;

        /// <summary>
        /// Goes into every request as Sampler unchanged. ClearSampler sets it to null, so a request
        /// can carry no sampler at all.
        /// </summary>
        string m_Sampler = "K_EULER_ANCESTRAL";
        #endregion
        #region 文生图片
        // 提示词
        public string m_PromptText;
        // 反向提示词
        private string m_NegativePromptText;
        /// <summary>
        /// Starts at 0 and is sent as Seed in all three requests until OnNewSeedClick gives it a
        /// value. The same seed is shared by the three requests of one submit.
        /// </summary>
        private int m_Seed;
        #endregion
        /// <summary>
        /// Picks which cost row UpdateCost and IsNativeChange show, and is copied into each
        /// request's IsNative.
        /// </summary>
        private bool IsNative = false;
        /// <summary>
        /// True only while OnSubmitCreateImageClick is between its render calls, so the markup can
        /// show a busy state during the three callbacks.
        /// </summary>
        private bool IsCreating;

        public int TabIndex;

        /// <summary>
        /// The value sent as CfgScale. It changes only through the guidance switch, which sets it
        /// to 1, 3, 7, 15 or 30.
        /// </summary>
        private int CfgScale = 7;



        /// <summary>
        /// Stores the new flag, then sets the label from the same 2x2 table as UpdateCost. For
        /// example, native with "标准" gives the -80 label, and non-native with any other quality
        /// gives the -180 label.
        /// </summary>
        private void IsNativeChange(bool value)
        {
            IsNative = value;
            if (!IsNative)
            {
                m_CurrentTokenExchange = m_Quality == "标准" ? "-160左右 燃贴字豆 / 每图片" : "-180左右 燃贴字豆 / 每图片";
            }
            else
            {
                m_CurrentTokenExchange = m_Quality == "标准" ? "-80左右 燃贴字豆 / 每图片" : "-100左右 燃贴字豆 / 每图片";
            }
        }

        [Parameter]
        public RenderFragment ChildContent { get; set; }

        /// <summary>
        /// Read only in OnInitialized, so a value the parent changes later does not reset the
        /// negative prompt.
        /// </summary>
        [Parameter]
        public int createComponentsIndex { get; set; }

        protected override void OnInitialized()
        {
            // Case 0 starts with an empty negative prompt, so a submit sends only the positive
            // prompt. Case 1 and every other value start with the same long list of unwanted
            // traits.
            switch (createComponentsIndex)
            {
                case 0:
                    m_NegativePromptText = "";
                    break;
                case 1:
                    m_NegativePromptText = "worst quality, normal quality, low quality, low res, blurry, text, watermark, logo, banner, extra digits, cropped, jpeg artifacts, signature, username, error, sketch, duplicate, ugly, monochrome, horror, geometry, mutation, disgusting";
                    break;
                default:
                    m_NegativePromptText = "worst quality, normal quality, low quality, low res, blurry, text, watermark, logo, banner, extra digits, cropped, jpeg artifacts, signature, username, error, sketch, duplicate, ugly, monochrome, horror, geometry, mutation, disgusting";
                    break;
            }

        }
        #region 高级设置
        private void OnNewSeedClick(MouseEventArgs args)
        {
            // Random.Next excludes its upper bound, so the new seed runs from 1 to int.MaxValue -
            // 1 and is never 0, the untouched default.
            m_Seed = Random.Shared.Next(1, int.MaxValue);
        }

        private void OnSamplerChange(string sampler)
        {
            // Takes the value from the UI as it is, with no check against a list of known
            // samplers.
            m_Sampler = sampler;
        }
        #endregion

        #region 预设风格
        /// <summary>
        /// These seventeen flags form a one-of selection. Each On…Selected handler below calls
        /// ClearPresetStyle before setting its own flag, so at most one is true at any time.
        /// </summary>
        bool m_3dModelSelected = false;
        bool m_AnalogFilmSelected = false;
        bool m_AnimeSelected = false;
        bool m_CinematicSelected = false;
        bool m_ComicBookSelected = false;
        bool m_DigitalArtSelected = false;
        bool m_EnhanceSelected = false;
        bool m_FantasyArtSelected = false;
        bool m_IsometricSelected = false;
        bool m_LineArtSelected = false;
        bool m_LowPolySelected = false;
        bool m_ModelingCompoundSelected = false;
        bool m_NeonPunkSelected = false;
        bool m_OrigamiSelected = false;
        bool m_PhotographicSelected = false;
        bool m_PixelArtSelected = false;
        bool m_TileTextureSelected = false;
        private void On3dModelSelected()
        {
            // Clearing first is what keeps the selection exclusive. Without it, an earlier choice
            // would stay true and could win in GetImageStyle, since that method checks the flags
            // in a fixed order.
            ClearPresetStyle();
            m_3dModelSelected = true;
        }
        private void OnAnalogFilmSelected()
        {
            ClearPresetStyle();
            m_AnalogFilmSelected = true;
        }
        private void OnAnimeSelected()
        {
            ClearPresetStyle();
            m_AnimeSelected = true;
        }
        private void OnCinematicSelected()
        {
            ClearPresetStyle();
            m_CinematicSelected = true;
        }
        private void OnComicBookSelected()
        {
            ClearPresetStyle();
            m_ComicBookSelected = true;
        }
        private void OnDigitalArtSelected()
        {
            ClearPresetStyle();
            m_DigitalArtSelected = true;
        }
        private void OnEnhanceSelected()
        {
            ClearPresetStyle();
            m_EnhanceSelected = true;
        }
        private void OnFantasyArtSelected()
        {
            ClearPresetStyle();
            m_FantasyArtSelected = true;
        }
        private void OnIsometricSelected()
        {
            ClearPresetStyle();
            m_IsometricSelected = true;
        }
        private void OnLineArtSelected()
        {
            ClearPresetStyle();
            m_LineArtSelected = true;
        }
        private void OnLowPolySelected()
        {
            ClearPresetStyle();
            m_LowPolySelected = true;
        }
        private void OnModelingCompoundSelected()
        {
            ClearPresetStyle();
            m_ModelingCompoundSelected = true;
        }
        private void OnNeonPunkSelected()
        {
            ClearPresetStyle();
            m_NeonPunkSelected = true;
        }
        private void OnOrigamiSelected()
        {
            ClearPresetStyle();
            m_OrigamiSelected = true;
        }
        private void OnPhotographicSelected()
        {
            ClearPresetStyle();
            m_PhotographicSelected = true;
        }
        private void OnPixelArtSelected()
        {
            ClearPresetStyle();
            m_PixelArtSelected = true;
        }
        private void OnTileTextureSelected()
        {
            ClearPresetStyle();
            m_TileTextureSelected = true;
        }
        /// <summary>
        /// Sets all seventeen flags to false. After this, GetImageStyle returns null until another
        /// style handler runs.
        /// </summary>
        private void ClearPresetStyle()
        {
            m_3dModelSelected = false;
            m_AnalogFilmSelected = false;
            m_AnimeSelected = false;
            m_CinematicSelected = false;
            m_ComicBookSelected = false;
            m_DigitalArtSelected = false;
            m_EnhanceSelected = false;
            m_FantasyArtSelected = false;
            m_IsometricSelected = false;
            m_LineArtSelected = false;
            m_LowPolySelected = false;
            m_ModelingCompoundSelected = false;
            m_NeonPunkSelected = false;
            m_OrigamiSelected = false;
            m_PhotographicSelected = false;
            m_PixelArtSelected = false;
            m_TileTextureSelected = false;
        }
        /// <summary>
        /// Checks the flags in the order they are declared and returns the preset string of the
        /// first one that is true. For example, with only m_NeonPunkSelected set it returns
        /// "NEON-PUNK". Submit calls this method once for each of its three requests.
        /// </summary>
        private string GetImageStyle()
        {
            if (m_3dModelSelected)
            {
                return "3D-MODEL";
            }
            else if (m_AnalogFilmSelected)
            {
                return "ANALOG-FILM";
            }
            else if (m_AnimeSelected)
            {
                return "ANIME";
            }
            else if (m_CinematicSelected)
            {
                return "CINEMATIC";
            }
            else if (m_ComicBookSelected)
            {
                return "COMIC-BOOK";
            }
            else if (m_DigitalArtSelected)
            {
                return "DIGITAL-ART";
            }
            else if (m_EnhanceSelected)
            {
                return "ENHANCE";
            }
            else if (m_FantasyArtSelected)
            {
                return "FANTASY-ART";
            }
            else if (m_IsometricSelected)
            {
                return "ISOMETRIC";
            }
            else if (m_LineArtSelected)
            {
                return "LINE-ART";
            }
            else if (m_LowPolySelected)
            {
                return "LOW-POLY";
            }
            else if (m_ModelingCompoundSelected)
            {
                return "MODELING-COMPOUND";
            }
            else if (m_NeonPunkSelected)
            {
                return "NEON-PUNK";
            }
            else if (m_OrigamiSelected)
            {
                return "ORIGAMI";
            }
            else if (m_PhotographicSelected)
            {
                return "PHOTOGRAPHIC";
            }
            else if (m_PixelArtSelected)
            {
                return "PIXEL-ART";
            }
            else if (m_TileTextureSelected)
            {
                return "TILE-TEXTURE";
            }
            // No preset is chosen, so Style is sent as null in every request.
            return null;
        }
        #endregion

        /// <summary>
        /// Recomputes the label from two inputs. Not native: 160 for "标准", otherwise 180. Native:
        /// 80 for "标准", otherwise 100. For example, native with any quality other than "标准" shows
        /// the -100 label.
        /// </summary>
        private void UpdateCost()
        {
            if (!IsNative)
            {
                m_CurrentTokenExchange = m_Quality == "标准" ? "-160左右 燃贴字豆 / 每图片" : "-180左右 燃贴字豆 / 每图片";
            }
            else
            {
                m_CurrentTokenExchange = m_Quality == "标准" ? "-80左右 燃贴字豆 / 每图片" : "-100左右 燃贴字豆 / 每图片";
            }
        }

        /// <summary>
        /// After this, m_Sampler stays null until OnSamplerChange sets it again, and submit sends
        /// Sampler as null.
        /// </summary>
        private void ClearSampler()
        {
            m_Sampler = null;
        }

        private void OnClassifierFreeGuidanceScaleReferenceChange(int reference)
        {
            // Maps the stored level to a label and a scale: 0→1, 1→3, 2→7, 3→15, 4→30. A level
            // outside 0–4 matches no case, so the label and CfgScale keep their previous values.
            switch (m_ClassifierFreeGuidanceScaleReference)
            {
                case 0:
                    m_ClassifierFreeGuidanceDisplayName = "忽略";
                    CfgScale = 1;
                    break;
                case 1:
                    m_ClassifierFreeGuidanceDisplayName = "创意";
                    CfgScale = 3;
                    break;
                case 2:
                    m_ClassifierFreeGuidanceDisplayName = "平衡";
                    CfgScale = 7;
                    break;
                case 3:
                    m_ClassifierFreeGuidanceDisplayName = "遵从";
                    CfgScale = 15;
                    break;
                case 4:
                    m_ClassifierFreeGuidanceDisplayName = "严格";
                    CfgScale = 30;
                    break;
            }
        }

        //------------------------------------AI生图文生操作------------------------

        private void ClearMessage()
        {
        }

        /// <summary>
        /// Invoked first by submit. EventCallback is a struct, so when the parent binds nothing,
        /// InvokeAsync finishes at once and submit goes straight on to the next request.
        /// </summary>
        [Parameter]
        public EventCallback<StabilityAIStableDiffusionXLText2ImageQLJsonRequest> CreateTextImage { get; set; }

        [Parameter]
        public EventCallback<StabilityAIStableDiffusionXLImage2ImageQLJsonRequest> ImageCreateImage { get; set; }

        [Parameter]
        public EventCallback<StabilityAIStableDiffusionXLMasking2ImageQLJsonRequest> MaskCreateImage { get; set; }

        /// <summary>
        /// Used only in the catch block, where a null-conditional call is used, so a missing
        /// service just means no failure message is shown.
        /// </summary>
        [Inject]
        private NotificationService NotificationService { get; set; }

        /// <summary>
        /// Bound to the generate button. Its steps are: check the prompt, show the busy state, run
        /// the three callbacks in order, then clear the busy state.
        /// </summary>
        private async Task OnSubmitCreateImageClick(MouseEventArgs args)
        {
            // The body runs on the renderer's dispatcher, so the parent's callbacks and the
            // re-renders they cause stay on it.
            {
                // 清楚提示弹窗的提示词
                ClearMessage();
                // A missing or empty prompt returns before IsCreating is set. No request is sent,
                // no message is shown and the UI does not change.
                if (string.IsNullOrEmpty(m_PromptText))
                {
                    return;
                }
                IsCreating = true;
                // Renders before the first callback, so the busy state shows even if the parent
                // takes a long time to finish.
                await InvokeAsync(StateHasChanged);
                try
                {
                    // The text, image and mask callbacks fire in that order, each awaited and
                    // built from the same settings. If one throws, the later ones are skipped, the
                    // failure is notified, and finally still clears IsCreating.
                    // Each request gets its own array from prompts.ToArray(), but the
                    // WeightedPromptQLJsonObject items inside are shared.
                    var prompts = new List<WeightedPromptQLJsonObject>
                    {
                        new WeightedPromptQLJsonObject()
                        {
                            // The user's prompt always comes first with weight 1, so every request
                            // has at least one positive entry.
                            Prompt = m_PromptText,
                            Weight = 1f
                        }
                    };
                    // The negative prompt is added with weight -1 only when it is not empty. With
                    // createComponentsIndex 0 and no text typed, each request carries a one-item
                    // prompt array.
                    if (!string.IsNullOrEmpty(m_NegativePromptText))
                    {
                        prompts.Add(new WeightedPromptQLJsonObject()
                        {
                            Prompt = m_NegativePromptText!,
                            Weight = -1f
                        });
                    }

                    // 文生图
                    await CreateTextImage.InvokeAsync(new StabilityAIStableDiffusionXLText2ImageQLJsonRequest()
                    {
                        NickName = StoreUser.nickName ?? StoreUser.userName,
                        CatalogId = StoreZalvetro.catalogId,
                        Prompt = new StableDiffusionXLText2ImagePromptQLJsonObject()
                        {
                            CfgScale = CfgScale,
                            ClipGuidancePreset = "NONE",
                            Sampler = m_Sampler,
                            Steps = m_Quality == "标准" ? 30 : 50,
                            Quality = m_Quality == "标准" ? "standard" : "hd",
                            Style = GetImageStyle(),
                            Prompts = prompts.ToArray(),
                            IsNative = IsNative,
                            AlgorithmModelName = "SDXL 1.0",
                            ManufacturerName = "StabilityAI",
                            TunedModelUniqueName = "stable-diffusion-xl-1024-v1-0",
                            RequestKind = AIImageRequestKind.None,
                            N = 1,
                            Seed = m_Seed,
                            IsActive = true,
                        },
                        AccessIP = "::1",
                        AdditionalContentDetection = new string[] { },
                        WorkspaceCode = StoreUser.workspaceCode,
                        UserCode = StoreUser.userCode,
                        AccessToken = StoreUser.accessToken
                    });

                    // 以图生图
                    await ImageCreateImage.InvokeAsync(new StabilityAIStableDiffusionXLImage2ImageQLJsonRequest()
                    {
                        NickName = StoreUser.nickName ?? StoreUser.userName,
                        CatalogId = StoreZalvetro.catalogId,
                        Prompt = new StableDiffusionXLImage2ImagePromptQLJsonObject()
                        {
                            InitImageMode = "IMAGE_STRENGTH",
                            StepScheduleStart = 0.65,
                            StepScheduleEnd = null,
                            CfgScale = CfgScale,
                            ClipGuidancePreset = "NONE",
                            Sampler = m_Sampler,
                            Steps = m_Quality == "标准" ? 30 : 50,
                            Quality = m_Quality == "标准" ? "standard" : "hd",
                            Style = GetImageStyle(),
                            Prompts = prompts.ToArray(),
                            IsNative = IsNative,
                            AlgorithmModelName = "SDXL 1.0",
                            ManufacturerName = "StabilityAI",
                            TunedModelUniqueName = "stable-diffusion-xl-1024-v1-0",
                            RequestKind = AIImageRequestKind.None,
                            N = 1,
                            Seed = m_Seed,
                            IsActive = true,
                        },
                        AccessIP = "::1",
                        AdditionalContentDetection = new string[] { },
                        WorkspaceCode = StoreUser.workspaceCode,
                        UserCode = StoreUser.userCode,
                        AccessToken = StoreUser.accessToken
                    });

                    // 蒙版生图
                    await MaskCreateImage.InvokeAsync(new StabilityAIStableDiffusionXLMasking2ImageQLJsonRequest()
                    {
                        NickName = StoreUser.nickName ?? StoreUser.userName,
                        CatalogId = StoreZalvetro.catalogId,
                        Prompt = new StableDiffusionXLMasking2ImagePromptQLJsonObject()
                        {
                            MaskSource = "INIT_IMAGE_ALPHA",
                            CfgScale = CfgScale,
                            ClipGuidancePreset = "NONE",
                            Sampler = m_Sampler,
                            Steps = m_Quality == "标准" ? 30 : 50,
                            Quality = m_Quality == "标准" ? "standard" : "hd",
                            Style = GetImageStyle(),
                            Prompts = prompts.ToArray(),
                            IsNative = IsNative,
                            AlgorithmModelName = "SDXL 1.0",
                            ManufacturerName = "StabilityAI",
                            TunedModelUniqueName = "stable-diffusion-xl-1024-v1-0",
                            RequestKind = AIImageRequestKind.None,
                            N = 1,
                            Seed = m_Seed,
                            IsActive = true,
                        },
                        AccessIP = "::1",
                        AdditionalContentDetection = new string[] { },
                        WorkspaceCode = StoreUser.workspaceCode,
                        UserCode = StoreUser.userCode,
                        AccessToken = StoreUser.accessToken
                    });
                }
                catch (Exception ex)
                {
                    // A failure is shown for 4000 ms at Info severity, with the exception's
                    // message as the detail. The exception is not rethrown, so the caller of this
                    // handler never sees it.
                    NotificationService?.Notify(new NotificationMessage { Severity = NotificationSeverity.Info, Summary = "生成失败", Detail = ex.Message, Duration = 4000 });
                }
                finally
                {
                    // Runs after success and after a failure alike, so the button re-enables
                    // after any attempt that got past the prompt check.
                    IsCreating = false;
                    // Renders again so the cleared busy state shows. This runs whether the
                    // callbacks succeeded or the catch block handled a failure.
                    await InvokeAsync(StateHasChanged);
                }
            }
        }
    }
}
