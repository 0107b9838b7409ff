/*
 * Declares an enumeration of five item kinds, from Language to Value.
 */
namespace TDLanguageWriter
{
    public enum TDLanguageItemType
    {
        Language,
        Reference,
        Dll,
        Module,
        Value
    }
}
