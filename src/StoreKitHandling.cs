/*
 * Holds a BuyTracy reference and has no behaviour of its own.
 */
using UnityEngine;

public class StoreKitHandling : MonoBehaviour {
	public BuyTracy buyTracy;
}
