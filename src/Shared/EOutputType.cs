/*
 * Tells whether a GambleItemOutput's byte OutputType names one item or a set.
 */
namespace Shared
{
    // GambleItemOutput.OutputType
    public enum EOutputType
    {
        /// <summary>
        /// With no values given, Item is 0 and ItemSet is 1.
        /// </summary>
        Item,
        ItemSet,
    }
}
