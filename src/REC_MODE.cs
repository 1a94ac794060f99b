/*
 * Recording mode codes: 0 one-time, 1 endless.
 */
namespace DCmALink
{
    public class REC_MODE
    {
        public const int ONE_TIME = 0;
        public const int ENDLESS = 1;
    }
}
