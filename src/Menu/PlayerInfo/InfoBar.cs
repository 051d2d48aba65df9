/*
 * Shows the Cash and Premium balances from PlayerData. It refreshes whenever it is enabled, and
 * other code can reach it through the static instance to call RefreshImmediate after a change.
 */
using UnityEngine;

namespace Menu.PlayerInfo
{
    // The menu's balance bar: the player's Cash and Premium.
    public class InfoBar : MonoBehaviour
    {
        public static InfoBar instance;

        public TextMesh cashText;
        public TextMesh premiumText;

        void Awake()
        {
            instance = this;
        }

        void OnEnable()
        {
            RefreshImmediate();
        }

        public void RefreshImmediate()
        {
            // A text mesh left unassigned is skipped.
            if (cashText)
                cashText.text = PlayerData.GetCurrency(CurrencyType.Cash).ToString();
            if (premiumText)
                premiumText.text = PlayerData.GetCurrency(CurrencyType.Premium).ToString();
        }
    }
}
