/*
 * Lets the object be dragged through pointer events. It rests at half scale, returns to full scale
 * with a visible effect while dragged, follows the pointer's screen position, then halves again on
 * release. Begin and end must pair up, or the scale drifts.
 */
using UnityEngine;
using UnityEngine.UI;

using UnityEngine.EventSystems;

public class TOUCH_CARD : MonoBehaviour, IBeginDragHandler , IDragHandler, IEndDragHandler
{

	public GameObject Drag_Eff;


	public void Start()
	{

		Drag_Eff.SetActive (false);
		gameObject.transform.localScale = gameObject.transform.localScale /2;
	}



	public void OnBeginDrag (PointerEventData eventData)
	{
		Drag_Eff.SetActive (true);
		gameObject.transform.localScale = gameObject.transform.localScale * 2;

	}

	public void OnDrag (PointerEventData eventData)
	{
		Drag_Eff.SetActive (true);
		transform.position = eventData.position;

	}

	public void OnEndDrag (PointerEventData eventData)
	{	
		Drag_Eff.SetActive (false);
		gameObject.transform.localScale = gameObject.transform.localScale /2;

	}
	


	public void SSSS (TouchInputModule A)
	{
		}

	}
