/*
 * Loads, looks up and saves two keyed name tables, MastaTaiousya and MastaSutatus, kept on disk as
 * encrypted XML. A load decrypts the file into a new temporary file in the same folder,
 * deserializes it with code page 932 and deletes it. A save first copies the old target to a
 * ".temp" backup. It then serializes to a temporary file and encrypts that onto the target,
 * restoring the backup if anything fails. Failures are shown in message boxes instead of being
 * thrown, and a failed load yields an empty list. The lookup methods scan a list in order and
 * return the first entry whose key or name matches.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Security.Cryptography;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;

namespace CustomerManager
{
    /// <summary>
    /// Holds no fields, so one instance can serve any number of calls.
    /// </summary>
    class TableEngine
    {
        /// <summary>
        /// 対応者テーブル取得処理
        /// </summary>
        /// <param name="filename">ファイル名</param>
        /// <returns>対応者テーブルデータ</returns>
        public List<MastaTaiousya> GetMastaTaiousyaData(string filename)
        {
            // Returned unchanged when the file is missing or loading fails, so callers get an
            // empty list in those cases.
            List<MastaTaiousya> mm = new List<MastaTaiousya>();

            if (System.IO.File.Exists(filename))
            {

                string tempData = "";
                try
                {
                    // The temporary file goes in the same folder as the source, named by
                    // DataReadWriter.GetNewFileName.
                    tempData = DataReadWriter.GetNewFileName(Path.GetDirectoryName(filename));                   

                    //復号処理
                    Enviroment.DecryptFile(filename, tempData);

                    XmlSerializer serializer = new XmlSerializer(typeof(List<MastaTaiousya>));

                    XmlReaderSettings settings = new XmlReaderSettings();
                    // A DTD in the decrypted data makes the reader throw, which ends in the catch
                    // with an empty result. With no resolver, no external resource is resolved.
                    settings.DtdProcessing = DtdProcessing.Prohibit;
                    settings.XmlResolver = null;

                    // Code page 932 (Shift_JIS) matches the encoding the Set methods write with.
                    using (StreamReader sr = new StreamReader(tempData, System.Text.Encoding.GetEncoding(932)))
                    {
                        using (XmlReader xr = XmlReader.Create(sr, settings))
                        {
                            // mm is replaced only when deserialization finishes, so a failure
                            // partway through keeps the empty list.
                            mm = (List<MastaTaiousya>)serializer.Deserialize(xr);
                        }
                        sr.Close();
                    }
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show("対応者テーブル取得に失敗しました。\r\n" + ex.Message);
                }
                finally
                {
                    // Runs on success and failure alike, so the decrypted copy is removed either
                    // way. A failed delete only shows a message.
                    try
                    {
                        if (System.IO.File.Exists(tempData))
                        {
                            System.IO.File.Delete(tempData);
                        }
                    }
                    catch
                    {
                        System.Windows.Forms.MessageBox.Show("一時ファイルの削除に失敗しました。\r\nファイル名：" + tempData);
                    }
                }
            }
            return mm;
        }

        /// <summary>
        /// ステータステーブル取得処理
        /// </summary>
        /// <param name="filename">ファイル名</param>
        /// <returns>ステータテーブルデータ</returns>
        public List<MastaSutatus> GetMastaSutatusData(string filename)
        {
            // Same decrypt, parse and clean-up flow as the Taiousya load. A missing file or any
            // failure yields an empty list.
            List<MastaSutatus> mm = new List<MastaSutatus>();

            if (System.IO.File.Exists(filename))
            {

                string tempData = "";
                try
                {
                    tempData = DataReadWriter.GetNewFileName(Path.GetDirectoryName(filename));

                    //復号処理
                    Enviroment.DecryptFile(filename, tempData);

                    XmlSerializer serializer = new XmlSerializer(typeof(List<MastaSutatus>));

                    XmlReaderSettings settings = new XmlReaderSettings();
                    settings.DtdProcessing = DtdProcessing.Prohibit;
                    settings.XmlResolver = null;

                    using (StreamReader sr = new StreamReader(tempData, System.Text.Encoding.GetEncoding(932)))
                    {
                        using (XmlReader xr = XmlReader.Create(sr, settings))
                        {
                            // mm changes only on a successful parse.
                            mm = (List<MastaSutatus>)serializer.Deserialize(xr);
                        }
                        sr.Close();
                    }
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show("ステータステーブル取得に失敗しました。\r\n" + ex.Message);
                }
                finally
                {
                    try
                    {
                        if (System.IO.File.Exists(tempData))
                        {
                            System.IO.File.Delete(tempData);
                        }
                    }
                    catch
                    {
                        System.Windows.Forms.MessageBox.Show("一時ファイルの削除に失敗しました。\r\nファイル名：" + tempData);
                    }
                }
            }
            return mm;
        }

        /// <summary>
        /// 対応者テーブル取得...キーインデックス指定
        /// </summary>
        /// <param name="masstaList">対応者テーブルリスト</param>
        /// <param name="keyindex">対応者キーインデックス</param>
        /// <returns>対応者テーブルデータ</returns>
        public MastaTaiousya GetMastaTaiousyaData(List<MastaTaiousya> masstaList, long keyindex)
        {
            // The first entry with an equal key wins. The result is null when none matches, so
            // callers must check it before use.
            foreach (MastaTaiousya obj in masstaList)
            {
                if (obj.Keyindex == keyindex)
                {
                    return obj;
                }
            }
            return null;
        }

        /// <summary>
        /// 対応者テーブル取得...対応者文字列指定
        /// </summary>
        /// <param name="masstaList">対応者テーブルリスト</param>
        /// <param name="taiouStr">対応者文字列</param>
        /// <returns>対応者テーブルデータ</returns>
        public MastaTaiousya GetMastaTaiousyaData(List<MastaTaiousya> masstaList, string taiouStr)
        {
            foreach (MastaTaiousya obj in masstaList)
            {
                // == on strings compares ordinally and case-sensitively; a null taiouStr matches
                // only an entry whose Name is null.
                if (obj.Name == taiouStr)
                {
                    return obj;
                }
            }
            return null;
        }

        /// <summary>
        /// ステータステーブル取得...キーインデックス指定
        /// </summary>
        /// <param name="masstaList">ステータステーブルリスト</param>
        /// <param name="keyindex">ステータステーブルキーインデックス</param>
        /// <returns>ステータステーブルデータ</returns>
        public MastaSutatus GetMastaSutatusData(List<MastaSutatus> masstaList, long keyindex)
        {
            // The first equal key wins, or null when there is none.
            foreach (MastaSutatus obj in masstaList)
            {
                if (obj.Keyindex == keyindex)
                {
                    return obj;
                }
            }
            return null;
        }

        /// <summary>
        /// ステータステーブル取得...ステータス文字列指定
        /// </summary>
        /// <param name="masstaList">ステータステーブルリスト</param>
        /// <param name="sutatusStr">ステータス文字列</param>
        /// <returns>ステータステーブルデータ</returns>
        public MastaSutatus GetMastaSutatusData(List<MastaSutatus> masstaList, string sutatusStr)
        {
            // An exact, case-sensitive name match, or null when nothing matches.
            foreach (MastaSutatus obj in masstaList)
            {
                if (obj.Name == sutatusStr)
                {
                    return obj;
                }
            }
            return null;
        }

        /// <summary>
        /// 対応者テーブル書き込み処理
        /// </summary>
        /// <param name="filename">ファイル名</param>
        /// <param name="list">対応者テーブルリスト</param>
        public void SetMastaTaiousyaData(string filename, List<MastaTaiousya> list)
        {
            // A null or empty list writes nothing, so the file keeps its previous contents. For
            // example, a table emptied in memory leaves the old table on disk.
            if(list == null)
            {
                return;
            }
            if (list.Count <= 0)
            {
                return;
            }

            string tempData = "";
            string tempData2 = "";

            try
            {
                if (System.IO.File.Exists(filename))
                {
                    // The backup is named after the target ("a.xml" gets "a.xml.temp") and
                    // overwrites any older backup of that name.
                    tempData2 = filename + ".temp";
                    System.IO.File.Copy(filename, tempData2, true);
                }

                // The plain XML goes to a separate temporary file, so the target is written only
                // by EncryptFile.
                tempData = DataReadWriter.GetNewFileName(Path.GetDirectoryName(filename));

                XmlSerializer serializer = new XmlSerializer(typeof(List<MastaTaiousya>));

                // false truncates any existing file; code page 932 matches what the loaders read.
                using (StreamWriter sw = new StreamWriter(tempData, false, System.Text.Encoding.GetEncoding(932)))
                {
                    serializer.Serialize(sw, list);
                    sw.Close();
                }

                // Writes the encrypted result over the target. If this or any earlier step throws,
                // the catch copies the backup back.
                Enviroment.EncryptFile(tempData, filename);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("対応者テーブルの書き込みに失敗しました。\r\n" + ex.Message);

                // tempData2 is set only when the target existed, so a first-time save has nothing
                // to restore.
                if (System.IO.File.Exists(tempData2))
                {
                    System.IO.File.Copy(tempData2, filename, true);
                }
            }
            finally
            {
                // Both temporary files are removed whether the save worked or not. Each delete has
                // its own try, so one failure does not skip the other.
                try
                {
                    if (System.IO.File.Exists(tempData))
                    {
                        System.IO.File.Delete(tempData);
                    }
                }
                catch
                {
                    System.Windows.Forms.MessageBox.Show("一時ファイルの削除に失敗しました。\r\nファイル名：" + tempData);
                }
                try
                {
                    if (System.IO.File.Exists(tempData2))
                    {
                        System.IO.File.Delete(tempData2);
                    }
                }
                catch
                {
                    System.Windows.Forms.MessageBox.Show("直前の一時ファイルの削除に失敗しました。\r\nファイル名：" + tempData2);
                }
            }
        }

        /// <summary>
        /// ステータステーブル書き込み処理
        /// </summary>
        /// <param name="filename">ファイル名</param>
        /// <param name="list">ステータステーブルリスト</param>
        public void SetMastaSutatusData(string filename, List<MastaSutatus> list)
        {
            // Same guard as the Taiousya save: nothing is written for a null or empty list.
            if (list == null)
            {
                return;
            }
            if (list.Count <= 0)
            {
                return;
            }

            string tempData = "";
            string tempData2 = "";
            try
            {
                if (System.IO.File.Exists(filename))
                {
                    // Backup of the existing target, restored in the catch below if the save
                    // fails.
                    tempData2 = filename + ".temp";
                    System.IO.File.Copy(filename, tempData2, true);
                }

                tempData = DataReadWriter.GetNewFileName(Path.GetDirectoryName(filename));

                XmlSerializer serializer = new XmlSerializer(typeof(List<MastaSutatus>));

                using (StreamWriter sw = new StreamWriter(tempData, false, System.Text.Encoding.GetEncoding(932)))
                {
                    serializer.Serialize(sw, list);
                    sw.Close();
                }

                // Encrypts the plain temporary file onto the target.
                Enviroment.EncryptFile(tempData, filename);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("ステータステーブルの書き込みに失敗しました。\r\n" + ex.Message);

                if (System.IO.File.Exists(tempData2))
                {
                    System.IO.File.Copy(tempData2, filename, true);
                }
            }
            finally
            {
                // Removes the plain temporary file and the backup, each in its own try.
                try
                {
                    if (System.IO.File.Exists(tempData))
                    {
                        System.IO.File.Delete(tempData);
                    }
                }
                catch
                {
                    System.Windows.Forms.MessageBox.Show("一時ファイルの削除に失敗しました。\r\nファイル名：" + tempData);
                }
                try
                {
                    if (System.IO.File.Exists(tempData2))
                    {
                        System.IO.File.Delete(tempData2);
                    }
                }
                catch
                {
                    System.Windows.Forms.MessageBox.Show("直前の一時ファイルの削除に失敗しました。\r\nファイル名：" + tempData2);
                }
            }
        }

        /// <summary>
        /// 対応者テーブルキーインデックス取得
        /// </summary>
        /// <param name="taoisyamasta">対応者テーブルリスト</param>
        /// <param name="value">対応者の値</param>
        /// <param name="keyindex">キーインデックスの値</param>
        /// <returns>キーインデックスの値</returns>
        public long GetTaiousyaKeyindex(List<MastaTaiousya> taoisyamasta, string value, out long keyindex)
        {
            // Set before the loop so it is 0 when no name matches.
            keyindex = 0;
            foreach (MastaTaiousya tbl in taoisyamasta)
            {
                // Calling Equals on the entry's Name throws if that Name is null. A null value
                // matches nothing and gives 0.
                if (tbl.Name.Equals(value))
                {
                    keyindex = tbl.Keyindex;
                    // The key is both returned and written to keyindex, so either can be used.
                    return tbl.Keyindex;
                }
            }
            // 0 is also what an entry whose key is 0 gives, so the result alone cannot tell the
            // two cases apart.
            return 0;
        }

        /// <summary>
        /// ステータステーブルキーインデックス取得
        /// </summary>
        /// <param name="sutatusmasta">ステータステーブルリスト</param>
        /// <param name="value">ステータスの値</param>
        /// <returns>キーインデックスの値</returns>
        public long GetSutatusKeyindex(List<MastaSutatus> sutatusmasta, string value)
        {
            // Same search without the out parameter. The first matching name wins, and 0 means no
            // match.
            foreach (MastaSutatus tbl in sutatusmasta)
            {
                if (tbl.Name.Equals(value))
                {
                    return tbl.Keyindex;
                }
            }
            return 0;
        }
    }

    /// <summary>
    /// ステータステーブルデータ保持用クラス
    /// </summary>
    public class MastaSutatus
    {
        /// <summary>
        /// キーインデックス番号
        /// </summary>
        public long Keyindex;
        /// <summary>
        /// ステータステーブル値
        /// </summary>
        public string Name = "";

        /// <summary>
        /// Parameterless constructor that XmlSerializer needs to build entries during a load.
        /// </summary>
        public MastaSutatus() { }
        /// <summary>
        /// Used when an entry is added, as TableEditForm does with a key from its owner form's
        /// counter.
        /// </summary>
        public MastaSutatus(long key,string name)
        {
            Keyindex = key;
            this.Name = name;
        }
    }

    /// <summary>
    /// 対応者テーブルデータ保持用クラス
    /// </summary>
    public class MastaTaiousya
    {
        /// <summary>
        /// キーインデックス番号
        /// </summary>
        public long Keyindex;
        /// <summary>
        /// 対応者テーブル値
        /// </summary>
        public string Name = "";

        /// <summary>
        /// Parameterless constructor that XmlSerializer needs when loading the table.
        /// </summary>
        public MastaTaiousya() { }
        /// <summary>
        /// Builds a new entry from a key and a name, as TableEditForm does when adding.
        /// </summary>
        public MastaTaiousya(long key, string name)
        {
            Keyindex = key;
            this.Name = name;
        }
    }
}
