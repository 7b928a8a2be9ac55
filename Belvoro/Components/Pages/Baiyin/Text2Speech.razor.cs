/*
 * Backs a Blazor text-to-speech page. It holds a fixed catalog of voice categories and the voices
 * in each, the selected voice, tone, language and category, numeric pitch, volume and speed
 * values, and the prompt text. Clicking a voice calls OnClickSpeechStyle, which copies that voice
 * and its category name into the active fields. HandleChangePrompt keeps the latest prompt text in
 * input.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using Radzen.Blazor;
using System.Net.Http.Headers;


namespace Belvoro.Components.Pages.Baiyin;


public partial class Text2Speech : ComponentBase
{
    /// <summary>
    /// Blazor fills this through [Inject] after the component is constructed, so field initializers
    /// cannot use it.
    /// </summary>
    [Inject] public IJSRuntime JS { get; set; } = default!;
    private HttpClient Http { get; set; } = default!;



    // Speech对象属性
    private int m_CurrentSpeechPitch = 0;

    private int m_CurrentSpeechSpeed = 0;

    /// <summary>
    /// Volume starts at 50 while pitch and speed start at 0. These m_ fields are kept apart from
    /// the SpeechPitch, SpeechVolume and SpeechSpeed values further down.
    /// </summary>
    private int m_CurrentSpeechVolume = 50;

    private string message = default!;

    private string input = default!;

    /// <summary>
    /// Six categories each list the same five voices, and every voice has the same tone and
    /// language. A voice name therefore appears once per category, so the voice alone does not
    /// identify an entry; the category name is needed as well.
    /// </summary>
    private List<ListSpeechStyle> listSpeechStyle = new() 
    {
                        new ListSpeechStyle {
                            Name = "客户经理",
                            Children = new List<SpeechStyle>
                            {
                                new SpeechStyle { Name = "小琪", Tone = "标准", Language = "汉语（普通话，简体）" },
                                new SpeechStyle { Name = "小雯", Tone = "标准", Language = "汉语（普通话，简体）" },
                                new SpeechStyle { Name = "华晓刚", Tone = "标准", Language = "汉语（普通话，简体）" },
                                new SpeechStyle { Name = "华小雯", Tone = "标准", Language = "汉语（普通话，简体）" },
                                new SpeechStyle { Name = "华小美", Tone = "标准", Language = "汉语（普通话，简体）" },
                            }
                        },
                        new ListSpeechStyle {
                            Name = "电话销售",
                            Children = new List<SpeechStyle>
                            {
                                new SpeechStyle { Name = "小琪", Tone = "标准", Language = "汉语（普通话，简体）" },
                                new SpeechStyle { Name = "小雯", Tone = "标准", Language = "汉语（普通话，简体）" },
                                new SpeechStyle { Name = "华晓刚", Tone = "标准", Language = "汉语（普通话，简体）" },
                                new SpeechStyle { Name = "华小雯", Tone = "标准", Language = "汉语（普通话，简体）" },
                                new SpeechStyle { Name = "华小美", Tone = "标准", Language = "汉语（普通话，简体）" },
                            }
                        },
                        new ListSpeechStyle {
                            Name = "讲述",
                            Children = new List<SpeechStyle>
                            {
                                new SpeechStyle { Name = "小琪", Tone = "标准", Language = "汉语（普通话，简体）" },
                                new SpeechStyle { Name = "小雯", Tone = "标准", Language = "汉语（普通话，简体）" },
                                new SpeechStyle { Name = "华晓刚", Tone = "标准", Language = "汉语（普通话，简体）" },
                                new SpeechStyle { Name = "华小雯", Tone = "标准", Language = "汉语（普通话，简体）" },
                                new SpeechStyle { Name = "华小美", Tone = "标准", Language = "汉语（普通话，简体）" },
                            }
                        },
                        new ListSpeechStyle {
                            Name = "男孩",
                            Children = new List<SpeechStyle>
                            {
                                new SpeechStyle { Name = "小琪", Tone = "标准", Language = "汉语（普通话，简体）" },
                                new SpeechStyle { Name = "小雯", Tone = "标准", Language = "汉语（普通话，简体）" },
                                new SpeechStyle { Name = "华晓刚", Tone = "标准", Language = "汉语（普通话，简体）" },
                                new SpeechStyle { Name = "华小雯", Tone = "标准", Language = "汉语（普通话，简体）" },
                                new SpeechStyle { Name = "华小美", Tone = "标准", Language = "汉语（普通话，简体）" },
                            }
                        },
                        new ListSpeechStyle {
                            Name = "新闻播报",
                            Children = new List<SpeechStyle>
                            {
                                new SpeechStyle { Name = "小琪", Tone = "标准", Language = "汉语（普通话，简体）" },
                                new SpeechStyle { Name = "小雯", Tone = "标准", Language = "汉语（普通话，简体）" },
                                new SpeechStyle { Name = "华晓刚", Tone = "标准", Language = "汉语（普通话，简体）" },
                                new SpeechStyle { Name = "华小雯", Tone = "标准", Language = "汉语（普通话，简体）" },
                                new SpeechStyle { Name = "华小美", Tone = "标准", Language = "汉语（普通话，简体）" },
                            }
                        },
                        new ListSpeechStyle {
                            Name = "对话",
                            Children = new List<SpeechStyle>
                            {
                                new SpeechStyle { Name = "小琪", Tone = "标准", Language = "汉语（普通话，简体）" },
                                new SpeechStyle { Name = "小雯", Tone = "标准", Language = "汉语（普通话，简体）" },
                                new SpeechStyle { Name = "华晓刚", Tone = "标准", Language = "汉语（普通话，简体）" },
                                new SpeechStyle { Name = "华小雯", Tone = "标准", Language = "汉语（普通话，简体）" },
                                new SpeechStyle { Name = "华小美", Tone = "标准", Language = "汉语（普通话，简体）" },
                            }
                        }
                    };



    /// <summary>
    /// Starts false. It is public, so other code can set it directly.
    /// </summary>
    public bool IsCreating = false;

    /// <summary>
    /// Defaults are pitch 50, volume 50 and speed 10, which differ from the m_ fields above, such
    /// as pitch 0 against 50.
    /// </summary>
    private int SpeechPitch = 50;

    private int SpeechVolume = 50;

    private int SpeechSpeed = 10;


    /// <summary>
    /// These four fields together describe the current selection. The starting voice, tone and
    /// language match an entry in the catalog.
    /// </summary>
    public string activeName = "小雯";
    public string activeTone = "标准";
    public string activeLanguage = "汉语（普通话，简体）";
    public string active_P_Name = "客户服务";
    void OnClick(string name) { }
    /// <summary>
    /// Copies the clicked voice's three properties and takes the category name from the caller. For
    /// example, choosing the third voice under the second category sets activeName to that voice
    /// and active_P_Name to the second category's name.
    /// </summary>
    void OnClickSpeechStyle(SpeechStyle i, string pName) { activeName = i.Name; activeTone = i.Tone; activeLanguage = i.Language; active_P_Name = pName; }

    /// <summary>
    /// One voice entry. The null! defaults mean the properties start as null at runtime, so every
    /// instance must set them in its initializer, as the catalog does.
    /// </summary>
    public class SpeechStyle
    {
        public string Name { get; set; } = null!;
        public string Tone { get; set; } = null!;
        public string Language { get; set; } = null!;
    }

    /// <summary>
    /// A named category whose Children holds its voices. Children also defaults to null!, so code
    /// that iterates it depends on an initializer having set it.
    /// </summary>
    public class ListSpeechStyle
    {
        public string Name { get; set; } = null!;
        public List<SpeechStyle> Children { get; set; } = null!;
    }


    /// <summary>
    /// Replaces input with the latest prompt text. There is no await, so the method finishes
    /// synchronously and returns an already-completed task.
    /// </summary>
    private async Task HandleChangePrompt(string args)
    {
        input = args;
    }



    /// <summary>
    /// Injected by Blazor along with JS. It is set after construction, like JS, so field
    /// initializers cannot use it.
    /// </summary>
    [Inject]
    private NavigationManager nav { get; set; } = null!;
}
