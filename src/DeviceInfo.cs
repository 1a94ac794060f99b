/*
 * Describes one HID device slot: its open handle, device path, serial number and model name. A
 * slot counts as empty while the serial is 0 and the handle is -1, which is the state the
 * constructor and clear set.
 */
using System;

namespace DCmALink
{
    public class DeviceInfo
    {
        private IntPtr _handle;
        private string _devicePathname;

        private Int64 _serialNumber;

        private string _dmmModel;

        public DeviceInfo()
        {
            _handle = (IntPtr)InvalidCode.INVALID_HANDLE_VALUE;
            _devicePathname = null;
            _serialNumber = 0;
        }

        /// <summary>
        /// Copies handle, path and serial into dest; dest keeps its own dmmModel.
        /// </summary>
        public void copy(DeviceInfo dest)
        {
            dest.handle = handle;
            dest.devicePathname = devicePathname;
            dest.serialNumber = serialNumber;
        }

        #region カプセル化部

        public IntPtr handle
        {
            get { return _handle; }
            set { _handle = value; }
        }
        public string devicePathname
        {
            get { return _devicePathname; }
            set { _devicePathname = value; }
        }
        public Int64 serialNumber
        {
            get { return _serialNumber; }
            set { _serialNumber = value; }
        }
        public string dmmModel
        {
            get { return _dmmModel; }
            set { _dmmModel = value; }
        }
        #endregion

        /// <summary>
        /// Resets to the constructor state without closing the handle; DeviceInfoMng.closeHandle
        /// releases it.
        /// </summary>
        public void clear()
        {
            _handle = (IntPtr)InvalidCode.INVALID_HANDLE_VALUE;
            _devicePathname = null;
            _serialNumber = 0;
        }
    }
}
