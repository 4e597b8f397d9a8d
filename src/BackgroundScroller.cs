/*
 * Builds the level's vertical scenery once, in Start: it stacks background tiles upward and fills
 * several bird columns whose spawn points climb by random steps. The stored length level picks one
 * of two layouts. The long one has seven tiles and 45 bird rows, and the short one has four tiles
 * and 22 rows. Awake publishes the component through the static Instance so other scripts can
 * reach it. deleteBirds and ResetBirds hide and re-show entries of birdList from a given index
 * onward.
 */
using System.Collections.Generic;
using UnityEngine;

public class BackgroundScroller : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so it is available to other scripts' Start methods.
    /// </summary>
    public static BackgroundScroller Instance { get; set; }
    
    /// <summary>
    /// Read from PlayerPrefs in Start. Values above 9 select the long layout, so a stored 10 gives
    /// seven tiles and 45 rows.
    /// </summary>
    public int backGroundDistance;

    public GameObject backPrefab;
    /// <summary>
    /// Each clone field is overwritten on every Instantiate, so it holds only the most recently
    /// spawned object.
    /// </summary>
    private GameObject backPrefabClone;

    public GameObject BirdPrefab;
    private GameObject BirdPrefabClone;
    public GameObject B2Prefab;
    private GameObject B2PrefabClone;
    public GameObject B3Prefab;
    private GameObject B3PrefabClone;
    public GameObject B4Prefab;
    private GameObject B4PrefabClone;
    public GameObject B5Prefab;
    private GameObject B5PrefabClone;
    public GameObject B6Prefab;
    private GameObject B6PrefabClone;
    public GameObject B7Prefab;
    private GameObject B7PrefabClone;
    /// <summary>
    /// Rebuilt in Start from the first three prefabs, so the random index 0 to 2 used below always
    /// lands in range.
    /// </summary>
    public GameObject[] birdPrefabArray;

    public Transform BackgroundSpawnPos;
    public Transform Bird1SpawnPos;
    public Transform Bird2SpawnPos;
    public Transform Bird3SpawnPos;
    public Transform Bird4SpawnPos;
    public Transform Bird5SpawnPos;
    public Transform Bird6SpawnPos;
    public Transform Bird7SpawnPos;
    public Vector3 offset;
    Transform newPos;
    public List<GameObject> birdList;

    private void Awake()
    {
        Instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        birdPrefabArray = new[] 
            {
                BirdPrefab, 
                B2Prefab,
                B3Prefab
            };
        birdList = new List<GameObject>();
        // Key "lengthlvl" defaults to 2 when absent, which picks the short layout.
        backGroundDistance = PlayerPrefs.GetInt("lengthlvl", 2);

        // The integer overload excludes the upper bound, so this yields 1, 2 or 3, and the bonus
        // bird appears on one start in three.
        int randomNum = UnityEngine.Random.Range(1, 4);
        if (randomNum == 3)
        {
            // Lifts the bonus bird's spawn point by 5 to 79 units, for example from y 10 to
            // somewhere between 15 and 89, at fixed x -1 and z -2.
            Bird7SpawnPos.position = new Vector3(-1, (Bird7SpawnPos.position.y + (UnityEngine.Random.Range(5, 80))), -2);
            B7PrefabClone = Instantiate(B7Prefab, Bird7SpawnPos.transform.position, Quaternion.identity);
        }

        if (backGroundDistance > 9)
        {
            //backgrounds

            BackgroundSpawnPos.position = new Vector3(0, BackgroundSpawnPos.position.y, 1);
            // The first tile sits at the spawn point's current height, and each loop pass then
            // moves the point up 35 before spawning.
            backPrefabClone = Instantiate(backPrefab, BackgroundSpawnPos.transform.position, Quaternion.identity);

            // Six more tiles after the first give seven in total, spanning from the start height
            // to 210 units above it.
            for (int i = 0; i < 6; i++)
            {
                BackgroundSpawnPos.position = new Vector3(0, BackgroundSpawnPos.position.y + 35f, 1);
                backPrefabClone = Instantiate(backPrefab, BackgroundSpawnPos.transform.position, Quaternion.identity);
            }

            //birds
            for (int i = 0; i < 45; i++)
            {
                // Each of the three base columns gets a random choice among the first three bird
                // prefabs on every row.
                BirdPrefabClone = Instantiate(birdPrefabArray[Random.Range(0,3)], Bird1SpawnPos.transform.position, Quaternion.identity);
                B2PrefabClone = Instantiate(birdPrefabArray[Random.Range(0,3)], Bird2SpawnPos.transform.position, Quaternion.identity);
                B3PrefabClone = Instantiate(birdPrefabArray[Random.Range(0,3)], Bird3SpawnPos.transform.position, Quaternion.identity);

                // With i starting at 0, the B4 bird appears from the 12th row on, which is 34
                // times in the long layout. It uses the third column's current point.
                if (i > 10)
                {
                    B4PrefabClone = Instantiate(B4Prefab, Bird3SpawnPos.transform.position, Quaternion.identity);
                }

                // B5 appears from row 17 onward.
                if (i > 15)
                {
                    B5PrefabClone = Instantiate(B5Prefab, Bird5SpawnPos.transform.position, Quaternion.identity);
                }

                // B6 appears from row 27 onward, which is 19 times in the 45-row layout.
                if (i > 25)
                {
                    B6PrefabClone = Instantiate(B6Prefab, Bird6SpawnPos.transform.position, Quaternion.identity);
                }

                // Every column climbs by an independent integer step of 3 to 7, so rows are
                // unevenly spaced. For example, y 20 becomes 23 to 27 for the next row.
                Bird1SpawnPos.position = new Vector3(-1,
                    (Bird1SpawnPos.position.y + (UnityEngine.Random.Range(3, 8))), -2);
                Bird2SpawnPos.position = new Vector3(-1,
                    (Bird2SpawnPos.position.y + (UnityEngine.Random.Range(3, 8))), -2);
                Bird3SpawnPos.position =
                    new Vector3(-1, (Bird3SpawnPos.position.y + (UnityEngine.Random.Range(3, 8))), -2);
                Bird5SpawnPos.position =
                    new Vector3(-1, (Bird5SpawnPos.position.y + (UnityEngine.Random.Range(3, 8))), -2);
                Bird6SpawnPos.position =
                    new Vector3(-1, (Bird6SpawnPos.position.y + (UnityEngine.Random.Range(3, 8))), -2);
            }
        }
        else
        {
            //backgrounds

            BackgroundSpawnPos.position = new Vector3(0, BackgroundSpawnPos.position.y, 1);
            backPrefabClone = Instantiate(backPrefab, BackgroundSpawnPos.transform.position, Quaternion.identity);

            // Three more tiles after the first make four, reaching 105 units above the start.
            for (int i = 0; i < 3; i++)
            {
                BackgroundSpawnPos.position = new Vector3(0, BackgroundSpawnPos.position.y + 35f, 1);
                backPrefabClone = Instantiate(backPrefab, BackgroundSpawnPos.transform.position, Quaternion.identity);
            }

            //birds
            for (int i = 0; i < 22; i++)
            {
                BirdPrefabClone = Instantiate(birdPrefabArray[Random.Range(0,3)], Bird1SpawnPos.transform.position, Quaternion.identity);
                B2PrefabClone = Instantiate(birdPrefabArray[Random.Range(0,3)], Bird2SpawnPos.transform.position, Quaternion.identity);
                B3PrefabClone = Instantiate(birdPrefabArray[Random.Range(0,3)], Bird3SpawnPos.transform.position, Quaternion.identity);

                if (i > 10)
                {
                    B4PrefabClone = Instantiate(B4Prefab, Bird3SpawnPos.transform.position, Quaternion.identity);
                }

                if (i > 15)
                {
                    B5PrefabClone = Instantiate(B5Prefab, Bird5SpawnPos.transform.position, Quaternion.identity);
                }

                if (i > 25)
                {
                    B6PrefabClone = Instantiate(B6Prefab, Bird6SpawnPos.transform.position, Quaternion.identity);
                }

                Bird1SpawnPos.position = new Vector3(-1,
                    (Bird1SpawnPos.position.y + (UnityEngine.Random.Range(3, 8))), -2);
                Bird2SpawnPos.position = new Vector3(-1,
                    (Bird2SpawnPos.position.y + (UnityEngine.Random.Range(3, 8))), -2);
                Bird3SpawnPos.position =
                    new Vector3(-1, (Bird3SpawnPos.position.y + (UnityEngine.Random.Range(3, 8))), -2);
                Bird5SpawnPos.position =
                    new Vector3(-1, (Bird5SpawnPos.position.y + (UnityEngine.Random.Range(3, 8))), -2);
                Bird6SpawnPos.position =
                    new Vector3(-1, (Bird6SpawnPos.position.y + (UnityEngine.Random.Range(3, 8))), -2);
            }
        }
    }

    /// <summary>
    /// Hides, without destroying, every birdList entry from index start to the end. A start at or
    /// beyond Count does nothing.
    /// </summary>
    public void deleteBirds(int start)
    {
        for (int i = start; i < birdList.Count; i++)
        {
            birdList[i].SetActive(false);
        }
    }

    /// <summary>
    /// Reactivates only the entries from start onward that are inactive in the hierarchy.
    /// </summary>
    public void ResetBirds(int start)
    {
        for (int i = start; i < birdList.Count; i++)
        {
            if (!birdList[i].activeInHierarchy)
            {
                birdList[i].SetActive(true);
            }
        }
    }
}
