//-----------------------------------------------
//カタログ関連
//どのカタログを開くか？どの家具を選択したか？

//-----------------------------------------------
public class UserCatalog
{
    /// <summary>
    /// Starts false; this class never changes it, it only stores what callers assign.
    /// </summary>
    private bool isSetup_ = false;
    /// <summary>
    /// Each of the three catalogs keeps its own CatalogData, so changes in one do not reset where
    /// another was.
    /// </summary>
    private CatalogData settingData_ = new CatalogData();
    private CatalogData createData_ = new CatalogData();
    private CatalogData sellData_ = new CatalogData();

    //-----------------------------------------------
    //プロパティ

    public bool isSetup
    {
        get { return isSetup_; }
        set { isSetup_ = value; }
    }

    public CatalogData settingData
    {
        get { return settingData_; }
        set { settingData_ = value; }
    }

    public CatalogData createData
    {
        get { return createData_; }
        set { createData_ = value; }
    }

    public CatalogData sellData
    {
        get { return sellData_; }
        set { sellData_ = value; }
    }
    //-----------------------------------------------
    //データ
    public class CatalogData
    {
        public int category;       //現在のカテゴリー
        public double category_posX;
        public int page;        //現在のページ
        public double page_posX;
        public int sort;        //現在のソート
        public int order;       //現在の並び

        /// <summary>
        /// A new catalog starts at category 0, page 0 and sort 0, with order starting at 2 rather
        /// than 0.
        /// </summary>
        public CatalogData()
        {
            category = 0;
            category_posX = 0;
            page = 0;
            page_posX = 0;
            sort = 0;
            order = 2;
        }
    }
}
