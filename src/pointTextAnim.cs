/*
 * Floating label that destroys itself when the animator's current clip ends; setText relies on
 * OnEnable having cached the Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class pointTextAnim : MonoBehaviour
{

    Text pointText;

    public Animator animator;

    private void OnEnable()
    {
        AnimatorClipInfo[] clipInfo = animator.GetCurrentAnimatorClipInfo(0);
        // The lifetime is the length of the first clip on layer 0 at enable time. If that layer
        // has no clip, indexing clipInfo[0] throws.
        Destroy(gameObject, clipInfo[0].clip.length);
        pointText = animator.GetComponent<Text>();

    }

    public void setText(string text)
    {
        pointText.text = text;
    }
}
