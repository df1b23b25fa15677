using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;
using System.Windows.Forms;

namespace AutoText
{
    /// <summary>
    /// The clipboard for callers on any thread: each member does its work on an STA thread, as the
    /// clipboard needs.
    /// </summary>
    internal static class ClipboardHelper
    {
        public static string GetText()
        {
            return RunOnStaThread(() => Clipboard.GetText() ?? "");
        }

        public static ReadOnlyCollection<DataClip> GetClipboard()
        {
            return RunOnStaThread(() =>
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
            RunOnStaThread(() =>
            {
                Clipboard.Clear();
                return true;
            });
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
                if (richtext)
                {
                    using (RichTextBox box = new RichTextBox())
                    {
                        box.Rtf = value;
                        data.SetData(DataFormats.UnicodeText, box.Text);
                    }
                    data.SetData(DataFormats.Rtf, value);
                }
                else
                {
                    data.SetData(DataFormats.UnicodeText, value);
                }
                Clipboard.SetDataObject(data, copy);
            });
        }

        public static void SetClipboard(ReadOnlyCollection<DataClip> clips)
        {
            RunOnStaThread(() =>
            {
                DataObject data = new DataObject();
                foreach (DataClip clip in clips)
                {
                    data.SetData(clip.Format, false, clip.Data);
                }
                Clipboard.SetDataObject(data, true);
                return true;
            });
        }

        private static T RunOnStaThread<T>(Func<T> work)
        {
            T result = default(T);
            Thread thread = new Thread(() => result = work());
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            return result;
        }
    }
}
