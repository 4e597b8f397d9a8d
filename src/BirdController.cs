/*
 * Moves a bird back and forth horizontally between x -3 and x 3 at its spawn height, one leg after
 * another, forever. Each bird picks its own speed. MoveObject flips the bird 180 degrees around Y
 * at the start of every leg, so it faces its direction of travel. The bird destroys itself once no
 * camera renders it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BirdController : MonoBehaviour
{
    public static BirdController Instance { get; set; }
    
    public Vector3 pointB;
    public float speed;
    private float money = 0;

    private void Awake()
    {
        Instance = this;
    }

    IEnumerator Start()
    {
        // A random float from 0.5 to 2 sets this bird's pace for every leg.
        speed = UnityEngine.Random.Range(0.5f, 2f);
        Vector3 pointA = new Vector3(-3f, transform.position.y, 0);
        pointB = new Vector3(3, pointA.y, 0);
        while (true)
        {
            // The first leg starts from pointB, so the bird is placed near x 3 on its first frame
            // whatever its spawn x was.
            yield return StartCoroutine(MoveObject(transform, pointB, pointA, 2));
            yield return StartCoroutine(MoveObject(transform, pointA, pointB, 2));
        }
    }

    public IEnumerator Clone()
    {
        speed = UnityEngine.Random.Range(0.5f, 2f);
        Vector3 pointA = new Vector3(-3f, transform.position.y, 0);
        pointB = new Vector3(3, pointA.y, 0);
        while (true)
        {
            yield return StartCoroutine(MoveObject(transform, pointB, pointA, 2));
            yield return StartCoroutine(MoveObject(transform, pointA, pointB, 2));
        }
    }

    private void OnBecameInvisible()
    {
        Destroy(this.gameObject);
    }

    /// <summary>
    /// Progress i grows by deltaTime times speed divided by time. With speed 1 and time 2 it
    /// reaches 1 in about two seconds, and Lerp clamps the overshoot to endPos.
    /// </summary>
    public IEnumerator MoveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)
    {
        var i = 0.0f;
        var rate = speed/time;
        thisTransform.Rotate(0f, 180f, 0);
        while (i < 1.0f)
        {
            i += Time.deltaTime * rate;
            thisTransform.position = Vector3.Lerp(startPos, endPos, i);
            yield return null;
        }
    }

    public float getMoney()
    {
        return money;
    }
}
