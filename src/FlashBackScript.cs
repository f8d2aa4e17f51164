/*
 * Records the object's recent path and score so that play can be rewound with a slider. Every
 * fourth frame it samples position, local rotation and score into three parallel lists, either a
 * fixed window or an unbounded one when NoArrayLimit is set. While MainCarScript's
 * ActivateFlashBack is on, it enables grayscale and moves the object and score to the entry the
 * NGUISlider points at. A crash snapshot followed by FlashBackDrive resets the lists to the
 * current state.
 */
using UnityEngine;

using System.Collections.Generic;

public class FlashBackScript : MonoBehaviour {

    public List<Vector3> FlashBackPositionList = new List<Vector3>();
    public List<int> FlashBackScoreList = new List<int>();
    public List<Vector3> FlashBackRotationList = new List<Vector3>();
    public Save_score saves;
    public bool ActivateFlashBack = false;
    /// <summary>
    /// With a limit, the lists start as ArrayLength copies of the starting state and keep that
    /// length as samples arrive, with the oldest dropped.
    /// </summary>
    public int ArrayLength = 30;
    public float IntervalSteps = 0.25f;
    public bool NoArrayLimit = false;
    private int Ammount = 0;
    public int FlashBackAmmount = 0;
    public int FlashBackScoreAmmount = 0;
    private float tim = 0;
    private int ResetFlashBackDrive = 0;
    private bool ResetBoolFlashBackDrive = false;
    private bool FirstActiveFrame = false;
    private MainCarScript MCS;
    private bool PositionSet = false;
    private GameObject NGUISlider;
    private int FrameSkip = 0;
    public bool DeletePoints = false;
    public bool UpdateWithoutSkip = true;
	// Use this for initialization
	void Awake () {
		// Menu and loading scenes deactivate the whole object, so Start and Update never run
		// there.
		if (Application.loadedLevelName == "CustomizeMenu" || Application.loadedLevelName == "LoadingScene" || Application.loadedLevelName == "LoadingSceneUp" || Application.loadedLevelName == "menu")
		{
			enabled = false;
			gameObject.SetActive(false);
		}
	}
	void Start () {
        MCS = GameObject.Find("Car").GetComponent<MainCarScript>();
        AddWP();
        tim = 0;
        Ammount++;
	}
    private void AddWP()
    {
        if (!NoArrayLimit)
        {
            for (int i = ArrayLength, j = 0; j < i; j++)
            {
                FlashBackPositionList.Add(transform.position);
                FlashBackRotationList.Add(transform.localEulerAngles);
                FlashBackScoreList.Add(saves.current_score);
            }
        }
        else
        {
            FlashBackPositionList.Add(transform.position);
            FlashBackRotationList.Add(transform.localEulerAngles);
            // Without a limit only one entry is seeded, and it carries a score of 1000 rather than
            // the current score.
            FlashBackScoreList.Add(1000);
        }
    }
    /// <summary>
    /// Cuts all three lists down to one entry of the current state. Update follows this with AddWP,
    /// so a limited list then holds ArrayLength + 1 entries, 31 by default.
    /// </summary>
    private void RemoveWP()
    {
        FlashBackPositionList.Clear();
        FlashBackRotationList.Clear();
        FlashBackScoreList.Clear();
        FlashBackPositionList.Add(transform.position);
        FlashBackRotationList.Add(transform.localEulerAngles);
        FlashBackScoreList.Add(saves.current_score);
    }
	// Update is called once per frame
	void Update () {
        // The crash snapshot overwrites the newest entry instead of adding one, and PositionSet
        // halts sampling until FlashBackDrive resets the lists.
        if (MCS.FlashBackCrash && PositionSet == false)
        {
            FlashBackPositionList[FlashBackPositionList.Count - 1] = transform.position;
            FlashBackRotationList[FlashBackRotationList.Count - 1] = transform.localEulerAngles;
            FlashBackScoreList[FlashBackScoreList.Count - 1] = saves.current_score;
            PositionSet = true;
        }
        if (MCS.FlashBackDrive && PositionSet)
        {
            RemoveWP();
            AddWP();
            PositionSet = false;
        }
		if (MCS.ActivateFlashBack) 
		{
            ActivateFlashBack = true;
            PlayerPrefs.SetInt("ActivateFlashBack", 1);
            Camera.main.GetComponent<GrayscaleEffect>().enabled = true;
		}
		else 
		{
            ActivateFlashBack = false;
            PlayerPrefs.SetInt("ActivateFlashBack", 0);
            Camera.main.GetComponent<GrayscaleEffect>().enabled = false;
		}
        // FBD is consumed here and starts a countdown. If FlashBackDrive stays true, the countdown
        // clears it on the 16th frame.
        if (MCS.FBD)
        {
            MCS.FBD = false;
            ResetBoolFlashBackDrive = true;
        }
        if (MCS.FlashBackDrive && ResetBoolFlashBackDrive == true)
        {
            ResetFlashBackDrive += 1;
            if (ResetFlashBackDrive > 15)
            {
                ResetFlashBackDrive = 0;
                ResetBoolFlashBackDrive = false;
                MCS.FlashBackDrive = false;
            }
        }
        if (saves.Pause == true)
        {
			rigidbody.constraints = RigidbodyConstraints.FreezeAll;
        }
        else
        {
			rigidbody.constraints = RigidbodyConstraints.None;
		}

        // FrameSkip cycles 0, 1, 2, 3 and wraps when it reaches 4, so this block runs on one frame
        // in four.
        if (FrameSkip == 0)
        {
            if (!saves.Pause && !ActivateFlashBack && !PositionSet && UpdateWithoutSkip)
            {
                Vector3 distanceTraveled = rigidbody.velocity;
                Vector3 inVec = this.transform.InverseTransformDirection(distanceTraveled);
                // Only processed frames add their deltaTime, so at a steady frame rate an
                // IntervalSteps of 0.25 means about one second of play between samples.
                tim += Time.deltaTime;
                if (tim >= IntervalSteps)
                {
                    tim = 0;
                    // A new position is recorded only when x or z has moved at least 0.1 from the
                    // newest entry, and height changes alone do not count.
                    if (!(RoughlyEqual(transform.position.x, FlashBackPositionList[FlashBackPositionList.Count - 1].x)) || 
                        !(RoughlyEqual(transform.position.z, FlashBackPositionList[FlashBackPositionList.Count - 1].z)))
                    {
                        // The newest slot is refreshed, the oldest removed and the current state
                        // appended, so the length stays fixed and the last two entries match.
                        if (!NoArrayLimit)
                        {
                            FlashBackPositionList[FlashBackPositionList.Count - 1] = transform.position;
                            FlashBackRotationList[FlashBackRotationList.Count - 1] = transform.localEulerAngles;
                            FlashBackPositionList.RemoveAt(0);
                            FlashBackRotationList.RemoveAt(0);
                        }
                        FlashBackPositionList.Add(transform.position);
                        FlashBackRotationList.Add(transform.localEulerAngles);
                    }
                    // The score is sampled on every interval even when the position is not, so in
                    // unlimited mode the score list can outgrow the position list.
                    FlashBackScoreList[FlashBackScoreList.Count - 1] = saves.current_score;
                    if (!NoArrayLimit) FlashBackScoreList.RemoveAt(0);
                    FlashBackScoreList.Add(saves.current_score);
                }
            }

            if (ActivateFlashBack)
            {
                // On the first active frame the slider starts at 1, the newest end.
                if (FirstActiveFrame)
                {
                    NGUISlider = GameObject.Find("NGUISlider");
                    NGUISlider.GetComponent<UISlider>().value = 1;
                    FirstActiveFrame = false;
                    FlashBackScoreAmmount = FlashBackScoreList.Count - 1;
                    FlashBackAmmount = FlashBackPositionList.Count - 1;
                }
                // The newest entry, at Count - 1, is never applied, and a negative index skips the
                // move.
                if (FlashBackAmmount >= 0 && FlashBackAmmount < FlashBackPositionList.Count - 1)
                {
                    transform.position = FlashBackPositionList[FlashBackAmmount];
                    transform.localEulerAngles = FlashBackRotationList[FlashBackAmmount];
                }
                if (FlashBackScoreAmmount >= 0 && FlashBackScoreAmmount < FlashBackScoreList.Count - 1)
                {
                    GameObject ScoreText = GameObject.Find("ScoreCounterScript");
                    saves.current_score = FlashBackScoreList[FlashBackScoreAmmount];
                    ScoreText.GetComponent<score_counter>().tim1 = FlashBackScoreList[FlashBackScoreAmmount];
                    ScoreText.GetComponent<score_counter>().current_score = FlashBackScoreList[FlashBackScoreAmmount];
                }
                NGUISlider = GameObject.Find("NGUISlider");
                if (NGUISlider != null)
                {
                    // The index is read from the slider and used on the next processed frame. With
                    // 30 entries a value of 1 gives ceil(29) - 1 = 28, 0.5 gives ceil(14.5) - 1 =
                    // 14, and 0 gives -1, which applies nothing.
                    FlashBackAmmount = Mathf.CeilToInt(NGUISlider.GetComponent<UISlider>().value * (FlashBackPositionList.Count - 1)) - 1;
                    FlashBackScoreAmmount = Mathf.CeilToInt(NGUISlider.GetComponent<UISlider>().value * (FlashBackScoreList.Count - 1)) - 1;
                }
            }
            else
            {
                FirstActiveFrame = true;
            }
            if (FrameSkip == 0 || UpdateWithoutSkip)
                FrameSkip += 1;
        }
        else
        {
            FrameSkip += 1;
            if (FrameSkip > 3)
                FrameSkip = 0;
        }
	}
    bool RoughlyEqual(float a, float b)
    {
        float threshold = .1f;
        return (Mathf.Abs(a - b) < threshold);
    }
}
