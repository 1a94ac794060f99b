/*
 * Holds the main window's location, size and MainForm reference in a single instance created on
 * first use. The factories and the scanner read MainForm for the executable directory and the
 * change flag.
 */
using System.Drawing;

namespace DCmALink
{
    class FormsInfo
    {
        // メンバ変数
        private static FormsInfo _instance;

        private Point wholeLocation = new Point();
        private Size wholeSize = new Size();

        private MainForm mainForm;

        /// <summary>
        /// シングルトン生成関数
        /// </summary>
        public static FormsInfo Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new FormsInfo();
                return _instance;
            }

            set
            {
                _instance = value;
            }
        }

        #region カプセル化部

        public System.Drawing.Point WholeLocation
        {
            get { return wholeLocation; }
            set { wholeLocation = value; }
        }
        public System.Drawing.Size WholeSize
        {
            get { return wholeSize; }
            set { wholeSize = value; }
        }
        /// <summary>
        /// Factories and scans read MainForm, so it must be assigned first; in the factories a null
        /// here ends in the warning box and a null result.
        /// </summary>
        public MainForm MainForm
        {
            get { return mainForm; }
            set { mainForm = value; }
        }

        #endregion
    }
}
