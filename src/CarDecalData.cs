/*
 * Serializable decal choice with price and cash bonus, defaulting to DecalData.NoneId.
 */
using System;
using UnityEngine;

[Serializable]
public class CarDecalData
{
    public string decalId = DecalData.NoneId;
    public Price price;

    // Ödül miktarları
    public int cashBonus;
}
