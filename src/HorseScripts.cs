using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// One horse of the race: runs the waypoint ring lap after lap at its own speed and keeps its
/// place among the horses racing. The player's horse also picks up coins and ends the race.
/// </summary>
public class HorseScripts : MonoBehaviour {

    /// <summary>
    /// Place among the horses racing, 0 for the leader.
    /// </summary>
    public int HorsesRankNo;
    public string HorsesNames;
    /// <summary>
    /// Index in its team list; 0 is the player's horse.
    /// </summary>
    public int HorsesIndex;
    /// <summary>
    /// Index into PlaySceneController.Instance.WaypointLap of the waypoint the horse runs to next.
    /// </summary>
    public int WayPointIndex;
    public Animator HorseAnim;
    /// <summary>
    /// Units per second.
    /// </summary>
    public float Speed;

    bool isRunning;
    int WayPointsPassed;
    HorseScripts[] AllHorses;
    TextMesh RankText;

    public void StartGameFunc()
    {
        // Only the chosen team is active, so these are the horses racing.
        AllHorses = FindObjectsOfType<HorseScripts>();
        PlaySceneController Controller = PlaySceneController.Instance;
        RankText = new List<TextMesh>[] {Controller.AllHorseRankTextList, Controller.AllHorseRankTextList1, Controller.AllHorseRankTextList2, Controller.AllHorseRankTextList3, Controller.AllHorseRankTextList4}[GlobalData.iHorseNo][HorsesIndex];
        isRunning = true;
    }

    void Update()
    {
        if (!isRunning)
        {
            return;
        }
        // Moves by Time.deltaTime, so a pause (timeScale 0) holds the horse where it is.
        List<Transform> WaypointLap = PlaySceneController.Instance.WaypointLap;
        transform.position = Vector3.MoveTowards(transform.position, WaypointLap[WayPointIndex].position, Speed * Time.deltaTime);
        if (Vector3.Distance(transform.position, WaypointLap[WayPointIndex].position) < 0.01f)
        {
            WayPointIndex = (WayPointIndex + 1) % WaypointLap.Count;
            WayPointsPassed++;
            if (WayPointsPassed % WaypointLap.Count == 0)
            {
                LapFinishedFunc(WaypointLap.Count);
            }
        }
        transform.LookAt(WaypointLap[WayPointIndex]);
    }

    void LapFinishedFunc(int WaypointCount)
    {
        if (HorsesIndex == 0)
        {
            PlaySceneController.Instance.ResetAllCoinsFunc();
        }
        if (WayPointsPassed < GlobalData.iLapNo * WaypointCount)
        {
            return;
        }
        // A horse that has run its laps stops and keeps the place it finished in.
        isRunning = false;
        HorsesRankNo = 0;
        foreach (HorseScripts Horse in AllHorses)
        {
            if (Horse != this && !Horse.isRunning)
            {
                HorsesRankNo++;
            }
        }
        RankText.text = "" + (HorsesRankNo + 1);
        if (HorsesIndex == 0)
        {
            StartCoroutine(RaceFinishedEnum());
        }
    }

    /// <summary>
    /// Places are counted after every horse has moved, so no two horses share one.
    /// </summary>
    void LateUpdate()
    {
        if (!isRunning)
        {
            return;
        }
        HorsesRankNo = 0;
        foreach (HorseScripts Horse in AllHorses)
        {
            if (Horse != this && Horse.IsAheadOf(this))
            {
                HorsesRankNo++;
            }
        }
        RankText.text = "" + (HorsesRankNo + 1);
    }

    /// <summary>
    /// More waypoints passed is ahead; with as many, nearer its next waypoint is ahead.
    /// </summary>
    bool IsAheadOf(HorseScripts Other)
    {
        if (WayPointsPassed != Other.WayPointsPassed)
        {
            return WayPointsPassed > Other.WayPointsPassed;
        }
        float Distance = Vector3.Distance(transform.position, PlaySceneController.Instance.WaypointLap[WayPointIndex].position);
        float OtherDistance = Vector3.Distance(Other.transform.position, PlaySceneController.Instance.WaypointLap[Other.WayPointIndex].position);
        if (Distance != OtherDistance)
        {
            return Distance < OtherDistance;
        }
        return HorsesIndex < Other.HorsesIndex;
    }

    IEnumerator RaceFinishedEnum()
    {
        // Waits for the end of the frame, when every horse has its place for this frame.
        yield return new WaitForEndOfFrame();
        GlobalData.iposition = HorsesRankNo + 1;
        PlaySceneController.Instance.CongratulationsFunc();
    }

    void OnTriggerEnter(Collider other)
    {
        if (HorsesIndex == 0 && other.gameObject.tag == "Coin")
        {
            other.gameObject.SetActive(false);
            GlobalData.LapCoins = GlobalData.LapCoins + 1;
            PlaySceneController.Instance.GP_LapCoinsText.text = "" + GlobalData.LapCoins;
            SoundScripts.Instance.CreateSound(SoundScripts.Instance.CollectCoinsSound, transform);
        }
    }
}
