/*
 * System status codes: 0 idle, 1 import.
 */
namespace DCmALink
{
    public class SYS_STATUS
    {
        public const int IDLE = 0;
        public const int IMPORT = 1;
    }
}
