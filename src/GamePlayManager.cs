/*
 * Sets up a level scene before any Start runs. It enables only the spawn and parking point for the
 * current Level, picks the vehicle and rain object chosen under the Vehicle pref, and places the
 * vehicle at the spawn point's position and rotation. Both prefs are 1-based. Other scripts reach
 * the vehicle, rain and parking points through the static instance.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GamePlayManager : MonoBehaviour
{
    public static GamePlayManager instance;

    int levelNum;
    public GameObject spawn_Points_Holder;
    public GameObject parking_Points_Holder;

    List<Transform> spawnPoints = new List<Transform>();
    public List<Transform> parkingPoints = new List<Transform>();
    public Transform[] vehicleList;

    [HideInInspector]
    public Transform active_Vehicle;

    public GameObject[] rainList;

    [HideInInspector]
    public GameObject rain;

    private void Awake()
    {
        instance = this;
        levelNum = PlayerPrefs.GetInt("Level");
        Debug.Log(levelNum);

        // Pairs spawn and parking points by child index, so the parking holder needs at least as
        // many children. Hiding every pair first leaves only the current level's pair on.
        for (int i = 0; i < spawn_Points_Holder.transform.childCount; i++)
        {
            spawnPoints.Add(spawn_Points_Holder.transform.GetChild(i));
            parkingPoints.Add(parking_Points_Holder.transform.GetChild(i));
            spawnPoints[i].gameObject.SetActive(false);
            parkingPoints[i].gameObject.SetActive(false);
        }

        // Level 3 selects index 2. A Level of 0 or a missing key gives index -1, and the List
        // indexer throws.
        spawnPoints[levelNum - 1].gameObject.SetActive(true);
        parkingPoints[levelNum - 1].gameObject.SetActive(true);
        active_Vehicle = vehicleList[PlayerPrefs.GetInt("Vehicle") - 1];
        // rainList is indexed by the same vehicle number, so it must stay in the same order as
        // vehicleList.
        rain = rainList[PlayerPrefs.GetInt("Vehicle") - 1];

        active_Vehicle.gameObject.SetActive(true);
        active_Vehicle.position = spawnPoints[levelNum - 1].transform.position;
        active_Vehicle.rotation = spawnPoints[levelNum - 1].transform.rotation;
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
       
    }
}
