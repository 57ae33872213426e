/*
 * Drives the card-payment keypad. PayByCreditCard scales the machine up to 5 and then shows the
 * wallet and the card. CardSwipped hides the card and shows a prompt that the first keypress
 * clears. Keys are ignored while the card is still visible. Key codes are 0–9 for digits, 10 for
 * clear, 11 for enter and 12 for the decimal point. Entry is limited to three integer digits and
 * two decimal digits, and enter pays the bill only when the typed amount exactly equals
 * CinemaCustomer.Instance.paidCash.
 */
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using PELDERIX.Cinema;

public class CreditCardMachine : MonoBehaviour {

    public static CreditCardMachine Instance;

    public GameObject creditCard;
    public GameObject fullSizeMachine;
    public GameObject fullCreditCard;

    private bool calculatorWasActive;

    bool isDecimal;
    int beforeDecimal;
    int afterDecimal;
    public Text screenText;
    /// <summary>
    /// Starts true so that the first keypress wipes whatever message is on screen.
    /// </summary>
    bool error = true;

    void Start()
    {
        isDecimal = false;
        beforeDecimal = afterDecimal = 0;
        screenText.text = string.Empty;
    }

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }


    public void HideBigMachine()
    {
        LeanTween.scale(fullSizeMachine, new Vector3(0, 0, 0), 0.3f);
    }

    public void PayByCreditCard()
    {
        LeanTween.scale(fullSizeMachine, new Vector3(5, 5, 5), 0.3f).setOnComplete(ActivateCard);
    }

    void ActivateCard()
    {
        GameManager.instance.ShowWallet();
        creditCard.SetActive(true);
    }

    public void CardSwipped()
    {
        screenText.text = "Enter Amount";
        error = true;
        creditCard.SetActive(false);
    }

    public void billPaid()
    {
        LeanTween.scale(fullSizeMachine, new Vector3(0, 0, 0), 0.3f);
        if (calculatorWasActive)
        {
            calculatorWasActive = false;
        }
        fullCreditCard.SetActive(true);
    }


    void comparePrice()
    {
        float screenAmount;
        // The invariant culture makes "." the decimal point regardless of the device locale, so
        // "12.5" parses as 12.5. The match with paidCash is an exact equality.
        bool parsed = float.TryParse(screenText.text, NumberStyles.Float, CultureInfo.InvariantCulture, out screenAmount);
        if (parsed && screenAmount == CinemaCustomer.Instance.paidCash && !creditCard.activeSelf)
        {
            isDecimal = false;
            beforeDecimal = afterDecimal = 0;
            // Leaving "0" on screen lets the next digit replace it instead of appending to it.
            screenText.text = "0";
            billPaid();
        }
        else
        {
            isDecimal = false;
            beforeDecimal = afterDecimal = 0;
            if (!creditCard.activeSelf)
            {
                screenText.text = "Wrong Amount";
            }
            else
            {
                screenText.text = "Swipe Card First";
            }
            // Setting the flag again makes the next keypress clear the error message.
            error = true;
        }
    }

    public void digitEntered(int digit)
    {
        if (!creditCard.activeSelf)
        {
            if (screenText.text == "0")
            {
                screenText.text = string.Empty;
            }

            // The screen is cleared before the key is handled, so pressing enter straight after a
            // message compares an empty string, which fails to parse and shows "Wrong Amount".
            if (error)
            {
                screenText.text = string.Empty;
                error = false;
            }

            if (digit == 11)            // User Pressed Enter Key then compare
            {
                comparePrice();
            }
            else if (digit == 10)       // User Pressed Clear button, reset all values to zero and nollify Decimal checking
            {
                screenText.text = "0";
                beforeDecimal = 0;
                afterDecimal = 0;
                isDecimal = false;
            }
            else if (digit == 12 && !isDecimal)     // User pressed Decimal for first Time , Concenate "." At the end of text in screen , Other wise prevent all decimals
            {
                screenText.text += ".";
                isDecimal = true;
            }
            else if (digit < 10 && beforeDecimal < 3 && !isDecimal)     // Allow intergers to maximum of 999 ( 3 Places )
            {
                screenText.text += digit.ToString();
                beforeDecimal++;
            }
            else if (digit < 10 && afterDecimal < 2 && isDecimal)     // Allow decimals to maximum of 99 ( 2 Places )
            {
                screenText.text += digit.ToString();
                afterDecimal++;
            }
        }
    }
}
