using UnityEngine;

/// <summary>
/// This class represents the item data model for the game.
/// </summary>
public class Item{

    public Sprite Image;             // the image of the item , for game use
    public float Price;              // the price of the Item 
    public string Name;              // the name of the item
    public string ID;                // item serial counter

    /// <summary>
    /// Constructor of the class.
    /// </summary>
    /// <param name="image">Item's image sprite.</param>
    /// <param name="price">item's price</param>
    /// <param name="name">item's name</param>
    /// <param name="ID">item unique ID</param>
    public Item(Sprite image, float price, string name, string ID)
    {
        this.Image = image;
        this.Price = price;
        this.Name = name;
        this.ID = ID;
    }
}
