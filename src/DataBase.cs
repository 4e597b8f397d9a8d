/*
 * Keeps a lookup table from bird tag to point value, used when scoring hits. Start fills the table
 * and also resets the stored "qmoney" total to 0, so getPoint works only after Start has run.
 * Awake publishes the component through the static Instance.
 */
using System.Collections.Generic;
using UnityEngine;

public class DataBase : MonoBehaviour
{
    public static DataBase Instance { get; set; }
    private Dictionary<string, float> dict;
    void Start()
    {
        //inisialize dict
        dict = new Dictionary<string, float>();
        // Clears any money accumulated in a previous session each time this component starts.
        PlayerPrefs.SetFloat("qmoney", 0f);
        Bird bird = new Bird();
        bird.Type = "b1";
        bird.point = 15f;
        // Dictionary.Add throws on a duplicate key, so every Type added here must be distinct.
        dict.Add(bird.Type, bird.point);
        bird = new Bird();
        bird.Type = "b2";
        bird.point = 25f;
        dict.Add(bird.Type, bird.point);
        bird = new Bird();
        bird.Type = "b3";
        bird.point = 40f;
        dict.Add(bird.Type, bird.point);
        bird = new Bird();
        bird.Type = "b4";
        bird.point = 200f;
        dict.Add(bird.Type, bird.point);
        bird = new Bird();
        bird.Type = "b5";
        bird.point = 150f;
        dict.Add(bird.Type, bird.point);
        bird = new Bird();
        bird.Type = "b6";
        bird.point = 350f;
        dict.Add(bird.Type, bird.point);
        bird = new Bird();
        bird.Type = "b7bonus";
        bird.point = 220f;
        dict.Add(bird.Type, bird.point);
        
    }

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Throws KeyNotFoundException for a tag not added in Start.
    /// </summary>
    public float getPoint(string type)
    {
        return dict[type];
    }

    /// <summary>
    /// Serves only as a temporary carrier for a tag and its points while the table is filled.
    /// </summary>
    public class Bird
    {
        public string Type;
        public float point;
    }
}
