/*
 * Static helpers for weighted character counting, whole-file UTF-8 save and load, the persistent
 * data path, opening a prefilled mail, and creating an empty child GameObject. The counting
 * helpers share IsChar2Bytes, which gives each char a width of 1 or 2. The file helpers catch
 * every exception and report failure through a bool instead.
 */
using UnityEngine;

using System.IO;
using System.Text;

public static class Util
{
    public static bool IsChar2Bytes(char c)
    {
        // Chars up to '~' and the few code values listed explicitly count as width 1; every other
        // char counts as width 2.
        if ( c <= '~' || c == '\xA5' || c == '\x203E' || ( c >= '\xFF61' && c <= '\xFF9F' ) )
        {
            return false;	// 1byte文字
        }
        else
        {
            return true;	// 2byte文字
        }
    }

    /// <summary>
    /// Sums the width of each char, so "ab" gives 2 and a string with one width-2 char and one
    /// width-1 char gives 3.
    /// </summary>
    public static int CalcCharCount( string source )
    {
        int count = 0;
        char [] cArray = source.ToCharArray();
        for ( int i=0; i<cArray.Length; i++ )
        {
            if ( !IsChar2Bytes(cArray[i]) )
            {
                count += 1;
            }
            else
            {
                count += 2;
            }
        }

        return count;
    }

    /// <summary>
    /// 指定の文字数以下で文字列にかかる文字数をカウント
    /// </summary>
    /// <param name="source">文字列</param>
    /// <param name="limitChara">最大文字数</param>
    public static int CalcCharCount( string source, int limitChara )
    {
        // num is the running total width, and limitCharCnt counts the chars whose cumulative width
        // is still within the limit. Because num only grows, the result is the length of the
        // longest prefix that fits. Example: with limit 3, "a" then a width-2 char then "b" gives
        // totals 1, 3 and 4, so the result is 2.
        int num = 0;
        int limitCharCnt = 0;
        
        char [] cArray = source.ToCharArray();
        for ( int i=0; i<cArray.Length; i++ )
        {
            if ( !IsChar2Bytes(cArray[i]) )
            {
                num += 1;
                if ( num <= limitChara ) limitCharCnt += 1;
            }
            else
            {
                num += 2;
                if ( num <= limitChara ) limitCharCnt += 1;
            }
        }
        return limitCharCnt;
    }

    public static bool SaveFile( string path, string text )
    {
        bool ret = false;
        try
        {
            // FileMode.Create replaces any existing file, so a failed write can leave the old
            // content already truncated.
            using( System.IO.FileStream fs = new System.IO.FileStream( path, System.IO.FileMode.Create, System.IO.FileAccess.Write) )
            {
                try
                {
                    using (System.IO.StreamWriter sr = new System.IO.StreamWriter(fs, System.Text.Encoding.UTF8))
                    {
                        sr.Write(text);
                        sr.Close();
                        ret = true;
                    }
                }
                catch
                {
                    ret = false;
                }
                finally
                {
                    if ( fs != null )	fs.Close();
                }
            }
        }
        catch
        {
            // Nothing
        }
        return ret;
    }

    /// <summary>
    /// text is set on every path: the file content on success, or string.Empty when opening or
    /// reading fails, for example when the file does not exist.
    /// </summary>
    public static bool LoadFile( string path, out string text )
    {
        bool ret = false;
        try
        {
            using( System.IO.FileStream fs = new System.IO.FileStream( path, System.IO.FileMode.Open, System.IO.FileAccess.Read) )
            {
                try
                {
                    using( System.IO.StreamReader sr = new System.IO.StreamReader( fs, System.Text.Encoding.UTF8 ) )
                    {
                        text = sr.ReadToEnd();
                        sr.Close();
                        ret = true;
                    }
                }
                catch
                {
                    text = string.Empty;
                    ret = false;
                }
                finally
                {
                    if ( fs != null )	fs.Close();
                }
            }
        }
        catch
        {
            text = string.Empty;
            ret = false;
        }
        return ret;
    }

    /**
     * データパスを取得する.
     */
    public static string localPath()
    {
        // Joins the platform's persistent data path with a "data" folder and a trailing slash, so
        // callers can append a file name directly.
        return UnityEngine.Application.persistentDataPath + "/data/";
    }

    // mailerを開く
    public static void OpenMailer(bool kakin, string uuid )
    {
        string subject = string.Empty;

        // The body starts with blank lines and then GameCommon.CAUTION_STATEMENT, followed by OS
        // and uuid lines for the recipient to read.
        string body = "\n\n\n"
                + GameCommon.CAUTION_STATEMENT;
        
        body += "OS       : " + SystemInfo.operatingSystem + "\n";
        body += "uuid     : " + uuid + "\n";

        // kakin selects GameCommon.KAKIN_MAIL_ADRESS instead of the normal address constant.
        string address = GameCommon.NORMAL_MAIL_ADRESS;
        if (kakin)
        {
            address = GameCommon.KAKIN_MAIL_ADRESS;
        }

        // Subject and body are percent-escaped, so newlines and reserved characters survive the
        // mailto link.
        Application.OpenURL(@"mailto:" + address + "?subject=" + System.Uri.EscapeDataString(subject) + "&body=" + System.Uri.EscapeDataString(body));
    }

    /// <summary>
    /// Creates an empty GameObject under parent with zero local position and unit local scale; the
    /// local rotation is not reset.
    /// </summary>
    public static GameObject Instantiate(string name, Transform parent)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        return go;
    }
}
