/*
 * Index 1 of the 65-byte receive buffer holds the kind byte.
 */
namespace DCmALink
{
    public class DataOffset
    {
        public const int KIND = 1;
    }
}
