namespace DCmALink
{
    /// <summary>
    /// Singleton that holds the state of the UI (1 connected or idle, 4 import received,
    /// 5 importing, 6 waiting for the clock reply) and the result of the last device read.
    /// </summary>
    class MeasureState
    {
        private static MeasureState _instance;

        private int state;
        private int deviceState;

        /// <summary>
        /// シングルトン生成関数
        /// </summary>
        public static MeasureState Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new MeasureState();
                return _instance;
            }
        }

        #region カプセル化部

        public int State
        {
            get { return state; }
            set { state = value; }
        }
        public int DeviceState
        {
            get { return deviceState; }
            set { deviceState = value; }
        }

        #endregion
    }
}
