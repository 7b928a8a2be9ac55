/*
 * Starts the MobileQL server in-process on a loopback port chosen by the operating system and
 * captures everything it writes to the console. It then builds a MobileQLSdkClient aimed at the
 * actual bound address. Tests read SMS codes back out of the captured console text. SignUp chains
 * three requests: request a code, register with the code, then sign in.
 */
using System.Text.RegularExpressions;
using Com.Lanmevan.Localization.Resources;
using Com.Lanmevan.MobileQL.Entities.Protocols.Accounts;
using Com.Lanmevan.PosterBench.LibraryService;
using Com.Lanmevan.Web.Extensions.Configurations;
using Microsoft.AspNetCore.Builder;
using MobileQLServer;

namespace Lanmevan.TestSupport;

/// <summary>
/// The MobileQL stand-in on a free loopback port, with a client pointed at it.
/// </summary>
public sealed class StandInServer : IAsyncDisposable
{
    /// <summary>
    /// Server threads write here while tests read it, so the writer passed to Build is wrapped as
    /// synchronized.
    /// </summary>
    private readonly StringWriter m_Console = new();
    public WebApplication App { get; }
    public MobileQLService Service { get; }
    public APIHostOption Option { get; }
    public MobileQLSdkClient Client { get; }

    public StandInServer()
    {
        (App, Service) = StandIn.Build(new[] { "--urls", "http://127.0.0.1:0" }, TextWriter.Synchronized(m_Console));
        // The constructor cannot await, so it blocks. App.Urls shows the real port only after the
        // server has started.
        App.StartAsync().GetAwaiter().GetResult();
        var uri = new Uri(App.Urls.First());
        Option = new APIHostOption { Host = uri.Host, Port = uri.Port, Schema = uri.Scheme, DefaultAreaName = "MobileQL" };
        Client = new MobileQLSdkClient(new Factory(), new ErrorCodeResource(), Option);
    }

    /// <summary>The last SMS code the stand-in printed for that phone and purpose.</summary>
    public string LastCode(string phone, string purpose = "REGISTER")
        => Regex.Matches(m_Console.ToString(), $@"SMS to {Regex.Escape(phone)} \({purpose}\): (\d+)").Last().Groups[1].Value;

    /// <summary>Registers a phone with an SMS code and signs in.</summary>
    public PasswordTokenJsonResponse SignUp(string phone, string password = "secret1")
    {
        // Each call is awaited with Wait so the code is printed before LastCode reads it and the
        // account exists before sign-in.
        Client.RenewVerificationCodeAsync(new RenewVerificationCodeJsonRequest { PhoneNumber = phone, Purpose = "VerificationCode" }).Wait();
        Client.RegisterWithSMSVerificationCodeAsync(new RegisterJsonRequest { PhoneNumber = phone, Password = password, SMSVerificationCode = LastCode(phone) }).Wait();
        return Client.SigninWithSSOAsync(new PasswordTokenJsonRequest { Email = phone, Password = password }).Result;
    }

    public async ValueTask DisposeAsync() => await App.DisposeAsync();

    public sealed class Factory : IHttpClientFactory
    {
        /// <summary>
        /// The requested client name is ignored and a new HttpClient is returned every time.
        /// </summary>
        public HttpClient CreateClient(string name) => new();
    }
}
