/*
 * Supplies localized UI text from an XML language file through one shared instance. Load reads the
 * named file, or a Japanese or English file chosen by the current culture, from the executable's
 * folder. It checks the file's application and filetype values, and only then sets load_result.
 * SetFormText walks every nested control and fills texts, combo items, grid headers, menu texts
 * and tool tips through XPath queries keyed on the form's Tag and each control's Tag. Lookups
 * return an empty string when loading has not succeeded or a node is missing.
 */
namespace TR30Viewer
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Security;
	using System.Xml;
	using System.IO;
	using System.Collections;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Globalization;

	/// <summary>
	/// 言語リソース。
	/// </summary>
	public sealed class ResourceDB
	{
		// 唯一のﾄﾗﾝｻﾞｸｼｮﾝｵﾌﾞｼﾞｪｸﾄ
		static ResourceDB m_Instance = new ResourceDB();
		
		// ﾘｿｰｽのxmlﾌｧｲﾙ
		private XmlDocument xmlDocument;
		// ﾛｰﾄﾞ成功可否
		bool load_result;

		// ﾘｿｰｽﾌｧｲﾙ名
		const string LANG_FILE_JP = "Japanese.lng";
		const string LANG_FILE_EN = "English.lng";

		/// <summary>
		/// ﾄﾗﾝｻﾞｸｼｮﾝｵﾌﾞｼﾞｪｸﾄ取得
		/// </summary>
		/// <returns>自身のｲﾝｽﾀﾝｽ</returns>
		public static ResourceDB GetInstance
		{
			get
			{
				return m_Instance;
			}
		}

		/// <summary>
		/// 成功判定
		/// </summary>
		/// <returns>成功可否</returns>
		public bool IsLoadResult
		{
			get
			{
				return load_result;
			}
		}

		/// <summary>
		/// ファイルをロードする。
		/// </summary>
		/// <param name="name">ﾌｧｲﾙ名</param>
		public void Load(string name = "")
		{
			// The document is replaced and load_result is cleared first. If loading or a check
			// throws, the lookups that test load_result return empty text instead of using a
			// partial document.
			xmlDocument = new XmlDocument();
			// With XmlResolver set to null, external entities and DTDs are not fetched while
			// loading.
			xmlDocument.XmlResolver = null;
			load_result = false;

			// 実行フォルダの取得
			string current_dir = Path.GetDirectoryName(Application.ExecutablePath);
			current_dir += "\\";

			// fileが指定されてなければ、カレントロケールから取得
			if (name != "")
			{
				// The name is taken relative to the executable's folder. With no name under
				// culture ja-JP the file is Japanese.lng, and under any other culture it is
				// English.lng.
				xmlDocument.Load(current_dir + name);
			}
			else if (CultureInfo.CurrentCulture.Name == "ja-JP")
			{
				xmlDocument.Load(current_dir + LANG_FILE_JP);
			}
			else
			{
				xmlDocument.Load(current_dir + LANG_FILE_EN);
			}

			// リソースファイルのチェック
			string query = "/root/application";
			// A missing application or filetype element makes SelectSingleNode return null, so
			// InnerText throws. Either way the load ends in an exception, and load_result stays
			// false.
			if (xmlDocument.SelectSingleNode(query).InnerText != "TRViewer")
			{
				throw new Exception("Illegal format");
			}
			query = "/root/filetype";
			if (xmlDocument.SelectSingleNode(query).InnerText != "language")
			{
				throw new Exception("Illegal format");
			}

			load_result = true;
		}



		/// <summary>
		/// テキストを取得します。
		/// </summary>
		/// <param name="gui_tag">guiﾀｸﾞ要素</param>
		/// <param name="ctrl_tag">ｺﾝﾄﾛｰﾙのﾀｸﾞ要素</param>
		public string GetText(string gui_tag, string ctrl_tag)
		{
			// XML読み込み失敗時にここを通ると
			// アセンブリ内に存在しない関数があるというメッセージで落ちるので対策
			if (!load_result)
			{
				return "";
			}

			// queryを作る
			string query = "/root/gui[@tag='" + gui_tag + "']/text[@tag='" + ctrl_tag + "']";
			// With form tag FormConfTrend and control tag 1, this selects the text element tagged
			// 1 under the gui element tagged FormConfTrend. The first match wins.
			XmlNode node = xmlDocument.SelectSingleNode(query);

			// ﾀｸﾞが設定されてない時は、ﾃｷｽﾄ取りﾈｰように戻す。
			if (node == null)
			{
				return "";
			}
			return node.InnerText;
		}

		private string GetListQuery(string gui_tag, string ctrl_tag)
		{
			// queryを作る
			return "/root/gui[@tag='" + gui_tag + "']/list[@tag='" + ctrl_tag + "']/text";
		}

		private string GetListNodeQuery(string gui_tag, string ctrl_tag, string value)
		{
			// queryを作る
			return "/root/gui[@tag='" + gui_tag + "']/list[@tag='" + ctrl_tag + "']/text[@value='" + value + "']";
		}

		/// <summary>
		/// combo_boxを作る
		/// </summary>
		/// <param name="gui_tag">guiﾀｸﾞ要素</param>
		/// <param name="cmb">combo_box</param>
		private void SetComboItems(string gui_tag, ComboBox cmb)
		{
			// Texts are fetched by value attribute 0 to N-1, where N is the number of list texts,
			// and are appended in value order. A value of N or more is left out, so for values 0,
			// 2 and 3 only 0 and 2 are added.
			XmlNodeList nodeList = xmlDocument.SelectNodes(GetListQuery(gui_tag, cmb.Tag.ToString()));

			for (int i = 0; i < nodeList.Count; i++)
			{
				// queryを作る
				XmlNode node = xmlDocument.SelectSingleNode(GetListNodeQuery(gui_tag, cmb.Tag.ToString(), i.ToString()));

				if (node != null)
				{
					cmb.Items.Add(node.InnerText);
				}
			}
		}

		private void SetDataGridViewHeaderText(string gui_tag, DataGridView grd)
		{
			XmlNodeList nodeList = xmlDocument.SelectNodes(GetListQuery(gui_tag, grd.Tag.ToString()));

			// data_count counts visible columns only, so list value k names the k-th visible
			// column and hidden columns keep their headers. With columns A (hidden), B and C, B
			// gets value 0 and C gets value 1.
			int data_count = 0;
			// ﾃｰﾌﾞﾙ列数だけﾙ-ﾌﾟ
			for (int i = 0; i < grd.ColumnCount; i++)
			{
				// ｶｳﾝﾄ数がなくなったら終了
				if (nodeList.Count <= data_count)
				{
					break;
				}

				// 表示列の場合
				if (grd.Columns[i].Visible)
				{
					// queryを作る
					XmlNode node = xmlDocument.SelectSingleNode(GetListNodeQuery(gui_tag, grd.Tag.ToString(), data_count.ToString()));

					if (node != null)
					{
						grd.Columns[i].HeaderText = node.InnerText;
					}
					data_count++;
				}
			}
		}

		private string GetMenuText(string gui_tag, string menu_tag, string text_tag)
		{
			// queryを作る
			string query = "/root/gui[@tag='" + gui_tag + "']/menu[@tag='" + menu_tag + "']/text[@tag='" + text_tag + "']";
			XmlNode node = xmlDocument.SelectSingleNode(query);

			// ﾀｸﾞが設定されてない時は、ﾃｷｽﾄ取りﾈｰように戻す。
			if (node == null)
			{
				return "";
			}
			return node.InnerText;
		}

		private void SetMenuItems(string gui_tag, MenuStrip menu)
		{
			// Menu texts need the menu's own Tag as well as each item's. Only top-level items and
			// their direct drop-down items are renamed.
			if (menu.Tag == null)
			{
				return;
			}

			for (int i = 0; i < menu.Items.Count; i++)
			{
				if (menu.Items[i].Tag != null)
				{
					menu.Items[i].Text = GetMenuText(gui_tag, menu.Tag.ToString(), menu.Items[i].Tag.ToString());

					ToolStripMenuItem toolstrip = (ToolStripMenuItem)menu.Items[i];
					for (int j = 0; j < toolstrip.DropDownItems.Count; j++)
					{
						if (toolstrip.DropDownItems[j].Tag != null)
						{
							toolstrip.DropDownItems[j].Text = GetMenuText(gui_tag, menu.Tag.ToString(), toolstrip.DropDownItems[j].Tag.ToString());
						}
					}
				}
			}
		}

		private string GetToolTipText(string gui_tag, string menu_tag, string text_tag)
		{
			// queryを作る
			string query = "/root/gui[@tag='" + gui_tag + "']/toolbutton[@tag='" + menu_tag + "']/text[@tag='" + text_tag + "']";
			XmlNode node = xmlDocument.SelectSingleNode(query);

			// ﾀｸﾞが設定されてない時は、ﾃｷｽﾄ取りﾈｰように戻す。
			if (node == null)
			{
				return "";
			}
			return node.InnerText;
		}

		private void SetToolButtons(string gui_tag, ToolStrip tool)
		{
			if (tool.Tag == null)
			{
				return;
			}

			for (int i = 0; i < tool.Items.Count; i++)
			{
				if (tool.Items[i].Tag != null)
				{
					// Tool strip items get only their tool tip from the file, looked up under a
					// toolbutton element. Their Text is left unchanged.
					tool.Items[i].ToolTipText = GetToolTipText(gui_tag, tool.Tag.ToString(), tool.Items[i].Tag.ToString());
				}
			}
		}

		/// <summary>
		/// Collects controls depth-first, listing each child before its own descendants, so
		/// controls inside panels and group boxes are included.
		/// </summary>
		private Control[] GetAllControls(Control top)
		{
			var controls = new ArrayList();
			foreach (Control control in top.Controls)
			{
				controls.Add(control);
				controls.AddRange(GetAllControls(control));
			}

			return (Control[])controls.ToArray(typeof(Control));
		}

		public void SetFormText(Control form)
		{
			if (!load_result)
			{
				return;
			}
			if (form.Tag == null)
			{
				return;
			}

			// ﾌｫｰﾑ自身のﾀﾞｲｱﾛｸﾞﾀｲﾄﾙ設定
			form.Text = GetText(form.Tag.ToString(), form.Tag.ToString());

			// ﾌｫｰﾑ上の全ｺﾝﾄﾛｰﾙ取得する。
			Control[] controls = GetAllControls(form);
			// Each type test is separate, so a control that matches two of them gets both
			// treatments. A MenuStrip is also a ToolStrip, so its tagged items get menu text and
			// then a tool tip. Controls without a Tag are left as they are.
			foreach (Control ctrl in controls)
			{
				if (ctrl.Tag != null)
				{
					if (ctrl is Button)
					{
						ctrl.Text = GetText(form.Tag.ToString(), ctrl.Tag.ToString());
					}
					if (ctrl is Label)
					{
						ctrl.Text = GetText(form.Tag.ToString(), ctrl.Tag.ToString());
					}
					if (ctrl is GroupBox)
					{
						ctrl.Text = GetText(form.Tag.ToString(), ctrl.Tag.ToString());
					}
					if (ctrl is CheckBox)
					{
						ctrl.Text = GetText(form.Tag.ToString(), ctrl.Tag.ToString());
					}
					if (ctrl is RadioButton)
					{
						ctrl.Text = GetText(form.Tag.ToString(), ctrl.Tag.ToString());
					}
					if (ctrl is ComboBox)
					{
						SetComboItems(form.Tag.ToString(), (ComboBox)ctrl);
						UpdateDropDownWidth((ComboBox)ctrl);
					}
					if (ctrl is DataGridView)
					{
						SetDataGridViewHeaderText(form.Tag.ToString(), (DataGridView)ctrl);
					}
					if (ctrl is MenuStrip)
					{
						SetMenuItems(form.Tag.ToString(), (MenuStrip)ctrl);
					}
					if (ctrl is ToolStrip)
					{
						SetToolButtons(form.Tag.ToString(), (ToolStrip)ctrl);
					}
				}
			}
		}

		/// <summary>
		/// ﾒｯｾｰｼﾞを取得する。
		/// </summary>
		/// <param name="gui_tag">guiﾀｸﾞ要素</param>
		/// <param name="value">name</param>
		public string GetMessage(string gui_tag, string value)
		{
			// XML読み込み失敗時にここを通ると
			// アセンブリ内に存在しない関数があるというメッセージで落ちるので対策
			if (!load_result)
			{
				return "";
			}

			// queryを作る
			string query = "/root/gui[@tag='" + gui_tag + "']/message/text[@name='" + value + "']";
			// Messages are matched by the name attribute of a text under the gui section's message
			// element, such as msg1 for FormConfTrend.
			XmlNode node = xmlDocument.SelectSingleNode(query);

			// ﾀｸﾞが設定されてない時は、ﾃｷｽﾄ取りﾈｰように戻す。
			if (node == null)
			{
				return "";
			}
			return node.InnerText;
		}


		/// <summary>
		/// 文字列の幅を図る用
		/// </summary>
		/// <param name="cmb">コンボボックスハンドル</param>
		/// <param name="index">アイテムのindex</param>
		/// <returns>アイテムの幅</returns>
		private int MeasureTextWidth(ComboBox cmb, int index)
		{
			// 見た目はdrawしないけど。。
			Bitmap b = new Bitmap(100, 50);
			// Text is measured on a scratch bitmap using a new font with only the combo box's font
			// name and size, so the font's style is not carried over.
			Graphics g = Graphics.FromImage(b);

			Font f = new Font(cmb.Font.Name, cmb.Font.Size);
			TextRenderer.DrawText(g, cmb.Items[index].ToString(), f, new Point(0, 0), Color.Black);
			Size s = TextRenderer.MeasureText(g, cmb.Items[index].ToString(), f);
			f.Dispose();
			g.Dispose();
			b.Dispose();

			return s.Width;
		}

		public void UpdateDropDownWidth(ComboBox cmb)
		{
			// 文字列幅の最大値を出す。
			int i;
			int max = 0;
			for (i = 0; i < cmb.Items.Count; i++)
			{
				// Each width gets a 10 pixel margin. Items measuring 80 and 120 give 130, which
				// replaces a drop-down width of 100 but leaves one of 150 unchanged.
				int length = MeasureTextWidth(cmb, i) + 10; // 手前に余白をつける
				if (max < length)
				{
					max = length;
				}
			}

			// 大きい場合のみ、ﾄﾞﾛｯﾌﾟﾀﾞｳﾝの幅を広げる。
			if (cmb.DropDownWidth < max)
			{
				cmb.DropDownWidth = max;
			}
		}

		public string GetCurrentLang()
		{
			// XML読み込み失敗時にここを通ると
			// アセンブリ内に存在しない関数があるというメッセージで落ちるので対策
			if (!load_result)
			{
				return "";
			}

			// queryを作る
			string query = "/root/language";
			return xmlDocument.SelectSingleNode(query).InnerText;
		}

		public string GetCommonMessage(string value)
		{
			// xmlの失敗時はﾘﾀｰﾝ
			if (!load_result)
			{
				return "";
			}

			// queryを作る
			string query = "/root/common_message/message/text[@name='" + value + "']";
			XmlNode node = xmlDocument.SelectSingleNode(query);

			// ﾀｸﾞが設定されてない時は、ﾃｷｽﾄ取りﾈｰように戻す。
			if (node == null)
			{
				return "";
			}
			return node.InnerText;
		}
	}
}
