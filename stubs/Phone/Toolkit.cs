// Stand-in for CommunityToolkit.Maui (Toast, SpeechToText) and Plugin.Maui.Audio: a toast is
// written to the console; this machine has no microphone, so speech permission is not granted.
namespace CommunityToolkit.Maui.Alerts
{
    public class Toast
    {
        private readonly string m_Text;
        private Toast(string text) => m_Text = text;

        public static Toast Make(string text) => new(text);

        public Task Show(CancellationToken token = default)
        {
            // Only writes the text to the console, where the toolkit's toast shows it on screen.
            Console.WriteLine($"Toast: {m_Text}");
            return Task.CompletedTask;
        }
    }
}

namespace CommunityToolkit.Maui.Media
{
    public class SpeechToTextResult
    {
        public string Text { get; init; }
        public Exception Exception { get; init; }
        public bool IsSuccessful => Exception == null;
    }

    public static class SpeechToText
    {
        /// <summary>
        /// Always false here without asking, unlike the toolkit, which asks the user and reports
        /// the grant.
        /// </summary>
        public static Task<bool> RequestPermissions(CancellationToken cancellationToken) => Task.FromResult(false);

        public static Task<SpeechToTextResult> ListenAsync(System.Globalization.CultureInfo culture, IProgress<string> recognitionResult, CancellationToken cancellationToken)
            => Task.FromResult(new SpeechToTextResult { Exception = new NotSupportedException("No microphone") });
    }
}

namespace Plugin.Maui.Audio
{
    public interface IAudioManager
    {
    }

    public class AudioManager : IAudioManager
    {
    }
}
