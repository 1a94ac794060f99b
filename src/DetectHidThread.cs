/*
 * Polls for connected devices on a background thread and hands each detected device list to the
 * main form's UI thread. setDeviceScanner picks a scanner through a CommunicationFactory and start
 * launches the polling loop. The loop idles while no scanner is set, so the two may be called in
 * either order.
 */
using System.Threading;

namespace DCmALink
{
    ///<summary>
    ///探します機試験機ドングルにスレッド
    ///</summary>
    class DetectHidThread
    {
        // ---------------------------------- メンバー ------------------------------
        #region メンバー
        private NotifyDeviceChangedDelegate notifyDeviceChangedDelegate;
        /// <summary>
        /// Read by the polling thread on every pass, so replacing it changes what the next pass
        /// scans.
        /// </summary>
        private DeviceScanner scanner;
        private MainForm mainForm;
        #endregion

        // ---------------------------------- メソッド ------------------------------
        #region コンストラクタ
        public DetectHidThread(NotifyDeviceChangedDelegate dgt , MainForm frm )
        {
            notifyDeviceChangedDelegate = dgt;
            mainForm = frm;
        }
        #endregion

        #region 起動
        public void start()
        {
            Thread thread = new Thread(detectDevice);
            // A background thread does not keep the process alive, so the endless loop ends when
            // the application exits.
            thread.IsBackground = true;
            thread.Start();
        }
        #endregion

        #region setDeviceScanner
        ///<summary>
        ///スキャンオブジェクトを作成する
        ///</summary>
        public bool setDeviceScanner(string factoryName, string modelName)
        {
            bool rt = true;
            CommunicationFactory factory;
            factory = CommunicationFactory.GetFactory(factoryName);

            if (factory != null)
            {
                // If the factory exists but knows no such model, the field becomes null and
                // polling stops scanning; if the factory itself is missing, the previous scanner
                // stays in place.
                scanner = factory.createDeviceScanner(modelName);
                if (scanner == null)
                {
                    rt = false;
                }
                else
                {
                    scanner.initialize();
                }
            }
            else
            {
                rt = false;
            }
            return rt;
        }
        #endregion

        #region detectDevice
        /// <summary>
        /// 探す試験機。
        /// </summary>
        public void detectDevice()
        {
            while (true)
            {
                if (scanner != null)
                {
                    // A new array each pass, so the one just handed to the UI thread is not
                    // overwritten while the form reads it.
                    DeviceInfo[] devs = new DeviceInfo[SYS_DEF.DEV_MAX];

                    if (scanner.detectDevice(ref devs))
                    {
                        // BeginInvoke returns at once; the form handles the list on its own thread
                        // while this loop sleeps.
                        mainForm.BeginInvoke(notifyDeviceChangedDelegate, new object[] { devs });
                    }
                }
                Thread.Sleep(3000);
            }
        }
        #endregion
    }

    // ---------------------------------- 子クラスと子構造 ------------------------------
    #region NotifyDeviceChangedDelegate
    public delegate void NotifyDeviceChangedDelegate(DeviceInfo[] devInfo);
    #endregion
}
