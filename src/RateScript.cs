/*
 * Rating popup: tapping a star lights that many stars, "not now" closes the popup, and "rate"
 * closes it and opens the market URL built from the game's bundle id.
 */
using UnityEngine;
using System.Collections.Generic;

public class RateScript : BasePanel {

	
	public Texture emptyStar;
	
	public Texture fullStar;
	
	private string rateUsURL=("market://details?id="+Constants.GAME_BUNDLE_ID);
	
	private List<GameObject> stars;
	
	public GameObject starsRoot;
	
	private int currentStars=1;
	
	void Start () {
		stars = new List<GameObject>();
		foreach (Transform t in starsRoot.transform)
		{
			stars.Add(t.gameObject);
		}
		currentStars = 1;
	}
	
	void DisableAll ()
	{
		foreach (GameObject g in stars)
		{
			g.GetComponent<UITexture>().mainTexture = emptyStar;
		}
	}
	
	/// <summary>
	/// Clears every star to empty first, so lowering the rating from 4 to 2 empties the upper two.
	/// </summary>
	void Enable(int count)
	{
		DisableAll();
		for (int i = 0; i < count; i++)
		{
			stars[i].GetComponent<UITexture>().mainTexture = fullStar;
		}
		
	}
	
	public void btnStarClicked(GameObject star)
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
	    // The star object's name must be its count as an integer; a star named 3 fills stars 0 to
	    // 2. A name that is not numeric makes int.Parse throw.
	    int count = int.Parse(star.gameObject.name);
	    Enable(count);
	    currentStars = count;
	}

	
	public void btnNotNow()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PopMenu();
	}

	public void btnRate()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
	    GameNavigationController.Instance.PopMenu();
	    Application.OpenURL (rateUsURL);

	}
	
	void SendEmail()
	{
		string email = "info@studio.example";
		string subject = MyEscapeURL("Deficiencies in " + Constants.GAME_NAME);
		string body = MyEscapeURL("Hello! Following is what I think can improve the game " + Constants.GAME_NAME + "\n");
		Application.OpenURL("mailto:" + email + "?subject=" + subject + "&body=" + body);
	}

	/// <summary>
	/// EscapeURL encodes spaces as "+", and this turns them into "%20", the space encoding used in
	/// mailto parameters.
	/// </summary>
	string MyEscapeURL (string url)
	{
		return WWW.EscapeURL(url).Replace("+","%20");
	}
}
