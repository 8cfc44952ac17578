/*
 * A serializable record pairing a gift index with its sprite and description.
 */
using CodeStage.AntiCheat.ObscuredTypes;


using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class DailyGiftData
{
    public int index;
    public Sprite sprite;
    public string des;
}
