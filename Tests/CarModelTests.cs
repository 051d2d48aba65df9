using System;
using System.IO;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class CarModelTests : EngineTest
    {
        static CarModel Car(bool player = false)
        {
            Global.Init();
            var car = CarModel.Spawn("Car_1", player);
            car.Setup(new CarDescriptor { colorId = 1, decalId = "2", decalColorId = 2, partGroupId = "1" }, true);
            return car;
        }

        static Camera Cam(string name, float x, float fov)
        {
            var c = new GameObject(name).AddComponent<Camera>();
            c.gameObject.AddComponent<GameCamera>();
            c.transform.position = new Vector3(x, 0, 0);
            c.fieldOfView = fov;
            return c;
        }

        [Fact]
        public void SpawnsAndSetsUpCar()
        {
            var car = Car();
            var paint = car.bodyRenderer.material;
            var decal = car.GetComponent<CarModelColorDecal>().decalRenderer.material;
            Assert.Equal(GameData.instance.colors[1].bodyColor, paint.color);
            Assert.Equal(0.7f, paint.GetFloat("_Glossiness"));
            Assert.Equal("decal_flame", decal.mainTexture.name);
            Assert.Equal(GameData.instance.decalColors[2], decal.color);
            Assert.Equal(car.bodyGroup, car.currentPartGroup.parent);
            car.SetForMenu();
            Assert.Equal(30f, car.frontWheelL.localEulerAngles.y, 3);
            Assert.Equal(30f, car.frontWheelR.localEulerAngles.y, 3);
            Assert.False(car.driver.gameObject.activeSelf);
            car.SetForRace(1);
            Assert.False(car.interior.activeSelf);
            Assert.True(car.driver.gameObject.activeSelf);
            car.RotateWheels(10, false);
            car.RotateWheels(10, true);
            foreach (var w in new[] { car.frontWheelL, car.frontWheelR, car.backWheelL, car.backWheelR })
                Assert.Equal(10 + 2777f / 60, w.localEulerAngles.x, 2);
        }

        [Fact]
        public void PresetNoneDecalUnknownPartGroupAndDebugModel()
        {
            Global.Init();
            var car = CarModel.Spawn("Car_1");
            car.Setup(GameData.instance.colors[0], DecalData.NoneId);
            car.SetExtraPartGroup("9");
            Assert.Equal(0.8f, car.bodyRenderer.material.GetFloat("_Glossiness"));
            Assert.Equal(GameData.instance.colors[0].specColor, car.bodyRenderer.material.GetColor("_SpecColor"));
            Assert.Null(car.GetComponent<CarModelColorDecal>().decalRenderer.material.mainTexture);
            Assert.Null(car.currentPartGroup);
            Assert.Equal(4.2f, car.GetLength());
            DebugValue.speedCar = 2;
            try
            {
                Assert.Equal("Car_2", CarModel.Spawn("Car_1").modelId);
                Assert.Equal("Car_2(Clone)", CarModel.SpawnSummary("Car_1").name);
            }
            finally { DebugValue.speedCar = 0; }
        }

        [Fact]
        public void BodyTiltIsSummedClampedAndGatedByRaceState()
        {
            var race = new GameObject("Race").AddComponent<RaceControl>();
            var ui = new GameObject("RaceUI").AddComponent<RaceUI>();
            var ai = Car();
            var me = Car(true);
            race.state = RaceControl.State.Started;
            foreach (var c in new[] { ai, me }) { c.AnimateForStart(); c.AnimateForStart(); }
            Engine.Seconds(0.2f);
            Assert.Equal(Vector3.zero, ai.bodyGroup.localEulerAngles);
            Assert.Equal(0.5f, ai.bodyGroup.localPosition.y);
            Assert.Equal(354f, me.bodyGroup.localEulerAngles.x, 2);
            Assert.True(me.bodyGroup.localPosition.y > 0.505f);
            race.state = RaceControl.State.Countdown;
            ui.startAction = true;
            var frozen = me.bodyGroup.localPosition;
            Engine.Frame();
            Assert.Equal(354f, ai.bodyGroup.localEulerAngles.x, 2);
            Assert.True(ai.bodyGroup.localPosition.y > 0.505f);
            Assert.Equal(frozen, me.bodyGroup.localPosition);
            me.EnableNitro();
            Assert.True((bool)me.nitroAnimation[0].parameters["start"]);
        }

        [Fact]
        public void CameraLerperHandsOverThroughTemporaryCamera()
        {
            Camera a = Cam("A", 0, 60), b = Cam("B", 10, 30);
            b.enabled = false;
            b.transform.eulerAngles = new Vector3(0, 90, 0);
            Engine.Frame();
            Assert.Equal(a, GameCamera.current);
            bool done = false;
            var line = AnimationCurve.Linear(0, 0, 1, 1);
            new GameObject("L").AddComponent<CameraLerper>().StartLerping(a, b, 1f, () => done = true, line);
            Engine.Seconds(0.5f);
            var tmp = GameObject.Find("LerpCam").GetComponent<Camera>();
            Assert.Equal(5f, tmp.transform.position.x, 2);
            Assert.Equal(45f, tmp.fieldOfView, 2);
            Assert.Equal(tmp, GameCamera.current);
            Assert.False(a.enabled);
            Engine.Seconds(0.5f);
            Assert.True(done && tmp);
            Assert.Equal(b.transform.position, a.transform.position);
            Assert.Equal(90f, a.transform.eulerAngles.y, 2);
            Engine.Frame();
            Assert.False(tmp);

            a.transform.position = Vector3.zero;
            a.transform.rotation = Quaternion.identity;
            new GameObject("L2").AddComponent<CameraLerper>().StartLerping(a, b, 1f, null, line, line, line);
            Engine.Seconds(0.5f);
            tmp = GameObject.Find("LerpCam").GetComponent<Camera>();
            Assert.InRange(tmp.transform.position.x, 0.5f, 9.5f);
            Assert.Equal(45f, tmp.transform.eulerAngles.y, 2);
            Engine.Seconds(0.5f);
            Assert.Equal(b.transform.position, a.transform.position);
            Engine.Frame();
            Assert.False(tmp);
        }

        [Fact]
        public void CameraRootFollowsPlayerCarAndTriggerSwitchesCameras()
        {
            var race = new GameObject("Race").AddComponent<RaceControl>();
            race.player = new RacePlayer { car = CarModel.Spawn("Car_1") };
            var root = new GameObject("CamRoot").AddComponent<CameraRootTemp>();
            Engine.Frame();
            Assert.Equal(race.player.car.transform, root.transform.parent);
            Assert.Equal(new Vector3(11f, 0, -4.5f), root.transform.localPosition);

            var control = new GameObject("Cams").AddComponent<RaceCameraControl>();
            Camera std = control.standardCam = Cam("Std", 0, 60), close = control.standardCloseCam = Cam("Close", 0, 40);
            var trigger = new GameObject("Trigger").AddComponent<BoxCollider>();
            trigger.isTrigger = true;
            var t = trigger.gameObject.AddComponent<RaceAltCameraTrigger>();
            t.control = control;
            t.playerColliderName = "PlayerCol";
            var other = new GameObject("Other").AddComponent<BoxCollider>();
            Engine.Frames(2);
            Assert.True(std.enabled && close.enabled);
            var player = new GameObject("PlayerCol").AddComponent<BoxCollider>();
            Engine.Frames(2);
            Assert.True(close.enabled && !std.enabled);
            player.transform.position = new Vector3(0, 0, 50);
            Engine.Frames(2);
            Assert.True(std.enabled && !close.enabled);
        }

        [Fact]
        public void GearDataAndRaceRequirements()
        {
            var gear = new CarGear();
            gear.SetData(new EngineProfile.GearData { minRPM = (FInt)1000, OverRPM = (FInt)6500, minSpeed = 2500, maxSpeed = 8050 });
            Assert.Equal(1000000, gear.minRPM.raw);
            Assert.Equal(6500000, gear.perfectMaxRPM.raw);
            Assert.Equal("25", gear.minSpeed.ToString());
            Assert.Equal("80.5", gear.maxSpeed.ToString());

            var limited = new RaceRequirementGroup(new LimitedRaceData { allowedTiers = "1;3;4;", requiredCarId = "2" }, null, null);
            Assert.Equal(4, limited.GetHighestAllowedTier());
            Assert.True(limited.IsTierAllowed(3));
            Assert.False(limited.IsTierAllowed(2));
            Assert.Equal("2", limited.carRequired);
            Assert.Null(limited.ratingRequired);
            var modified = new RaceRequirementGroup(new ModifiedRaceData { maxRating = 300 }, null, null);
            Assert.False(modified.tierRequired);
            Assert.Equal(5, modified.GetHighestAllowedTier());
            Assert.True(modified.IsTierAllowed(9));
            Assert.Equal(300, modified.ratingRequired);
            Assert.Null(modified.carRequired);
        }

        [Fact]
        public void BuildInfoReadsResourceAndKeepsNWhenShort()
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources/Build/build_info.txt"), text = File.ReadAllText(file);
            Action load = () => typeof(BuildInfo).TypeInitializer.Invoke(null, null);
            load();
            Assert.Equal("1.0.0", BuildInfo.version.ToString());
            Assert.Equal("ETC2", BuildInfo.textureCompression);
            try
            {
                File.WriteAllText(file, "version 2.1.0\ncode 7");
                load();
                Assert.Equal("2.1.0", BuildInfo.version.ToString());
                Assert.Equal("N", BuildInfo.textureCompression);
            }
            finally { File.WriteAllText(file, text); load(); }
        }
    }
}
