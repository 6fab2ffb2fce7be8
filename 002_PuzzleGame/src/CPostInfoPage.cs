/*
 * Nests tab, current and sort_flag two levels down, under info.page, on top of CPostUser.
 */
using UnityEngine;
using LitJson;

public class CPostInfoPage : CPostUser
{
    public CPostInfo info = new CPostInfo();

    public class CPostInfo
    {
        public CPostPage page = new CPostPage();

        public class CPostPage
        {
            public int tab;
            public int current;
            public int sort_flag;
        }
    }
}
