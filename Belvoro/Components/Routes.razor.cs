/*
 * Sets up page routing for the app: the Router searches the assembly holding MauiProgram for
 * routed components, such as the page at "/Auditing". For a matched address, the Found fragment
 * renders that page through RouteView inside MainLayout, unless the page sets its own layout.
 * FocusOnNavigate then moves focus to the first h1 after each navigation.
 */
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components;
using System;
using Microsoft.AspNetCore.Components.Rendering;
namespace Belvoro.Components
{
    public class Routes : ComponentBase
    {
        /// <inheritdoc />
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            __builder.OpenComponent<Router>(0);
            // Only this one assembly is searched, so a routed component that lives in any other
            // assembly is never matched.
            __builder.AddComponentParameter(1, "AppAssembly", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Reflection.Assembly>(typeof(global::Belvoro.MauiProgram).Assembly));
            __builder.AddAttribute(2, "Found", (global::Microsoft.AspNetCore.Components.RenderFragment<global::Microsoft.AspNetCore.Components.RouteData>)((RouteData routeData) => (RenderTreeBuilder __builder2) => {
                __builder2.OpenComponent<RouteView>(3);
                __builder2.AddComponentParameter(4, "RouteData", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.RouteData>(routeData));
                // MainLayout wraps every matched page that does not declare a layout of its own.
                __builder2.AddComponentParameter(5, "DefaultLayout", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Type>(typeof(global::Belvoro.Components.Layout.MainLayout)));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(6, "\r\n        ");
                __builder2.OpenComponent<FocusOnNavigate>(7);
                __builder2.AddComponentParameter(8, "RouteData", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.RouteData>(routeData));
                __builder2.AddComponentParameter(9, "Selector", (object)"h1");
                __builder2.CloseComponent();
            }
            ));
            __builder.CloseComponent();
        }
    }
}
namespace Belvoro.Components
{
    #pragma warning disable 219, 612, 618
    #nullable enable

    /// <summary>
    /// Renders nothing, because its BuildRenderTree adds no frames.
    /// </summary>
    public class _Imports : ComponentBase
    {
        /// <inheritdoc />
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
        }
    }
}
#pragma warning restore 1591
