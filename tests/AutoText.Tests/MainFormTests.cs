using System;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace AutoText.Tests
{
    public class MainFormTests
    {
        private static XmlElement SavedKeyword()
        {
            XmlDocument saved = new XmlDocument();
            saved.Load(TestUi.KeywordFile);
            XmlNodeList keywords = saved.SelectNodes("//keyword");
            Assert.Equal(1, keywords.Count);
            return (XmlElement)keywords[0];
        }

        private static void EditFirstKeyword(MainForm form, ListView list, Action<EditKeywordForm> inDialog)
        {
            list.Items[0].Selected = true;
            TestUi.WhenDialogShows(dialog =>
            {
                inDialog(dialog);
                TestUi.Find<Button>(dialog, "btnOK").PerformClick();
            });
            TestUi.Find<Button>(form, "btnEdit").PerformClick();
        }

        [Fact]
        public void AddSavesTheKeywordAndCancelLeavesNone()
        {
            TestUi.WriteKeywords("");
            using (MainForm form = new MainForm())
            {
                form.Show();
                ListView list = TestUi.Find<ListView>(form, "lvKeywords");
                Button add = TestUi.Find<Button>(form, "btnAdd");
                TestUi.WhenDialogShows(dialog => TestUi.Find<Button>(dialog, "btnCancel").PerformClick());
                add.PerformClick();
                Assert.Empty(list.Items);

                TestUi.WhenDialogShows(dialog =>
                {
                    TestUi.Find<TextBox>(dialog, "tbKeyword").Text = "btw";
                    TestUi.Find<TextBox>(dialog, "tbPhrase").Text = "by the\r\nway";
                    TestUi.Find<Button>(dialog, "btnOK").PerformClick();
                });
                add.PerformClick();
                Assert.Equal("by the\r\nway", list.Items[0].SubItems[1].Text);
                form.Close();
            }
            XmlElement keyword = SavedKeyword();
            Assert.Equal("btw", keyword.GetAttribute("value"));
            Assert.Equal("0", keyword.GetAttribute("rich"));
            Assert.Equal("by the{#crlf#}way", keyword.InnerText);
        }

        [Fact]
        public void EditSavesTheChangedPhrase()
        {
            TestUi.WriteKeywords("<keyword value=\"btw\" rich=\"0\">by the{#crlf#}way</keyword>");
            using (MainForm form = new MainForm())
            {
                form.Show();
                ListView list = TestUi.Find<ListView>(form, "lvKeywords");
                Assert.Equal("by the\r\nway", list.Items[0].SubItems[1].Text);
                string shown = null;
                EditFirstKeyword(form, list, dialog =>
                {
                    TextBox phrase = TestUi.Find<TextBox>(dialog, "tbPhrase");
                    shown = phrase.Text;
                    phrase.Text = "by the way";
                });
                Assert.Equal("by the\r\nway", shown);
                Assert.Equal("by the way", list.Items[0].SubItems[1].Text);
                form.Close();
            }
            Assert.Equal("by the way", SavedKeyword().InnerText);
        }

        [Fact]
        public void FormattedPhraseLoadsFormattedAndIsSavedAsRtf()
        {
            TestUi.WriteKeywords("<keyword value=\"bb\" rich=\"1\">{\\rtf1\\ansi {\\b bold} word\\par}</keyword>");
            using (MainForm form = new MainForm())
            {
                form.Show();
                ListView list = TestUi.Find<ListView>(form, "lvKeywords");
                Assert.StartsWith("bold word", list.Items[0].SubItems[1].Text);
                bool formatted = false;
                EditFirstKeyword(form, list, dialog =>
                {
                    RichTextBox phrase = TestUi.Find<RichTextBox>(dialog, "richPhrase");
                    phrase.Select(0, 4);
                    formatted = phrase.Visible && phrase.SelectionFont.Bold;
                });
                Assert.True(formatted);
                form.Close();
            }
            XmlElement keyword = SavedKeyword();
            Assert.Equal("1", keyword.GetAttribute("rich"));
            Assert.StartsWith("{\\rtf", keyword.InnerText);
            Assert.Contains("\\b", keyword.InnerText);
        }

        [Fact]
        public void OptionsAreKeptBetweenRuns()
        {
            TestUi.WriteKeywords("");
            foreach (bool value in new[] { true, false })
            {
                using (MainForm form = new MainForm())
                {
                    TestUi.Find<CheckBox>(form, "cbWaitForSeparator").Checked = value;
                    TestUi.Find<CheckBox>(form, "cbDisableSound").Checked = value;
                }
                using (MainForm form = new MainForm())
                {
                    Assert.Equal(value, TestUi.Find<CheckBox>(form, "cbWaitForSeparator").Checked);
                    Assert.Equal(value, TestUi.Find<CheckBox>(form, "cbDisableSound").Checked);
                }
            }
        }
    }
}
