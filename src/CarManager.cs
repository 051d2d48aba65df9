/*
 * A lazily created singleton that finds cars in GameData and records ownership and selection in
 * PlayerData. GameData is loaded from XML on first use.
 */
using UnityEngine;

public class CarManager
{
    static CarManager instance;

    public static CarManager Instance
    {
        get
        {
            if (instance == null)
                instance = new CarManager();
            return instance;
        }
    }

    static GameData Data
    {
        // If loading still leaves GameData.instance null, GetCar and GetPartGroupForModel return
        // null instead of throwing.
        get
        {
            if (GameData.instance == null)
                GameData.LoadFromXML();
            return GameData.instance;
        }
    }

    public PlayerCar CurrentPlayerCar
    {
        get
        {
            string id = PlayerData.SelectedCarId;
            // This gives null when the selected id is not a known car.
            return GetCar(id) != null ? new PlayerCar(id) : null;
        }
    }

    public CarData GetCar(string carId)
    {
        return Data == null ? null : Data.cars.Find(c => c.id == carId);
    }

    public bool IsCarOwned(string carId)
    {
        return PlayerData.IsCarOwned(carId);
    }

    // Returns false when the car is unknown or the player cannot pay for it.
    public bool BuyCar(string carId, bool free, int price, bool select)
    {
        if (GetCar(carId) == null)
        {
            Debug.LogWarning("[CarManager] Unknown car " + carId);
            return false;
        }
        // A paid purchase checks cash before deducting it. With 300 cash and price 400 it returns
        // false and nothing changes; with 500 cash, 100 is left and the car is owned. A free
        // purchase ignores price.
        if (!free)
        {
            if (PlayerData.GetCurrency(CurrencyType.Cash) < price)
                return false;
            PlayerData.AddCurrency(CurrencyType.Cash, -price);
        }
        PlayerData.AddOwnedCar(carId);
        if (select)
            PlayerData.SelectedCarId = carId;
        return true;
    }

    public CarPartGroupData GetPartGroupForModel(string modelId, string partGroupId)
    {
        if (Data == null)
            return null;
        // The first car with this model id whose groups contain partGroupId wins, and cars with a
        // null list are skipped.
        foreach (CarData car in Data.cars)
        {
            if (car.modelId != modelId || car.partGroups == null)
                continue;
            CarPartGroupData group = car.partGroups.Find(g => g.id == partGroupId);
            if (group != null)
                return group;
        }
        return null;
    }
}
