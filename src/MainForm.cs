using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace AutoText
{
    public partial class MainForm : Form
    {
        // <keywords><keyword value="btw" rich="0">by the way</keyword>...</keywords>
        private static readonly string _fileName = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "AutoText", "keywords.xml");
        private readonly XmlDocument _xmlDoc = new XmlDocument();
        private readonly KeyHandler _keyHandler;

        public MainForm()
        {
            InitializeComponent();
            if (File.Exists(_fileName))
            {
                _xmlDoc.Load(_fileName);
            }
            else
            {
                _xmlDoc.LoadXml("<keywords/>");
            }
            foreach (XmlElement keyword in _xmlDoc.SelectNodes("//keyword"))
            {
                string phrase = keyword.GetAttribute("rich") == "1"
                    ? ClipboardHelper.PlainTextOf(keyword.InnerText)
                    : keyword.InnerText.Replace("{#crlf#}", "\r\n");
                ListViewItem item = lvKeywords.Items.Add(keyword.GetAttribute("value"));
                item.SubItems.Add(phrase);
                item.Tag = keyword;
            }
            cbWaitForSeparator.Checked = Settings.WaitForSeparator;
            cbDisableSound.Checked = Settings.DisableSound;
            _keyHandler = new KeyHandler(_xmlDoc, this);
        }

        public void SaveXMLDoc()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(_fileName));
            _xmlDoc.Save(_fileName);
        }

        private DialogResult EditKeyword(ListViewItem item)
        {
            using (EditKeywordForm form = new EditKeywordForm())
            {
                form.EditedListItem = item;
                return form.ShowDialog(this);
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            XmlElement keyword = _xmlDoc.CreateElement("keyword");
            _xmlDoc.DocumentElement.AppendChild(keyword);
            ListViewItem item = lvKeywords.Items.Add("");
            item.Tag = keyword;
            if (EditKeyword(item) != DialogResult.OK)
            {
                _xmlDoc.DocumentElement.RemoveChild(keyword);
                lvKeywords.Items.Remove(item);
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (lvKeywords.SelectedItems.Count > 0)
            {
                EditKeyword(lvKeywords.SelectedItems[0]);
            }
        }

        private void cbWaitForSeparator_CheckedChanged(object sender, EventArgs e)
        {
            Settings.WaitForSeparator = cbWaitForSeparator.Checked;
        }

        private void cbDisableSound_CheckedChanged(object sender, EventArgs e)
        {
            Settings.DisableSound = cbDisableSound.Checked;
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            _keyHandler.InstallHooks();
        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            _keyHandler.UninstallHooks();
        }

        private void MainForm_Activated(object sender, EventArgs e)
        {
            lblStats.Text = string.Format("Snippets expanded: {0}, characters saved: {1}",
                Settings.SnippetsExpanded, Settings.CharsSaved);
        }
    }
}
