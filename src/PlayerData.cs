/*
 * Stores the selected car, the owned cars and the currencies in PlayerPrefs, saving after every
 * write. Owned cars are kept as one comma-joined string that is read and rewritten whole on each
 * call. Each currency type has its own int key.
 */
using System.Collections.Generic;
using UnityEngine;

public static class PlayerData
{
    const string OwnedCarsKey = "ownedCars";
    const string SelectedCarKey = "selectedCarId";

    public static string SelectedCarId
    {
        get { return PlayerPrefs.GetString(SelectedCarKey, string.Empty); }
        set { PlayerPrefs.SetString(SelectedCarKey, value); PlayerPrefs.Save(); }
    }

    // First run: the player owns and drives the first car of the game data.
    public static void Load()
    {
        // Returns when a car is already selected or the game data is absent or empty, so calling
        // it on every launch seeds the first car only once.
        if (!string.IsNullOrEmpty(SelectedCarId) || GameData.instance == null || GameData.instance.cars.Count == 0)
            return;
        AddOwnedCar(GameData.instance.cars[0].id);
        SelectedCarId = GameData.instance.cars[0].id;
    }

    static string CurrencyKey(CurrencyType type)
    {
        // Any type other than Cash maps to the premium key.
        return type == CurrencyType.Cash ? "cash" : "premium";
    }

    public static int GetCurrency(CurrencyType type)
    {
        return PlayerPrefs.GetInt(CurrencyKey(type), 0);
    }

    public static void AddCurrency(CurrencyType type, int amount)
    {
        // A negative amount subtracts from the balance.
        PlayerPrefs.SetInt(CurrencyKey(type), GetCurrency(type) + amount);
        PlayerPrefs.Save();
    }

    static List<string> OwnedCars()
    {
        string list = PlayerPrefs.GetString(OwnedCarsKey, string.Empty);
        // Empty entries are dropped, so an unset key gives an empty list.
        return new List<string>(list.Split(new[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries));
    }

    public static bool IsCarOwned(string carId)
    {
        return OwnedCars().Contains(carId);
    }

    public static void AddOwnedCar(string carId)
    {
        List<string> owned = OwnedCars();
        // An id that is already owned is ignored, so the list never holds duplicates.
        if (owned.Contains(carId))
            return;
        owned.Add(carId);
        PlayerPrefs.SetString(OwnedCarsKey, string.Join(",", owned));
        PlayerPrefs.Save();
    }
}
