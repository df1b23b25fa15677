using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Media;

namespace AutoText
{
	internal class KeyHandler
	{
		private XmlDocument _xmlDoc;
		
		private Form _ownerForm;
		
		private bool bHooksInstalled;
		
		private string tmpKeyword;
		
		private int m_foregroundHWnd;
		
		private Regex m_charCodeRegExp = new Regex("\\{\\#\\d+\\#\\}");
		
		private SoundPlayer _player;
		
		[DllImport("user32.dll")]
		private static extern int GetForegroundWindow();
		
		[DllImport("user32.dll")]
		private static extern int ToUnicode(uint virtualKeyCode, uint scanCode, byte[] keyboardState, [Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder receivingBuffer, int bufferSize, uint flags);
		
		[DllImport("user32.dll", CharSet=CharSet.Auto, ExactSpelling=true)]
		private static extern ushort GetKeyState(int keyCode);
		
		public KeyHandler(XmlDocument xmlDoc, Form owner)
		{
			this._xmlDoc = xmlDoc;
			this._ownerForm = owner;
			Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("AutoText.sound.wav");
			this._player = new SoundPlayer(stream);
			this._player.Load();
		}
		
		private void SysHook_MouseEvent(int mouseEventCode, int x, int y, int wheelDelta)
		{
			if (mouseEventCode == 514)
			{
				this.tmpKeyword = string.Empty;
			}
		}
		
		private void SysHook_KeyboardEvent(int keyEventCode, int vkCode, int scanCode)
		{
			if (keyEventCode == 257)
			{
				this.ProcessKeyPress(vkCode, scanCode);
			}
		}
		
		public void UninstallHooks()
		{
			if (this.bHooksInstalled)
			{
				SystemHook.UninstallHooks(new SystemHook.KeyboardEventHandler(this.SysHook_KeyboardEvent), new SystemHook.MouseEventHandler(this.SysHook_MouseEvent));
				this.bHooksInstalled = false;
			}
		}
		
		private bool ProcessKeyword(string keyword, int vSeparatorKeyCode = -1)
		{
			string xPathquery = "//keyword[@value = " + ToXPathLiteral(keyword) + "]";
			// XPath string - all keyword nodes with attribute value attach keyword
			XmlNodeList nodeList = this._xmlDoc.SelectNodes(xPathquery);
			if (nodeList.Count == 0)
			{
				// No keyword nodes found
				return false;
			}
			// Turn off our hooks so we don't interfer with the replacement of keyword
			UninstallHooks();
			if (!Settings.DisableSound)
			{
				this._player.Play();
			}
			// Get our text element, and replace our keyword
			XmlElement oNode = nodeList[0] as XmlElement;
			Application.DoEvents();
			//send keys to backspace and paste
            ThreadPool.QueueUserWorkItem(delegate(object e)
			{
				this.SendPhraseToScreen(keyword.Length, oNode.InnerText, vSeparatorKeyCode, oNode.GetAttribute("rich") == "1");
			});
			// Turn hooks back on
			this.InstallHooks();
			return true;
		}
		
		private static string ToXPathLiteral(string value)
		{
			if (!value.Contains("\""))
			{
				return "\"" + value + "\"";
			}
			if (!value.Contains("'"))
			{
				return "'" + value + "'";
			}
			return "concat(\"" + value.Replace("\"", "\", '\"', \"") + "\")";
		}
		
		[STAThread]
		private void SendPhraseToScreen(int numBackSpaces, string strText, int vSeparatorKeyCode = -1, bool richtext = false)
		{
			int WaitCount = 0;
			while (GetKeyState((int)Keys.ShiftKey) >> 15 == 1)
			{
				WaitCount++;
				if (WaitCount == 40)
				{
					return;
				}
				Thread.Sleep(50);
			}
			for (int i = 0; i < numBackSpaces; i++)
			{
				SendKeys.Send((int)Keys.Back, KeyboardEventType.KeyPress);
				Thread.Sleep(5);
			}
			if (Settings.WaitForSeparator)
			{
				SendKeys.Send((int)Keys.Back, KeyboardEventType.KeyPress);
			}
			strText = strText.Replace("%date%", DateTime.Now.ToString());
			strText = strText.Replace("%year%", DateTime.Now.ToString("yyyy"));
			strText = strText.Replace("%month%", DateTime.Now.ToString("MM"));
			strText = strText.Replace("%day%", DateTime.Now.ToString("dd"));
			strText = strText.Replace("%shortdate%", DateTime.Now.ToShortDateString());
			strText = strText.Replace("%juliandate%", ToJulianString(DateTime.Now));
			strText = strText.Replace("%shorttime%", DateTime.Now.ToString("hh:mm"));
			strText = strText.Replace("%time%", DateTime.Now.ToShortTimeString());
			strText = strText.Replace("%Y", DateTime.Now.ToString("yyyy"));
			strText = strText.Replace("%y", DateTime.Now.ToString("yy"));
			strText = strText.Replace("%B", DateTime.Now.ToString("MMMM"));
			strText = strText.Replace("%b", DateTime.Now.ToString("MMM"));
			strText = strText.Replace("%m", DateTime.Now.ToString("MM"));
			strText = strText.Replace("%1m", DateTime.Now.ToString("M"));
			strText = strText.Replace("%A", DateTime.Now.ToString("dddd"));
			strText = strText.Replace("%a", DateTime.Now.ToString("ddd"));
			strText = strText.Replace("%d", DateTime.Now.ToString("dd"));
			strText = strText.Replace("%e", DateTime.Now.ToString("d"));
			strText = strText.Replace("%1H", DateTime.Now.ToString("HH"));
			strText = strText.Replace("%H", DateTime.Now.ToString("HH"));
			strText = strText.Replace("%I", DateTime.Now.ToString("hh"));
			strText = strText.Replace("%1I", DateTime.Now.ToString("hh"));
			strText = strText.Replace("%M", DateTime.Now.ToString("mm"));
			strText = strText.Replace("%1M", DateTime.Now.ToString("mm"));
			strText = strText.Replace("%S", DateTime.Now.ToString("ss"));
			strText = strText.Replace("%1S", DateTime.Now.ToString("ss"));
			strText = strText.Replace("%p", DateTime.Now.ToString("tt"));
			strText = strText.Replace("{#crlf#}", "\r\n");
            for (Match match = this.m_charCodeRegExp.Match(strText); match.Success; match = match.NextMatch())
            {
                string charCode = match.Value.Replace("{#", "");
                charCode = charCode.Replace("#}", "");
                strText = strText.Replace(match.Value, new string((char)int.Parse(charCode), 1));
            }
            strText = strText.Replace("%clipboard", ClipboardHelper.GetText());
			int curSelLength = 0;
			int i_CaretPosition = strText.IndexOf("%|");
			if (i_CaretPosition > -1)
			{
				strText = strText.Replace("%|", "");
				curSelLength = strText.Substring(i_CaretPosition).Replace("\r", "").Length;
			}
			string[] parts;
			if (!richtext)
			{
				parts = strText.Split(new string[]
				{
					"%t",
					"%<",
					"%>",
					"%^",
					"%v"
				}, StringSplitOptions.None);
			}
			else
			{
				parts = new string[]
				{
					strText
				};
			}
			// Take note of existing Clipboard data
			ReadOnlyCollection<DataClip> oldClipboardData = ClipboardHelper.GetClipboard();
			ClipboardHelper.EmptyClipboard();
			Application.DoEvents();
			// Add snippet to clipboard
			int pos = 0;
			foreach (string part in parts)
			{
				ClipboardHelper.SetClipboardValue(part, true, this._ownerForm, richtext);
				SendShiftInsert();
				pos += part.Length;
				if (strText.Length >= pos + 2)
				{
					string code = strText.Substring(pos, 2);
					SendKeypressByCode(code);
					pos += 2;
				}
				// Paste to active window
			}
			Thread.Sleep(200);
			Application.DoEvents();
			if (curSelLength != 0)
			{
				for (int i = 0; i < curSelLength; i++)
				{
					SendKeys.Send((int)Keys.Left, KeyboardEventType.KeyPress);
					Thread.Sleep(5);
				}
			}
			if (Settings.WaitForSeparator && curSelLength == 0)
			{
				SendKeys.Send(vSeparatorKeyCode, KeyboardEventType.KeyPress);
			}
			Thread.Sleep(300);
			Application.DoEvents();
			ClipboardHelper.SetClipboard(oldClipboardData);
			Settings.SnippetsExpanded++;
			Settings.CharsSaved += strText.Length;
		}
		
		private void SendKeypressByCode(string code)
		{
			Keys k = Keys.None;
			switch (code)
			{
			case "%<":
				k = Keys.Left;
				break;
			case "%>":
				k = Keys.Right;
				break;
			case "%^":
				k = Keys.Up;
				break;
			case "%v":
				k = Keys.Down;
				break;
			case "%t":
				k = Keys.Tab;
				break;
			}
			if (k != Keys.None)
			{
				SendKeys.Send((int)k, KeyboardEventType.KeyPress);
			}
		}
		
		private static string GetCharsFromKeys(Keys keys)
		{
			bool shiftPressed = GetKeyState((int)Keys.ShiftKey) >> 15 == 1;
			StringBuilder buf = new StringBuilder(256);
			byte[] keyboardState = new byte[256];
			if (shiftPressed)
			{
				keyboardState[(int)Keys.ShiftKey] = 255;
			}
			KeyHandler.ToUnicode((uint)keys, 0, keyboardState, buf, 256, 0);
			return buf.ToString();
		}
		
		public void InstallHooks()
		{
			if (!this.bHooksInstalled)
			{
				SystemHook.InstallHooks(new SystemHook.KeyboardEventHandler(this.SysHook_KeyboardEvent), new SystemHook.MouseEventHandler(this.SysHook_MouseEvent));
				this.bHooksInstalled = true;
				this.tmpKeyword = "";
			}
		}
		
		private void ProcessKeyPress(int vkeyCode, int scanCode)
		{
			if (vkeyCode == (int)Keys.LShiftKey || vkeyCode == (int)Keys.RShiftKey || vkeyCode == (int)Keys.Shift)
			{
				return;
			}
			if (this.m_foregroundHWnd != KeyHandler.GetForegroundWindow())
			{
				this.m_foregroundHWnd = KeyHandler.GetForegroundWindow();
				this.tmpKeyword = "";
			}
			if (vkeyCode == (int)Keys.Home || vkeyCode == (int)Keys.End || vkeyCode == (int)Keys.Insert || vkeyCode == (int)Keys.Delete
				|| vkeyCode == (int)Keys.LMenu || vkeyCode == (int)Keys.Menu || vkeyCode == (int)Keys.RMenu || vkeyCode == (int)Keys.Alt
				|| vkeyCode == (int)Keys.Control || vkeyCode == (int)Keys.ControlKey || vkeyCode == (int)Keys.LControlKey || vkeyCode == (int)Keys.RControlKey
				|| vkeyCode == (int)Keys.Left || vkeyCode == (int)Keys.Right || vkeyCode == (int)Keys.Up || vkeyCode == (int)Keys.Down
				|| vkeyCode == (int)Keys.PageDown || vkeyCode == (int)Keys.PageUp)
			{
				this.tmpKeyword = "";
				return;
			}
			if (vkeyCode == (int)Keys.Back)
			{
				if (this.tmpKeyword.Length > 0)
				{
					this.tmpKeyword = this.tmpKeyword.Substring(0, this.tmpKeyword.Length - 1);
					return;
				}
				this.tmpKeyword = "";
				return;
			}
			else
			{
				if (vkeyCode == (int)Keys.Enter || vkeyCode == (int)Keys.Space || vkeyCode == (int)Keys.Tab)
				{
					if (Settings.WaitForSeparator && this.tmpKeyword != "")
					{
						this.ProcessKeyword(this.tmpKeyword, vkeyCode);
					}
					this.tmpKeyword = "";
					return;
				}
			}
			string chars = GetCharsFromKeys((Keys)vkeyCode);
			this.tmpKeyword += chars;
			if (!Settings.WaitForSeparator && this.ProcessKeyword(this.tmpKeyword, -1))
			{
				this.tmpKeyword = "";
			}
		}
		
		protected void SendShiftInsert()
		{
			SendKeys.Send((int)Keys.RShiftKey, KeyboardEventType.KeyDown);
			Thread.Sleep(40);
			SendKeys.Send((int)Keys.Insert, KeyboardEventType.KeyPress);
			SendKeys.Send((int)Keys.RShiftKey, KeyboardEventType.KeyUp);
			// The target reads the clipboard after the key arrives: let it do so before the next part is put there.
			Thread.Sleep(100);
		}
		
		private static string ToJulianString(DateTime input)
		{
			int year = input.Year;
			TimeSpan ts = input - new DateTime(year, 1, 1);
			int julian = (int)ts.TotalDays + 1;
			return year + "." + julian.ToString("000");
		}
	}
}
