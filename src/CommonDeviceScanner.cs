/*
 * Supplies the HID ID tables to the shared scan: detectDevice passes its vendor, product and
 * serial-format arrays to DeviceScanner.detectDeviceCommon and returns its change flag.
 */
using System;

namespace DCmALink
{
    public class CommonDeviceScanner : DeviceScanner
    {
        private static Int32[] vids = new Int32[] { VID.DL10MA, -1, -1, -1, -1, -1, -1, -1, -1, -1 };
        private static Int32[] pids = new Int32[] { PID.DL10MA, -1, -1, -1, -1, -1, -1, -1, -1, -1 };
        /// <summary>
        /// Each slot holds a SERIAL_NO_FORMAT code for the matching ID pair; slot 0 uses the
        /// hex-string format.
        /// </summary>
        private static byte[] bIsSerialUnicode = new byte[] { SERIAL_NO_FORMAT.SERIAL_HEX_STRING, 0, 0, 0, 0, 0, 0, 0, 0, 0 };

        /// <summary>
        /// デバイス検出
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        public override bool detectDevice(ref DeviceInfo[] device)
        {
            return detectDeviceCommon(ref device, vids, pids, bIsSerialUnicode);
        }
    }
}
