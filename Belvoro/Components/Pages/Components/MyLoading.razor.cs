/*
 * Renders a centered "Loading..." indicator inside a RadzenStack, and only while visivle is true.
 * The background comes from the defaultBG class name, and the component emits a matching .grey
 * style rule itself. The style method returns a height value based on FullScreen.
 */
#pragma warning disable BL0005
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Radzen;
using Radzen.Blazor;
namespace Belvoro.Components.Pages.Components
{

    public class MyLoading : ComponentBase
    {
        [Parameter]
        public bool FullScreen { get; set; } = false;

        [Parameter]
        public bool visivle { get; set; } = false;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // With the default defaultBG this gives "grey w-100 h-100 overflow-hidden", and the
            // .grey rule emitted at the end gives that class its background colour.
            string cssClass = defaultBG + " w-100 h-100 overflow-hidden";

            builder.OpenComponent<RadzenStack>(0);
            builder.AddComponentParameter(1, "Visible", visivle);
            builder.AddComponentParameter(2, "class", cssClass);
            builder.AddComponentParameter(3, "Style", "");
            builder.AddComponentParameter(4, "Orientation", Orientation.Horizontal);
            builder.AddComponentParameter(5, "AlignItems", AlignItems.Center);
            builder.AddComponentParameter(6, "JustifyContent", JustifyContent.Center);
            builder.AddAttribute(7, "ChildContent", (RenderFragment)(content =>
            {
                content.OpenComponent<RadzenStack>(8);
                content.AddComponentParameter(9, "Orientation", Orientation.Horizontal);
                content.AddAttribute(10, "ChildContent", (RenderFragment)(inner =>
                    inner.AddMarkupContent(11, "<div b-23jxqw4dk7>Loading...</div>\n        <div class=\"loading\" b-23jxqw4dk7></div>")));
                content.CloseComponent();
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(12, "\n\n");
            // Defines only the grey class, so a different defaultBG needs its CSS rule to come
            // from somewhere else.
            builder.AddMarkupContent(13, "<style b-23jxqw4dk7>\n    .grey {\n        background-color: #f5f5f5\n    }\n</style>");
        }

        /// <summary>
        /// Returns "100vh;" when FullScreen is true, otherwise "100%"; BuildRenderTree does not
        /// call it.
        /// </summary>
        public string style()
        {
            if (FullScreen)
            {
                return "100vh;";
            }
            return "100%";
        }

        /// <summary>
        /// Placed into the outer stack's class list, so it has to be a CSS class name.
        /// </summary>
        [Parameter]
        public string defaultBG { get; set; } = "grey";
    }
}
