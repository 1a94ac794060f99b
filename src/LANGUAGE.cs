/*
 * Language selector codes: 0 default, 1 Japanese, 2 English.
 */
namespace DCmALink
{
    class LANGUAGE
    {
        public const int DEFAULT = 0;
        public const int JAPANESE = 1;
        public const int ENGLISH = 2;
    }
}
