using System;
using System.Windows.Forms;
using Xunit;

namespace AutoText.Tests
{
    /// <summary>
    /// The running program (MainForm and its KeyHandler) with a TextBox and a RichTextBox of another
    /// window that holds the focus, typed into with xdotool as a user types.
    /// </summary>
    public class ExpansionTests : IDisposable
    {
        private readonly MainForm _mainForm;
        private readonly Form _target = new Form { Text = "Target" };
        private readonly TextBox _textBox = new TextBox { Multiline = true, AcceptsTab = true, Dock = DockStyle.Top };
        private readonly RichTextBox _richTextBox = new RichTextBox { Dock = DockStyle.Bottom };

        public ExpansionTests()
        {
            TestUi.WriteKeywords(
                "<keyword value=\"btw\" rich=\"0\">by the way</keyword>" +
                "<keyword value=\"mc\" rich=\"0\">A{#65#}%tb{#crlf#}c%|d</keyword>" +
                "<keyword value=\"cb\" rich=\"0\">[%clipboard]</keyword>" +
                "<keyword value=\"bb\" rich=\"1\">{\\rtf1\\ansi {\\b bold} word}</keyword>");
            _mainForm = new MainForm();
            // Mono's SoundPlayer holds a thread-pool thread for long where there is no sound device.
            TestUi.Find<CheckBox>(_mainForm, "cbDisableSound").Checked = true;
            _mainForm.Show();
            _target.Controls.Add(_textBox);
            _target.Controls.Add(_richTextBox);
            _target.Show();
            TestUi.Xdotool("windowfocus --sync " + _target.Handle);
            _textBox.Focus();
        }

        public void Dispose()
        {
            _target.Close();
            _mainForm.Close();
        }

        private void SetWaitForSeparator(bool value)
        {
            TestUi.Find<CheckBox>(_mainForm, "cbWaitForSeparator").Checked = value;
        }

        private static void Type(string text)
        {
            TestUi.Xdotool("type --delay 100 \"" + text + "\"");
        }

        /// <summary>Types, then waits until one expansion has ended.</summary>
        private static void TypeAndExpand(string text)
        {
            int expanded = Settings.SnippetsExpanded;
            Type(text);
            Assert.True(TestUi.WaitFor(() => Settings.SnippetsExpanded == expanded + 1));
        }

        [Fact]
        public void KeywordIsReplacedByItsPhraseAndCounted()
        {
            SetWaitForSeparator(false);
            int charsSaved = Settings.CharsSaved;
            TypeAndExpand("xyz btw");
            Assert.Equal("xyz by the way", _textBox.Text);
            Assert.True(TestUi.WaitFor(() => Settings.CharsSaved == charsSaved + 10));
        }

        [Fact]
        public void WithWaitForSeparatorOnlyASeparatorExpands()
        {
            SetWaitForSeparator(true);
            Type("btw");
            Assert.True(TestUi.WaitFor(() => _textBox.Text == "btw"));
            Assert.False(TestUi.WaitFor(() => _textBox.Text != "btw", 1500));
            TypeAndExpand(" ");
            Assert.Equal("by the way ", _textBox.Text);
        }

        [Fact]
        public void MacrosAreExpandedAndTheCaretPlaced()
        {
            SetWaitForSeparator(false);
            TypeAndExpand("mc");
            Type("X");
            Assert.True(TestUi.WaitFor(() => _textBox.Text == "AA\tb\r\ncXd"), _textBox.Text);
        }

        [Fact]
        public void AClickBetweenTheLettersOfAKeywordStopsIt()
        {
            SetWaitForSeparator(false);
            Type("bt");
            TestUi.Xdotool("mousemove --window " + _textBox.Handle + " 300 5 click 1");
            TypeAndExpand("w btw");
            Assert.Equal("btw by the way", _textBox.Text);
        }

        [Fact]
        public void TheClipboardIsGivenBackAndPastedByItsMacro()
        {
            SetWaitForSeparator(false);
            Clipboard.SetText("saved");
            TypeAndExpand("cb");
            Assert.Equal("[saved]", _textBox.Text);
            Assert.Equal("saved", Clipboard.GetText());
        }

        [Fact]
        public void AFormattedPhraseArrivesFormatted()
        {
            SetWaitForSeparator(false);
            _richTextBox.Focus();
            TypeAndExpand("bb");
            Assert.Equal("bold word", _richTextBox.Text.TrimEnd());
            _richTextBox.Select(0, 4);
            Assert.True(_richTextBox.SelectionFont.Bold);
        }
    }
}
