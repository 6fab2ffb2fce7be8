/*
 * Holds motif master data grouped into MotifLists that MotifDatabase.Find looks up by id,
 * returning the first match or null. Each Motif derives a color number from the last character of
 * its sprite name.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace Database
{
    public class Motif
    {
        public int id { get; set; }
        public string param { get; set; }
        public string material { get; set; }
        public string sprite { get; set; }
        public int hardness { get; set; }
        public int stone_num { get; set; }

        public Motif()
        {

        }

        // 色を取得する
        public int Color
        {
            get
            {
                // Requires a non-empty sprite, since Prefix reads its last character.
                char c = this.Prefix;
                if (c < 'a' || c > 'z')
                {
                    // A last character outside 'a'..'z' gives the base value 20; a lowercase one
                    // adds its offset, so a sprite ending in 'c' gives 22.
                    return 20;
                }

                return 20 + this.Index;
            }
        }

        // プレフィックスを取得する
        public char Prefix
        {
            get
            {
                return sprite[sprite.Length - 1];
            }
        }

        // 色のインデックスを取得する
        public int Index
        {
            get
            {
                return Prefix - 'a';
            }
        }
    }

    //--

    public class MotifList
    {
        public int id { get; set; }
        public List<Motif> list { get; set; }

        public MotifList()
        {
            list = new List<Motif>();
        }
    }

    public class MotifDatabase
    {
        public List<MotifList> list { get; set; }

        public MotifDatabase()
        {
            list = new List<MotifList>();
        }

        public MotifList Find(int id)
        {
            return list.Find(x => { return x.id == id; });
        }
    }
}
