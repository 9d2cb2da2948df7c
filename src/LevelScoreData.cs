using System;
using UnityEngine;

public static class LevelScoreValues
{
    /// <summary>
    /// Never assigned, so the minimum is the default zero.
    /// </summary>
    public static readonly int TimeScoreMin;
    /// <summary>
    /// Time score is bounded between TimeScoreMin and this cap of 5000.
    /// </summary>
    public static readonly int TimeScoreMax = 5000;
}

[Serializable]
public class LevelScoreData
{
    public LevelState levelState;                       // complete state
    public int levelIndex;                              // index of selected level
    public int scoreFinal;                              // final level score
    public int starCount;                               // number of stars
    public float time;                                  // number of seconds to complete level            
}
