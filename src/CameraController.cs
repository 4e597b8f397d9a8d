/*
 * Caps the frame rate at 60 and makes the camera follow its target's height plus offset. Each
 * frame it closes 12.5% of the remaining vertical gap by default, so a gap of 8 shrinks by 1,
 * while x and z stay fixed.
 */
using UnityEngine;
using DG.Tweening;

public class CameraController : MonoBehaviour
{
    public Transform target;

    public float smoothSpeed = 0.125f;

    public Vector3 offset;

    float delay = 3f;
    bool afterDelay = false;

    private Vector3 velocity = Vector3.zero;

    void Start()
    {
        Application.targetFrameRate = 60;
    }

    void Update()
    {
        Vector3 desiredPosition = transform.position;
        Vector3 targetPos = target.position + offset;
        desiredPosition.y = Vector3.Lerp(transform.position, targetPos, smoothSpeed).y;

        transform.position = desiredPosition;
    }

    void LaunchProjectile()
    {
        afterDelay = true;
    }
}
