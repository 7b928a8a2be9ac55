/*
 * Renders the root page: a centered row holding one column (all 12 grid units, 10 on large
 * screens) that contains a closable alert, capped at 500px high and scrolling, which lists every
 * usage notice as an indented body-text paragraph. The tree is built by hand with nested
 * RenderFragment lambdas, and each opened component is closed only after its parameters and child
 * content are added.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.JSInterop;
using Microsoft.Maui.Media;
using Radzen;
using Radzen.Blazor;
using Plugin.Maui.Audio;

namespace Belvoro.Components.Pages
{
    [Route("/")]
    public class Home : store.StoreRoot
    {
        /// <summary>
        /// Chinese usage terms and disclaimers, shown in array order; each entry becomes one
        /// paragraph.
        /// </summary>
        private static readonly string[] Notices =
        {
            "「燃贴·AI 百答」为您提供服务，基于 阿里 正式商用合作授权的最先进的 通义千问模型和华为内容过滤服务构建，和多路模型节点部署。",
            "您应该理解「燃贴·AI 百答」以语言模型为基础，所生成内容并不一定是事实。在所有涉及「事实」场景的内容，您应该通过检索相应的新闻或论文，进行事实审查，以保证内容的正确性。",
            "请确保您所输入的信息、以及所使用的服务符合您及我们所在地的法律及法规的要求。",
            "您应该避免产生冒犯性内容。我们使用华为内容审核技术，帮助您规避冒犯性内容，并有权依据法律、法规及监管的要求，对冒犯性内容进行屏蔽或拒绝提供服务，从而帮助您保护您的业务持续。",
            "您应该避免输入任何您或他人的涉及机密的信息。您向「燃贴·AI 百答」所输入的任何信息，意味着您明确的“知晓”并“担保”此信息不涉及任何机密，以及我们不因“知晓”此信息而承担任何可能存在的法律责任。",
            "除非取得您的同意，否则「燃贴·AI 百答」不会将您的输入信息、「燃贴·AI 百答」基于您的输入信息所产生的输出信息、以及将「燃贴·AI 百答」所产生或经过您编辑的信息，发布到公共领域。",
            "您的输入信息、「燃贴·AI 百答」基于您的输入信息所产生的输出信息、以及将「燃贴·AI 百答」所产生或经过您编辑的信息，被您发布到公共领域，所可能产生的任何法律后果，将由您承担可能存在的全部法律责任。",
            "当您开始使用「燃贴·AI 百答」，意味着您对以上条款和说明已经明确的“确认”并“同意”。",
        };

        [Inject] private IAudioManager audioManager { get; set; }
        [Inject] private IJSRuntime JS { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<RadzenRow>(0);
            builder.AddComponentParameter(1, "class", "w-100 ");
            builder.AddComponentParameter(2, "style", "padding:0 1rem");
            builder.AddComponentParameter(3, "JustifyContent", JustifyContent.Center);
            // The cast gives the lambda a delegate type, which a plain object parameter cannot
            // infer.
            builder.AddComponentParameter(4, "ChildContent", (RenderFragment)(rowBuilder =>
            {
                rowBuilder.OpenComponent<RadzenColumn>(5);
                // The casts match nullable int parameters; a bare int could fail the parameter
                // type check.
                rowBuilder.AddComponentParameter(6, "Size", (int?)12);
                rowBuilder.AddComponentParameter(7, "SizeLG", (int?)10);
                rowBuilder.AddComponentParameter(8, "ChildContent", (RenderFragment)(columnBuilder =>
                {
                    columnBuilder.OpenComponent<RadzenAlert>(9);
                    columnBuilder.AddComponentParameter(10, "Variant", Variant.Flat);
                    columnBuilder.AddComponentParameter(11, "AlertStyle", AlertStyle.Secondary);
                    columnBuilder.AddComponentParameter(12, "Size", AlertSize.ExtraSmall);
                    columnBuilder.AddComponentParameter(13, "Shade", Shade.Darker);
                    columnBuilder.AddComponentParameter(14, "AllowClose", true);
                    columnBuilder.AddComponentParameter(15, "class", "w-100 overflow-auto rz-mx-auto rz-px-4 rz-py-6 mb-4");
                    columnBuilder.AddComponentParameter(16, "Style", "max-height: 500px;");
                    columnBuilder.AddComponentParameter(17, "ChildContent", (RenderFragment)(alertBuilder =>
                    {
                        // Reusing the same sequence numbers on every pass is expected, because
                        // they mark code positions rather than items, so diffing still matches
                        // paragraphs by position.
                        for (var i = 0; i < Notices.Length; i++)
                        {
                            // The separator goes only between paragraphs, so 8 notices yield 7
                            // separators.
                            if (i > 0)
                            {
                                alertBuilder.AddMarkupContent(18, "\r\n            ");
                            }

                            // Copying into a local makes each fragment capture this pass's text;
                            // capturing the shared loop variable would leave i equal to
                            // Notices.Length when the fragment later runs, indexing past the end.
                            var notice = Notices[i];
                            alertBuilder.OpenComponent<RadzenText>(19);
                            alertBuilder.AddComponentParameter(20, "TextStyle", TextStyle.Body1);
                            alertBuilder.AddComponentParameter(21, "class", "text-indent-2");
                            alertBuilder.AddComponentParameter(22, "ChildContent", (RenderFragment)(textBuilder =>
                            {
                                // Markup content is inserted as raw HTML rather than escaped text.
                                textBuilder.AddMarkupContent(23, notice);
                            }));
                            alertBuilder.CloseComponent();
                        }
                    }));
                    columnBuilder.CloseComponent();
                }));
                rowBuilder.CloseComponent();
            }));
            builder.CloseComponent();
        }

        protected override async Task OnInitializedAsync()
        {
        }
    }
}
