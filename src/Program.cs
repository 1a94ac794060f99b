/*
 * Loads the settings before choosing the string table, because that choice reads SettingData's
 * Language. It then runs MainForm until that form closes.
 */
using System;
using System.Windows.Forms;

namespace DCmALink
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイント
        /// </summary>
        [STAThread]
        static void Main()
        {
            ///> 設定ファイル読込み
            SettingData.LoadFromXmlFile();
            ///> 言語リソースファイルを選択
            ResourceMng.Instance.setResourceManager();
            Application.Run(new MainForm());
        }
    }
}
