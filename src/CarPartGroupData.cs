/*
 * Serializable part group record holding identifiers, a purchase price and a win reward.
 */
using UnityEngine;

[System.Serializable]
public class CarPartGroupData
{
    public string id;
    public string path;
    public string displayName;
    public Price price;                // Normal satın alma fiyatı
    public Reward winReward;

}
