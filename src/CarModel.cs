/*
 * Drives the look of one spawned car: loading its prefab, applying colour, decal and part-group
 * choices, and animating wheels, body tilt, nitro and the environment-map reflection. Colour and
 * decal calls are forwarded to the CarModelColorDecal fetched in Awake, so that component must sit
 * on the same GameObject. Setup can spawn a CarModelAnimation child that, once given this car in
 * Init, pushes tilt and height back through TiltBody and MoveBodyTo every frame. SetForRace turns
 * on the race-only env-map scrolling in Update, and SetForMenu turns it off and hides the driver.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using System.Linq;
using MIVEFEN.Ads.Internal;
using UnityEngine;

public class CarModel : MonoBehaviour
{
    /// <summary>
    /// Resource folders joined with the model id, so model "X" loads "Prefabs/Gameplay_Prefab/X"
    /// for gameplay and "Prefabs/Summary_prefabs/X" for summaries.
    /// </summary>
    private const string prefabPath = "Prefabs/Gameplay_Prefab/";
    private const string prefabPathSummary = "Prefabs/Summary_prefabs/";
    private const string NitroPrefabPath = "NitroFlame";

    /*
     * Main access for control i.e. AI, Player etc...
     * These transform used to rotate wheel and drive shaft(if any)
     */

    public Renderer bodyRenderer;
    public Animator[] nitroAnimation;
    public Transform frontWheelR;
    public Transform backWheelR;
    public Transform frontWheelL;
    public Transform backWheelL;
    public Transform backWheels;

    public Transform bodyGroup;
    // Interior stuff within car
    public GameObject interior;
    // Glass within car
    public GameObject glass;
    // Wheel rotation speed
    public float wheelRotation;

    public Vector3 bodyTilt;
    // Material to animate blur for wheel when speed rpm to max speed
    private Material blurMaterial;
    public Transform frontWheelGroupR;
    public Transform frontWheelGroupL;

    // Body animations
    public CarModelAnimation animData;

    private Material envMaterial;
    public float envSpeed;
    //Speed of the envmap sphere that gives us the light flares
    private float envTimer;

    // Dust and Splashes (front only)
    public GameObject dust;
    public GameObject splashes;

    private bool isRace;
    public Transform driver;
    private float baseEnvPower;
    public Transform currentPartGroup;
    public bool unchangeableDecal;
    /// <summary>
    /// Any value of zero or less means unset, making GetLength measure the body renderer instead.
    /// </summary>
    public float length = -1;
    public Renderer matteRenderer;

    public Animator carAnimator;
    private Material wheelMaterial;
    public RampCar rampCar;
    private string carId;
    public string modelId;
    private bool player;
    /// <summary>
    /// Target of every colour and decal call below; those calls throw if the component is absent.
    /// </summary>
    private CarModelColorDecal carModelColorDecal;

    private void Awake()
    {
        rampCar = GetComponent<RampCar>();
        carModelColorDecal = GetComponent<CarModelColorDecal>();
    }

    private void Start()
    {
        carAnimator = gameObject.GetComponentInChildren<Animator>();
    }

    /// <summary>
    /// Spawns a gameplay prefab for the id, records the id actually used and whether this car is
    /// the player's, which decides how TiltBody and MoveBodyTo gate movement.
    /// </summary>
    public static CarModel Spawn(string modelId, bool player = false)
    {
        // A nonzero DebugValue.speedCar replaces the requested id, e.g. 3 loads
        // "Prefabs/Gameplay_Prefab/Car_3" whatever id was asked for.
        modelId = DebugValue.speedCar == 0 ? modelId : "Car_" + DebugValue.speedCar;
        var car = CreationHelper.Spawn<CarModel>(prefabPath + modelId);
        // Stored after the override, so SetExtraPartGroup looks up parts for the model that was
        // really spawned.
        car.modelId = modelId;
        car.player = player;
        return car;
    }

    /// <summary>
    /// Applies the same id override but loads from the summary folder and returns a plain
    /// GameObject with no CarModel fields set.
    /// </summary>
    public static GameObject SpawnSummary(string modelId, bool player = false)
    {
        modelId = DebugValue.speedCar == 0 ? modelId : "Car_" + DebugValue.speedCar;
        return CreationHelper.SpawnGameObject(prefabPathSummary + modelId);
    }

    // For Menu scene
    public void Setup()
    {
        SetupAnims();
    }

    /// <summary>
    /// Applies a preset colour and a decal but leaves the decal colour and extra parts unchanged.
    /// </summary>
    public void Setup(CarColorPreset colorPreset, string decalId, bool withAnims = false)
    {
        SetColor(colorPreset);
        SetDecal(decalId);

        if (withAnims)
        {
            SetupAnims();
        }
    }

    /// <summary>
    /// Animation data is spawned before the look is applied; colour, decal, decal colour and part
    /// group follow in that order, all taken from the descriptor.
    /// </summary>
    public void Setup(CarDescriptor descriptor, bool withAnims = false)
    {
        if (withAnims)
        {
            SetupAnims();
        }

        SetColor(descriptor.colorId);
        SetDecal(descriptor.decalId);
        SetDecalColor(descriptor.decalColorId);
        SetExtraPartGroup(descriptor.partGroupId);
    }

    /// <summary>
    /// Reading Renderer.material gives this renderer its own material copy, so the global shader
    /// values change only this car's matte surface.
    /// </summary>
    private void SetupMatteMats()
    {
        if (matteRenderer)
        {
            SetShaderAtributes(matteRenderer.material);
        }
    }

    public void SetColor(int colorId)
    {
        carModelColorDecal.SetColor(colorId);
    }

    public void SetColor(CarColorPreset colorPreset)
    {
        carModelColorDecal.SetColor(colorPreset);
    }

    private void SetColor(Material mat, CarColorPreset colorPreset)
    {
        carModelColorDecal.SetColor(mat, colorPreset);
    }

    public void SetDecalColor(int colorId)
    {
        carModelColorDecal.SetDecalColor(colorId);
    }

    public void SetDecalColor(Color color)
    {
        carModelColorDecal.SetDecalColor(color);
    }

    private void SetDecalColor(Material mat, Color color)
    {
        carModelColorDecal.SetDecalColor(mat, color);
    }

    public void SetDecal(string decalId)
    {
        carModelColorDecal.SetDecal(decalId);
    }

    private void SetDecal(Material mat, Texture2D tex)
    {
        carModelColorDecal.SetDecal(mat, tex);
    }

    // To make car ready for race
    public void SetForRace(int tier)
    {
        // Disable interior and etc. to reduce memory
        if (interior) interior.gameObject.SetActive(false);

        // Shows the driver that SetForMenu hides.
        EnableDriver();

        // On hardware that fails the device check, only direct children named exactly "flare" are
        // switched off; deeper descendants with that name stay active.
        if (!Device.IsHardwareDecent())
        {
            foreach (Transform tf in transform)
            {
                if (tf.name == "flare")
                    tf.gameObject.SetActive(false);
            }
        }

        // Lets Update start scrolling the environment map.
        isRace = true;
    }

    public void SetForMenu()
    {
        // Turns both front wheels 30 degrees about local Y for the menu pose.
        frontWheelR.SetLocalEulerY(30.0f);
        frontWheelL.SetLocalEulerY(30.0f);

        // Menu should not display driver
        if (driver)
            driver.gameObject.SetActive(false);

        // Override any race only setting here
        isRace = false;
    }

    /// <summary>
    /// Copies the scene-wide matte brightness, fake AO and rim colour onto a material, touching
    /// only the properties its shader declares.
    /// </summary>
    private void SetShaderAtributes(Material mat)
    {
        ShaderGlobalAttributes shaderAttrs = ShaderGlobalAttributes.instance;
        // With no ShaderGlobalAttributes instance the material is left unchanged.
        if (!shaderAttrs) return;

        if (mat.HasProperty(shaderAttrs.SceneMatteBrightness))
        {
            mat.SetFloat(shaderAttrs.SceneMatteBrightness, shaderAttrs.attribute1);
        }

        if (mat.HasProperty(shaderAttrs.FakeAO))
        {
            mat.SetFloat(shaderAttrs.FakeAO, shaderAttrs.attribute2);
        }

        if (mat.HasProperty(shaderAttrs.RimColor))
        {
            mat.SetColor(shaderAttrs.RimColor, shaderAttrs.color1);
        }
    }

    /// <summary>
    /// Spawns the part-group prefab found for this model and id as a child of bodyGroup at the
    /// local origin, so it tilts and bobs with the body.
    /// </summary>
    public void SetExtraPartGroup(string id)
    {
        // Null or empty id means no extra parts.
        if (string.IsNullOrEmpty(id))
            return;

        var partGroup = CarManager.Instance.GetPartGroupForModel(modelId, id);
        if (partGroup != null)
        {
            currentPartGroup = CreationHelper
                .SpawnLocal<Transform>("PartGroups/" + partGroup.path, bodyGroup, Vector3.zero);
            currentPartGroup.ResetLocal();
        }
    }

    public void EnableDriver()
    {
        if (driver)
            driver.gameObject.SetActive(true);
    }

    public void SetPlate(int tier)
    {
        // Do Nothing
    }

    private void SetupAnims()
    {
        animData = CreationHelper.SpawnLocal<CarModelAnimation>("Prefabs/ModelAnimData", transform);
        if (animData)
        {
            animData.Init(this);
        }
    }

    /// <summary>
    /// Returns the configured length when positive, else the depth along z of the body renderer's
    /// world-space bounds, else 4; e.g. length 4.5 gives 4.5, while -1 with no renderer gives 4.
    /// </summary>
    public float GetLength()
    {
        if (length > 0)
        {
            return length;
        }
        return bodyRenderer != null ? bodyRenderer.bounds.size.z : 4;
    }

    /// <summary>
    /// Tweens the env material's main, specular and decal colours to white over 0.2 s, then back to
    /// values captured just before each tween, starting after a 0.2 s delay so the two halves run
    /// in sequence.
    /// </summary>
    private void Flash()
    {
        float flashInTime = 0.2f;   // Time to animate value to white (exposure), 0.2 is fast
        float flashOutTime = 0.2f;  // Time to animate value back to original
        if (envMaterial)
        {
            var mat = envMaterial;

            Color origVal;
            origVal = mat.color;
            mat.DOColor(Color.white, flashInTime);
            mat.DOColor(origVal, flashOutTime).SetDelay(flashInTime);

            origVal = mat.GetColor("_SpecColor");
            mat.DOColor(Color.white, "_SpecColor", flashInTime);
            mat.DOColor(origVal, "_SpecColor", flashOutTime).SetDelay(flashInTime);

            origVal = mat.GetColor("_DecalColor");
            mat.DOColor(Color.white, "_DecalColor", flashInTime);
            mat.DOColor(origVal, "_DecalColor", flashOutTime).SetDelay(flashInTime);
        }
    }

    private void Update()
    {
        if (this.isRace) // We don't need this, if we're not in a race
        {
            // envTimer falls by envSpeed per second; after 1 s at speed 10 it is -10, giving an X
            // rotation of -50 degrees and _EnvTimer of 1.
            envTimer += Time.deltaTime * -this.envSpeed;
            var rot = Quaternion.Euler(envTimer * 5, 180, 0);
            var matrix = new Matrix4x4();
            matrix.SetTRS(Vector3.zero, rot, new Vector3(1, 1, 1));

            // Side power scales linearly up to envSpeed 50: speed 25 gives half of baseEnvPower,
            // 50 or more gives all of it, and negative speeds give zero.
            float desiredPow = Mathf.Clamp01(envSpeed / 50) * baseEnvPower;

            if (envMaterial)
            {
                envMaterial.SetMatrix("_Rotation", matrix);
                envMaterial.SetFloat("_EnvTimer", -envTimer / 10);
                envMaterial.SetFloat("_EnvSidePow", desiredPow);
            }
        }
    }

    private void TiltBody()
    {
        bodyGroup.localEulerAngles = bodyTilt;
    }

    public void TiltBody(Vector3 tilt)
    {
        // Non-player cars accept the tilt until the race state becomes Started; the player car
        // accepts it until RaceUI reports the start action, so the body freezes once driving
        // begins.
        if ((RaceControl.Instance.state != RaceControl.State.Started && !player) ||
            (!RaceUI.instance.startAction && player))
        {
            bodyGroup.localEulerAngles = tilt;
        }
    }

    /// <summary>
    /// Uses the same gate as TiltBody, so bobbing height also stops changing once the car starts
    /// driving.
    /// </summary>
    public void MoveBodyTo(float y)
    {
        if ((RaceControl.Instance.state != RaceControl.State.Started && !player) ||
            (!RaceUI.instance.startAction && player))
        {
            bodyGroup.SetLocalPositionY(y);
        }
    }

    /// <summary>
    /// rotationSpeed is used as degrees per frame, so callers must scale it by frame time
    /// themselves.
    /// </summary>
    public void RotateWheels(float rotationSpeed, bool wheelspin)
    {
        // Wheelspin ignores rotationSpeed and spins at 2777 degrees per second, about 46.3 degrees
        // per frame at 60 fps.
        wheelRotation = wheelspin ? 2777 * Time.deltaTime : rotationSpeed;
        RotateWheels();

        // Update alpha of blur wheel
        if (blurMaterial)
        {
            // Alpha follows per-frame rotation, capped at 70 and scaled by 1/100, so it ranges 0
            // to 0.7; 46.3 degrees gives 0.463.
            blurMaterial.SetAlpha(Mathf.Clamp(wheelRotation, 0, 70) / 100);
        }
    }

    /// <summary>
    /// Turns all four wheel transforms by the same amount about their local X axis.
    /// </summary>
    private void RotateWheels()
    {
        // Rotate X axis for wheels that connect directly to Engine
        frontWheelL.Rotate(wheelRotation, 0, 0, Space.Self);
        frontWheelR.Rotate(wheelRotation, 0, 0, Space.Self);
        backWheelL.Rotate(wheelRotation, 0, 0, Space.Self);
        backWheelR.Rotate(wheelRotation, 0, 0, Space.Self);
    }

    // Set environment map speed
    public void SetEnvSpeed(float envSpeed)
    {
        this.envSpeed = envSpeed;
    }

    public void AnimateForRevUp(float rpmProgress)
    {
        if (animData)
        {
            animData.SetForRevUp(rpmProgress);
        }
    }

    public void AnimateForRevDown(float rpmProgress)
    {
        if (animData)
        {
            animData.SetForRevDown(rpmProgress);
        }
    }

    public void AnimateForStart()
    {
        // animate for car start
        if (carAnimator)
        {
            // Sets the Animator integer "step" to 1 on the first Animator found among the children
            // in Start.
            carAnimator.SetInteger("step", 1);
        }

        if (animData)
        {
            animData.SetForStart();
            animData.EnableBobbing();
        }
    }

    public void AnimateForGearShift()
    {
        if (animData)
        {
            animData.SetForShift();
        }
    }

    /// <summary>
    /// Starts the body tilt and colour flash, then fires the "start" trigger on each animator
    /// gathered by SetupNitro.
    /// </summary>
    public void EnableNitro()
    {
        AnimateForNitro();

        foreach (var item in nitroAnimation)
        {
            item.SetTrigger("start");
        }
    }

    /// <summary>
    /// Only fires the "stop" triggers; the nitro tilt tween and flash run out on their own timings.
    /// </summary>
    public void DisableNitro()
    {
        foreach (var item in nitroAnimation)
        {
            item.SetTrigger("stop");
        }
    }

    private void AnimateForNitro()
    {
        if (animData)
        {
            animData.SetForNitro();
        }

        Flash();
    }

    public void EnableBodyBobbing()
    {
        if (animData)
        {
            animData.EnableBobbing();
        }
    }

    /// <summary>
    /// Log prefix built from the GameObject name, e.g. "[CarModel/Car_3] ".
    /// </summary>
    private string GetTag()
    {
        return "[CarModel/" + name + "] ";
    }

    [ContextMenu("Setup Dust and Splashes")]
    private void SetupCar()
    {
        // Editor helper that searches all descendants, including inactive ones, and when several
        // share a name the last one found wins.
        Transform[] children = GetComponentsInChildren<Transform>(true);

        foreach (var item in children)
        {
            // Names are compared case-insensitively and must match whole, so "Dust" matches but
            // "Dust_01" does not.
            if (item.gameObject.name.ToLower().Equals("dust"))
            {
                dust = item.gameObject;
            }

            if (item.gameObject.name.ToLower().Equals("splashes"))
            {
                splashes = item.gameObject;
            }

            if (item.gameObject.name.ToLower().Equals("nitro"))
            {
                item.gameObject.SetActive(true);
            }
        }
    }

    [ContextMenu("Setup nitro")]
    private void SetupNitro()
    {
        // Editor helper that rebuilds nitroAnimation from scratch, so earlier entries are dropped.
        List<Animator> nitroAnim = new List<Animator>();

        var nitros = gameObject.GetComponentsInChildren<Animator>(true);
        foreach (var item in nitros)
        {
            // Matches names containing "Nitro" or "nitro" only; other casings such as "NITRO" are
            // skipped.
            if (item.gameObject.name.Contains("Nitro") || item.gameObject.name.Contains("nitro"))
            {
                nitroAnim.Add(item);
            }
        }

        nitroAnimation = nitroAnim.ToArray();

        // Activates every matching object, including inactive ones, so the collected animators can
        // respond to their triggers.
        var particles = gameObject.GetComponentsInChildren<Transform>(true);
        foreach (var item in particles)
        {
            if (item.gameObject.name.Contains("Nitro") || item.gameObject.name.Contains("nitro"))
            {
                item.gameObject.SetActive(true);
            }
        }
    }
}
