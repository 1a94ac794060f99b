/*
 * Holds the Shift_JIS encoding name as a string constant.
 */
namespace DCmALink
{
    class CHAR_CODE
    {
        public const string SHIFT_JIS = "Shift_JIS";
    }
}
