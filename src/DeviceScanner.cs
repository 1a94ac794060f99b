/*
 * Holds the shared scan logic for HID meters. detectDeviceCommon asks the native openHidApi for
 * devices matching the given ID tables, turns the returned records into DeviceInfo slots, tags
 * model names and compares the slots with DeviceInfoMng's current UI device. On a change it stores
 * the slots, hands them back through the ref parameter and raises the main form's update flag.
 * With no change it closes every handle except the UI device's.
 */
using System;
using System.Runtime.InteropServices;

namespace DCmALink
{
    public abstract class DeviceScanner
    {
        /// <summary>
        /// Holds DEV_MAX slots; initialize fills them with empty DeviceInfo objects, and a detected
        /// change overwrites them.
        /// </summary>
        private DeviceInfo[] detectedHidDeviceArray = new DeviceInfo[SYS_DEF.DEV_MAX];
        private const Int32 CHANGE_MAX_COUNT = 3;

        private int devCount;
        private int changeCount;

        #region カプセル化部

        public abstract bool detectDevice(ref DeviceInfo[] device);

        public void initialize()
        {
            for (int i = 0; i < SYS_DEF.DEV_MAX; ++i)
            {
                detectedHidDeviceArray[i] = new DeviceInfo();
            }
        }

        public bool detectDeviceCommon(ref DeviceInfo[] device, int[] venderId, int[] productId, byte[] bIsSerialUnicode)
        {
            IntPtr lst_p;
            // Returns the device count and sets lst_p to the start of a contiguous array of
            // deviceInfoUnmanage records.
            int devNum = openHidApi(venderId, productId, bIsSerialUnicode, out lst_p);

            deviceInfoUnmanage[] hidDevlst = new deviceInfoUnmanage[devNum];
            int sizeDeviceInfoUnmanage = Marshal.SizeOf(typeof(deviceInfoUnmanage));
            // Unused slots stay empty: handle -1, null path, serial 0.
            DeviceInfo[] detectedTempHidDeviceArray = new DeviceInfo[SYS_DEF.DEV_MAX];
            for (int i = 0; i < SYS_DEF.DEV_MAX; i++)
            {
                detectedTempHidDeviceArray[i] = new DeviceInfo();
            }

            //メンバへ変換します
            for (int i = 0; i < devNum; i++)
            {
                // Record i sits at lst_p plus i times the marshalled struct size, which must match
                // the native record size.
                IntPtr addr = new IntPtr(lst_p.ToInt64() + sizeDeviceInfoUnmanage * i);
                hidDevlst[i] = (deviceInfoUnmanage)Marshal.PtrToStructure(addr, typeof(deviceInfoUnmanage));
                // Decodes all 256 path bytes as ASCII, so any zero padding after the text stays in
                // the string as NUL characters.
                detectedTempHidDeviceArray[i].devicePathname = System.Text.Encoding.ASCII.GetString(hidDevlst[i].devicePathname);
                detectedTempHidDeviceArray[i].handle = hidDevlst[i].handle;
                detectedTempHidDeviceArray[i].serialNumber = hidDevlst[i].serialNumber;
                // Only entries with a positive serial get a model name; the others keep null.
                if (detectedTempHidDeviceArray[i].serialNumber > 0)
                {
                    detectedTempHidDeviceArray[i].dmmModel = getDmmModelFromDeviceInfo(detectedTempHidDeviceArray[i].devicePathname);
                }
            }

            DeviceInfo[] structuredDeviceArray = new DeviceInfo[SYS_DEF.DEV_MAX];
            for (int i = 0; i < SYS_DEF.DEV_MAX; i++)
            {
                structuredDeviceArray[i] = new DeviceInfo();
            }

            structuredDeviceArray = detectedTempHidDeviceArray;
            for (int i = 0; i < SYS_DEF.DEV_MAX; ++i)
            {
                Int64 serialNumber = detectedTempHidDeviceArray[i].serialNumber;
                if (serialNumber > 0)
                {
                    bool exist = false;
                    int j;
                    for (j = 0; j < SYS_DEF.DEV_MAX; ++j)
                    {
                        if (serialNumber == structuredDeviceArray[j].serialNumber)
                        {
                            exist = true;
                            break;
                        }
                    }

                    if (!exist)
                    {
                        for (j = 0; j < SYS_DEF.DEV_MAX; ++j)
                        {
                            if (structuredDeviceArray[j].serialNumber <= 0)
                            {
                                structuredDeviceArray[j] = detectedTempHidDeviceArray[i];
                                break;
                            }
                        }
                    }
                }
            }

            // Starts as a change and clears at the first slot whose path equals the UI device's
            // path. Before any device is chosen the UI path is null, so found devices count as a
            // change; with no devices found every path is null and each call reports a change.
            Boolean bDevChange = true;
            for (int i = 0; i < SYS_DEF.DEV_MAX; i++)
            {
                if (structuredDeviceArray[i].devicePathname != null)
                {
                    if (structuredDeviceArray[i].devicePathname == DeviceInfoMng.Instance.UiDevInfo.devicePathname)
                    {
                        bDevChange = false;
                        break;
                    }
                }
            }

            // The new slots replace the stored array and go back to the caller, the main form's
            // BIsUpdateChangeInfo flag is set, and the scanner's count takes devNum.
            if (bDevChange)
            {
                ++changeCount;
                changeCount = 0;

                structuredDeviceArray.CopyTo(detectedHidDeviceArray, 0);
                device = structuredDeviceArray;
                devCount = devNum;
                FormsInfo.Instance.MainForm.BIsUpdateChangeInfo = true;

                return true;
            }
            else
            {
                changeCount = 0;
            }

            // With no change, each open handle other than the UI device's is closed, so only the
            // device in use stays open between scans.
            for (int i = 0; i < SYS_DEF.DEV_MAX; ++i)
            {
                if (structuredDeviceArray[i].handle != (IntPtr)InvalidCode.INVALID_HANDLE_VALUE)
                {
                    if (structuredDeviceArray[i].handle != DeviceInfoMng.Instance.UiDevInfo.handle)
                    {
                        DeviceInfoMng.closeHandle(structuredDeviceArray[i]);
                        structuredDeviceArray[i].devicePathname = null;
                        structuredDeviceArray[i].handle = (IntPtr)InvalidCode.INVALID_HANDLE_VALUE;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns DL10MA when the path contains both "vid_11ad" and "pid_052a", the IDs written as
        /// four lowercase hex digits. The match is case-sensitive, so a path in capitals gives
        /// null.
        /// </summary>
        private string getDmmModelFromDeviceInfo(string deviceName)
        {
            string model = null;

            if (deviceName.IndexOf("vid_" + VID.DL10MA.ToString("x4")) >= 0)
            {
                if (deviceName.IndexOf("pid_" + PID.DL10MA.ToString("x4")) >= 0)
                {
                    model = MODEL.DL10MA;
                }
            }

            return model;
        }

        #endregion カプセル化

        #region ネイティブ呼び出しDLL

        /// <summary>
        /// The ID arrays go over as pointers to their first elements; index i of vid, pid and the
        /// format array belong together, as CommonDeviceScanner fills them.
        /// </summary>
        [DllImport("HidApi.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern Int32 openHidApi(
            [MarshalAs(UnmanagedType.LPArray, SizeConst = SYS_DEF.ID_COUNT_MAX)]Int32[] vid,
            [MarshalAs(UnmanagedType.LPArray, SizeConst = SYS_DEF.ID_COUNT_MAX)]Int32[] pid,
            [MarshalAs(UnmanagedType.LPArray, SizeConst = SYS_DEF.ID_COUNT_MAX)]byte[] bIsSerialUnicode,
            out IntPtr lst_p);

        #endregion

        /// <summary>
        /// B	デバイス情報を取得する構造体型
        /// B	HID API経由で取得するとC#構造体ではハンドルを利用できないので、ハンドルは自前で定義。
        /// </summary>
        public struct deviceInfoUnmanage
        {
            /// <summary>
            /// Field order and the 256-byte inline path must match the native record exactly, since
            /// the records are read by offset.
            /// </summary>
            public IntPtr handle;                                                               //B:Handle
            [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst = 256)]
            public byte[] devicePathname;                                                       //B:DevicePathname
            public Int64 serialNumber;                                                          //B:Serial Number
        }
    }
}
