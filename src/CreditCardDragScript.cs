/*
 * Dragging the card tweens it over one second to the wallet-in position. ShowRecipt then turns on
 * the animation and the receipt and hides the card, and RestCreditCardAnimation turns the
 * animation off separately.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class CreditCardDragScript : MonoBehaviour , IDragHandler{

    public static CreditCardDragScript instance;

    public GameObject CreditCardWalletIn;

    public GameObject CreditCardRecipt;

    public GameObject CreditCardAnimation;

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        // Every drag event starts a new tween with its own completion callback, and the target is
        // read at the moment of each call.
        LeanTween.move(gameObject, CreditCardWalletIn.transform.position, 1).setOnComplete(ShowRecipt) ;
    }

    void ShowRecipt()
    {
        CreditCardAnimation.SetActive(true);
        CreditCardRecipt.SetActive(true);
        gameObject.SetActive(false);
    }

    public void RestCreditCardAnimation()
    {
        CreditCardAnimation.SetActive(false);
    }

}
