/// <summary>
/// A serializable reference to a car by id. GetParams looks the id up in CarManager and gives a
/// null modelId when the car is unknown.
/// </summary>
[System.Serializable]
public class PlayerCar
{
    public string carId;

    public PlayerCar()
    {
    }

    public PlayerCar(string carId)
    {
        this.carId = carId;
    }

    public CarParams GetParams()
    {
        CarData data = CarManager.Instance.GetCar(carId);
        return new CarParams { carId = carId, modelId = data != null ? data.modelId : null };
    }
}
