/*
 * Code-behind for the Blazor page at /MyAccount, extending StoreRoot and getting the JavaScript
 * runtime and navigation manager through dependency injection.
 */
using System.Net.Http.Json;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using Radzen;
using Radzen.Blazor;

namespace Belvoro.Components.Pages.PersonalCenter
{
    [Route("/MyAccount")]
    public partial class MyAccount : Belvoro.store.StoreRoot
    {
        /// <summary>
        /// Blazor sets injected properties before initialization, so JS and nav are already
        /// assigned when OnInitialized runs.
        /// </summary>
        [Inject]
        public IJSRuntime JS { get; set; }
        HttpClient Http { get; set; }
        void OnClick(string text)
        {
        }
        [Inject]
        NavigationManager nav { get; set; }
    }
}
