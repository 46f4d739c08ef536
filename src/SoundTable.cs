/// <summary>
/// Looks up sound records by string TIDs of the form type_kind_condition built from enum names, or
/// type_number_condition for animation events.
/// </summary>
public class SoundTable : SingletonSD<SoundTable, string, RecSoundTable>
{
    public enum SoundType
    {
        BGM = 1,
        Ani = 2,
        FX = 3,
        UI = 4,
        AniEvent = 5,//Type as AnimationEvent field value.
    }

    public enum SoundKind
    {
        None = 0,
        Btn = 1,
        Win = 2,
    }

    public SoundTable() : base(null) { }

    public RecSoundTable GetRecord(SoundType type, SoundKind kind, string condition)
    {
        string sTID = MakeTID(type, kind, condition);
        return GetRecord(sTID);
    }


    public static string MakeTID(SoundType type, SoundKind kind, string condition)
    {
        // Enum names appear as text, so FX, Btn and "Hit" give "FX_Btn_Hit".
        return string.Format("{0}_{1}_{2}", type.ToString(), kind.ToString(), condition);
    }

    /// <summary>
    /// Puts the number where MakeTID puts the kind name: AniEvent, 12 and "x" give "AniEvent_12_x".
    /// </summary>
    public static string MakeAniEventTID(SoundType type, int AniEventTID, string condition)
    {
        return string.Format("{0}_{1}_{2}", type.ToString(), AniEventTID.ToString(), condition);
    }
}
