/*
 * Plain data holder pairing an error number with channel and device numbers.
 */
using System;

namespace DCmALink
{
    public class ErrorInfo
    {
        public Int32 errorNumber;
        public Int32 chNumber;
        public Int32 deviceNumber, deviceMngNum;
    }
}
