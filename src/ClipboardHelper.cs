using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace AutoText
{
    /// <summary>
    /// The clipboard for callers on any thread. Each clipboard member does its work on the thread of
    /// the main window: Windows' clipboard needs an STA thread, and Mono's on X can miss the answer of
    /// the clipboard's owner when another thread runs the message loop meanwhile.
    /// </summary>
    internal static class ClipboardHelper
    {
        public static string GetText()
        {
            return OnMainWindowThread(() => Clipboard.GetText() ?? "");
        }

        public static ReadOnlyCollection<DataClip> GetClipboard()
        {
            return OnMainWindowThread(() =>
            {
                List<DataClip> clips = new List<DataClip>();
                IDataObject data = Clipboard.GetDataObject();
                if (data != null)
                {
                    foreach (string format in data.GetFormats(false))
                    {
                        clips.Add(new DataClip(format, data.GetData(format, false)));
                    }
                }
                return clips.AsReadOnly();
            });
        }

        public static void EmptyClipboard()
        {
            MainWindow.Invoke((MethodInvoker)Clipboard.Clear);
        }

        /// <summary>
        /// The text of an RTF document without its formatting, as a RichTextBox shows it.
        /// </summary>
        public static string PlainTextOf(string rtf)
        {
            using (RichTextBox box = new RichTextBox())
            {
                box.Rtf = rtf;
                return box.Text;
            }
        }

        /// <summary>
        /// Puts the text, or the RTF under the Rich Text format and its plain text as text, on the
        /// clipboard; with copy, the data stays after the program exits.
        /// </summary>
        public static void SetClipboardValue(string value, bool copy, Form owner, bool richtext)
        {
            owner.Invoke((MethodInvoker)delegate
            {
                DataObject data = new DataObject();
                data.SetData(DataFormats.UnicodeText, richtext ? PlainTextOf(value) : value);
                if (richtext)
                {
                    data.SetData(DataFormats.Rtf, value);
                }
                Clipboard.SetDataObject(data, copy);
            });
        }

        public static void SetClipboard(ReadOnlyCollection<DataClip> clips)
        {
            MainWindow.Invoke((MethodInvoker)delegate
            {
                DataObject data = new DataObject();
                foreach (DataClip clip in clips)
                {
                    data.SetData(clip.Format, false, clip.Data);
                }
                Clipboard.SetDataObject(data, true);
            });
        }

        private static Form MainWindow
        {
            get { return Application.OpenForms[0]; }
        }

        private static T OnMainWindowThread<T>(Func<T> work)
        {
            return (T)MainWindow.Invoke(work);
        }
    }
}
