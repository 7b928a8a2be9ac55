/*
 * Renders a routed privacy-policy page as a fixed tree of Radzen components and raw HTML
 * paragraphs, with one button that runs a JavaScript function through interop. BuildRenderTree
 * first emits a horizontal header stack holding a back button with an arrow image and a title. It
 * then emits a card whose vertical stack holds the policy text, one markup frame per paragraph.
 * Each of the five Radzen components is built by a helper in TypeInference, which opens the
 * component, sets its parameters and closes it, and child content is passed down as nested render
 * fragments. The button's Click callback calls gologin, which needs the injected IJSRuntime to be
 * set before any click.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;

namespace Belvoro.Components.Pages
{
    /// <summary>
    /// The layout attribute renders this page inside the NavigationBar layout component. The route
    /// attribute lets the router match "/PrivacyPolicy", and Blazor's matching ignores case, so
    /// "/privacypolicy" reaches the same page.
    /// </summary>
    [global::Microsoft.AspNetCore.Components.LayoutAttribute(typeof(global::Belvoro.Components.Layout.NavigationBar))]
    [global::Microsoft.AspNetCore.Components.RouteAttribute("/PrivacyPolicy")]
    public class PrivacyPolicy : global::Microsoft.AspNetCore.Components.ComponentBase
    {
        #pragma warning disable 1998
        /// <summary>
        /// Builds the whole page on every render from constants, so repeated renders produce
        /// identical frames and the diff against the previous render finds nothing to change. The
        /// integer arguments throughout are sequence numbers: they rise from 0 to 117 in source
        /// order, and the diff uses them to match frames between renders. Any frame added in an
        /// edit needs its own number that is unique within this method.
        /// </summary>
        protected override void BuildRenderTree(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // Root header row: the helper receives the builder, its own sequence number 0, and
            // then pairs of sequence number and value for class, orientation, justification,
            // alignment and child content. The lambda is not run here. It runs when the stack
            // renders its ChildContent, with __builder2 being that fragment's builder.
            global::__Blazor.Belvoro.Components.Pages.PrivacyPolicy.TypeInference.CreateRadzenStack_0(__builder, 0, 1, "w-100 ", 2, global::Radzen.Orientation.Horizontal, 3, global::Radzen.JustifyContent.Start, 4, global::Radzen.AlignItems.Center, 5, (__builder2) => {
                // The callback wraps gologin as a parameterless handler typed for MouseEventArgs,
                // which also fixes the helper's generic T0 to MouseEventArgs. Passing this as the
                // receiver makes this component handle the event, so Blazor re-renders it after
                // the handler returns. The remaining pairs set a text-style, small, 50 by 50 pixel
                // button whose child content is the image below.
                global::__Blazor.Belvoro.Components.Pages.PrivacyPolicy.TypeInference.CreateRadzenButton_1(__builder2, 6, 7, global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, 
#nullable restore
#line 8 "D:\visual studio 2022\project\Belvoro\Components\Pages\PrivacyPolicy.razor"
                                                                                                                                                 gologin

#line default
#line hidden
#nullable disable
                ), 8, global::Radzen.Variant.Text, 9, global::Radzen.ButtonSize.Small, 10, "width: 50px; height: 50px ", 11, (__builder3) => {
                    // The arrow image is stretched to 100 percent of the button's width and
                    // height, so it always fills the 50 pixel square.
                    global::__Blazor.Belvoro.Components.Pages.PrivacyPolicy.TypeInference.CreateRadzenImage_2(__builder3, 12, 13, "img/arrow_left.png", 14, "width:100%;height:100%", 15, "");
                }
                );
                // Whitespace markup between the button and the title keeps the rendered spacing
                // the same as the page source, since inline content is laid out with the
                // surrounding whitespace.
                __builder2.AddMarkupContent(16, "\r\n    ");
                // The title's font size follows the viewport width within fixed bounds. At 1920
                // pixels wide, 1vw is 19.2px and is used as is. At 1000 pixels, 10px is raised to
                // 16px, and above 2500 pixels it is capped at 25px.
                __builder2.AddMarkupContent(17, "<div style=\"font-size: clamp(16px, 1vw, 25px) \">隐私政策</div>");
            }
            );
            // Line break between the header row and the card, at the root builder level.
            __builder.AddMarkupContent(18, "\r\n");
            // The card spans the full width with a small margin and a background colour class. Its
            // only child is the vertical stack that holds every paragraph.
            global::__Blazor.Belvoro.Components.Pages.PrivacyPolicy.TypeInference.CreateRadzenCard_3(__builder, 19, 20, "w-100 m-1 background-color-catskill-white-100", 21, (__builder2) => {
                // Paragraphs are stacked vertically with a gap of 1vh, so on a viewport 900 pixels
                // tall they sit 9 pixels apart in addition to their own margins.
                global::__Blazor.Belvoro.Components.Pages.PrivacyPolicy.TypeInference.CreateRadzenStack_4(__builder2, 22, 23, "w-100 ", 24, global::Radzen.Orientation.Vertical, 25, "1vh", 26, (__builder3) => {
                    // Each paragraph goes in as one raw markup frame followed by indentation
                    // whitespace. The renderer inserts the string as HTML without escaping, so any
                    // edited text must stay valid HTML and must not contain stray < or &
                    // characters.
                    __builder3.AddMarkupContent(27, "<p>\r\n            燃贴AI隐私政策\r\n        </p>\r\n        ");
                    __builder3.AddMarkupContent(28, "<p> 我们的隐私政策已于2024年5月30日更新。</p>\r\n        ");
                    __builder3.AddMarkupContent(29, "<p>本隐私政策是燃贴AI开发者示例科技有限公司（简称“我们”、“本产品”、“开发者”）为处理你的个人信息而制定，希望您在使用本产品及相关服务前仔细阅读并理解本隐私政策，以便做出恰当的选择。</p>\r\n        ");
                    __builder3.AddMarkupContent(30, "<p>请花一些时间熟悉我们的隐私政策，如果您有任何问题，请联系我们。</p>\r\n\r\n        ");
                    __builder3.AddMarkupContent(31, "<p>\r\n            一、我们收集哪些信息以及如何使用信息\r\n        </p>\r\n        ");
                    __builder3.AddMarkupContent(32, "<p> 1、您须授权我们收集和使用您个人信息的情形</p>\r\n        ");
                    __builder3.AddMarkupContent(33, "<p>收集个人信息的目的在于向您提供产品和/或服务，并且保证我们遵守适用的相关法律、法规及其他规范性文件。您有权自行选择是否提供该信息，但多数情况下，如果您不提供，我们可能无法向您提供相应的服务，也无法回应您遇到的问题。这些功能包括：</p>\r\n\r\n        ");
                    __builder3.AddMarkupContent(34, "<p>1.1 燃贴AI账号注册与管理</p>\r\n        ");
                    __builder3.AddMarkupContent(35, "<p>注册、登录：您可以通过手机号等创建账号，并完善相关的网络识别信息（头像、昵称、密码等），收集这些信息是为了帮助您完成注册；</p>\r\n\r\n        ");
                    __builder3.AddMarkupContent(36, "<p>1.2 运营与产品运行</p>\r\n        ");
                    __builder3.AddMarkupContent(37, "<p>\r\n            根据法律规定，开发者仅收集实现功能所必要的信息。\r\n        </p>\r\n        ");
                    __builder3.AddMarkupContent(38, "<p>\r\n            收集你的用户昵称、头像，用于称呼你，并将你与你的账号相关联\r\n        </p>\r\n        ");
                    __builder3.AddMarkupContent(39, "<p>\r\n            收集你的手机号码，用于创建账号，并完善相关的网络识别信息\r\n        </p>\r\n        ");
                    __builder3.AddMarkupContent(40, "<p>\r\n            收集你的剪切板，用于访问和收集用户剪贴板内容。这可能是为了提供特定功能或增强用户体验。\r\n        </p>\r\n        ");
                    __builder3.AddMarkupContent(41, "<p>\r\n            收集你的相机，用于使用相机数据的目的，即通过 AI 技术生成图片。说明生成的图片可能用于什么用途，例如美化照片等\r\n        </p>\r\n        ");
                    __builder3.AddMarkupContent(42, "<p>\r\n            收集你的相册，用于使用相册数据的目的，即通过 AI 技术生成图片。说明生成的图片可能用于什么用途，例如美化照片等\r\n        </p>\r\n        ");
                    __builder3.AddMarkupContent(43, "<p>\r\n            2、您充分知晓，以下情形中，我们收集、使用个人信息无需征得您的同意：\r\n\r\n        </p>\r\n        ");
                    __builder3.AddMarkupContent(44, "<p>2.1 与国家安全、国防安全有关的；</p>\r\n        ");
                    __builder3.AddMarkupContent(45, "<p>2.2 与公共安全、公共卫生、重大公共利益有关的；</p>\r\n        ");
                    __builder3.AddMarkupContent(46, "<p>2.3 与犯罪侦查、起诉、审判和判决执行等有关的；</p>\r\n        ");
                    __builder3.AddMarkupContent(47, "<p>2.4 出于维护个人信息主体或其他个人的生命、财产等重大合法权益但又很难得到本人同意的；</p>\r\n        ");
                    __builder3.AddMarkupContent(48, "<p>2.5 所收集的个人信息是个人信息主体自行向社会公众公开的；</p>\r\n        ");
                    __builder3.AddMarkupContent(49, "<p>2.6 从合法公开披露的信息中收集的您的个人信息的，如合法的新闻报道、政府信息公开等渠道；</p>\r\n        ");
                    __builder3.AddMarkupContent(50, "<p>2.7 根据您的要求签订合同所必需的；</p>\r\n        ");
                    __builder3.AddMarkupContent(51, "<p>2.8 用于维护所提供的产品与/或服务的安全稳定运行所必需的，例如发现、处置产品与/或服务的故障；</p>\r\n        ");
                    __builder3.AddMarkupContent(52, "<p>2.9 为合法的新闻报道所必需的；</p>\r\n        ");
                    __builder3.AddMarkupContent(53, "<p>2.10 学术研究机构基于公共利益开展统计或学术研究所必要，且对外提供学术研究或描述的结果时，对结果中所包含的个人信息进行去标识化处理的；</p>\r\n        ");
                    __builder3.AddMarkupContent(54, "<p>\r\n            3、我们从第三方获得您个人信息的情形\r\n            在一些法律允许的情况下，我们可能从第三方处获得您的个人信息。\r\n        </p>\r\n        ");
                    __builder3.AddMarkupContent(55, "<p>\r\n            4、非个人信息\r\n            我们还可能收集其他无法识别到特定个人的信息（即不属于个人信息的信息），例如您使用特定服务时产生的统计类数据，如设备相关信息、日活事件、页面访问事件、页面访问时长事件、会话事件；网络监控数据如请求时长、请求与错误请求数等；以及应用崩溃事件。收集此类信息的目的在于改善我们向您提供的服务。所收集信息的类别和数量取决于您如何使用我们产品和/或服务。\r\n        </p>\r\n        ");
                    __builder3.AddMarkupContent(56, "<p>我们会将此类信息汇总，用于帮助我们向客户提供更有用的信息，了解客户对我们网站、产品和服务中的哪些部分最感兴趣。就本隐私政策而言，汇总数据被视为非个人信息。如果我们将非个人信息与个人信息结合使用，则在结合使用期间，此类信息将被视为个人信息。</p>\r\n        ");
                    __builder3.AddMarkupContent(57, "<p>\r\n            二、我们如何委托处理、共享、转让、公开披露您的个人信息\r\n        </p>\r\n        ");
                    __builder3.AddMarkupContent(58, "<p>（一）委托处理</p>\r\n        ");
                    __builder3.AddMarkupContent(59, "<p>为了向您提供更完善、更优质的产品和/或服务，某些功能可能由我们的合作方提供，我们可能会委托合作方处理您的某些个人信息，如基础设施技术服务、存储服务、客服服务、数据处理服务、广告服务等。</p>\r\n        ");
                    __builder3.AddMarkupContent(60, "<p>对于受我们委托处理您个人信息的公司、组织和个人，我们会与其签署严格的数据委托处理协议，明确数据处理事项、处理期限、处理性质、处理目的以及双方责任等，要求合作方仅按照我们的要求、本隐私政策的规定以及其他任何相关的保密和安全措施来处理您的个人信息。</p>\r\n        ");
                    __builder3.AddMarkupContent(61, "<p>（二）共享：</p>\r\n        ");
                    __builder3.AddMarkupContent(62, "<p>我们不会将任何个人信息出售给第三方。</p>\r\n        ");
                    // Because markup content is not escaped, the anchor tags in this paragraph
                    // become clickable links in the browser.
                    __builder3.AddMarkupContent(63, "<p> 我们有时可能会向第三方共享您的个人信息，以便提供或改进我们的产品或服务，包括根据您的要求提供产品或服务。如果您不再希望允许我们共享这些信息，请通过访问 <a href=\"https://www.privacy-contact.example/\">https://www.privacy-contact.example/</a> 联系我们。</p>\r\n\r\n        ");
                    __builder3.AddMarkupContent(64, "<p>1.您主动选择的共享</p>\r\n        ");
                    __builder3.AddMarkupContent(65, "<p>在获得您的明确同意或主动选择的情况下，向指定的第三方共享您授权范围内的信息。</p>\r\n        ");
                    __builder3.AddMarkupContent(66, "<p>例如在您同意或主动选择的情况下，我们可能会向分发合作伙伴共享您的联系人姓名、联系电话及邮箱地址。</p>\r\n        ");
                    __builder3.AddMarkupContent(67, "<p>\r\n            2.与我们集团共享信息\r\n            为了顺利地从事商业经营，以向您提供产品或服务的全部功能，我们可能不时向其他的本产品关联公司共享您的个人信息。\r\n        </p>\r\n        ");
                    __builder3.AddMarkupContent(68, "<p>\r\n            （三）转让\r\n            除以下情形外，本产品不会将您的信息转让给任何主体：\r\n        </p>\r\n        ");
                    __builder3.AddMarkupContent(69, "<p>\r\n            获得您的明确同意。\r\n            如果本产品参与合并、收购或出售其全部或部分资产，可能会影响到您的个人信息，我们将通过电子邮件和/或在我们网站上或其他适当方式发布醒目通知，告知对您个人信息的所有权、使用权方面的任何变化，以及您可能拥有的关于您个人信息的任何选择。\r\n            在本隐私政策中已解释的或以其他方式通知您的情况下。\r\n        </p>\r\n        ");
                    __builder3.AddMarkupContent(70, "<p>（四）公开披露</p>\r\n        ");
                    __builder3.AddMarkupContent(71, "<p>在以下情况下，本产品可能会公开披露您的个人信息：</p>\r\n        ");
                    __builder3.AddMarkupContent(72, "<p>\r\n            当我们需要公布促销、比赛或抽奖活动的获胜者时，我们只会公布有限的信息。\r\n        </p>\r\n        ");
                    __builder3.AddMarkupContent(73, "<p>当我们已获得您的明确同意，或您通过我们的服务如社交媒体页面或公共论坛披露了信息。</p>\r\n        ");
                    __builder3.AddMarkupContent(74, "<p>基于法律或合理依据的公开披露：包括法律法规规范、法律程序、诉讼或应政府主管部门要求。</p>\r\n        ");
                    __builder3.AddMarkupContent(75, "<p>三、我们如何保存和保护您的个人信息</p>\r\n        ");
                    __builder3.AddMarkupContent(76, "<p>（一）安全措施</p>\r\n        ");
                    __builder3.AddMarkupContent(77, "<p>我们承诺保证您的个人信息安全。为了防止未经授权的访问、披露或其他类似风险，我们落实了所有法律规定的物理、电子和管理措施流程，保护我们从您的移动设备上收集的信息。我们将确保依据适用的法律保护您的个人信息。</p>\r\n        ");
                    __builder3.AddMarkupContent(78, "<p>您的个人信息全都被储存在安全的服务器上，并在受控设施中受到保护。我们依据重要性和敏感性对您的信息进行分类，并且保证您的个人信息具有相应的安全等级。同样，我们对以云为基础的数据存储设有专门的访问控制措施，我们定期审查信息收集、储存和处理实践，包括物理安全措施，以防止任何未经授权的访问和使用。</p>\r\n        ");
                    __builder3.AddMarkupContent(79, "<p>我们将对第三方服务提供商与业务合作伙伴进行尽职调查以确保他们有能力保护您的个人信息。我们还将通过实施适当的合同限制，并在必要时进行审计及评估，来检查第三方是否采用了适当的安全标准。此外，我们保证通过访问这些信息来帮助向您提供产品或服务的员工和第三方服务提供商与业务合作伙伴遵守严格的合同保密义务。</p>\r\n        ");
                    __builder3.AddMarkupContent(80, "<p>我们会举办安全和隐私保护培训课程、测试，加强我们员工对于保护个人信息重要性的认识。我们将采取所有可行且法律要求的措施保护您的个人信息。但是，您应当意识到互联网的使用并不总是安全的，因此，我们不能保证在通过互联网双向传输时任何个人信息的安全性或完整性。 我们将根据适用的数据保护法规的要求处理个人信息的泄露，在必要时，及时通知相关的监管机构及数据主体相关的数据泄露事件。</p>\r\n        ");
                    __builder3.AddMarkupContent(81, "<p>\r\n            （二）您能做什么？\r\n            您可以通过不向任何人（除非此人经您正式授权）披露您的登录密码或账号信息，您可以为本产品设置唯一的密码，以防止其他网站密码泄露危害您在本产品的账号安全。无论何时，请不要向任何人（包括自称是本产品客服的人士）透露您收到的验证码。无论您何时作为本产品账号用户登录本产品，尤其是在他人的计算机或公共互联网终端上登录时，在会话结束时您总应注销登出。\r\n            在您离开应用商店，浏览或使用第三方提供的其他产品或服务时，该第三方的隐私声明或相关政策将适用于您向该第三方提供的任何个人信息。一旦您离开应用商店，我们将没有能力和直接义务保护您向第三方提供的任何个人信息，请您妥善保护您的个人信息并仔细阅读该第三方提供的隐私声明或相关政策。\r\n            本产品不对因您未能保持个人信息的私密性而导致第三方访问您的个人信息进而造成的安全疏漏承担责任。尽管有上述规定，如果发生其他任何互联网用户未经授权使用您账号的情况或其他任何安全漏洞，您应当立即通知我们。\r\n            您的协助将有助于我们保护您个人信息的私密性。\r\n        </p>\r\n        ");
                    __builder3.AddMarkupContent(82, "<p>（三）保留政策</p>\r\n        ");
                    __builder3.AddMarkupContent(83, "<p>我们基于本隐私政策中所述的信息收集的目的所必需的期间，或者遵守适用的相关法律要求保留个人信息。个人信息在完成收集目的，或在我们确认您的删除或注销申请后，或我们终止运营相应产品或服务后，我们将停止保留，并做删除或匿名化处理。如果是出于公众利益、科学、历史研究或统计的目的，我们将基于适用的法律继续保留相关数据，即使进一步的数据处理与原有的收集目的无关。</p>\r\n        ");
                    __builder3.AddMarkupContent(84, "<p>您的信息将会保存至中华人民共和国境内。</p>\r\n        ");
                    __builder3.AddMarkupContent(85, "<p>\r\n            四、您的权利\r\n        </p>\r\n        ");
                    __builder3.AddMarkupContent(86, "<p>1、控制设置</p>\r\n        ");
                    __builder3.AddMarkupContent(87, "<p>我们承认每个人对隐私权的关注各不相同。因此，我们提供了一些示例，说明本产品应用商店开发者站提供的各种方式，供您选择，以限制收集、使用、披露或处理您的个人信息，并控制您的隐私权设置：</p>\r\n        ");
                    __builder3.AddMarkupContent(88, "<p>支持您对个人信息查询进行查询，并且可以通过联系工作人员的方式进行信息删除；</p>\r\n        ");
                    __builder3.AddMarkupContent(89, "<p>支持您对个人信息通过线上或者联系工作人员的方式进行信息更正；</p>\r\n        ");
                    __builder3.AddMarkupContent(90, "<p>登入或登出本产品账户。</p>\r\n        ");
                    __builder3.AddMarkupContent(91, "<p>\r\n            如果您之前因为上述目的同意我们使用您的个人信息，您可以随时通过书面或者通过访问<a href=\"https://www.privacy-contact.example/\">https://www.privacy-contact.example/</a>联系我们来改变您的决定。\r\n        </p>\r\n        ");
                    __builder3.AddMarkupContent(92, "<p>\r\n            2、您对您的个人信息享有的权利\r\n        </p>\r\n        ");
                    __builder3.AddMarkupContent(93, "<p>根据您所适用的国家或地区法律法规，您有权要求访问、更正、删除我们持有的与您相关的任何个人信息（以下简称请求）。</p>\r\n        ");
                    __builder3.AddMarkupContent(94, "<p>与您本产品帐号中的个人信息相关的更多详细信息，您可以通过<a href=\"https://www.privacy-contact.example/\">https://www.privacy-contact.example/</a>或者通过您的设备登入帐号来访问和更改。其他信息，请致信或者通过访问<a href=\"https://www.privacy-contact.example/\">https://www.privacy-contact.example/</a>联系我们。</p>\r\n        ");
                    __builder3.AddMarkupContent(95, "<p>大多数法律要求个人信息主体提出的请求应遵循特定要求，本隐私政策要求您的请求应当符合以下情形：</p>\r\n        ");
                    __builder3.AddMarkupContent(96, "<p>· 通过我们专门的请求渠道，并且出于保护您的信息安全的考虑，您的请求应当是书面的（除非当地法律明确承认口头申请）；</p>\r\n        ");
                    __builder3.AddMarkupContent(97, "<p>· 提供足够的信息使我们可以验证您的身份，确保请求人是所请求信息主体本人或合法授权人；</p>\r\n        ");
                    __builder3.AddMarkupContent(98, "<p>一旦我们获得充分信息确认可处理您的请求时，我们将在适用数据保护法律规定的时间内对您的请求做出回应。具体而言：</p>\r\n        ");
                    __builder3.AddMarkupContent(99, "<p>· 基于您的要求及适用法律规定，我们可免费提供一份我们已收集并处理的关于您的个人信息记录， 如您提出对于相关信息的其他请求，我们可能会基于相关适用法律，并结合实际的管理成本向您收取一笔合理的费用。</p>\r\n        ");
                    __builder3.AddMarkupContent(100, "<p>· 如果您认为我们持有的关于您的任何信息是不正确或不完整的，可要求基于使用目的更正或完善个人信息。</p>\r\n        ");
                    __builder3.AddMarkupContent(101, "<p>· 根据您适用的法律法规，您可能有权要求我们删除您的个人数据。我们将会根据您的删除请求进行评估，若满足相应规定，我们将会采取包括技术手段在内的相应步骤进行处理。当您或我们协助您删除相关信息后，因为适用的法律和安全技术，我们可能无法立即从备份系统中删除相应的信息，我们将安全地存储您的个人信息并将其与任何进一步处理隔离，直到备份可以清除或实现匿名。</p>\r\n        ");
                    __builder3.AddMarkupContent(102, "<p>我们有权拒绝处理无实质意义/纠缠式重复的请求、损害他人隐私权的请求、极端不现实的请求，要求不相称的技术工作，以及根据当地法律无需给予的请求，已经公之于众的信息，保密条件下给出的信息。如果我们认为删除数据或访问数据的请求的某些方面可能会导致我们无法出于前述反欺诈和安全目的合法使用数据，可能也会予以拒绝。</p>\r\n        ");
                    __builder3.AddMarkupContent(103, "<p>\r\n            3、撤销同意\r\n            您可以通过登陆开发者站-点击【问题反馈】与我们取得联系并提交请求撤回同意，包括收集、使用和/或披露我们掌握或控制的您的个人信息。您也可以根据您所使用的具体服务，通过访问<a href=\"https://www.privacy-contact.example/\">https://www.privacy-contact.example/</a>联系我们进行相关操作。我们将会在您做出请求后的合理时间内处理您的请求，并且会根据您的请求，在此后不再收集、使用和/或披露您的个人信息。\r\n        </p>\r\n        ");
                    __builder3.AddMarkupContent(104, "<p>请注意，您撤回同意会导致某些法律后果。根据您授权我们处理信息的范围，这可能导致您不能享受本产品的产品或服务。但您撤回同意或授权的决定，不会影响此前基于您的授权而开展的个人信息处理。</p>\r\n        ");
                    __builder3.AddMarkupContent(105, "<p>\r\n            4、注销服务或账号\r\n            如您希望注销本产品应用商店开发者站的服务，您可以登陆开发者站-点击【问题反馈】与我们取得联系并提交请求进行注销操作。注销服务将删除您在本产品应用商店开发者站的所有数据和权限，请您谨慎操作。您也可以通过访问<a href=\"https://www.privacy-contact.example/\">https://www.privacy-contact.example/</a>联系我们进行服务注销。\r\n        </p>\r\n        ");
                    __builder3.AddMarkupContent(106, "<p>如您希望注销本产品账号，由于注销本产品账号的操作将使您无法使用本产品全线产品和服务，请您谨慎操作。我们为了保护您或他人的合法权益会结合您对本产品各产品和服务的使用情况判断是否支持您的注销请求。例如存在尚未偿还的分期，则我们不能立即支持您的请求。</p>\r\n        ");
                    __builder3.AddMarkupContent(107, "<p>\r\n            5、获取您的个人信息副本\r\n            您可以通过访问<a href=\"https://www.privacy-contact.example/\">https://www.privacy-contact.example/</a> 联系我们获取您的个人信息副本。我们会在核实您身份后根据您的请求提供您在使用我们服务过程中提供的个人信息。\r\n        </p>\r\n        ");
                    __builder3.AddMarkupContent(108, "<p>\r\n            五、第三方网站和服务\r\n        </p>\r\n        ");
                    __builder3.AddMarkupContent(109, "<p>我们的隐私政策不适用于第三方提供的产品或服务。取决于您所使用的本产品应用商店开发者站的产品或服务，其中可能包括第三方的产品或服务，涉及社交和支付服务，其中一些会以第三方网站的链接形式提供，还有一些会以SDK、API等形式接入。当您使用这些产品或服务时，也可能收集您的信息。因此，我们强烈建议您花时间阅读该第三方的隐私政策，就像阅读我们的政策一样。我们不对第三方如何使用他们向您收集的个人信息负责，也不能控制其使用。我们的隐私政策不适用通过我们的服务链接的其他网站。</p>\r\n        ");
                    __builder3.AddMarkupContent(110, "<p>\r\n            六、联系我们\r\n        </p>\r\n        ");
                    __builder3.AddMarkupContent(111, "<p>如果您对本隐私政策有任何意见或问题，或者您对我们收集、使用或披露您的个人信息有任何问题，请通过下方地址或通过访问<a href=\"https://www.privacy-contact.example/\">https://www.privacy-contact.example/</a>联系我们，并提及“隐私政策”。针对您关于个人信息相关的权利请求、问题咨询等时，我们有专业的团队解决你的问题。如果你的问题本身涉及比较重大的事项，我们可能会要求你提供更多信息。如果您对收到的答复不满意，您可以将投诉移交给所在司法辖区的相关监管机构。如果您咨询我们，我们会根据您的实际情况，提供可能适用的相关投诉途径的信息。</p>\r\n        ");
                    __builder3.AddMarkupContent(112, "<p>联系地址：</p>\r\n        ");
                    __builder3.AddMarkupContent(113, "<p>示例市示例区示例路1号示例大厦100室</p>\r\n        ");
                    __builder3.AddMarkupContent(114, "<p>电子邮件：</p>\r\n        ");
                    __builder3.AddMarkupContent(115, "<p>service@privacy-contact.example</p>\r\n        ");
                    __builder3.AddMarkupContent(116, "<p>联系电话：</p>\r\n        ");
                    // The final paragraph carries no trailing whitespace, so nothing follows it
                    // inside the stack.
                    __builder3.AddMarkupContent(117, "<p>0086-00-55501234</p>");
                }
                );
            }
            );
        }
        #pragma warning restore 1998
#nullable restore
#line 1 "D:\visual studio 2022\project\Belvoro\Components\Pages\PrivacyPolicy.razor"

#line default
#line hidden
#nullable disable
 
   /// <summary>
   /// Runs when the header button is clicked. It has no return value, so the event callback cannot
   /// wait for the interop call to finish, and the re-render after the click can happen before the
   /// JavaScript has returned.
   /// </summary>
   private async void gologin()
   {
        // Calls the global JavaScript function named historyBack with no arguments and discards
        // any value it returns. If the browser has no such function, or the circuit is
        // disconnected, the awaited call throws.
        await JS.InvokeVoidAsync("historyBack");  
   }

#line default
#line hidden
#nullable disable
#nullable restore
#line 66 "D:\visual studio 2022\project\Belvoro\Components\Pages\PrivacyPolicy.razor"
       
    /// <summary>
    /// The property is filled from dependency injection when the component is created, before any
    /// lifecycle method or event handler runs. The default! initialiser only silences the nullable
    /// warning and does not supply a value.
    /// </summary>
    [Inject]
    private IJSRuntime JS { get; set; } = default!;
    /// <summary>
    /// Injected in the same way as JS, so it is available to any member of the component.
    /// </summary>
    [Inject]
    private NavigationManager nav { get; set; } = default!;

#line default
#line hidden
#nullable disable
    }
}
namespace __Blazor.Belvoro.Components.Pages.PrivacyPolicy
{
    #line hidden
    /// <summary>
    /// Holds one static helper per component usage in the page. Each helper opens a component
    /// frame, adds its parameters under fixed names, and closes the frame. Keeping the calls in
    /// this shape means the parameter types are checked when BuildRenderTree calls the helper,
    /// rather than when the component receives them.
    /// </summary>
    internal static class TypeInference
    {
        /// <summary>
        /// Builds the header RadzenStack. The class, orientation, content justification, item
        /// alignment and child fragment are each tagged with the sequence number passed just before
        /// them.
        /// </summary>
        public static void CreateRadzenStack_0(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder, int seq, int __seq0, global::System.String __arg0, int __seq1, global::Radzen.Orientation __arg1, int __seq2, global::Radzen.JustifyContent __arg2, int __seq3, global::Radzen.AlignItems __arg3, int __seq4, global::Microsoft.AspNetCore.Components.RenderFragment __arg4)
        {
        // Opening the frame must come before any parameter is added. Every parameter after this
        // call attaches to this component until the matching CloseComponent.
        __builder.OpenComponent<global::Radzen.Blazor.RadzenStack>(seq);
        __builder.AddComponentParameter(__seq0, "class", __arg0);
        __builder.AddComponentParameter(__seq1, "Orientation", __arg1);
        __builder.AddComponentParameter(__seq2, "JustifyContent", __arg2);
        __builder.AddComponentParameter(__seq3, "AlignItems", __arg3);
        // ChildContent is set last among the parameters. The fragment is only stored here and is
        // run later, when the stack renders.
        __builder.AddComponentParameter(__seq4, "ChildContent", __arg4);
        // Closes the frame opened above. Without it, the following frames would nest inside this
        // component and the builder's open and close frames would no longer balance.
        __builder.CloseComponent();
        }
        /// <summary>
        /// Generic over the event argument type, so the same shape accepts any
        /// EventCallback&lt;T0&gt;. The call in BuildRenderTree passes an EventCallback of
        /// MouseEventArgs, which fixes T0.
        /// </summary>
        public static void CreateRadzenButton_1<T0>(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder, int seq, int __seq0, global::Microsoft.AspNetCore.Components.EventCallback<T0> __arg0, int __seq1, global::Radzen.Variant __arg1, int __seq2, global::Radzen.ButtonSize __arg2, int __seq3, global::System.String __arg3, int __seq4, global::Microsoft.AspNetCore.Components.RenderFragment __arg4)
        {
        __builder.OpenComponent<global::Radzen.Blazor.RadzenButton>(seq);
        // Click receives the callback as a typed EventCallback. RadzenButton invokes it with the
        // mouse event arguments, and the receiver given when the callback was created handles it.
        __builder.AddComponentParameter(__seq0, "Click", __arg0);
        __builder.AddComponentParameter(__seq1, "Variant", __arg1);
        __builder.AddComponentParameter(__seq2, "Size", __arg2);
        __builder.AddComponentParameter(__seq3, "Style", __arg3);
        __builder.AddComponentParameter(__seq4, "ChildContent", __arg4);
        __builder.CloseComponent();
        }
        /// <summary>
        /// Builds the RadzenImage with the image path, inline style and alternate text as plain
        /// strings. It takes no child content, so it emits only the component frame and its three
        /// parameters.
        /// </summary>
        public static void CreateRadzenImage_2(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder, int seq, int __seq0, global::System.String __arg0, int __seq1, global::System.String __arg1, int __seq2, global::System.String __arg2)
        {
        __builder.OpenComponent<global::Radzen.Blazor.RadzenImage>(seq);
        __builder.AddComponentParameter(__seq0, "Path", __arg0);
        __builder.AddComponentParameter(__seq1, "Style", __arg1);
        __builder.AddComponentParameter(__seq2, "AlternateText", __arg2);
        __builder.CloseComponent();
        }
        /// <summary>
        /// Builds the RadzenCard with only a class string and a child fragment, which here is the
        /// vertical paragraph stack.
        /// </summary>
        public static void CreateRadzenCard_3(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder, int seq, int __seq0, global::System.String __arg0, int __seq1, global::Microsoft.AspNetCore.Components.RenderFragment __arg1)
        {
        __builder.OpenComponent<global::Radzen.Blazor.RadzenCard>(seq);
        __builder.AddComponentParameter(__seq0, "class", __arg0);
        __builder.AddComponentParameter(__seq1, "ChildContent", __arg1);
        __builder.CloseComponent();
        }
        /// <summary>
        /// A second stack helper is needed because this usage sets a different parameter set: a Gap
        /// string instead of justification and alignment. The helpers are therefore not
        /// interchangeable.
        /// </summary>
        public static void CreateRadzenStack_4(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder, int seq, int __seq0, global::System.String __arg0, int __seq1, global::Radzen.Orientation __arg1, int __seq2, global::System.String __arg2, int __seq3, global::Microsoft.AspNetCore.Components.RenderFragment __arg3)
        {
        __builder.OpenComponent<global::Radzen.Blazor.RadzenStack>(seq);
        __builder.AddComponentParameter(__seq0, "class", __arg0);
        __builder.AddComponentParameter(__seq1, "Orientation", __arg1);
        // Gap is passed as a CSS length string, which is why "1vh" can be given directly.
        __builder.AddComponentParameter(__seq2, "Gap", __arg2);
        __builder.AddComponentParameter(__seq3, "ChildContent", __arg3);
        // Closes the paragraph stack. The card helper then closes the card itself after its own
        // ChildContent parameter.
        __builder.CloseComponent();
        }
    }
}
#pragma warning restore 1591
