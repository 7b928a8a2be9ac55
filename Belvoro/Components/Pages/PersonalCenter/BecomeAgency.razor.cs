/*
 * Holds component state: a message string, plus JavaScript-interop and navigation services.
 */
using System.Security.Claims;
using Microsoft.AspNetCore.Components;
using Radzen;
using Radzen.Blazor;
using static System.Net.WebRequestMethods;
using Microsoft.JSInterop;

namespace Belvoro.Components.Pages.PersonalCenter
{
    public partial class BecomeAgency
    {
        private string message;
        /// <summary>
        /// Blazor assigns [Inject] properties before lifecycle methods such as OnInitialized run.
        /// </summary>
        [Inject]
        public IJSRuntime JS { get; set; }

        [Inject]
        private NavigationManager nav { get; set; }

        private HttpClient Http { get; set; }
    }
}
