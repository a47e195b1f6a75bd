/*
 * Sets up an "Are you sure?" dialog: confirm flags the ads manager for exit and shows an
 * interstitial, cancel hides the panel, and the backdrop is half transparent.
 */
using UnityEngine;

public class MExit : MonoBehaviour {

	public MButton accessBtn;
	public MButton cancelBtn;
	public MLabel text;

	public GameObject back;
	
	void Start(){
		text.text = "Are you sure?";

		accessBtn.onClick = delegate(MButton a) {
			// Set before ShowInterstitial is called, so the flag is already true when it runs.
			AdsManager.Instance.exitAds = true;
			AdsManager.Instance.ShowInterstitial ();
		};

		cancelBtn.onClick = delegate (MButton a) {
			gameObject.SetActive(false);
		};

		back.GetComponent<MSprite>().alpha = 0.5f;
	}

	void Update () {
	
	}
}
