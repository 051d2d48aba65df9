/*
 * Registers builders for the ad example's scenes in Engine.Scenes: a loader, a menu, a Pong game,
 * and two mediation test scenes that hold only an empty named object. Menu and Pong build every
 * object in code. Pong also wires the references between the ball, the paddles, the walls and the
 * game controller before the scene wakes them.
 */
using MIVEFEN.Ads;
using MIVEFEN.Ads.Example;
using UnityEngine;

namespace Host
{
    // The ad plug-in's example: the loader, the menu, the Pong game and the SDK test-suite stand-ins.
    public static class AdExampleScenes
    {
        public static void Register()
        {
            Engine.Scenes["Loader"] = () => new GameObject("Loader").AddComponent<Loader>();
            Engine.Scenes["MenuSceneExample"] = Menu;
            Engine.Scenes["GameSceneExample"] = Pong;
            // A single named object is enough for a switch to these scenes to be seen through the
            // active scene's name.
            Engine.Scenes["AdMobTest"] = () => new GameObject("AdMobTest");
            Engine.Scenes["HeyzapTest"] = () => new GameObject("HeyzapTest");
        }

        static void Menu()
        {
            // DebugPrinter and InstantVideo first: MockMenu.Start reads both instances when no Loader is waiting.
            if (!DebugPrinter.Exists())
                new GameObject("DebugPrinter").AddComponent<DebugPrinter>();
            // Unlike DebugPrinter, which is made only when none exists yet, InstantVideo is made
            // on every menu load.
            new GameObject("InstantVideo").AddComponent<InstantVideo>();
            new GameObject("DebugCounterIncrementer").AddComponent<DebugCounterIncrementer>();
            new GameObject("MockMenu").AddComponent<MockMenu>();
        }

        static void Pong()
        {
            // The overlay is made under the camera with its local position kept (SetParent with
            // false) and starts hidden; the tests expect it to be active while the restart ad is
            // up.
            var overlay = Scenes.Label("AdOverlay", 0, 0, "Ad showing").gameObject;
            overlay.transform.SetParent(Scenes.MainCamera().transform, false);
            overlay.SetActive(false);

            var ball = Scenes.Make("Ball", tag: "Ball");
            var body = ball.AddComponent<Rigidbody2D>();
            // With no gravity, the ball moves only from its launch force and bounces.
            body.gravityScale = 0;
            body.mass = 0.05f;  // AddForce(20, 15) over one 0.02 s step gives (8, 6) units/s
            var circle = ball.AddComponent<CircleCollider2D>();
            circle.radius = 0.25f;
            // Bounciness 1 and friction 0 keep the ball's speed unchanged through bounces off
            // walls and paddles.
            circle.sharedMaterial = new PhysicsMaterial2D("Bouncy") { bounciness = 1, friction = 0 };
            var ballControl = ball.AddComponent<BallControl>();

            // The player paddle sits at x -8 and the AI paddle at x 8; only the AI gets the ball's
            // transform to follow.
            var player = Paddle("Player", -8);
            var ai = Paddle("AI", 8);
            ai.isAi = true;
            ai.ball = ball.transform;
            player.gameObject.AddComponent<AdditionalDrag>().playerControls = player;

            // A scene load wakes its objects after the builder, so every field is set before GameController.Awake.
            var gc = new GameObject("GameController").AddComponent<GameController>();
            gc.ballControl = ballControl;
            gc.playerScoreLabel = Scenes.Label("PlayerScore", -2, 4, "");
            gc.aiScoreLabel = Scenes.Label("AiScore", 2, 4, "");
            gc.adOverlay = overlay;
            // The link runs both ways: the controller holds the ball, and the ball reports back to
            // the controller.
            ballControl.gameController = gc;

            // Each wall is 20 wide and 1 high at y ±5.5, so its inner face is at y ±5, the edge of
            // the size-5 orthographic camera view.
            Wall("TopWall", 0, 5.5f, 20, 1);
            Wall("BottomWall", 0, -5.5f, 20, 1);
            // Behind the player the AI scores; behind the AI the player scores.
            var left = Wall("LeftWall", -9.4f, 0, 1, 12).AddComponent<WallHit>();
            left.gameController = gc;
            var right = Wall("RightWall", 9.4f, 0, 1, 12).AddComponent<WallHit>();
            right.gameController = gc;
            // Only the right wall is flagged as the AI's, which decides which side scores a miss.
            right.isAiWall = true;
        }

        /// <summary>
        /// Paddles are kinematic, so the ball cannot push them. Each has a 0.5 by 2 box and the tag
        /// "Player", the AI paddle included.
        /// </summary>
        static PlayerControls Paddle(string name, float x)
        {
            var paddle = Scenes.Make(name, x, 0, 0, "Player");
            var body = paddle.AddComponent<Rigidbody2D>();
            body.bodyType = RigidbodyType2D.Kinematic;
            body.gravityScale = 0;
            paddle.AddComponent<BoxCollider2D>().size = new Vector2(0.5f, 2);
            return paddle.AddComponent<PlayerControls>();
        }

        /// <summary>
        /// A wall is a static box collider with no Rigidbody2D.
        /// </summary>
        static GameObject Wall(string name, float x, float y, float width, float height)
        {
            var wall = Scenes.Make(name, x, y);
            wall.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
            return wall;
        }
    }
}
