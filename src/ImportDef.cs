/*
 * Page count 64 and page size 128, which multiply to 8192, plus a manage size of 8.
 */
namespace DCmALink
{
    public class ImportDef
    {
        public const int PageNumber = 64;
        public const int PageSize = 128;
        public const int ManageSize = 8;
    }
}
