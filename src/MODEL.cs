/*
 * Model name strings; the scanner assigns DL10MA when the vid and pid both match.
 */
namespace DCmALink
{
    class MODEL
    {
        public const string DEFAULT = "";
        public const string DL10MA = "DL10MA";
    }
}
