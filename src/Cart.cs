/*
 * Plain inspector data: kart entries with a name and cost, listed by Carts.
 */
using UnityEngine;
using System.Collections.Generic;

public class CartData : MonoBehaviour
{
    public string name;
    public int cost;    
}

public class Carts : MonoBehaviour
{
    public List<CartData> carts;
}
