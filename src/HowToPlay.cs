/*
 * Drives a four-page help panel. Start caches where the page marker and the three page dots sit,
 * and opens the panel by itself when the stored "HowToPlay" preference is 0. OpenTutorial resets
 * the shared page counter to 0 and steps once through Tutorial so that page 1 is drawn. Tutorial
 * changes that counter and redraws the panels, buttons and markers from it. CloseTutorial hides
 * the panel, brings back the get-ready UI, and turns the tap button back on only after the chicken
 * has slid back.
 */
using UnityEngine;

public class HowToPlay : MonoBehaviour {

	public GameObject pageActive;
	public GameObject page1;
	public GameObject page2;
	public GameObject page3;
	public GameObject howToPlay;
	public GameObject howToPlay1;
	public GameObject howToPlay2;
	public GameObject howToPlay3;
	public GameObject howToPlay4;
	public GameObject buttonTap;
	public GameObject buttonNext;
	public GameObject buttonPrev;
	public GameObject buttonClose;
	public GameObject buttonHelp;
	public GameObject chicken;
	public GameObject tutorial;
	public GameObject getReady;
	public GameObject tip;
	public Animator animator;
	public AudioClip clickClip;

	/// <summary>
	/// Current page, from 1 to 4 while the panel is shown; OpenTutorial sets it to 0 so that the
	/// forward step in Tutorial lands on 1.
	/// </summary>
	private int page = 1;
	private Vector3 pageActivePos;
	private Vector3 page1Pos, page2Pos, page3Pos;



	// Use this for initialization
	void Start () {

		howToPlay.SetActive (false);
		buttonPrev.SetActive (false);
		buttonClose.SetActive (true);

		// Positions are cached before any page is drawn, because each Tutorial case swaps the
		// marker with one dot and needs the untouched originals to put the others back.
		pageActivePos = pageActive.transform.position;
		page1Pos = page1.transform.position;
		page2Pos = page2.transform.position;
		page3Pos = page3.transform.position;

		if (PlayerPrefs.GetInt ("HowToPlay") == 0) {
			OpenTutorial ();
		}


	}

	public void Tutorial(bool nextPage)
	{
		if(GameSettings.sounds)
			AudioSource.PlayClipAtPoint(clickClip, Camera.main.transform.position);

		// Forward movement stops at 4, so pressing next on the last page just redraws page 4.
		if (nextPage) {
			if (page < 4)
				page++;
		} else
			page--;
		
		// Each case sets every panel, button and dot itself rather than relying on the previous
		// page, so any step yields the same layout for that page.
		switch (page) {
		case 1:
			// On page 1, Close is moved onto the spot of the hidden Prev button. On pages 3 and 4
			// it takes Next's spot, which is free on page 4 because Next is hidden there.
			buttonClose.transform.position = buttonPrev.transform.position;
			howToPlay1.SetActive (true);
			howToPlay2.SetActive (false);
			howToPlay3.SetActive (false);
			howToPlay4.SetActive (false);
			buttonClose.SetActive (true);
			buttonNext.SetActive (true);
			buttonPrev.SetActive (false);
			pageActive.transform.position = pageActivePos;
			page1.transform.position = page1Pos;
			page2.transform.position = page2Pos;
			page3.transform.position = page3Pos;
			break;
		case 2:
			howToPlay1.SetActive (false);
			howToPlay2.SetActive (true);
			howToPlay3.SetActive (false);
			howToPlay4.SetActive (false);
			buttonClose.SetActive (false);
			buttonNext.SetActive (true);
			buttonPrev.SetActive (true);
			// The marker and the current page's dot trade places. On page 2 the marker goes to
			// page1Pos and page1 goes to where the marker was. Pages 3 and 4 do the same with
			// page2 and page3.
			pageActive.transform.position = page1Pos;
			page1.transform.position = pageActivePos;
			page2.transform.position = page2Pos;
			page3.transform.position = page3Pos;
			break;
		case 3:
			buttonClose.transform.position = buttonNext.transform.position;
			howToPlay1.SetActive (false);
			howToPlay2.SetActive (false);
			howToPlay3.SetActive (true);
			howToPlay4.SetActive (false);
			buttonClose.SetActive (false);
			buttonNext.SetActive (true);
			buttonPrev.SetActive (true);
			pageActive.transform.position = page2Pos;
			page1.transform.position = page1Pos;
			page2.transform.position = pageActivePos;
			page3.transform.position = page3Pos;
			break;
		case 4:
			buttonClose.transform.position = buttonNext.transform.position;
			howToPlay1.SetActive (false);
			howToPlay2.SetActive (false);
			howToPlay3.SetActive (false);
			howToPlay4.SetActive (true);
			buttonClose.SetActive (true);
			buttonNext.SetActive (false);
			buttonPrev.SetActive (true);
			pageActive.transform.position = page3Pos;
			page1.transform.position = page1Pos;
			page2.transform.position = page2Pos;
			page3.transform.position = pageActivePos;
			break;
		}

	}

	public void OpenTutorial()
	{
		howToPlay.SetActive (true);
		getReady.SetActive (false);
		buttonHelp.SetActive (false);
		buttonTap.SetActive (false);
		tip.SetActive (false);
		page = 0;
		Tutorial (true);

		// Slides the chicken to x = -6.02 over 0.5 s and fades the tutorial object out over 0.2 s;
		// CloseTutorial reverses both.
		LeanTween.moveX (chicken, -6.02f, 0.5f);
		LeanTween.alpha (tutorial, 0f, 0.2f);

	}

	public void CloseTutorial()
	{
		GameSettings.ShowHowToPlay (1);

		if(GameSettings.sounds)
			AudioSource.PlayClipAtPoint(clickClip, Camera.main.transform.position);

		// Places the get-ready object at world position (0, 3.1, 0) before showing it.
		getReady.transform.position = Vector3.up * 3.1f;
		getReady.SetActive (true);
		buttonHelp.SetActive (true);
	
		howToPlay.SetActive (false);
		tip.SetActive (true);

		// The tap button is enabled only in the completion callback, so it stays hidden during the
		// 0.5 s slide back to x = -2.
		LeanTween.moveX (chicken, -2f, 0.5f).setEase(LeanTweenType.easeOutCirc).setOnComplete (() => {
			LeanTween.alpha(tutorial, 1f, 0.2f);
			buttonTap.SetActive (true);


		});

		animator.SetInteger ("Clip", 1);

	}

}
