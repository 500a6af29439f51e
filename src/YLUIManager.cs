/*
 * A loading screen. Start begins loading scene index 1 asynchronously, while Update spins a sun
 * and cycles five horse frames every 0.05 s. Update also stretches a progress bar and slides a
 * bullet marker as the load advances.
 */
using UnityEngine;
using System.Collections;

public class YLUIManager : MonoBehaviour {

	bool isLoading;
	private Vector3 sunRotate = new Vector3(0, 0, 1);
	public GameObject sun;
	public GameObject aGuyOnAHourse;
	/// <summary>
	/// Filled in Start from the children hourse1 to hourse5, and Update's wrap assumes exactly
	/// five.
	/// </summary>
	private GameObject[] hourse = new GameObject[5];
	
	private int hourseNum;
	private float addTime;
	private bool loadingSetActive = true;
	public UISprite loadingBullet;
	public UISprite bullet;
	private AsyncOperation async;
	// Use this for initialization
	void Start () {
	
		// The coroutine sets isLoading and async before its first yield, so both are set before
		// the first Update reads them.
		StartCoroutine("CGOk");
		for(int i = 0 ; i < hourse.Length ; i++)
		{
			hourse[i] = aGuyOnAHourse.transform.FindChild("hourse" + (i + 1)).gameObject;
		}
		hourseNum = 0;
		loadingSetActive = true;
		addTime = 0;
	
	}
	
	// Update is called once per frame
	void Update () {
	
		sun.transform.Rotate(sunRotate);
		addTime += Time.deltaTime;
		if(addTime > 0.05f)
		{
			addTime = 0;
			hourse[hourseNum].SetActive(false);
			hourseNum++;
			// Wraps index 4 back to 0 so the frames loop.
			if(hourseNum >= 5)
			{
				hourseNum = 0;
			}
			hourse[hourseNum].SetActive(true);
			
		}
		if(isLoading)
		{
			// Progress from 0 to 1 maps the width from 10 to 750 and the marker x from -360 to
			// 440. For example, 0.5 gives width 380 and x 40.
			loadingBullet.width = (int)(10 + async.progress * 740);
			bullet.transform.localPosition = new Vector3(-360 + async.progress * 800, bullet.transform.localPosition.y, bullet.transform.localPosition.z);
		}
	
	}
	IEnumerator CGOk() {

        isLoading = true;
        async = Application.LoadLevelAsync(1);

        yield return async;

    }
}
