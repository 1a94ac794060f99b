/*
 * Reads one measurement from the HID device behind the inherited Handle: getMeasureValue calls the
 * native getDmmData, copies its 65-byte buffer and, on success, fills a ValueInfo with 64 data
 * bytes, the kind byte and the length.
 */
using System;
using System.Runtime.InteropServices;

namespace DCmALink
{
    class DCmAMeasureGetter : MeasureGetter
    {

        #region ネイティブ呼び出しDLL

        [DllImport("HidApi.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern Int32 requestDmmData(IntPtr hHIDDev, Int32 modelId, Int32 typeId);

        [DllImport("HidApi.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern Int32 getDmmData(IntPtr hHIDDev, Int32 rcvLen, out IntPtr byInBytes);
        #endregion

        #region 関数

        /// <summary>
        /// 値取得
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public override int getMeasureValue(out ValueInfo value)
        {
            value = new ValueInfo();
            Int32 result = 0;

            // An unset handle returns -1 at once, without calling into the native library.
            if (Handle == (IntPtr)InvalidCode.INVALID_HANDLE_VALUE)
            {
                return InvalidCode.INVALID_HANDLE_VALUE;
            }

            // The native call hands back its own buffer through the out parameter, and that
            // buffer is what gets copied and freed.
            IntPtr rcvDataAddr;
            int rcvResult = getDmmData(Handle, Data.HidRcvLength, out rcvDataAddr);

            byte[] r_buf = new Byte[Data.HidRcvLength];
            Marshal.Copy(rcvDataAddr, r_buf, 0, Data.HidRcvLength);
            Marshal.FreeHGlobal(rcvDataAddr);

            if (rcvResult != Error.OK)
            {
                return rcvResult;
            }

            // Shifts left by one, so r_buf[1]..r_buf[64] become rawData[0]..rawData[63] and the
            // 65-byte receive fills the 64-byte array exactly.
            for(int i = 0; i < r_buf.Length - 1; ++i)
            {
                value.rawData[i] = r_buf[i + 1];
            }
            // Offset 1 is read from r_buf, so kindData equals rawData[0].
            value.kindData = r_buf[DataOffset.KIND];
            value.length = Data.RcvDataLength;

            return result;
        }

        #endregion
    }
}
