/*
 * Holds gimmick master records and a list that can be searched by ID. A record is either built
 * empty and filled through its properties, or converted from a Cgimmick record of the older format
 * by the second constructor. GimmickDatabase just wraps the list of records and returns the first
 * one whose id matches.
 */
using System.Collections.Generic;
using UnityEngine;

//-------------------------------
// ギミックデータマスター
// いずれマスタ側の情報に変わって
// 一時的に新データをここからロードする
//-------------------------------
namespace Database
{
    //---------------------
    // ギミックデータ
    //---------------------
    public class Gimmick
    {
        //---------
        // コンストラクタ
        //---------
        public Gimmick() { }

        //-------------------------------
        // 旧型から生成したときのコンストラクタ
        // Inspector側で管理していたころに作られたマスタを自動変換するため
        //-------------------------------
        public Gimmick( Cgimmick old )
        {
            id      = old.id;
            type    = old.id;
            // Converted records always start with change at 0, because it is set here rather than
            // copied from the old record.
            change  = 0;
            param1  = old.parameter1;
            param2  = old.parameter2;
        }

        //-------------------
        // プロパティ
        //-------------------

        //------------
        // ID 重複判定に利用
        //------------
        public int id { get; set; }

        //--------------------
        // 属性 「ks_new_gimmic_type.0.0.txt」で定義している
        // 0 : フィールドギミック
        // 1 : ブロックギミック
        // 3 : ブロックギミック黒ブロック専用（ブロック無くなった時処理）
        // 4 : フィールドギミック黒ブロック専用（ブロック無くなった時処理）
        //   ： ＦＧタイム工コ系は黒ブロック消えた時に演出出るため
        // 5 : フィールド限界値ギミック
        // 6 : フィールド媒介ギミック
        // 7 : フィールド加算ギミック
        // 8 : フィールド一旦消すだけ
        //--------------------
        public int type { get; set; }

        //---------------
        // パラメータ
        //---------------
        public int change { get; set; }
        public int param1 { get; set; }
        public int param2 { get; set; }
    }


    //--------------
    // ギミックリスト
    //--------------
    public class GimmickDatabase
    {
        /// <summary>
        /// Find reads this list directly, so it must be assigned before Find is called, or the call
        /// throws a NullReferenceException.
        /// </summary>
        public List<Gimmick> list { get; set; }

        //---------------
        // 指定したIDのデータを探す
        //---------------
        public Gimmick Find( int id )
        {
            // List.Find returns the first match in list order, so if IDs repeat, later entries are
            // never returned, and an unknown ID returns null.
            return list.Find( x => x.id == id );
        }
    }
}
