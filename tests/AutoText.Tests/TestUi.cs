using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The tests share the display, the clipboard and the global hooks.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AutoText.Tests
{
    internal static class TestUi
    {
        public static readonly string KeywordFile = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "AutoText", "keywords.xml");

        public static void WriteKeywords(string keywords)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(KeywordFile));
            File.WriteAllText(KeywordFile, "<keywords>" + keywords + "</keywords>");
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>Pumps the message loop until the condition holds, for at most the given time.</summary>
        public static bool WaitFor(Func<bool> condition, int milliseconds = 10000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition() && watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return condition();
        }

        /// <summary>Acts on the EditKeywordForm once it shows, from inside its modal loop.</summary>
        public static void WhenDialogShows(Action<EditKeywordForm> action)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += delegate
            {
                EditKeywordForm dialog = Application.OpenForms.OfType<EditKeywordForm>().FirstOrDefault();
                if (dialog != null && dialog.Visible)
                {
                    timer.Dispose();
                    action(dialog);
                }
            };
            timer.Start();
        }

        /// <summary>Runs xdotool (as a user types or clicks) and pumps the message loop meanwhile.</summary>
        public static void Xdotool(string arguments)
        {
            Process process = Process.Start(new ProcessStartInfo("xdotool", arguments) { UseShellExecute = false });
            WaitFor(() => process.HasExited);
        }
    }
}
