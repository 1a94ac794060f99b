/*
 * Reads measurement values from a device on a background thread and passes each successful reading
 * to the main form. setMeasGetter chooses a MeasureGetter and the device number, startMeasure
 * hands the getter a window handle, start launches the loop, and endMeasure clears the getter so
 * the loop goes idle. The loop reads only while a getter is set and the device number is valid.
 */
using System;
using System.Threading;

namespace DCmALink
{
    ///<summary>
    ///データ取得・通信スレッド
    ///</summary>
    class GetMeasureDataThread
    {
        // ---------------------------------- メンバ ------------------------------
        #region メンバ
        private MeasureGetter getter;
        private CommunicationFactory factory;
        private MainForm mainForm;
        private NotifyErrorDelegate notifyErrorDelegate;
        private GetDataUiDelegate getDataUiDelegate;
        /// <summary>
        /// -1 marks no device and keeps the loop idle; the DevNum setter keeps any other value in
        /// range.
        /// </summary>
        private int devNum = -1;
        #endregion

        // ---------------------------------- メソッド ------------------------------
        #region プロパティ
        public MeasureGetter MeasGetter
        {
            set
            {
                getter = value;
            }
            get
            {
                return getter;
            }
        }

        public int DevNum
        {
            set
            {
                // Out-of-range input falls back to -1 rather than being rejected: with i = -5, or
                // i equal to SYS_DEF.DEV_MAX, polling stays off.
                if(value >= 0 && value < SYS_DEF.DEV_MAX)
                {
                    devNum = value;
                }
                else
                {
                    devNum = -1;
                }
            }
            get
            {
                return devNum;
            }
        }
        #endregion

        #region setMeasGetter
        public bool setMeasGetter(string factoryName, string modelName, int i)
        {
            bool rt = true;
            factory = CommunicationFactory.GetFactory(factoryName);

            if (factory != null)
            {
                // A missing model leaves getter null; a missing factory leaves the earlier getter
                // in place.
                getter = factory.createMeasureGetter(modelName);
                if (getter == null)
                {
                    rt = false;
                }
            }
            else
            {
                rt = false;
            }

            // Runs even when the lookup failed, so the device number always follows the last call.
            DevNum = i;
            return rt;
        }
        #endregion

        #region GetMeasureDataThreadメソッド
        public GetMeasureDataThread()
        {
        }

        public GetMeasureDataThread(GetDataUiDelegate getDlg, NotifyErrorDelegate dlgt, MainForm frm)
        {
            getDataUiDelegate = getDlg;
            notifyErrorDelegate = dlgt;
            mainForm = frm;
        }
        #endregion

        #region start
        public void start()
        {
            Thread thread = new Thread(getMeasureValue);
            thread.IsBackground = true;
            thread.Start();
        }
        #endregion

        #region startMeasure
        public void startMeasure(IntPtr handle)
        {
            // With no getter yet the handle is dropped, so setMeasGetter must come first.
            if (getter != null)
            {
                getter.Handle = handle;
            }
        }
        #endregion

        #region endMeasure
        public void endMeasure()
        {
            // Clearing getter makes the polling loop sleep instead of reading. The loop reads the
            // field once a pass into a local, so a clear takes effect on the next pass.
            factory = null;
            getter = null;
        }
        #endregion

        #region getMeasureValue
        ///<summary>
        ///計測器から測定データ取得
        ///</summary>
        public void getMeasureValue()
        {
            ValueInfo valueInfo;
            int rt;

            while (true)
            {
                MeasureGetter measGetter = getter;
                // There is no pause between reads while active, so the pace of this loop is set by
                // how long getMeasureValue blocks.
                if (devNum != -1 && measGetter != null)
                {
                    // The result code is published to MeasureState after each read, success or
                    // failure.
                    rt = measGetter.getMeasureValue(out valueInfo);

                    // Zero is treated as success; any other code skips the UI update.
                    if (rt == 0)
                    {
                        // Checks the form registered in FormsInfo, not the mainForm field, and
                        // skips posting once closing has begun.
                        if (FormsInfo.Instance.MainForm.BIsClosing == false)
                        {
                            mainForm.BeginInvoke(getDataUiDelegate, valueInfo, devNum);
                        }
                    }
                    else
                    {
                        recover();
                    }

                    //状態を更新
                    MeasureState.Instance.DeviceState = rt;
                }
                else
                {
                    // A 50 ms wait between checks while idle keeps the loop from spinning until a
                    // getter and device number are set.
                    Thread.Sleep(50);
                }
            }
        }
        #endregion

        #region recover
        ///<summary>
        ///計測失敗の回復
        ///</summary>
        public void recover()
        {
        }
        #endregion
    }

    // ---------------------------------- 子クラスと子構造 ------------------------
    #region GetDataUiDelegate
    public delegate int GetDataUiDelegate (ValueInfo valueArray, int devNo);
    #endregion
}
