/// <summary>
/// Holds shared string keys and names, plus one int setting, as public static fields. Because these
/// are static fields and not constants, code can reassign them at run time, and every reader then
/// sees the new value.
/// </summary>
public class KDefine
{
    public sealed class UI
    { 
        /// <summary>
        /// The UI group holds message names; OnDisplayUpdate stores "OnDisplay", not its own field
        /// name.
        /// </summary>
        public static string OnClose            = "OnClose";
        public static string OnDisplayUpdate    = "OnDisplay";    
    }
    
    public static string GambleBoxIconName = "Img_icon_box";

    public static string Struck_Slot = "Struck_Slot";
    public static string Effect_Slot = "Effect_Slot";
    public static string Fire_Slot = "Fire_Slot";
	public static string Fire_Slot1 = "Fire_Slot1";
	public static string Fire_Slot2 = "Fire_Slot2";
	public static string Control_Slot = "Control_Slot";
    public static string Center_Effect = "Center_Effect";

    public static string USD = "USD";
    public static string POSITION = "POSITION";
    public static string Language_UserSelect = "Language_UserSelect";


    /// 출석 보상 히스토리를 저장하기 위한 키
    public static string Attend_History = "Attend_History";
    public static string Post_CurrentTab = "Post_CurrentTab";

    public static string Knockdown_back = "Knockdown_back";
    /// <summary>
    /// This is the only numeric setting here; like the strings it is mutable static state.
    /// </summary>
    public static int maxDrawAffectCount = 10;
}
