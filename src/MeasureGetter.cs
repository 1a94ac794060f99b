/*
 * Base for per-model readers: callers set Handle, and DevNum as needed, then call getMeasureValue,
 * which each subclass implements against that handle.
 */
using System;

namespace DCmALink
{
    public abstract class MeasureGetter
    {
        IntPtr _handle;
        Int32 _devNum;

        public abstract Int32 getMeasureValue(out ValueInfo value);

        #region 関数

        public IntPtr Handle
        {
            get { return _handle; }
            set { _handle = value; }
        }

        public Int32 DevNum
        {
            get { return _devNum; }
            set { _devNum = value; }
        }

        #endregion
    }
}
