/*
 * Checks car and race classes one by one inside the engine host. The tests cover spawning and
 * dressing a car model, body tilt around the race start, camera hand-over by lerping, a trigger
 * that switches race cameras, gear and race requirement data, and reloading build info. Car and
 * Cam build the shared fixtures. Static state that a test changes, such as DebugValue.speedCar and
 * build_info.txt, is restored before the test ends.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;
using static Xunit.Assert;

namespace Tests
{
    public class CarModelTests : EngineTest
    {
        /// <summary>
        /// Global.Init must run before a car is spawned. The descriptor picks colour 1, decal "2",
        /// decal colour 2 and part group "1".
        /// </summary>
        static CarModel Car(bool player = false)
        {
            Global.Init();
            var car = CarModel.Spawn("Car_1", player);
            car.Setup(new CarDescriptor { colorId = 1, decalId = "2", decalColorId = 2, partGroupId = "1" }, true);
            return car;
        }

        static Camera Cam(string name, float x)
        {
            // The GameCamera component is added along with the object, before the Camera.
            var c = new GameObject(name, typeof(GameCamera)).AddComponent<Camera>();
            c.transform.position = new Vector3(x, 0, 0);
            // The field of view is 60 at x 0 and 30 at x 10, so halfway between A and B it should
            // be 45.
            c.fieldOfView = 60 - 3 * x;
            return c;
        }

        [Fact]
        public void SpawnsAndSetsUpCar()
        {
            var car = Car();
            var decal = car.GetComponent<CarModelColorDecal>().decalRenderer.material;
            // Setup applies the decal's texture and colour and the body colour from GameData, and
            // puts the current part group under the body group.
            True(decal.mainTexture.name == "decal_flame" && car.bodyRenderer.material.color == GameData.instance.colors[1].bodyColor && decal.color == GameData.instance.decalColors[2] && car.currentPartGroup.parent == car.bodyGroup);
            car.SetForMenu();
            // The menu pose turns the front right wheel by 30 degrees and hides the driver; the
            // race pose hides the interior and shows the driver.
            True(Math.Round(car.frontWheelR.localEulerAngles.y) == 30 && !car.driver.gameObject.activeSelf);
            car.SetForRace(1);
            True(!car.interior.activeSelf && car.driver.gameObject.activeSelf);
            car.RotateWheels(10, false);
            car.RotateWheels(10, true);
            foreach (var w in new[] { car.frontWheelL, car.frontWheelR, car.backWheelL, car.backWheelR })
                Equal(10 + 2777f / 60, w.localEulerAngles.x, 2);
            // Setting DecalData.NoneId clears the decal texture; the extra part group "9" leaves
            // six children under the body.
            car.Setup(GameData.instance.colors[0], DecalData.NoneId);
            car.SetExtraPartGroup("9");
            True(car.bodyRenderer.material.GetFloat("_Glossiness") == 0.8f && decal.mainTexture == null && car.bodyGroup.childCount == 6);
            // With DebugValue.speedCar at 2, both spawns made with "Car_1" come out as Car_2; it
            // is set back to 0 so later tests spawn normally.
            DebugValue.speedCar = 2;
            var sum = CarModel.SpawnSummary("Car_1");
            car = CarModel.Spawn("Car_1");
            DebugValue.speedCar = 0;
            Equal("Car_2 Car_2(Clone)", car.modelId + " " + sum.name);
        }

        [Fact]
        public void BodyTiltClampedAndGatedByRace()
        {
            // RaceUI is added first so that RaceUI.instance exists when the test sets startAction.
            var race = new GameObject("G", typeof(RaceUI)).AddComponent<RaceControl>();
            CarModel ai = Car(), me = Car(true);
            race.state = RaceControl.State.Started;
            // Each car is animated twice, so a repeated start call must still end in one tilt.
            foreach (var c in new[] { ai, me }) { c.AnimateForStart(); c.AnimateForStart(); }
            Engine.Seconds(0.2f);
            // The body counts as up when its pitch rounds to 354 degrees and it is raised above
            // 0.505.
            Func<CarModel, bool> up = c => Math.Round(c.bodyGroup.localEulerAngles.x) == 354 && c.bodyGroup.localPosition.y > 0.505f;
            // When the race has started, only the player's car tilts; in Countdown with
            // startAction set, the AI car tilts and the player's car holds still.
            True(up(me) && !up(ai));
            race.state = RaceControl.State.Countdown;
            RaceUI.instance.startAction = true;
            var y = me.bodyGroup.localPosition;
            Engine.Frame();
            True(up(ai) && me.bodyGroup.localPosition == y);

            // A menu car with no race loaded: the race made on first use is Waiting, so the body follows.
            Engine.Reset();
            Global.Init();
            var menu = CarModel.Spawn("Car_1");
            menu.Setup();
            menu.AnimateForStart();
            // Captures the log so that an exception in any of the 48 later frames fails the test.
            string log = Logged(() =>
            {
                Engine.Seconds(0.2f);
                // With no race in the scene, RaceControl.Instance makes one in Waiting, and the
                // menu car tilts to 357 instead of 354.
                True(Math.Round(menu.bodyGroup.localEulerAngles.x) == 357 && menu.bodyGroup.localPosition.y > 0.505f && RaceControl.Instance.state == RaceControl.State.Waiting);
                Engine.Frames(48);
            });
            DoesNotContain("Exception", log);
        }

        [Fact]
        public void CameraHandOver()
        {
            Camera a = Cam("A", 0), b = Cam("B", 10);
            b.enabled = false;
            b.transform.eulerAngles = new Vector3(0, 90, 0);
            bool done = false;
            var k = AnimationCurve.Linear(0, 0, 1, 1);
            new GameObject("L").AddComponent<CameraLerper>().StartLerping(a, b, 1, () => done = true, k);
            Engine.Seconds(0.5f);
            var tmp = GameObject.Find("LerpCam").GetComponent<Camera>();
            // Halfway through a linear one-second lerp, the temporary camera is at (5, 0, 0) with
            // field of view 45; adding up times the field of view gives (5, 45, 0).
            Equal(new Vector3(5, 45, 0), tmp.transform.position + Vector3.up * tmp.fieldOfView);
            // During the lerp, the temporary camera is the current GameCamera and camera A is off.
            True(tmp == GameCamera.current && !a.enabled);
            Engine.Seconds(0.5f);
            True(done && tmp && a.enabled);
            // At the end, A takes B's position and rotation; the sums are compared as one vector.
            Equal(b.transform.position + b.transform.eulerAngles, a.transform.position + a.transform.eulerAngles);
            Engine.Frame();
            // The temporary camera is destroyed one frame after the lerp finishes.
            False(tmp);
            a.transform.position = Vector3.zero;
            // With the extra curves, camera A itself ends at B's position.
            new GameObject("L").AddComponent<CameraLerper>().StartLerping(a, b, 1, null, k, k, k);
            Engine.Seconds(1);
            Equal(b.transform.position, a.transform.position);
        }

        [Fact]
        public void CameraRootAndTriggerSwitch()
        {
            var race = new GameObject("G").AddComponent<RaceControl>();
            race.player = new RacePlayer { car = CarModel.Spawn("Car_1") };
            var root = new GameObject("R").AddComponent<CameraRootTemp>();
            Engine.Frame();
            // After one frame, the camera root sits under the player's car at local (11, 0, -4.5).
            True(root.transform.parent == race.player.car.transform && root.transform.localPosition == new Vector3(11, 0, -4.5f));
            var cams = new GameObject("C").AddComponent<RaceCameraControl>();
            Camera std = cams.standardCam = Cam("S", 0), close = cams.standardCloseCam = Cam("N", 0);
            var t = cams.gameObject.AddComponent<RaceAltCameraTrigger>();
            cams.gameObject.AddComponent<BoxCollider>().isTrigger = true;
            t.control = cams;
            // Only a collider named "P" counts: object "O" in the trigger leaves both cameras on,
            // "P" switches to the close camera, and moving "P" to z 50 switches back.
            t.playerColliderName = "P";
            new GameObject("O", typeof(BoxCollider));
            Engine.Frames(2);
            True(std.enabled && close.enabled);
            var player = new GameObject("P", typeof(BoxCollider));
            Engine.Frames(2);
            True(close.enabled && !std.enabled);
            player.transform.position = new Vector3(0, 0, 50);
            Engine.Frames(2);
            True(std.enabled && !close.enabled);
        }

        [Fact]
        public void GearDataAndRaceRequirements()
        {
            var gear = new CarGear();
            gear.SetData(new EngineProfile.GearData { OverRPM = (FInt)6500, minSpeed = 2500, maxSpeed = 8050 });
            // The speeds are divided by 100: 2500 becomes 25 and 8050 becomes 80.5, while OverRPM
            // passes through as 6500.
            Equal("6500 25 80.5", gear.perfectMaxRPM + " " + gear.minSpeed + " " + gear.maxSpeed);
            // Tiers come from a semicolon list with a trailing semicolon: "1;3;4;" allows 1, 3 and
            // 4, so the highest is 4 and 2 is refused.
            var l = new RaceRequirementGroup(new LimitedRaceData { allowedTiers = "1;3;4;", requiredCarId = "2" }, null, null);
            True(l.GetHighestAllowedTier() == 4 && l.IsTierAllowed(3) && !l.IsTierAllowed(2) && l.carRequired == "2" && l.ratingRequired == null);
            var m = new RaceRequirementGroup(new ModifiedRaceData { maxRating = 300 }, null, null);
            // Without a tier list, the highest tier is 5, any tier (9 here) is allowed, and only
            // the rating limit applies.
            True(m.GetHighestAllowedTier() == 5 && m.IsTierAllowed(9) && m.ratingRequired == 300 && m.carRequired == null);
        }

        [Fact]
        public void BuildInfoKeepsNWhenShort()
        {
            Equal("1.0.0 ETC2", BuildInfo.version + " " + BuildInfo.textureCompression);
            // The original file text is kept so that the finally block can put it back.
            string file = AppContext.BaseDirectory + "Resources/Build/build_info.txt", text = File.ReadAllText(file);
            // LoadFromFile is private and static, so it is called through reflection.
            Action load = () => typeof(BuildInfo).GetMethod("LoadFromFile", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            File.WriteAllText(file, "version 2.1.0\ncode 7");
            // The new file has only version and code lines, so a textureCompression set beforehand
            // must stay "N".
            BuildInfo.textureCompression = "N";
            try
            {
                load();
                Equal("2.1.0 N", BuildInfo.version + " " + BuildInfo.textureCompression);
            }
            finally
            {
                // The file is restored and reloaded so that other tests see the original build
                // info.
                File.WriteAllText(file, text);
                load();
            }
        }
    }
}
