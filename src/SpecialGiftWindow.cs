/*
 * Shows a gift of soft and hard currency and an optional car, all read from Global, and grants
 * them when claimed. OnEnable resets the ownership cache and fills the labels. CarId walks idTable
 * from Global.car_id to a car the player does not yet own, and ClaimRewards adds both currencies
 * and passes that car to CarManager.BuyCar. Show and Hide pair the window with
 * EscapeButtonHandler, so the back key claims the rewards while the window is visible.
 */
using UnityEngine;
using TMPro;
using Menu.PlayerInfo;
public class SpecialGiftWindow : Window, IEscapeBackable
{
    public TextMeshPro softCash;
    public TextMeshPro hardCash;
    public TextMeshPro carName;

    public GameObject carImage;
    public Transform claimButton;

    public Sprite[] carSprites;

    /// <summary>
    /// Gives the order in which gift cars are tried; ownedId is index-aligned with it.
    /// </summary>
    public int[] idTable;
    private bool[] ownedId;
    private int carId;

    void OnEnable()
    {
        // Rebuilt on each enable so ownership flags from an earlier opening do not carry over.
        ownedId = new bool[idTable.Length];
        SetRewards();
    }

    void SetRewards()
    {
        carId = Global.car_id;

        softCash.text = "<sprite=33> " + Global.soft_amount.ToString();
        hardCash.text = "<sprite=47> " + Global.hard_amount.ToString();
        // A zero amount hides the whole row (the label's parent), and nothing here turns it back
        // on.
        if (Global.soft_amount == 0) softCash.gameObject.transform.parent.gameObject.SetActive(false);
        if (Global.hard_amount == 0) hardCash.gameObject.transform.parent.gameObject.SetActive(false);

        // "0" means there is no car gift; layout 0 shifts the currency rows right to leave room
        // for the car image.
        if (CarId() != "0")
        {
            SetPosition(0);
            carName.text = CarName();
            carImage.GetComponent<SpriteRenderer>().sprite = SetSprite();
            carImage.SetActive(true);
            carName.gameObject.SetActive(true);
        }
        else
        {
            SetPosition(1);
            carName.text = string.Empty;
            carImage.SetActive(false);
            carName.gameObject.SetActive(false);
        }
    }

    public void ClaimRewards()
    {
        PlayerData.AddCurrency(CurrencyType.Cash, Global.soft_amount);
        PlayerData.AddCurrency(CurrencyType.Premium, Global.hard_amount);

        if (CarId() != "0")
        {
            CarManager.Instance.BuyCar(CarId(), true, 0, true);
        }
        else
        {
            Log("No car gift.");
        }

        InfoBar.instance.RefreshImmediate();
        Hide();
    }

    string CarId()
    {
        int index = 0;

        // A car_id that is not in the table means there is no car gift.
        if (!idTable.Contains(carId))
        {
            return "0";
        }

        // Example: idTable {3,5,7}, car_id 5, with 5 and 7 owned: 5 moves to 7, and 7 is last, so
        // the search goes backward, skips 5 and stops at 3, returning "3".
        while(!HasAllCars() && CarManager.Instance.IsCarOwned(carId.ToString()))
        {
            index = idTable.IndexOf(carId);

            if (carId == idTable[index] && index != idTable.Length - 1)
            {
                carId = idTable[index + 1];
            }
            else if (carId == idTable[index] && index == idTable.Length - 1)
            {
                // Relies on ownedId having just been refreshed by HasAllCars in the loop
                // condition.
                for (int x = index - 1; x >= 0; x--)
                {
                    if (!ownedId[x])
                    {
                        carId = idTable[x];
                        break;
                    }
                }
            }

            if (index == idTable.Length - 1)
            {
                index = 0;
            }
            else
            {
                index += 1;
            }
        }

        if (HasAllCars())
        {
            return "0";//No car if already obtained.
        }

        return carId.ToString();
    }

    bool HasAllCars()
    {
        // Flags are only ever set to true, so they stay set until the next OnEnable.
        for(int x = 0; x < ownedId.Length; x++)
        {
            if (CarManager.Instance.IsCarOwned(idTable[x].ToString()))
            {
                ownedId[x] = true;
            }
        }
        if (ownedId.Contains(false))
        {
            return false;
        }
        return true;
    }


    string CarName()
    {
        if (CarId() != "0")
        {
            // Because carId already holds an unowned car, this call returns the same id unless
            // ownership changed in between.
            CarData car = CarManager.Instance.GetCar(CarId());
            Log("Car name : " + car.displayName);
            
            return(car.displayName);
        }


        return string.Empty;
    }

    void Log(string text)
    {
    }

    Sprite SetSprite()
    {
        CarId();
        // Always the first sprite, so carSprites needs at least one element.
        return carSprites[0];
    }

    public void SetPosition(int configuration)
    {
        // Any other value leaves the positions unchanged.
        switch(configuration)
        {
            case 0://With car
                softCash.gameObject.transform.parent.transform.localPosition = new Vector3(260f, 100f, -95.62309f);
                hardCash.gameObject.transform.parent.transform.localPosition = new Vector3(260f, 40f, -95.62309f);
                claimButton.localPosition = new Vector3(260f, -154f, -96f);
                break;
            case 1://No car
                softCash.gameObject.transform.parent.transform.localPosition = new Vector3(0f, 100f, -95.62309f);
                hardCash.gameObject.transform.parent.transform.localPosition = new Vector3(0f, 40f, -95.62309f);
                claimButton.localPosition = new Vector3(0f, -154f, -96f);
                break;
        }
    }

    public override void Show()
    {
        base.Show();
        EscapeButtonHandler.Register(this);
    }

    public override void Hide()
    {
        base.Hide();
        EscapeButtonHandler.Deregister(this);
    }

    public void EscapeButtonAction()
    {
        // The back key claims the rewards instead of only closing the window.
        ClaimRewards();
    }
}
