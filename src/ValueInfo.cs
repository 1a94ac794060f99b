/*
 * Holds one measurement: a timestamp, a 64-byte raw buffer, its valid length and a kind byte,
 * filled by DCmAMeasureGetter.
 */
using System;

namespace DCmALink
{
    public class ValueInfo
    {
        private DateTime _date;
        private Int32 _length;
        private Int32 _kindData;
        private byte[] _rawData = new byte[Data.RcvDataLength];

        /// <summary>
        /// Copies only the date from src; a null src leaves every field at its default.
        /// </summary>
        public ValueInfo(ValueInfo src)
        {
            if (src != null)
            {
                date = src.date;
            }
        }

        public ValueInfo()
        {
        }


        /// <summary>
        /// Copies date, length and rawData from src into this instance and leaves kindData alone;
        /// src.rawData must be at least as long as this one, and a null src clears instead.
        /// </summary>
        public void copyTo(ValueInfo src)
        {
            if (src != null)
            {
                date = src.date;
                length = src.length;

                for (int i = 0; i < rawData.Length; ++i)
                {
                    rawData[i] = src.rawData[i];
                }
            }
            else
            {
                clear();
            }
        }

        /// <summary>
        /// Zeroes length and every rawData byte; date and kindData keep their values.
        /// </summary>
        public void clear()
        {
            length = 0;

            for (int i = 0; i < rawData.Length; ++i)
            {
                rawData[i] = 0;
            }
        }

        #region カプセル化部

        public Int32 length
        {
            get { return _length; }
            set { _length = value; }
        }

        public Int32 kindData
        {
            get { return _kindData; }
            set { _kindData = value; }
        }

        public DateTime date
        {
            get { return _date; }
            set { _date = value; }
        }

        public byte[] rawData
        {
            get { return _rawData; }
            set { _rawData = value; }
        }
        #endregion

    }
}
