/*
 * Holds, for the whole process, the device the UI is using. Instance creates the manager on first
 * use with an empty DeviceInfo, so UiDevInfo starts non-null. updateDeviceInfo swaps in a new
 * device under a static lock and closes the previous handle first. The scanner reads UiDevInfo to
 * decide whether the device set changed.
 */
using System;
using System.Runtime.InteropServices;

namespace DCmALink
{
    class DeviceInfoMng
    {
        #region BオブジェクトDLL参照定義

        [DllImport("kernel32.dll")]
        static extern bool CloseHandle(IntPtr hObject);

        #endregion


        #region メンバ変数

        private static DeviceInfoMng _instance;
        private DeviceInfo devInfo;

        private Int32 settingArrayNum;

        #endregion

        #region シングルトン生成関数

        public static DeviceInfoMng Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new DeviceInfoMng();
                    _instance.UiDevInfo = new DeviceInfo();
                }

                return _instance;
            }
            set { _instance = value; }
        }

        #endregion


        #region カプセル化部

        public DeviceInfo UiDevInfo
        {
            set { devInfo = value; }
            get { return devInfo; }
        }
        public Int32 SettingArrayNum
        {
            get { return settingArrayNum; }
            set { settingArrayNum = value; }
        }

        public DeviceInfo getDevInfo()
        {
            return devInfo;
        }

        /// <summary>
        /// Hands out the handle only when the serial matches the current device, otherwise -1. With
        /// no device set the serial is 0, so asking for serial 0 returns the empty slot's -1
        /// handle.
        /// </summary>
        public IntPtr getHandle(Int64 serialNumber)
        {
            if (serialNumber == devInfo.serialNumber)
            {
                return devInfo.handle;
            }
            else
            {
                return (IntPtr)InvalidCode.INVALID_HANDLE_VALUE;
            }
        }

        /// <summary>
        /// Serial numbers above 0 mark a real device; the empty DeviceInfo has 0.
        /// </summary>
        public bool isValidDevice()
        {
            return (devInfo.serialNumber > 0);
        }
        #endregion

        #region 機能メソッド
        /** ロックオブジェクト */
        private static readonly Object syncDeviceUpdateObject = new Object();
        /// <summary>
        /// デバインスアクセスオブジェクト
        /// </summary>
        /// <returns></returns>
        public Object getDeviceAccessObject()
        {
            return syncDeviceUpdateObject;
        }

        /// <summary>
        /// デバイス情報更新
        /// </summary>
        public void updateDeviceInfo(DeviceInfo device)
        {
            // 排他ロック
            lock (getDeviceAccessObject())
            {
                // Closing before the swap keeps the old handle from staying open once its
                // reference is dropped.
                if (devInfo.handle != (IntPtr)InvalidCode.INVALID_HANDLE_VALUE)
                {
                    closeHandle(devInfo);
                }

                devInfo = device;
            }
        }

        /// <summary>
        /// デバイスハンドルを閉じる
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        public static bool closeHandle(DeviceInfo device)
        {
            // Returns CloseHandle's result and resets handle, path and serial so the slot reads as
            // empty; an already-invalid handle returns false without any call.
            if (device.handle != (IntPtr)InvalidCode.INVALID_HANDLE_VALUE)
            {
                bool result = CloseHandle(device.handle);
                device.handle = (IntPtr)InvalidCode.INVALID_HANDLE_VALUE;
                device.devicePathname = null;
                device.serialNumber = 0;

                return result;
            }

            return false;
        }
        #endregion
    }
}
