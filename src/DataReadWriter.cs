using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using Microsoft.VisualBasic.FileIO;

namespace CustomerManager
{
	/// <summary>
	/// Reads and writes the customer and history files of the data folder. They are written like
	/// TableEngine's tables: XmlSerializer, code page 932, through the encryption of Enviroment.
	/// </summary>
	public class DataReadWriter
	{
		/// <summary>
		/// Appended to the data folder, so it begins with a separator.
		/// </summary>
		public string Maindatafilename = @"\maindata.xml";

		/// <summary>
		/// Format string taking the customer key, appended to the data folder.
		/// </summary>
		public string Historydatafilename = @"\history{0}.xml";

		// The kana of each row of the furigana tree.
		static readonly Dictionary<string, string> Gyou = new Dictionary<string, string>
		{
			{ "あ行", "あいうえお" }, { "か行", "かきくけこ" }, { "さ行", "さしすせそ" },
			{ "た行", "たちつてと" }, { "な行", "なにぬねの" }, { "は行", "はひふへほ" },
			{ "ま行", "まみむめも" }, { "や行", "やゆよ" }, { "ら行", "らりるれろ" }, { "わ行", "わをん" }
		};
		// Voiced and small kana, and the plain kana they count as.
		const string Dakuon = "がぎぐげござじずぜぞだぢづでどばびぶべぼぱぴぷぺぽぁぃぅぇぉっゃゅょゎゔ";
		const string Seion = "かきくけこさしすせそたちつてとはひふへほはひふへほあいうえおつやゆよわう";

		public void DataReader(DataGridViewEx grid, string file, Enviroment envi, Ini ini)
		{
			List<LineDataClass> lines = ReadFile<List<LineDataClass>>(file) ?? new List<LineDataClass>();
			Dictionary<string, LineDataClass> dic = new Dictionary<string, LineDataClass>();

			TableEngine te = new TableEngine();
			List<MastaSutatus> sutatus = te.GetMastaSutatusData(ini.TableFolderPath + @"\sutatus.xml");
			List<MastaTaiousya> taiou = te.GetMastaTaiousyaData(ini.TableFolderPath + @"\taiou.xml");
			mainForm form = (mainForm)grid.Parent.Parent;

			grid.Rows.Clear();
			grid.RowCount = 0;
			grid.Tag = dic;
			foreach (LineDataClass line in lines)
			{
				dic.Add(line.KeyIndex.ToString(), line);
				form.MaxnumberOfkey = Math.Max(form.MaxnumberOfkey, line.KeyIndex);

				MastaSutatus ms = te.GetMastaSutatusData(sutatus, line.Sutatus);
				MastaTaiousya mt = te.GetMastaTaiousyaData(taiou, line.Taiousya);
				grid.RowsAdd(line.Kokyaku, line.Namecol, line.Firigana, line.Tel, line.Tel2, ms == null ? "" : ms.Name, "対応詳細", line.Sex, line.Postnumber, line.Address, line.Birthday, line.Mail, line.Memo, "関連資料", mt == null ? "" : mt.Name, line.Newtaiou, line.Kaisuu, line.Subject, line.Hisnumber);
				int row = grid.RowCount - 1;
				grid["顧客番号", row].Tag = line.KeyIndex;
				grid["関連資料", row].Tag = line.Kanren;
				grid["ステータス", row].Tag = line.Sutatus;
				grid["直近の対応者", row].Tag = line.Taiousya;
				grid["対応回数", row].Tag = line.KaisuuBefore;
			}
			grid.RowsAdd();
		}

		/// <summary>
		/// Writes every record of the grid's Tag, not only the rows a search shows.
		/// </summary>
		public void DataWriter(DataGridView grid, string file)
		{
			WriteFile(file, new List<LineDataClass>(((Dictionary<string, LineDataClass>)grid.Tag).Values));
		}

		public List<TaouhistoryClass> DataReaderOfHistory(string file)
		{
			return ReadFile<List<TaouhistoryClass>>(file) ?? new List<TaouhistoryClass>();
		}

		public void DataWriterOfHistory(string file, List<TaouhistoryClass> history)
		{
			WriteFile(file, history);
		}

		/// <summary>
		/// A new unused file name in the folder.
		/// </summary>
		public static string GetNewFileName(string folder)
		{
			string name;
			do
			{
				name = folder + @"\" + Guid.NewGuid().ToString("N") + ".tmp";
			} while (File.Exists(name));
			return name;
		}

		/// <summary>
		/// Whether the furigana falls under the node of the kana tree, judged by its first
		/// character; voiced and small kana count as their plain kana.
		/// </summary>
		public bool ContainsHiragana(string nodeText, string furigana, HiraganaType type)
		{
			if (type == HiraganaType.All)
				return true;
			if (string.IsNullOrEmpty(furigana))
				return false;
			char first = furigana[0];
			int i = Dakuon.IndexOf(first);
			if (i >= 0)
				first = Seion[i];
			if (type == HiraganaType.Gyou)
				return Gyou.ContainsKey(nodeText) && Gyou[nodeText].IndexOf(first) >= 0;
			return nodeText == first.ToString();
		}

		/// <summary>
		/// Postcode to address from the postcode master CSV (postcode, then the parts of the
		/// address), reporting progress from progress to progress + 30 on the worker.
		/// </summary>
		public Dictionary<string, string> GetAddressFromAllPostnumberMasta(string csvPath, BackgroundWorker worker, int progress)
		{
			Dictionary<string, string> addresses = new Dictionary<string, string>();
			using (FileStream fs = new FileStream(csvPath, FileMode.Open, FileAccess.Read))
			using (TextFieldParser parser = new TextFieldParser(fs, Encoding.GetEncoding(932)))
			{
				parser.TextFieldType = FieldType.Delimited;
				parser.Delimiters = new string[] { "," };
				parser.HasFieldsEnclosedInQuotes = true;
				parser.TrimWhiteSpace = true;
				int count = 0;
				while (!parser.EndOfData)
				{
					string[] fields = parser.ReadFields();
					if (fields.Length > 1 && !addresses.ContainsKey(fields[0]))
						addresses.Add(fields[0], string.Join("", fields, 1, fields.Length - 1));
					if (++count % 1000 == 0)
						worker.ReportProgress(progress + (int)(30 * fs.Position / Math.Max(1, fs.Length)));
				}
			}
			return addresses;
		}

		static T ReadFile<T>(string file) where T : class
		{
			if (!File.Exists(file))
				return null;
			string temp = GetNewFileName(Path.GetDirectoryName(file));
			try
			{
				Enviroment.DecryptFile(file, temp);
				using (StreamReader sr = new StreamReader(temp, Encoding.GetEncoding(932)))
				{
					return (T)new XmlSerializer(typeof(T)).Deserialize(sr);
				}
			}
			finally
			{
				if (File.Exists(temp))
					File.Delete(temp);
			}
		}

		static void WriteFile<T>(string file, T data)
		{
			string temp = GetNewFileName(Path.GetDirectoryName(file));
			try
			{
				using (StreamWriter sw = new StreamWriter(temp, false, Encoding.GetEncoding(932)))
				{
					new XmlSerializer(typeof(T)).Serialize(sw, data);
				}
				Enviroment.EncryptFile(temp, file);
			}
			finally
			{
				if (File.Exists(temp))
					File.Delete(temp);
			}
		}
	}

	/// <summary>
	/// One entry of a customer's contact history.
	/// </summary>
	public class TaouhistoryClass
	{
		public string Datestring = "";
		public string Subject = "";
		public string Memo = "";
		public long Taiousya = 0;
		public string Number = "";
	}
}
