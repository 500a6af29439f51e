/*
 * On Android, Awake starts the payment SDK, gives it this object's name as the handler and shows
 * an interstitial ad. handleResult parses a comma-separated result. When the first field is 1, the
 * second field picks a coin package, which is added to playerstate.jinqian and saved to
 * PlayerPrefs.
 */
using UnityEngine;

public class charging : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void Awake()
	{
		if(Application.platform == RuntimePlatform.Android)
		{
			PaymentSDK.getInstance.initPaymentSDK();
			PaymentSDK.getInstance.setHandleName(gameObject.name);
			Adunion4Unity.Instance.showInterstitialAd("gamestart");
		}
	}
	
	
	public void handleResult(string result)
	{
		// When the first field is 1, at least two fields are expected. For example, "1,3" adds
		// 7000 coins.
		string[] content = result.Split(',');
		if(content[0].Equals("1"))
		{
			if(content[1].Equals("1"))
			{
				playerstate.jinqian += 1000;
				PlayerPrefs.SetInt("jinqian", playerstate.jinqian);
			}
			if(content[1].Equals("2"))
			{
				playerstate.jinqian += 3000;
				PlayerPrefs.SetInt("jinqian", playerstate.jinqian);
			}
			if(content[1].Equals("3"))
			{
				playerstate.jinqian += 7000;
				PlayerPrefs.SetInt("jinqian", playerstate.jinqian);
			}
			if(content[1].Equals("4"))
			{
				playerstate.jinqian += 20000;
				PlayerPrefs.SetInt("jinqian", playerstate.jinqian);
			}
             // Package 5 adds 5000 coins and also stores four unlock flags as 1.
             if (content[1].Equals("5"))
            {
				playerstate.jinqian += 5000;
				PlayerPrefs.SetInt("jinqian", playerstate.jinqian);
				PlayerPrefs.SetInt("isbigmoney", 1);
				PlayerPrefs.SetInt("isPowerStrong", 1);
				PlayerPrefs.SetInt("isBombp", 1);
				PlayerPrefs.SetInt("isLostsMoney", 1);   
			}

		}

	}
}
