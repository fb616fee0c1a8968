/*
 * On each enable, passes transformOverride (this transform when unset) and the currency to the
 * CurrenciesController at /Canvas/Currencies. It does nothing if that object or component is
 * missing.
 */
using UnityEngine;
using UnityEngine.UI;

public class OnCollectedBehaviour : MonoBehaviour
{
    public Currencies currency;

    public Transform transformOverride;

	void OnEnable () {
        if (transformOverride == null)
            transformOverride = transform;

		GameObject currencies = GameObject.Find("/Canvas/Currencies/");
		if(currencies != null) {
			CurrenciesController cc = currencies.GetComponent<CurrenciesController>();
			if(cc != null) {
                cc.SetFromFlyingCurrencyTransform(transformOverride, false,currency);
			}
		}
	}
}
