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

        /// <summary>
        /// Opens the only keyword of the file in the dialog with the Edit button, acts there and clicks
        /// OK; gives the row's phrase before and after.
        /// </summary>
        private static string[] EditKeyword(string keyword, Action<EditKeywordForm> inDialog)
        {
            TestUi.WriteKeywords(keyword);
            using (MainForm form = new MainForm())
            {
                form.Show();
                ListViewItem row = TestUi.Find<ListView>(form, "lvKeywords").Items[0];
                string before = row.SubItems[1].Text;
                row.Selected = true;
                TestUi.WhenDialogShows(dialog =>
                {
                    inDialog(dialog);
                    TestUi.Find<Button>(dialog, "btnOK").PerformClick();
                });
                TestUi.Find<Button>(form, "btnEdit").PerformClick();
                string after = row.SubItems[1].Text;
                form.Close();
                return new[] { before, after };
            }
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
            string shown = null;
            string[] row = EditKeyword("<keyword value=\"btw\" rich=\"0\">by the{#crlf#}way</keyword>", dialog =>
            {
                TextBox phrase = TestUi.Find<TextBox>(dialog, "tbPhrase");
                shown = phrase.Text;
                phrase.Text = "by the way";
            });
            Assert.Equal(new[] { "by the\r\nway", "by the way" }, row);
            Assert.Equal("by the\r\nway", shown);
            Assert.Equal("by the way", SavedKeyword().InnerText);
        }

        [Fact]
        public void FormattedPhraseLoadsFormattedAndIsSavedAsRtf()
        {
            bool formatted = false;
            string[] row = EditKeyword("<keyword value=\"bb\" rich=\"1\">{\\rtf1\\ansi {\\b bold} word\\par}</keyword>", dialog =>
            {
                RichTextBox phrase = TestUi.Find<RichTextBox>(dialog, "richPhrase");
                phrase.Select(0, 4);
                formatted = phrase.Visible && phrase.SelectionFont.Bold;
            });
            Assert.StartsWith("bold word", row[0]);
            Assert.True(formatted);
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
