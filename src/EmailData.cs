public struct EmailData
{
  public int    DT_Id;
  public string DT_Name;
  public string DT_Title;
  public string DT_Content;
  public string DT_Time;
  public bool   DT_IsRead;

  /// <summary>
  /// Each reward slot is a count, a type code (0 mileage, 1 ruby) and a received flag.
  /// </summary>
  public int   DT_Reward1 ;	// 보상개수1
  public int   DT_Type1;	// 보상타입1 - 0:마일리지/1:루비
  public bool  DT_IsReward1;// 보상여부1

  public int   DT_Reward2 ;	// 보상개수2
  public int   DT_Type2;	// 보상타입2 - 0:마일리지/1:루비
  public bool  DT_IsReward2;// 보상여부2

  public int   DT_Reward3 ;	// 보상개수3
  public int   DT_Type3;	// 보상타입3 - 0:마일리지/1:루비
  public bool  DT_IsReward3;// 보상여부3

  /// <summary>
  /// Tracks all rewards together, separate from the three per-slot flags.
  /// </summary>
  public bool  DT_IsAllReward;	// 전체보상여부
}
