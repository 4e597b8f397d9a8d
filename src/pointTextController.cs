/*
 * Spawns "+text" labels on the CanvasGameProcess canvas at a world object's screen position.
 * Initialize must run first to find the canvas and load the popUpText prefab from Resources.
 */
using UnityEngine;
using UnityEngine.UI;

public class pointTextController : MonoBehaviour
{
    private static GameObject canvas;
    public static void Initialize()
    {
        canvas = GameObject.Find("CanvasGameProcess");
        if (!popupText)
            popupText = Resources.Load<pointTextAnim>("Prefabs/popUpText");
    }
    static pointTextAnim popupText;
   

    public static void CreateFloatingText(string text, Transform location)
    {
        pointTextAnim instance = Instantiate(popupText);

        Vector2 screenPosition = Camera.main.WorldToScreenPoint(location.position);
      
        // worldPositionStays is false, so the label takes its layout from the canvas. The position
        // is then set directly in screen pixels.
        instance.transform.SetParent(canvas.transform, false);
        instance.transform.position = screenPosition;
        instance.setText("+"+text);

        
    }
}
