/*
 * Spawns a copy of the touch-effect prefab at the world point under each press on this UI element.
 * The press is split at screen x 640, but only the debug label it logs differs between the halves.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class TOUCH_SCREEN : MonoBehaviour, IPointerDownHandler
{
    public GameObject TOUCH_EFF;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        // The two tests cover every x, so one branch runs per press. The branch is chosen by
        // position, but the effect is placed at pressPosition.
        if (eventData.position.x < 640)
        {
            Debug.Log("X" + eventData.position.x);
            Debug.Log("Y" + eventData.position.y);
            GameObject effect = Instantiate(TOUCH_EFF, TOUCH_EFF.transform.position, TOUCH_EFF.transform.rotation);
            // The prefab's own position is replaced by the world point under the press.
            effect.transform.position = (Vector2)Camera.main.ScreenToWorldPoint(eventData.pressPosition);
            Debug.Log("R");
        }
        if (eventData.position.x >= 640)
        {
            Debug.Log("X" + eventData.position.x);
            Debug.Log("Y" + eventData.position.y);
            GameObject effect = Instantiate(TOUCH_EFF, TOUCH_EFF.transform.position, TOUCH_EFF.transform.rotation);
            // Casting to Vector2 drops z, so the effect sits at z 0 rather than at the camera's
            // depth.
            effect.transform.position = (Vector2)Camera.main.ScreenToWorldPoint(eventData.pressPosition);
            Debug.Log("L");

        }
    }
}
