/*
 * Holds one display-table row keyed by TID, with integer Type and View values.
 */
using ABSValueEquip;
using ABCommon;
using Shared;
using Proud;
[PrimaryKey("TID")]
public class RecDisplayTable : Record
{
    public int TID { get; set; }    //  TID
    public int Type { get; set; }
    public int View { get; set; }
}
