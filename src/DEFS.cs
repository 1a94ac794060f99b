/*
 * Holds a comma count of 1 and a date-time pattern with year, month, day and 24-hour time.
 */
namespace DCmALink
{
    public class DEFS
    {
        public const int COMMA_CNT = 1;
        public const string DATE_FORM = "yyyy/MM/dd HH:mm:ss";
    }
}
