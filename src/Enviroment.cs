/*
 * Holds the settings as public fields with defaults, so XmlSerializer sets only the fields present
 * in a saved file and any others keep the values given here. Each column of the main grid has a
 * display index, a width and a visibility flag, and GetDisplayindexSortAssending turns the indexes
 * into an ordered map. Encryption derives an AES key from a passphrase, writes a random IV before
 * the ciphertext, and puts a fixed header before the plain text so that decryption can recognise a
 * wrong key.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace CustomerManager
{
	/// <summary>
	/// The program's settings, kept as ini.xml by mainForm through XmlSerializer, and the
	/// encryption of the data files.
	/// </summary>
	public class Enviroment
	{
		public string SavePath = "";
		public bool IsConfirmMessageboxShow = true;
		public Size MainformSize = new Size(1022, 695);
		public bool IsmainformMaximun = false;
		public int Colnumber = 0;
		public int Sortkind = 0;

		public bool OshiraseIsbeforetaioudate = true;
		public string OshiraseBeforedatelate = "翌日";
		public int OshiraseBeforeKaisuu = 1;
		public int OshiraseBeforeKaisuuMax = 999;
		public bool OshiraseIsbirthday = true;
		public int OshiraseBirthdaylate = 0;
		public int OshiraseBirthdayKaisuu = 1;
		public int OshiraseBirthdayKaisuuMax = 999;
		public string OshiraseBirthdayBefore = "";

		public int DisplayKokyakcolindex = 0;
		public int statusKokyakcolpwidth = 80;
		public bool statusKokyakcolpvisible = true;
		public int DisplayNamecoldisplayindex = 1;
		public int statusNamecoldisplaywidth = 100;
		public bool statusNamecoldisplayvisible = true;
		public int DisplayFurinagacolindex = 2;
		public int statusFurinagacolwidth = 100;
		public bool statusFurinagacolvisible = true;
		public int DisplayTelcolindex = 3;
		public int statusTelcolindexwidth = 90;
		public bool statusTelcolindexvisible = true;
		public int DisplayTel2colindex = 4;
		public int statusTel2colindexwidth = 100;
		public bool statusTel2colindexvisible = true;
		public int DisplaySutatuscolindex = 5;
		public int statusSutatuscolwidth = 60;
		public bool statusSutatuscolvisible = true;
		public int DisplayHistorycolindex = 6;
		public int statusHistorycolwidth = 60;
		public bool statusHistorycolvisiblh = true;
		public int DisplaySexcolindex = 7;
		public int statusSexcolwidth = 40;
		public bool statusSexcolvisible = true;
		public int DisplayPostnumbercolindex = 8;
		public int statusPostnumbercolwidth = 78;
		public bool statusPostnumbercolvisible = true;
		public int DisplayAddresscolindex = 9;
		public int statusAddresscolwidth = 200;
		public bool statusAddresscolvisible = true;
		public int DisplayTanjyoucolindex = 10;
		public int statusTanjyoucolwidth = 86;
		public bool statusTanjyoucolvisible = true;
		public int DisplayMailcolindex = 11;
		public int statusMailcolwidth = 100;
		public bool statusMailcolvisible = true;
		public int DisplayMemocolindex = 12;
		public int statusMemocolwidth = 100;
		public bool statusMemocolvisible = true;
		public int DisplayKanrencolindex = 13;
		public int statusKanrencolwidth = 60;
		public bool statusKanrencolvisible = true;
		public int DisplayTantoucolindex = 14;
		public int statusTantoucolwidth = 66;
		public bool statusTantoucolvisible = true;
		public int DisplayNewtaioucolindex = 15;
		public int statusNewtaioucolwidth = 90;
		public bool statusNewtaioucolvisible = true;
		public int DisplayKaisuucolindex = 16;
		public int statusKaisuucolwidth = 50;
		public bool statusKaisuucolvisible = true;
		public int DisplaySubjectcolindex = 17;
		public int statusSubjectcolwidth = 50;
		public bool statusSubjectcolvisible = true;
		public int DisplayHisnumbercolindex = 18;
		public int statusHisnumbercolwidth = 66;
		public bool statusHisnumbercolvisible = true;

		/// <summary>
		/// Column name to display index, in ascending display index.
		/// </summary>
		public Dictionary<string, int> GetDisplayindexSortAssending()
		{
			// The display indexes of the 19 columns; with the defaults they run from 0 to 18.
			var indexes = new Dictionary<string, int>
			{
				{ "顧客番号", DisplayKokyakcolindex },
				{ "名前", DisplayNamecoldisplayindex },
				{ "ふりがな", DisplayFurinagacolindex },
				{ "電話番号", DisplayTelcolindex },
				{ "電話番号2", DisplayTel2colindex },
				{ "ステータス", DisplaySutatuscolindex },
				{ "対応履歴", DisplayHistorycolindex },
				{ "性別", DisplaySexcolindex },
				{ "郵便番号", DisplayPostnumbercolindex },
				{ "住所", DisplayAddresscolindex },
				{ "誕生日", DisplayTanjyoucolindex },
				{ "メールアドレス", DisplayMailcolindex },
				{ "メモ", DisplayMemocolindex },
				{ "関連資料", DisplayKanrencolindex },
				{ "直近の対応者", DisplayTantoucolindex },
				{ "最新対応日", DisplayNewtaioucolindex },
				{ "対応回数", DisplayKaisuucolindex },
				{ "直近の件名", DisplaySubjectcolindex },
				{ "直近の対応番号", DisplayHisnumbercolindex }
			};
			// ToDictionary adds the pairs in sorted order, which is the order in which a
			// Dictionary with no removals enumerates them; OrderBy is stable, so equal indexes
			// keep the listing order above.
			return indexes.OrderBy(kvp => kvp.Value).ToDictionary(kvp => kvp.Key, kvp => kvp.Value);
		}

		#region 暗号化
		// The data files' key; the licence file is opened with the key the user types.
		const string FileKey = "Kokyaku1kanribook.CustomerManager";
		/// <summary>
		/// A fixed salt means the same passphrase always derives the same key, which is what lets a
		/// file written earlier be opened again.
		/// </summary>
		static readonly byte[] Salt = Encoding.ASCII.GetBytes("Kokyaku1kanri");
		// Written in front of the plain text, so a wrong key is told from a right one.
		static readonly byte[] Header = Encoding.ASCII.GetBytes("KOKYAKU1");

		public static void EncryptFile(string plainPath, string encryptedPath)
		{
			using (Aes aes = CreateAes(FileKey))
			{
				// A fresh random IV is made for every write and stored in front of the ciphertext,
				// so DecryptFileLicense can read it back.
				aes.GenerateIV();
				byte[] plain = Header.Concat(File.ReadAllBytes(plainPath)).ToArray();
				using (ICryptoTransform encryptor = aes.CreateEncryptor())
				{
					// Aes.Create defaults to CBC with PKCS7 padding, so the length is rounded up
					// to a 16-byte block: a 100-byte file plus the 8-byte header is 108 bytes,
					// padded to 112.
					byte[] cipher = encryptor.TransformFinalBlock(plain, 0, plain.Length);
					// The file holds the 16-byte IV and then the ciphertext, which comes to 128
					// bytes in the example above.
					File.WriteAllBytes(encryptedPath, aes.IV.Concat(cipher).ToArray());
				}
			}
		}

		public static void DecryptFile(string encryptedPath, string plainPath)
		{
			DecryptFileLicense(encryptedPath, plainPath, FileKey);
		}

		/// <summary>
		/// Throws CryptographicException when the key does not open the file.
		/// </summary>
		public static void DecryptFileLicense(string encryptedPath, string plainPath, string key)
		{
			byte[] data = File.ReadAllBytes(encryptedPath);
			using (Aes aes = CreateAes(key))
			{
				// Only the length of aes.IV is used at this point; input shorter than one IV
				// cannot hold one and is refused.
				if (data.Length < aes.IV.Length)
					throw new CryptographicException();
				aes.IV = data.Take(aes.IV.Length).ToArray();
				byte[] plain;
				using (ICryptoTransform decryptor = aes.CreateDecryptor())
				{
					// A wrong key usually fails here with a padding CryptographicException; when
					// the padding happens to look valid, the header check below catches it
					// instead.
					plain = decryptor.TransformFinalBlock(data, aes.IV.Length, data.Length - aes.IV.Length);
				}
				// Plain text that does not start with the header counts as a wrong key, so callers
				// see one exception type for both cases.
				if (plain.Length < Header.Length || !plain.Take(Header.Length).SequenceEqual(Header))
					throw new CryptographicException();
				File.WriteAllBytes(plainPath, plain.Skip(Header.Length).ToArray());
			}
		}

		static Aes CreateAes(string key)
		{
			Aes aes = Aes.Create();
			// Rfc2898DeriveBytes is PBKDF2, run here for 1000 iterations; taking 32 bytes gives an
			// AES-256 key.
			using (Rfc2898DeriveBytes derive = new Rfc2898DeriveBytes(key ?? "", Salt, 1000))
			{
				aes.Key = derive.GetBytes(32);
			}
			return aes;
		}
		#endregion
	}
}
