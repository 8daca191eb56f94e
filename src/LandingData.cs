/// <summary>
/// 출석에서 사용
/// </summary>
public struct LandingData
{
  /// <summary>
  /// Attendance record; all fields are int, so the receive flags are stored as numbers, not bools.
  /// </summary>
  public int DT_CurrentDate;
  public int DT_DIsReceive;
  public int DT_Count;
  public int DT_CIsReceive;
};
