/*
 * Scale margins of 3.0 and 0.0, named as maximum and minimum.
 */
namespace DCmALink
{
    public class Scale
    {
        public const double MAX_MARGIN = 3.0;
        public const double MIN_MARGIN = 0.0;
    }
}
