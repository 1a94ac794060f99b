/*
 * -1 marks an unset handle in DeviceInfo and the getters and doubles as an error return from
 * getMeasureValue.
 */
namespace DCmALink
{
    class InvalidCode
    {
        public const int INVALID_HANDLE_VALUE = -1;
    }
}
