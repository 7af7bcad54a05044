using System.Globalization;
using System.Threading;
using NAMString;

namespace NetworkAssetManager.Tests
{
    /// <summary>
    /// Entry point of the test assembly run as its own process: ResourceFormatter loads its pack
    /// from Lang/ beside the running exe, once per process, for the UI culture of its first use.
    /// </summary>
    static class LanguageProbe
    {
        static void Main(string[] args)
        {
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(args[0]);
            System.Console.Write(ResourceFormatter.MAINUI_DIALOG_TEXT() + "|" + ResourceFormatter.HOSTNAME_LBLNAME());
        }
    }
}
