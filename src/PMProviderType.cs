/*
 * Provider category: utility is 1, ad is 2, and mix is 3.
 */
using UnityEngine;

public enum PMProviderType
{
	utility = 1,
	ad = 2,
	mix = 3
}
