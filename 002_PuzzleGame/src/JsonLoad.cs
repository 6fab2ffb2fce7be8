/*
 * Loads named JSON data files from the app data folder and keeps each parsed object in a static
 * cache keyed by file name. When a file is absent, Load asks UnzipDataBase to extract it from the
 * default archive. It then reads the bytes, passes them through Network_Cmn.RandXor, decodes them
 * as UTF-8 and maps the text with LitJson. Each cache entry carries a tag, so RemoveAll can drop a
 * group of entries, while Remove drops one entry by name.
 */
using UnityEngine;
//
// 主にJSONファイル読み込み
//
using System.Collections.Generic;
using System.IO;
using LitJson;
using Ionic.Zip;


public class JsonData
{
	public string	tag_;
	public System.Object jsonObject;
}
/*
	★JsonLoad.Load
	第１引数にロードしたいファイル名
	第２引数にロードで保存されたデータを削除する時に使うタグ名を指定する。指定しない場合は自分を削除する。

*/
public static class JsonLoad{
    /// <summary>
    /// Created lazily by Load; the keys are file names without the .json extension.
    /// </summary>
    private static Dictionary<string, JsonData> fileList_;
	public static string NO_SAVE_TAG = "NO_SAVE_TAG";

    #region 読み込み

    //
    // JSONを読み込んで返す
    // 子供ID,敵データ,ランダムガチャ,今日のガチャ,カードデータベースは、
    // ユーザーデータを削除しても削除しない。
    // その他のデータはキャッシュのクリア時に削除する。
    //
    public static T Load<T>(string fname, string tagName = "")
    {
        System.Diagnostics.Stopwatch s = new System.Diagnostics.Stopwatch();
        s.Start();

        if (fileList_ == null)
            fileList_ = new Dictionary<string, JsonData>();
        //
        bool fileSearch = false;
        //存在チェック
        if (!fileList_.ContainsKey(fname))
        {
            fileSearch = true;
            JsonData data = new JsonData();
            data.tag_ = tagName;
            string ColName = fname + ".json";
            string write_path = GameCommon.APPDATA_PATH + ColName;
            string strframe = string.Empty;
			// ファイルチェック
			int count = 0;
			// Extraction is retried up to ten times while the file is absent. Once the counter
			// reaches ten, Load returns default(T) and caches nothing, so a later call tries
			// again.
			while ((File.Exists( write_path )==false) && (count<10))
			{
            	UnzipDataBase.UnZipFile(ColName);
				count++;
			}
			// ファイルが存在していない
			if (count>=10)
			{
				return default(T);
			}
            byte[] m_db_byte_place_holder = File.ReadAllBytes(write_path);

            // The raw bytes go through Network_Cmn.RandXor with 1 before UTF-8 decoding, so the
            // file is not read as plain text.
            byte[] unzip_byte = Network_Cmn.RandXor(m_db_byte_place_holder, 1);

            strframe = System.Text.Encoding.UTF8.GetString(unzip_byte);

            try
            {
                data.jsonObject = JsonMapper.ToObject<T>(strframe);

                s.Stop();
            }
            catch (JsonException)
            {
                // A parse failure also returns default(T) without caching, leaving the name free
                // for a retry.
                return default(T);
            }
            //
            fileList_.Add(fname, data);
        }
        //
        s.Stop();
        return (T)fileList_[fname].jsonObject;
    }
    /////////////////////////////////////////////////////
    // とりあえずキャッシュを削除したいときに使う
    public static void Remove(string fname)
    {
        if (fileList_.ContainsKey(fname))
        {
            fileList_.Remove(fname);
        }
    }
    //////////////////////////////////////////////////////
    // タグ名が一致してるものを消す、指定しない場合は全てけす
    public static void RemoveAll(string tag = "")
    {
        if (fileList_ == null) return;
        //
        List<string> keylist = new List<string>();
        // Keys are gathered first and removed afterwards, because removing from a Dictionary while
        // enumerating its keys throws.
        foreach (var key in fileList_.Keys)
        {
            if (tag.Length > 0)
            {
                if (fileList_[key].tag_ == tag)
                {
                    keylist.Add(key);
                }
            }
        }
        // An empty tag clears every entry whatever its tag. Entries loaded with the default empty
        // tag can only be dropped this way or through Remove.
        if (tag.Length == 0)
        {
            // タグの指定がない場合は全て削除する
            fileList_.Clear();
        }
        else
        {
            for (int i = 0; i < keylist.Count; i++)
            {
                fileList_.Remove(keylist[i]);
            }
        }
    }
#endregion
}
