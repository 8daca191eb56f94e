/// <summary>
/// 랭킹에서 사용
/// </summary>
public struct RankingsData
{
  /// <summary>
  /// Leaderboard entry; a value type, so each assignment copies all three fields.
  /// </summary>
  public int    DT_ID;
  public string DT_Name;
  public int    DT_Score;
};
