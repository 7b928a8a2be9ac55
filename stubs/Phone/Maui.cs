// Stand-in for MAUI Essentials (TextToSpeech, Clipboard): speech takes about as long as reading
// the text aloud and stops when cancelled; the clipboard holds text in memory.
namespace Microsoft.Maui.Media
{
    public class TextToSpeech
    {
        public static TextToSpeech Default { get; } = new();

        public Task SpeakAsync(string text, CancellationToken cancelToken = default)
        {
            Console.WriteLine($"TextToSpeech: {text}");
            return Task.Delay(TimeSpan.FromMilliseconds(200 * Math.Max(1, text?.Length ?? 0)), cancelToken);
        }
    }
}

namespace Microsoft.Maui.ApplicationModel.DataTransfer
{
    public static class Clipboard
    {
        private static string s_Text;

        public static Task SetTextAsync(string text)
        {
            s_Text = text;
            return Task.CompletedTask;
        }

        public static Task<string> GetTextAsync() => Task.FromResult(s_Text);
    }
}
