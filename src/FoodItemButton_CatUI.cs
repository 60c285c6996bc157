/*
 * Represents one shop food entry: a click passes its food ID, price and price type to
 * onChooseFood, then calls onClickFood if one is set.
 */
using LuaFramework;
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class FoodItemButton_CatUI : MonoBehaviour
{
    private int foodPrice;

    private int _foodID;

    private Button _buttonComp;

    private int _priceType = 0;

    public int FoodID
    {
        set
        {
            _foodID = value;
        }
    }

    public int PriceType
    {
        set 
        {
            _priceType = value;
        }
    }

    public Action<int, int, int> onChooseFood = null;
    public Action onClickFood = null;

    // Use this for initialization
    void Start()
    {
        // The price is parsed from the first child Text, which SpawnFoodItem fills with CostPrice
        // right after instantiating, before Start runs.
        foodPrice = Convert.ToInt32(transform.GetComponentInChildren<Text>().text);
        _buttonComp = transform.GetComponentInChildren<Button>();

        _buttonComp.onClick.AddListener(OnChooseFood);
    }

    void Update()
    {

    }

    void OnChooseFood()
    {
        onChooseFood(_foodID, foodPrice, _priceType);
        if (onClickFood != null)
        {
            onClickFood();
        }
    }
}
