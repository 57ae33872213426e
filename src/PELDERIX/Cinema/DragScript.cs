/*
 * Lets the player drag an owed order item onto the serving tray. On a drag frame where the item's
 * Id is still in the order list and GameManager's shared canDragItem flag is free, ItemDraged
 * claims the flag, reparents the item, removes its Id, retargets the tutorial hand and tweens the
 * item to the tray. SetImage then hides the item, records its sprite in the tray row and releases
 * the flag. It moves the scene forward once no items or booked seats remain.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace PELDERIX.Cinema{
public class DragScript : MonoBehaviour,IDragHandler,IBeginDragHandler {
		public string Id;
		string id;
		Sprite sprite;
		GameObject draggedItem;

		public void OnBeginDrag(PointerEventData eventData)
		{
			eventData.pointerDrag.GetComponent<Canvas>().sortingLayerName = "ticket booking";
		}

		public void OnDrag(PointerEventData eventData)
		{
			
                ItemDraged(eventData);
		}

		void ItemDraged(PointerEventData eventData)
		{
			id = eventData.pointerDrag.GetComponent<DragScript>().Id;
			if (GameManager.instance.currentOrderItemsRemove.Contains (id)) {
				if (GameManager.instance.canDragItem) {
					GameManager.instance.canDragItem = false;
					draggedItem = eventData.pointerDrag;
					MusicManager.instance.PlaySoundClip (MusicManager.instance.itemDroped);
					eventData.pointerDrag.transform.SetParent (ItemsTray.instance.orderTray.transform, false);
					// With this component disabled and the Id removed, later drag events cannot
					// serve this item again.
					eventData.pointerDrag.GetComponent<DragScript> ().enabled = false;
					sprite = eventData.pointerDrag.GetComponent<Image> ().sprite;
					GameManager.instance.currentOrderItemsRemove.Remove (id);
					if(GameManager.instance.currentOrderItemsRemove.Count > 0){
						LeanTween.cancel(TutorialScript.instance.tutorialHand);
						TutorialScript.instance.ServeItem(GameManager.instance.currentOrderItemsRemove[0]);
					}else{
						LeanTween.cancel(TutorialScript.instance.tutorialHand);
						TutorialScript.instance.tutorialHand.SetActive(false);
					}
					LeanTween.move (eventData.pointerDrag, ItemsTray.instance.trayPlace.gameObject.transform.position, 0.3f).setOnComplete (SetImage);
				}
			}
		}

		void SetImage(){
			draggedItem.GetComponent<Canvas> ().sortingLayerName = "First Counter";
			draggedItem.SetActive (false);
			GameManager.instance.SetOrderImage (sprite);
			GameManager.instance.canDragItem = true;
			if (GameManager.instance.currentOrderItemsRemove.Count == 0 && SessionManager.bookedSeats.Count == 0) {
				GameManager.instance.MoveForward ();
			}
		}
   }
}
