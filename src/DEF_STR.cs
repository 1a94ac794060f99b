/*
 * Holds the LOW_BATTERY text, the two letters LB.
 */
namespace DCmALink
{
    public class DEF_STR
    {
        public const string LOW_BATTERY = "LB";
    }
}
