/*
 * Runs a cash-register keypad. Digit keys build a price in enteredPrice, with at most six digits
 * before and three after a single decimal point. The + operator checks that price against the
 * current order item, adds it to totalPrice and moves on to the next item. beforeDecimal,
 * afterDecimal and decimalPoint track the entry being typed and are reset whenever the display
 * goes back to "0". While the tutorial still expects characters, each key is checked against it
 * first.
 */
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using SelteMex;

public class POSCalculator : MonoBehaviour {

    /// <summary>
    /// Set only by the first instance to run Awake; later instances leave it unchanged.
    /// </summary>
    public static POSCalculator Instance;
    public Text totalPrice;
    public Text enteredPrice;
    private bool decimalPoint;
    private int beforeDecimal;
    private int afterDecimal;
    public bool isButtonsOn = true;

   void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }
    /// <summary>
    /// Turns a key code into the character it types so it can be compared with the tutorial's
    /// expected characters; any code above 10 gives 'x', which matches no digit.
    /// </summary>
    char ConvertToChar(int digit)
    {
        switch (digit)
        {
            case 0: return '0';
            case 1: return '1';
            case 2: return '2';
            case 3: return '3';
            case 4: return '4';
            case 5: return '5';
            case 6: return '6';
            case 7: return '7';
            case 8: return '8';
            case 9: return '9';
            case 10: return '.';
            default: return 'x';

        }
    }
    public void ButtonPressed(int digit)
    {
        if (isButtonsOn)
        {
            MusicManager.instance.PlaySoundClip(MusicManager.instance.calculatorButton);
            // The tutorial check runs before the entry is updated; a wrong key calls PressClear,
            // but the key is still added to the display below.
            if (TutorialScript.instance.currentChar < TutorialScript.instance.priceChar.Count)
            {
                if (TutorialScript.instance.priceChar[TutorialScript.instance.currentChar] == ConvertToChar(digit))
                {
                    TutorialScript.instance.PriceTutorialComplete(1);
                }
                else
                {
                    TutorialScript.instance.PressClear();
                }
            }
            // A display showing "0" or the error is replaced by the first key, so typing 5 gives
            // "5", not "05".
            if (enteredPrice.text == "0" || enteredPrice.text == "Wrong amount")
            { 
                decimalPoint = false;
                beforeDecimal = afterDecimal = 0;
                enteredPrice.text = string.Empty;
               
            }
            // A second decimal point is ignored, as are extra digits; e.g. keys 1, 2, 10, 5 give
            // "12.5".
            if (digit == 10 && !decimalPoint)
            {
                enteredPrice.text = enteredPrice.text + ".";
                decimalPoint = true;
            }
            else if (digit < 10 && afterDecimal < 3 && decimalPoint)
            {
                enteredPrice.text = enteredPrice.text + digit;
                afterDecimal++;
            }
            else if (digit < 10 && beforeDecimal < 6 && !decimalPoint)
            {
                enteredPrice.text = enteredPrice.text + digit;
                beforeDecimal++;
            }
        }
    }
    public void OperatorPressed(int press)
    {
        MusicManager.instance.PlaySoundClip(MusicManager.instance.calculatorButton);
        // Empty or error text becomes "0" so the parse below has a number to read.
        if (enteredPrice.text == "Wrong amount" || enteredPrice.text == string.Empty)
        { 
            decimalPoint = false;
            beforeDecimal = afterDecimal = 0;
            enteredPrice.text = "0";
            
        }
        //+
        if (press == 1)
        {
            float itemPrice = OrderItemsShow.instance.GetCurrentItemPrice();
            float enteredAmount;
            // The amount must equal the item price exactly as floats; "12.50" parses to 12.5 and
            // passes for a price of 12.5.
            if (float.TryParse(enteredPrice.text, NumberStyles.Float, CultureInfo.InvariantCulture, out enteredAmount) && enteredAmount == itemPrice)
            {
                beforeDecimal = 0;
                afterDecimal = 0;
                decimalPoint = false;
                enteredPrice.text = "0";
                // The total is read back from its own text, added to and written out before
                // ShowItem moves the order on.
                float total = float.Parse(totalPrice.text);
                total += enteredAmount;
                totalPrice.text = total.ToString();
                OrderItemsShow.instance.ShowItem();
            }
            else
            {
                enteredPrice.text = "Wrong amount";
            }
        }
        //%
        else if (press == 14)
        {
            float enteredAmount = float.Parse(enteredPrice.text);
            float total = float.Parse(totalPrice.text);
        }
        //C
        else if (press == 3)
        {
            // Clear also restarts the tutorial's expected character position.
            TutorialScript.instance.currentChar = 0;
            TutorialScript.instance.PriceTutorialComplete(0);
            isButtonsOn = true;
            enteredPrice.text = "0";
            beforeDecimal = 0;
            afterDecimal = 0;
            decimalPoint = false;
        }

    }
    /// <summary>
    /// Unlike Clear, this zeroes the total and leaves tutorial state alone.
    /// </summary>
    public void ResetMachine()
    {
        isButtonsOn = true;
        enteredPrice.text =  "0";
        totalPrice.text = "0";
        beforeDecimal = 0;
        afterDecimal = 0;
        decimalPoint = false;
    }
}
