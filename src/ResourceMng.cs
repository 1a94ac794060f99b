using System.Resources;

namespace DCmALink
{
    /// <summary>
    /// Singleton that holds the string table of the language chosen in the settings.
    /// </summary>
    class ResourceMng
    {
        private static ResourceMng _instance;

        public ResourceManager resMgr;

        /// <summary>
        /// シングルトン生成関数
        /// </summary>
        public static ResourceMng Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new ResourceMng();
                return _instance;
            }
        }

        /// <summary>
        /// 言語リソースファイルを選択
        /// </summary>
        public void setResourceManager()
        {
            if (SettingData.Instance.Language == LANGUAGE.ENGLISH)
            {
                resMgr = new ResourceManager("DCmALink.Lang.English", typeof(ResourceMng).Assembly);
            }
            else
            {
                resMgr = new ResourceManager("DCmALink.Lang.Japanese", typeof(ResourceMng).Assembly);
            }
        }
    }
}
