/*
 * Registers the first instance as a static singleton and implements the drop handler interface.
 * OnDrop does nothing.
 */
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine;

public class ItemsTray : MonoBehaviour, IDropHandler
{
	public static ItemsTray instance;

	[Header("order Tray")]
	public GameObject orderTray;
	public GameObject trayPlace;

	private int order;
	private string id;

	void Awake (){
		if (instance == null) {
			instance = this;
		}
	}

	public void OnDrop (PointerEventData eventData)
	{
		
	}
}
