/*
 * Each of the three public methods places a filled ice cream of one flavour on the tray, but only
 * while that flavour is listed in GameManager's current order items. On a match it tells the
 * tutorial to advance, plays the receipt clip, clones the filled image under the tray and makes
 * the clone visible.
 */
using UnityEngine;
using UnityEngine.UI;
using PELDERIX.Cinema;
using System;

public class IceCreamScript : MonoBehaviour {

    /// <summary>
    /// Templates cloned on every fill; the clone's Image is enabled explicitly, so the template can
    /// stay hidden.
    /// </summary>
    [Header("Filled Ice Cream Sprite")]
    public Image greenFilledIceCream;
    public Image brownFilledIceCream;
    public Image orangeFilledIceCream;

    [Header("Empty Ice Cream Sprite")]
    public Sprite IceCreamCup;

    [Header("Ice Cream Images")]
    public Image greenIceCream;
    public Image brownIceCream;
    public Image orangeIceCream;

    [Header("Tray")]
    public GameObject tray;
    
    public void FillGreenIceCream()
    {
        // Flavours not in the order do nothing; nothing here removes the item, so repeated calls
        // keep adding clones.
        if (GameManager.instance.currentOrderItemsRemove.Contains(CinemaShopItems.GREEN_ICECREAM))
        {
            TutorialScript.instance.MoveGreenIceCreamToTray();
            MusicManager.instance.PlaySoundClip(MusicManager.instance.recipt);
            GameObject targetIceCream = GameObject.Instantiate(greenFilledIceCream.gameObject);
            // Passing false keeps the template's local layout relative to the tray instead of its
            // world position.
            targetIceCream.transform.SetParent(tray.transform, false);
            targetIceCream.GetComponent<Image>().enabled = true;
            // The template must carry a Canvas, or GetComponent returns null and this throws.
            targetIceCream.GetComponent<Canvas>().sortingOrder = 1;
        }
    }

    public void FillBrownIceCream()
    {
        // Same flow as the green fill, for the brown flavour.
        if (GameManager.instance.currentOrderItemsRemove.Contains(CinemaShopItems.BROWN_ICECREAM))
        {
            TutorialScript.instance.MoveBrownIceCreamToTray();
            MusicManager.instance.PlaySoundClip(MusicManager.instance.recipt);
            GameObject targetIceCream = GameObject.Instantiate(brownFilledIceCream.gameObject);
            targetIceCream.transform.SetParent(tray.transform, false);
            targetIceCream.GetComponent<Image>().enabled = true;
            targetIceCream.GetComponent<Canvas>().sortingOrder = 1;
        }
    }

    public void FillOrangeIceCream()
    {
        // Same flow as the green fill, for the orange flavour.
        if (GameManager.instance.currentOrderItemsRemove.Contains(CinemaShopItems.ORANGE_ICECREAM))
        {
            TutorialScript.instance.MoveOrangeIceCreamToTray();
            MusicManager.instance.PlaySoundClip(MusicManager.instance.recipt);
            GameObject targetIceCream = GameObject.Instantiate(orangeFilledIceCream.gameObject);
            targetIceCream.transform.SetParent(tray.transform, false);
            targetIceCream.GetComponent<Image>().enabled = true;
            targetIceCream.GetComponent<Canvas>().sortingOrder = 1;
        }
    }
}
