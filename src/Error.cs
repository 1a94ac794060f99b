/*
 * Maps result codes to Japanese user messages and tells which codes are grave; 1167, 258 and 128
 * match the Win32 values of the same names.
 */
using System;

namespace DCmALink
{
    class Error
    {
        public string getErrorString(int error)
        {
            String errorString = null;
            // Both report-loss codes share the no-data message and the not-connected code has its
            // own; any other value, OK included, gets the general communication-failure text.
            switch (error)
            {
                case REPORT1_LOSS:
                case REPORT23_LOSS:
                    errorString = "データが取得できません。";
                    break;
                case ERROR_DEVICE_NOT_CONNECTED:
                    errorString = "デバイスが検出できません。";
                    break;
                default:
                    errorString = "通信ができません。";
                    break;
            }

            return errorString;
        }

        public bool isGraveError(int error)
        {
            // WAIT_FAILED is -1 like INVALID_HANDLE_VALUE, so it counts as grave too.
            if ((error == REPORT1_LOSS)
                || (error == REPORT23_LOSS)
                || (error == ERROR_DEVICE_NOT_CONNECTED)
                || (error == InvalidCode.INVALID_HANDLE_VALUE))
            {
                return true;
            }
            return false;
        }

        #region 定数

        //データ関連
        public const Int32 REPORT1_LOSS = 386;
        public const Int32 REPORT23_LOSS = 387;
        public const Int32 ERROR_DEVICE_NOT_CONNECTED = 1167;
        //通信関連
        public const Int32 WAIT_ABANDONED = 128;
        public const Int32 WAIT_TIMEOUT = 258;
        public const Int32 WAIT_FAILED = -1;
        public const Int32 OK = 0;
        public const Int32 ERR_CNT_MAX = 2;

        #endregion
    }
}
