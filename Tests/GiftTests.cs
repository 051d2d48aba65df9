/*
 * Covers the special-gift flow. Remote config is read from the JSON file named by
 * FIREBASE_REMOTE_CONFIG into Global. SpecialGiftSetter.CheckAndSet then decides from gift_trigger
 * and PlayerPrefs whether to open SpecialGiftWindow. The window shows amounts and a car and pays
 * out on claim or Escape. The constructor builds the window inactive, with each text under its own
 * row object, and Serve must run before any fetch coroutine so the fetch sees the file and network
 * setting.
 */
using System;
using System.IO;
using Menu.PlayerInfo;
using TMPro;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class GiftTests : EngineTest
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so these objects are rebuilt every time.
        /// </summary>
        SpecialGiftWindow win;
        SpecialGiftSetter setter;
        InfoBar bar;

        public GiftTests()
        {
            // Global and the Firebase defaults are set up before the window exists, so a test that
            // never fetches sees the default amounts (soft 1000, hard 50).
            Global.Init();
            Global.LateInit();
            FirebaseHelper.InitConfigDefaults();
            FirebaseHelper.SetFirebaseValues();
            var go = new GameObject("Gift");
            // Starting inactive keeps Open false until the window is shown.
            go.SetActive(false);
            win = go.AddComponent<SpecialGiftWindow>();
            win.softCash = Text(go);
            win.hardCash = Text(go);
            win.carName = Text(go);
            win.carImage = new GameObject("Car", typeof(SpriteRenderer));
            win.claimButton = new GameObject("Claim").transform;
            win.carSprites = new[] { new Sprite() };
            win.idTable = new[] { 1, 2, 3 };
            setter = new GameObject("Setter").AddComponent<SpecialGiftSetter>();
            setter.specialGiftWindow = win;
            bar = new GameObject("InfoBar").AddComponent<InfoBar>();
            bar.cashText = new GameObject("Cash").AddComponent<TextMesh>();
            bar.premiumText = new GameObject("Premium").AddComponent<TextMesh>();
        }

        /// <summary>
        /// Puts each text under its own "Row" child of the window. Tests can then check the row's
        /// visibility and position apart from the text, and Row walks back up to it.
        /// </summary>
        static TextMeshPro Text(GameObject w)
        {
            var t = new GameObject("Text").AddComponent<TextMeshPro>();
            t.transform.SetParent(new GameObject("Row").transform);
            t.transform.parent.SetParent(w.transform);
            return t;
        }

        static GameObject Row(TextMeshPro t) => t.transform.parent.gameObject;
        bool Open => win.gameObject.activeSelf;

        /// <summary>
        /// Writes the JSON into the test's data folder and points the environment at it; the fetch
        /// reads these values when it runs, not here.
        /// </summary>
        void Serve(string s, string net = "online")
        {
            string p = dataDir + "/rc.json";
            File.WriteAllText(p, s);
            Environment.SetEnvironmentVariable("FIREBASE_REMOTE_CONFIG", p);
            Environment.SetEnvironmentVariable("DEVICE_NETWORK", net);
        }

        [Fact]
        public void ConfigFetchedIntoGlobal()
        {
            // While offline, the fetch sets neither PlayerPrefs flag and leaves nothing to
            // activate.
            Serve("{\"contentSwitch\":\"3\",\"gift_soft_amount\":700,\"tut_time_multiplier\":2.5}", "offline");
            setter.StartCoroutine(LoadConfigGame.DownloadConfig());
            Engine.Frames(2);
            Assert.False(PlayerPrefs.HasKey("downloadSuccessful") || PlayerPrefs.HasKey("InitDonwload"));
            Assert.False(Firebase.RemoteConfig.FirebaseRemoteConfig.ActivateFetched());

            Environment.SetEnvironmentVariable("DEVICE_NETWORK", "online");
            FirebaseHelper.SetDevMode(true, 0, 0, 30);
            setter.StartCoroutine(LoadConfigGame.ReDownloadAndActivate());
            Engine.Frames(2);
            // The product is 1 only when both flags are 1.
            Assert.Equal(1, PlayerPrefs.GetInt("downloadSuccessful") * PlayerPrefs.GetInt("InitDonwload"));
            // The JSON has no hard amount, so hard_amount keeps its default 50, while soft amount
            // and multiplier come from the file.
            Assert.Equal(("1", 700, 50, 2.5), (Global.contentSwitch, Global.soft_amount, Global.hard_amount, Global.tut_time_multiplier));
            // A malformed body makes the next download fail, and downloadSuccessful drops back to
            // 0.
            Serve("{");
            FirebaseHelper.SetDevMode(true, 0, 0, 0);
            setter.StartCoroutine(LoadConfigGame.DownloadConfig());
            Engine.Frames(2);
            Assert.Equal(0, PlayerPrefs.GetInt("downloadSuccessful"));
            FirebaseHelper.SetDevMode(false, 0, 0, 30);
            Assert.Equal(TimeSpan.FromHours(12), FirebaseHelper.Expiration());
        }

        [Fact]
        public void CheckAndSetZeroAndRaces()
        {
            // With no trigger, CheckAndSet keeps the window closed but still sets freeGift to 1.
            Global.gift_trigger = null;
            setter.CheckAndSet();
            Assert.False(Open || PlayerPrefs.GetInt("freeGift") != 1);
            PlayerPrefs.DeleteKey("freeGift");
            // With trigger "3", a game count of 4 neither opens nor marks the gift, but a count of
            // 3 does both. Once freeGift is 1, a later CheckAndSet does not reopen the hidden
            // window.
            Global.gift_trigger = "3";
            PlayerPrefs.SetInt("globalGameCount", 4);
            setter.CheckAndSet();
            Assert.False(Open || PlayerPrefs.HasKey("freeGift"));
            PlayerPrefs.SetInt("globalGameCount", 3);
            setter.CheckAndSet();
            Assert.True(Open && PlayerPrefs.GetInt("freeGift") == 1);
            win.Hide();
            setter.CheckAndSet();
            Assert.False(Open);
        }

        [Fact]
        public void InstantChurnRefetchesInDevMode()
        {
            // The first fetch activates will_churn false. Changing the served file to true has no
            // effect on a check made right away; only after 31 simulated seconds does the next
            // CheckAndSet see true and open the gift.
            string json = "{\"gift_trigger\":\"Instant_churn\",\"will_churn\":false}";
            Serve(json);
            FirebaseHelper.SetDevMode(false);
            setter.StartCoroutine(LoadConfigGame.ReDownloadAndActivate());
            Engine.Frames(2);
            Serve(json.Replace("false", "true"));
            setter.CheckAndSet();
            Engine.Frames(3);
            Assert.False(Open || PlayerPrefs.HasKey("freeGift"));
            Engine.Seconds(31);
            setter.CheckAndSet();
            Engine.Frames(3);
            Assert.True(Open && PlayerPrefs.GetInt("freeGift") == 1);
        }

        [Fact]
        public void EscapeClaimsWithCar()
        {
            // With car_id 1 the window shows car "Viper RS", and the soft row and claim button sit
            // at x 260 (x 0 when no car is shown, as below). Escape claims like ClaimRewards: it
            // adds 1000 cash and 50 premium, and it makes car "2" owned and selected.
            Global.car_id = 1;
            win.Show();
            Assert.Equal("<sprite=33> 1000|<sprite=47> 50|Viper RS", win.softCash.text + "|" + win.hardCash.text + "|" + win.carName.text);
            Assert.True(win.carImage.activeSelf && win.carImage.GetComponent<SpriteRenderer>().sprite == win.carSprites[0]);
            Assert.Equal((260f, 260f), (Row(win.softCash).transform.localPosition.x, win.claimButton.localPosition.x));
            Input.PressKey(KeyCode.Escape);
            Engine.Frame();
            Assert.Equal((1000, "50", "2", false), (PlayerData.GetCurrency(CurrencyType.Cash), bar.premiumText.text, PlayerData.SelectedCarId, Open));
            Assert.True(PlayerData.IsCarOwned("2"));
        }

        [Fact]
        public void ClaimWithoutCarHidesZeroRow()
        {
            // With car_id 4 and hard_amount 0, the hard row, car image and car name stay hidden.
            // The claim pays only the 1000 cash and grants no car.
            Global.car_id = 4;
            Global.hard_amount = 0;
            win.Show();
            Assert.False(Row(win.hardCash).activeSelf || win.carImage.activeSelf || win.carName.gameObject.activeSelf);
            Assert.Equal((0f, 0f), (Row(win.softCash).transform.localPosition.x, win.claimButton.localPosition.x));
            win.ClaimRewards();
            Assert.Equal(("1000", 0, false), (bar.cashText.text, PlayerData.GetCurrency(CurrencyType.Premium), Open));
            Assert.False(PlayerData.IsCarOwned("4"));
        }

        /// <summary>
        /// Showing and hiding reveals which car the window picked for that id through the name it
        /// wrote.
        /// </summary>
        string Pick(int id)
        {
            Global.car_id = id;
            win.Show();
            win.Hide();
            return win.carName.text;
        }

        [Fact]
        public void CarPickSkipsOwnedCars()
        {
            // Each owned car is skipped in turn: Pick(4) gives Viper Nitro, then Falcon GT-R after
            // car 4 is owned, then Viper RS after car 3 is owned. Once car 2 is owned too, Pick(1)
            // leaves the name empty.
            win.idTable = new[] { 1, 2, 3, 4 };
            Assert.Equal("Viper Nitro", Pick(4));
            PlayerData.AddOwnedCar("4");
            Assert.Equal("Falcon GT-R", Pick(4));
            PlayerData.AddOwnedCar("3");
            Assert.Equal("Viper RS", Pick(4));
            PlayerData.AddOwnedCar("2");
            Assert.Empty(Pick(1));
        }
    }
}
