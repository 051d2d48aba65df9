/*
 * Debug harness that calls Global.Init in Awake and Global.LateInit in Start, so LateInit runs
 * only after Init. It draws IMGUI buttons that save, load and exercise assorted systems. Each
 * frame it copies the boss position derived from step into public fields for the inspector.
 */
using System.Collections.Generic;
using UnityEngine;

public class Test : MonoBehaviour
{

    public PlayerCar car;
    public ChangeableStatDisplay statDisplay;
    public ChangeableStatDisplay statDisplay2;
    public Font font;
    public Animation anim;
    public int step;
    public int boss;
    public int bossStep;
    public int bossSteps;

    /// <summary>
    /// Current boss is found by iterating backwards from the last index while the previous total is greater than our current step.
    /// </summary>

    private int[] bossStepCounts = { 2, 2, 2, 3 };
    /// <summary>
    /// Running totals of bossStepCounts: each entry is the sum of the counts up to and including
    /// that boss, so the two arrays must be edited together.
    /// </summary>
    private int[] bossStepTotals = { 2, 4, 6, 9 };

    private UnityEngine.AnimationClip clip;

    public Transform cube;

    private void Awake()
    {
        Global.Init();
    }
    // Use this for initialization
    void Start()
    {
        Global.LateInit();
    }

    float testval;
    private void Method1()
    {
    }
    private void Method2()
    {
    }

    void OnGUI()
    {
        if (GUIGrid.Button(0, 0, "Save"))
        {
            GameData.SaveToXML(false);
        }
        if (GUIGrid.Button(1, 0, "Save\nexternal"))
        {
            GameData.SaveToXML(true);
        }
        if (GUIGrid.Button(2, 0, "Load"))
        {
            GameData.LoadFromXML();
        }

        if (GUIGrid.Button(3, 0, "test"))
        {
            PseudoStack<int> stack = new PseudoStack<int>();
            stack.Add(1);
            stack.Add(2);
            stack.Add(3);
            stack.Add(4);
            stack.Add(5);
            stack.Add(6);
            stack.Add(7);
            stack.Add(1);

            stack.RemoveFromEnd(1);
        }

        if (GUIGrid.Button(4, 0, "testbar"))
        {
            statDisplay.Set(23, 5);
            statDisplay2.Set(23, 5);
        }

        if (GUIGrid.Button(5, 0, "upgrade count test"))
        {
            CarData carData = GameData.instance.cars[0];
        }

        if (GUIGrid.Button(6, 0, "rawwr"))
        {
            foreach (var obj in Resources.LoadAll("punding_skull 1"))
            {
            }
        }

        RawManager.DrawDebugButtons(0, 4);

        // The slider covers 1000 to 5000, and the box shows the tapered result next to the raw
        // slider value.
        testval = GUI.HorizontalSlider(new Rect(500, 200, 100, 50), testval, 1000, 5000);
        GUI.Box(new Rect(500, 300, 100, 50), Helper.GetInwardTaperedValue(testval, 2000, 3500, 3700, 4000, 0.3f).ToString("f2") + "\n" + testval.ToString("f2"));
    }

    public int CurrentBoss
    {
        get
        {
            // Walks down from the last boss while the previous boss's total exceeds step. Example
            // with step 5: i = 3, totals[2] = 6 > 5 so i = 2; totals[1] = 4 is not > 5, so boss 2
            // is returned. Steps of 9 or more stay on boss 3.
            int i = bossStepTotals.Length - 1;
            while (i > 0 && bossStepTotals[i - 1] > step)
            {
                i--;
            }

            return i;
        }
    }
    public int CurrentBossStep
    {
        get
        {
            if (CurrentBoss == 0)
            {
                return step;
            }
            // Subtracts the totals of all earlier bosses, so step 5 in boss 2 gives 5 - 4 = 1.
            return step - bossStepTotals[CurrentBoss - 1];
        }
    }
    public int CurrentBossSteps
    {
        get
        {
            // CurrentBoss never drops below 0 or rises above the last index, so this lookup stays
            // in range for any step.
            return bossStepCounts[CurrentBoss];
        }
    }

    void Update()
    {
        boss = CurrentBoss;
        bossStep = CurrentBossStep;
        bossSteps = CurrentBossSteps;
    }

    void SerializationCheck()
    {

    }

    void XMLTest()
    {
        Dictionary<string, string> dict = FileManager.ParseTranslationFile("XML/Translation/en");
    }
}
