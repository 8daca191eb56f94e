/// <summary>
/// Create Game Type
/// </summary>
using UnityEngine;

/// <summary>
/// Underlying type is ushort, so values must stay within 0 to 65535.
/// </summary>
[System.Serializable]
public enum CreateGameType : ushort
{
  SIWANG_ANIMATION = 0,
  AMPLIFICATION_ANIMATION
};
