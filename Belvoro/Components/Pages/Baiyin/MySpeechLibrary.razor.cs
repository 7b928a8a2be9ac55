/*
 * Renders a Radzen-based page at /MySpeechLibrary and holds a fixed catalogue of speech styles
 * grouped by category. BuildRenderTree builds the layout by hand. It makes a full-size vertical
 * stack holding a margined block with a two-item breadcrumb and a heading stamped with the current
 * time, followed by a horizontal stack with empty content. The catalogue lives in listSpeechStyle,
 * and OnClickSpeechStyle copies a chosen entry and its category name into the active* fields,
 * which start with a preset selection. Pitch, volume and speed are plain integer fields with fixed
 * starting values.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using Radzen;
using Radzen.Blazor;

namespace Belvoro.Components.Pages.Baiyin
{
    [Route("/MySpeechLibrary")]
    public class MySpeechLibrary : ComponentBase
    {

        /// <summary>
        /// One selectable voice entry; all three values are plain strings with no validation in
        /// this class.
        /// </summary>
        public class SpeechStyle
        {
            public string Name { get; set; } // 讲述风格名字
            public string Tone { get; set; } // 讲述风格

            public string Language { get; set; } // 讲述语言
        }

        /// <summary>
        /// A named category grouping speech styles; Children has no initialiser here, so a category
        /// created without setting it holds null rather than an empty list.
        /// </summary>
        public class ListSpeechStyle
        {
            public string Name { get; set; } // 讲述风格分类名字

            public List<SpeechStyle> Children { get; set; } // 讲述风格列表
        }

        /// <summary>
        /// Set by the Blazor runtime after construction, so it cannot be used from field
        /// initialisers or the constructor.
        /// </summary>
        [Inject]
        public IJSRuntime JS { get; set; }

        private string message;

        private string input;

        private HttpClient Http { get; set; }

        /// <summary>
        /// Builds the UI directly with RenderTreeBuilder instead of markup. Each sequence number is
        /// a literal tied to one source position, and the diffing algorithm matches frames across
        /// renders by these numbers. They must stay constant between renders, and added frames need
        /// fresh numbers rather than reused ones. Every Open call is paired with its matching Close
        /// call in nesting order.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<RadzenStack>(0);
            builder.AddComponentParameter(1, "Orientation", Orientation.Vertical);
            builder.AddComponentParameter(2, "class", "h-100 w-100");
            // Child content is passed as a RenderFragment lambda that receives its own builder;
            // the lambda runs when RadzenStack renders its content, not during this call.
            builder.AddAttribute(3, "ChildContent", (RenderFragment)(stack =>
            {
                stack.OpenElement(4, "div");
                stack.AddAttribute(5, "style", "margin:0 10%");

                stack.OpenComponent<RadzenBreadCrumb>(6);
                stack.AddComponentParameter(7, "Class", "rz-mt-2");
                stack.AddAttribute(8, "ChildContent", (RenderFragment)(crumbs =>
                {
                    crumbs.OpenComponent<RadzenBreadCrumbItem>(9);
                    crumbs.AddComponentParameter(10, "Path", "/");
                    crumbs.AddComponentParameter(11, "Text", "开始");
                    crumbs.CloseComponent();
                    // Raw whitespace between the two breadcrumb items, so they are separated the
                    // same way as markup with a line break between them.
                    crumbs.AddMarkupContent(12, "\r\n            ");
                    crumbs.OpenComponent<RadzenBreadCrumbItem>(13);
                    crumbs.AddComponentParameter(14, "Path", "/MySpeechLibrary");
                    crumbs.AddComponentParameter(15, "Text", "百音");
                    crumbs.CloseComponent();
                }));
                stack.CloseComponent();

                stack.AddMarkupContent(16, "\r\n        ");
                stack.OpenElement(17, "div");
                // clamp keeps the heading between 2.75rem and 3.375rem and scales it with 3.06% of
                // the viewport width in between. For example, at a 1000px-wide viewport 3.06vw is
                // 30.6px, which is under 44px (2.75rem with a 16px root size), so the minimum
                // applies.
                stack.AddAttribute(18, "style", "font-size: clamp(2.75rem, 3.06vw, 3.375rem)");
                stack.AddContent(19, "ANYIMAGE - ");
                // Read on every render, so the heading shows the time of the latest render rather
                // than a live clock. The format gives a two-digit month followed by 月, a two-digit
                // day followed by 日, then a 24-hour hour and minute.
                stack.AddContent(20, DateTime.Now.ToString("MM月dd日HH:mm"));
                stack.CloseElement();

                stack.CloseElement();

                stack.AddMarkupContent(21, "\r\n    ");
                stack.OpenComponent<RadzenStack>(22);
                stack.AddComponentParameter(23, "Orientation", Orientation.Horizontal);
                stack.AddAttribute(24, "ChildContent", (RenderFragment)(row => { }));
                stack.CloseComponent();
            }));
            builder.CloseComponent();
        }


        private void OnClick(string name)
        {
        }


        /// <summary>
        /// Sets the current selection from a catalogue entry. The category name is stored
        /// separately because the same voice names appear in every category, so Name alone cannot
        /// say which group was picked. A null i throws NullReferenceException before any field
        /// changes. Only fields change here; when this runs as an event handler, ComponentBase
        /// re-renders afterwards so the UI picks up the new values.
        /// </summary>
        private void OnClickSpeechStyle(SpeechStyle i, string pName)
        {

            activeName = i.Name;

            activeTone = i.Tone;

            activeLanguage = i.Language;

            active_P_Name = pName; 
        }

        /// <summary>
        /// Set by the runtime like JS, so it is available from initialisation onward but not during
        /// construction.
        /// </summary>
        [Inject]
        private NavigationManager nav { get; set; }







        /// <summary>
        /// Fixed catalogue of six categories, each holding the same five voices, all with tone 标准
        /// and the same language. Every entry is a distinct object, so editing one category's entry
        /// leaves the others unchanged. The field initialiser runs per component instance, so each
        /// page instance gets its own copy of the whole list.
        /// </summary>
        List<ListSpeechStyle> listSpeechStyle = new List<ListSpeechStyle>()
        {
            new ListSpeechStyle() {
                Name = "客户经理",
                Children = new List<SpeechStyle>()
                {
                    new SpeechStyle
                    {
                        Name="小琪",
                        Tone="标准",
                        Language="汉语（普通话，简体）"
                    },
                    new SpeechStyle
                    {
                        Name="小雯",
                        Tone="标准",
                        Language="汉语（普通话，简体）"
                    },
                    new SpeechStyle
                    {
                        Name="华晓刚",
                        Tone="标准",
                        Language="汉语（普通话，简体）"
                    },
                    new SpeechStyle
                    {
                        Name="华小雯",
                        Tone="标准",
                        Language="汉语（普通话，简体）"
                    },
                    new SpeechStyle
                    {
                        Name="华小美",
                        Tone="标准",
                        Language="汉语（普通话，简体）"
                    }
                }

            },
            new ListSpeechStyle() {
                Name = "电话销售",
                Children =  new List<SpeechStyle>()
                {
                    new SpeechStyle
                    {
                        Name="小琪",
                        Tone="标准",
                        Language="汉语（普通话，简体）"
                    },
                    new SpeechStyle
                    {
                        Name="小雯",
                        Tone="标准",
                        Language="汉语（普通话，简体）"
                    },
                    new SpeechStyle
                    {
                        Name="华晓刚",
                        Tone="标准",
                        Language="汉语（普通话，简体）"
                    },
                    new SpeechStyle
                    {
                        Name="华小雯",
                        Tone="标准",
                        Language="汉语（普通话，简体）"
                    },
                    new SpeechStyle
                    {
                        Name="华小美",
                        Tone="标准",
                        Language="汉语（普通话，简体）"
                    }
                }

            },  new ListSpeechStyle() {
                Name = "讲述",
                Children =  new List<SpeechStyle>()
                {
                    new SpeechStyle
                    {
                        Name="小琪",
                        Tone="标准",
                        Language="汉语（普通话，简体）"
                    },
                    new SpeechStyle
                    {
                        Name="小雯",
                        Tone="标准",
                        Language="汉语（普通话，简体）"
                    },
                    new SpeechStyle
                    {
                        Name="华晓刚",
                        Tone="标准",
                        Language="汉语（普通话，简体）"
                    },
                    new SpeechStyle
                    {
                        Name="华小雯",
                        Tone="标准",
                        Language="汉语（普通话，简体）"
                    },
                    new SpeechStyle
                    {
                        Name="华小美",
                        Tone="标准",
                        Language="汉语（普通话，简体）"
                    }
                }

            },  new ListSpeechStyle() {
                Name = "男孩",
                Children = new List<SpeechStyle>()
                {
                    new SpeechStyle
                    {
                        Name="小琪",
                        Tone="标准",
                        Language="汉语（普通话，简体）"
                    },
                    new SpeechStyle
                    {
                        Name="小雯",
                        Tone="标准",
                        Language="汉语（普通话，简体）"
                    },
                    new SpeechStyle
                    {
                        Name="华晓刚",
                        Tone="标准",
                        Language="汉语（普通话，简体）"
                    },
                    new SpeechStyle
                    {
                        Name="华小雯",
                        Tone="标准",
                        Language="汉语（普通话，简体）"
                    },
                    new SpeechStyle
                    {
                        Name="华小美",
                        Tone="标准",
                        Language="汉语（普通话，简体）"
                    }
                }


            },   new ListSpeechStyle() {
                Name = "新闻播报",
                Children = new List<SpeechStyle>()
                {
                    new SpeechStyle
                    {
                        Name="小琪",
                        Tone="标准",
                        Language="汉语（普通话，简体）"
                    },
                    new SpeechStyle
                    {
                        Name="小雯",
                        Tone="标准",
                        Language="汉语（普通话，简体）"
                    },
                    new SpeechStyle
                    {
                        Name="华晓刚",
                        Tone="标准",
                        Language="汉语（普通话，简体）"
                    },
                    new SpeechStyle
                    {
                        Name="华小雯",
                        Tone="标准",
                        Language="汉语（普通话，简体）"
                    },
                    new SpeechStyle
                    {
                        Name="华小美",
                        Tone="标准",
                        Language="汉语（普通话，简体）"
                    }
                }


            },
                  new ListSpeechStyle() {
                Name = "对话",
                Children = new List<SpeechStyle>()
                {
                    new SpeechStyle
                    {
                        Name="小琪",
                        Tone="标准",
                        Language="汉语（普通话，简体）"
                    },
                    new SpeechStyle
                    {
                        Name="小雯",
                        Tone="标准",
                        Language="汉语（普通话，简体）"
                    },
                    new SpeechStyle
                    {
                        Name="华晓刚",
                        Tone="标准",
                        Language="汉语（普通话，简体）"
                    },
                    new SpeechStyle
                    {
                        Name="华小雯",
                        Tone="标准",
                        Language="汉语（普通话，简体）"
                    },
                    new SpeechStyle
                    {
                        Name="华小美",
                        Tone="标准",
                        Language="汉语（普通话，简体）"
                    }
                }

            }
        };
        /// <summary>
        /// Starting values for pitch, volume and speed; these are plain ints with no range checks
        /// here, so any bounds have to come from the code that changes them.
        /// </summary>
        private int SpeechPitch = 50;
        private int SpeechVolume = 50;
        private int SpeechSpeed = 10;
        /// <summary>
        /// Initial selection before any click. OnClickSpeechStyle overwrites all four of these
        /// fields together, so after the first selection they describe one catalogue entry and the
        /// category it was picked from.
        /// </summary>
        public string activeName = "小雯";
        public string activeTone = "标准";
        public string activeLanguage = "汉语（普通话，简体）";
        public string active_P_Name = "客户服务";
    }

}
