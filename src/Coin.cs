/*
 * On Start, spawns LoadCoin at this pose under the same parent, then removes itself.
 */
using UnityEngine;

public class Coin : MonoBehaviour 
{
    public GameObject LoadCoin;

    void Start()
    {
        GameObject g = (GameObject)Instantiate(LoadCoin.gameObject, transform.position, transform.rotation);
        g.transform.parent = transform.parent;
        Destroy(gameObject);
    }
}
