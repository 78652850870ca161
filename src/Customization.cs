/*
 * Cycles and applies saved outfit choices for two teams of two players plus a customization dummy
 * per team, and slides the customization and match-settings panels in and out. Each change button
 * moves an index stored in PlayerPrefs one step with wraparound, then writes the sprite at that
 * index into every matching SpriteRenderer, found by tag or by object name, so the saved integer
 * is the only state the methods share. Panel methods set a matching flag on the MainScript found
 * on MainObj and tween alpha and position; the Out methods then hand the panel to a coroutine that
 * deactivates it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using HedgehogTeam.EasyTouch;
using DG.Tweening;
using UnityEngine.UI;

 public partial class Customization : MonoBehaviour
{

/// <summary>
/// Steps the blue team's shirt index back by one, wrapping from 0 to the last index: with 5 shirts,
/// 0 becomes 4 and 3 becomes 2. An unset key reads as 0, so the first press on a fresh install
/// jumps to the last shirt.
/// </summary>
public void blueShirtChangeLeftButton ()
	{

		if (PlayerPrefs.GetInt ("blue1shirt") == 0) {

			PlayerPrefs.SetInt ("blue1shirt", shirts.Length - 1);
		} else {

			// The saved index must already lie in 0..Length-1; a larger value is only decremented,
			// not clamped, and the array lookups below would then throw.
			PlayerPrefs.SetInt ("blue1shirt", PlayerPrefs.GetInt ("blue1shirt") - 1);
		}
		
		// Both blue players and the blue dummy read the one blue1shirt key, so they show the same
		// shirt, and each fill sprite and its outline share an index, so shirts and
		// shirts_outlines must have equal length. FindWithTag returns null when no active object
		// carries the tag, which makes the chained call throw.
		GameObject.FindWithTag ("blue1Shirt").gameObject.GetComponent<SpriteRenderer> ().sprite = shirts [PlayerPrefs.GetInt ("blue1shirt")];

		GameObject.FindWithTag ("blue1ShirtOutline").gameObject.GetComponent<SpriteRenderer> ().sprite = shirts_outlines [PlayerPrefs.GetInt ("blue1shirt")];
		
		
		GameObject.FindWithTag ("blue2Shirt").gameObject.GetComponent<SpriteRenderer> ().sprite = shirts [PlayerPrefs.GetInt ("blue1shirt")];

		GameObject.FindWithTag ("blue2ShirtOutline").gameObject.GetComponent<SpriteRenderer> ().sprite = shirts_outlines [PlayerPrefs.GetInt ("blue1shirt")];
		
		// The dummy is found by name rather than tag; GameObject.Find only sees active objects, so
		// the dummy must be active when a button is pressed.
		GameObject.Find ("BLUECustomizeDummy").gameObject.GetComponent<SpriteRenderer> ().sprite = shirts [PlayerPrefs.GetInt ("blue1shirt")];

		GameObject.Find ("BLUECustomizeDummyShirtOutline").gameObject.GetComponent<SpriteRenderer> ().sprite = shirts_outlines [PlayerPrefs.GetInt ("blue1shirt")];
		

	}
	
	
	/// <summary>
	/// Advances the red team's shoe index with wraparound: with 4 shoe sprites, 3 goes to 0 and 1
	/// goes to 2.
	/// </summary>
	public void redShoesChangeRightButton ()
	{
		if (PlayerPrefs.GetInt ("red1shoes") == shoes.Length-1) {

			PlayerPrefs.SetInt ("red1shoes", 0);
		} else {

			PlayerPrefs.SetInt ("red1shoes", PlayerPrefs.GetInt ("red1shoes") + 1);			
		}

		// Each player has two shoe renderers, Shoes1 and Shoes2, and both get the same sprite;
		// red2 reads the red1shoes key as well.
		GameObject.FindWithTag ("red1Shoes1").gameObject.GetComponent<SpriteRenderer> ().sprite = shoes [PlayerPrefs.GetInt ("red1shoes")];
		
		GameObject.FindWithTag ("red1Shoes2").gameObject.GetComponent<SpriteRenderer> ().sprite = shoes [PlayerPrefs.GetInt ("red1shoes")];
	
		GameObject.FindWithTag ("red2Shoes1").gameObject.GetComponent<SpriteRenderer> ().sprite = shoes [PlayerPrefs.GetInt ("red1shoes")];
		
		GameObject.FindWithTag ("red2Shoes2").gameObject.GetComponent<SpriteRenderer> ().sprite = shoes [PlayerPrefs.GetInt ("red1shoes")];
		
		GameObject.Find("REDCustomizeDummyShoes1").gameObject.GetComponent<SpriteRenderer>().sprite = shoes[PlayerPrefs.GetInt("red1shoes")];
	
		GameObject.Find("REDCustomizeDummyShoes2").gameObject.GetComponent<SpriteRenderer>().sprite = shoes[PlayerPrefs.GetInt("red1shoes")];

	}
	
	
	/// <summary>
	/// Mirror of redShoesChangeRightButton: 0 wraps to shoes.Length-1, any other value drops by
	/// one.
	/// </summary>
	public void redShoesChangeLeftButton ()
	{
		if (PlayerPrefs.GetInt ("red1shoes") == 0) {

			PlayerPrefs.SetInt ("red1shoes", shoes.Length-1);
		} else {

			PlayerPrefs.SetInt ("red1shoes", PlayerPrefs.GetInt ("red1shoes") - 1);			
		}

		GameObject.FindWithTag ("red1Shoes1").gameObject.GetComponent<SpriteRenderer> ().sprite = shoes [PlayerPrefs.GetInt ("red1shoes")];
		
		GameObject.FindWithTag ("red1Shoes2").gameObject.GetComponent<SpriteRenderer> ().sprite = shoes [PlayerPrefs.GetInt ("red1shoes")];
	
		GameObject.FindWithTag ("red2Shoes1").gameObject.GetComponent<SpriteRenderer> ().sprite = shoes [PlayerPrefs.GetInt ("red1shoes")];
		
		GameObject.FindWithTag ("red2Shoes2").gameObject.GetComponent<SpriteRenderer> ().sprite = shoes [PlayerPrefs.GetInt ("red1shoes")];
		
		GameObject.Find("REDCustomizeDummyShoes1").gameObject.GetComponent<SpriteRenderer>().sprite = shoes[PlayerPrefs.GetInt("red1shoes")];
	
		GameObject.Find("REDCustomizeDummyShoes2").gameObject.GetComponent<SpriteRenderer>().sprite = shoes[PlayerPrefs.GetInt("red1shoes")];

	}
	
	/// <summary>
	/// Same wraparound stepping on the blue1shoes key; both teams index the one shoes array, so a
	/// given index means the same pair for red and blue.
	/// </summary>
	public void blueShoesChangeRightButton ()
	{
		if (PlayerPrefs.GetInt ("blue1shoes") == shoes.Length-1) {

			PlayerPrefs.SetInt ("blue1shoes", 0);
		} else {

			PlayerPrefs.SetInt ("blue1shoes", PlayerPrefs.GetInt ("blue1shoes") + 1);			
		}

		GameObject.FindWithTag ("blue1Shoes1").gameObject.GetComponent<SpriteRenderer> ().sprite = shoes [PlayerPrefs.GetInt ("blue1shoes")];
		
		GameObject.FindWithTag ("blue1Shoes2").gameObject.GetComponent<SpriteRenderer> ().sprite = shoes [PlayerPrefs.GetInt ("blue1shoes")];
	
		GameObject.FindWithTag ("blue2Shoes1").gameObject.GetComponent<SpriteRenderer> ().sprite = shoes [PlayerPrefs.GetInt ("blue1shoes")];
		
		GameObject.FindWithTag ("blue2Shoes2").gameObject.GetComponent<SpriteRenderer> ().sprite = shoes [PlayerPrefs.GetInt ("blue1shoes")];
		
		GameObject.Find("BLUECustomizeDummyShoes1").gameObject.GetComponent<SpriteRenderer>().sprite = shoes[PlayerPrefs.GetInt("blue1shoes")];
	
		GameObject.Find("BLUECustomizeDummyShoes2").gameObject.GetComponent<SpriteRenderer>().sprite = shoes[PlayerPrefs.GetInt("blue1shoes")];

	}
	
	
	/// <summary>
	/// With 4 shoe sprites, 0 becomes 3 and 2 becomes 1.
	/// </summary>
	public void blueShoesChangeLeftButton ()
	{
		if (PlayerPrefs.GetInt ("blue1shoes") == 0) {

			PlayerPrefs.SetInt ("blue1shoes", shoes.Length-1);
		} else {

			PlayerPrefs.SetInt ("blue1shoes", PlayerPrefs.GetInt ("blue1shoes") - 1);			
		}

		GameObject.FindWithTag ("blue1Shoes1").gameObject.GetComponent<SpriteRenderer> ().sprite = shoes [PlayerPrefs.GetInt ("blue1shoes")];
		
		GameObject.FindWithTag ("blue1Shoes2").gameObject.GetComponent<SpriteRenderer> ().sprite = shoes [PlayerPrefs.GetInt ("blue1shoes")];
	
		GameObject.FindWithTag ("blue2Shoes1").gameObject.GetComponent<SpriteRenderer> ().sprite = shoes [PlayerPrefs.GetInt ("blue1shoes")];
		
		GameObject.FindWithTag ("blue2Shoes2").gameObject.GetComponent<SpriteRenderer> ().sprite = shoes [PlayerPrefs.GetInt ("blue1shoes")];
		
		GameObject.Find("BLUECustomizeDummyShoes1").gameObject.GetComponent<SpriteRenderer>().sprite = shoes[PlayerPrefs.GetInt("blue1shoes")];
	
		GameObject.Find("BLUECustomizeDummyShoes2").gameObject.GetComponent<SpriteRenderer>().sprite = shoes[PlayerPrefs.GetInt("blue1shoes")];

	}

	/// <summary>
	/// Deactivates the given panel 0.3 s after it starts. The Out methods start it by its string
	/// name, which Unity resolves at run time, so renaming this method breaks those calls without a
	/// compile error.
	/// </summary>
	private IEnumerator panelDeaktif(GameObject g)
	{
		yield return new WaitForSeconds (.3f);
		g.SetActive (false);
	}
	
	/// <summary>
	/// Raises MainScript.matchSettingsEnable, then fades alpha to 1 and moves the panel to (0,
	/// 24.00032, 0) over 0.35 s, shaping the motion with easeCurveIn.
	/// </summary>
	public void MatchSettingsPanelPanelIn()
	{
		MatchSettingsPanel.SetActive (true);

		GameObject.Find("MainObj").gameObject.GetComponent<MainScript>().matchSettingsEnable=true;

		TweenAlpha.Begin(MatchSettingsPanel,.35f,1);
		
		TweenPosition a =TweenPosition.Begin(MatchSettingsPanel, .35f, new Vector3(0,24.00032f,0));
		a.animationCurve = easeCurveIn;

	}

	/// <summary>
	/// The flag is cleared at once, before the fade, while the panel itself stays active until
	/// panelDeaktif runs 0.3 s later.
	/// </summary>
	public void MatchSettingsPanelPanelOut()
	{
		GameObject.Find("MainObj").gameObject.GetComponent<MainScript>().matchSettingsEnable=false;

		TweenAlpha.Begin(MatchSettingsPanel,.35f,0);
		
		TweenPosition a =TweenPosition.Begin(MatchSettingsPanel, .35f, new Vector3(0,24.00032f,0));
		a.animationCurve = easeCurveOut;

	// The string form of StartCoroutine is the one that accepts a single argument to pass to the
	// named coroutine.
	StartCoroutine("panelDeaktif",MatchSettingsPanel);

	}
	
	
		/// <summary>
		/// Activation uses the RedCustomizePanelObj field while the tweens look up an object named
		/// RedCustomizePanel; GameObject.Find skips inactive objects, so if that object is the
		/// field's object or lies under it, SetActive must come first.
		/// </summary>
		public void RedCustomPanelIn()
	{
		RedCustomizePanelObj.SetActive (true);
		
		GameObject.Find("MainObj").gameObject.GetComponent<MainScript>().redCostimizeEnable=true;

		TweenAlpha.Begin(GameObject.Find("RedCustomizePanel").gameObject,.35f,1);

		TweenPosition a =TweenPosition.Begin(GameObject.Find("RedCustomizePanel"), .35f, new Vector3(0,10f,0));
		a.animationCurve = easeCurveIn;

	}

	/// <summary>
	/// Fades the red panel to 0 while sliding it up to y 1200 with easeCurveOut, then deactivates
	/// RedCustomizePanelObj through panelDeaktif.
	/// </summary>
	public void RedCustomPanelOut()
	{
		GameObject.Find("MainObj").gameObject.GetComponent<MainScript>().redCostimizeEnable=false;

		TweenAlpha.Begin(GameObject.Find("RedCustomizePanel").gameObject,.35f,0);

		TweenPosition a =TweenPosition.Begin(GameObject.Find("RedCustomizePanel"), .35f, new Vector3(0,1200f,0));
        a.animationCurve = easeCurveOut;

        StartCoroutine("panelDeaktif",RedCustomizePanelObj);

	}
	
		/// <summary>
		/// Blue counterpart of RedCustomPanelIn, with the same 0.35 s tween to y 10 and the same
		/// need to activate before the name lookup.
		/// </summary>
		public void BlueCustomPanelIn()
{
	BlueCustomizePanelObj.SetActive (true);

	GameObject.Find("MainObj").gameObject.GetComponent<MainScript>().blueCostimizeEnable=true;

	TweenAlpha.Begin(GameObject.Find("BlueCustomizePanel").gameObject,.35f,1);

	TweenPosition a =TweenPosition.Begin(GameObject.Find("BlueCustomizePanel"), .35f, new Vector3(0,10f,0));
	a.animationCurve = easeCurveIn;

}

	/// <summary>
	/// Blue counterpart of RedCustomPanelOut.
	/// </summary>
	public void BlueCustomPanelOut()
	{
		GameObject.Find("MainObj").gameObject.GetComponent<MainScript>().blueCostimizeEnable=false;

		TweenAlpha.Begin(GameObject.Find("BlueCustomizePanel").gameObject,.35f,0);

		TweenPosition a =TweenPosition.Begin(GameObject.Find("BlueCustomizePanel"), .35f, new Vector3(0,1200f,0));
        a.animationCurve = easeCurveOut;

        StartCoroutine("panelDeaktif",BlueCustomizePanelObj);

	}
	
		/// <summary>
		/// Pushes every saved outfit index (hair, shirt and shoes for each team) onto all matching
		/// renderers in one pass, without stepping any index. Unset keys read as 0, so a first run
		/// shows the first sprite of each array. Every tagged and named object must exist and be
		/// active, or the method throws at the first one missing and the later renderers keep their
		/// old sprites.
		/// </summary>
		void StartOutfitControl()
	{
		
		GameObject.FindWithTag ("red1Hair").gameObject.GetComponent<SpriteRenderer> ().sprite = hairs [PlayerPrefs.GetInt ("red1hair")];

		GameObject.FindWithTag ("red1HairOutline").gameObject.GetComponent<SpriteRenderer> ().sprite = hairs_outlines [PlayerPrefs.GetInt ("red1hair")];
		
		
		GameObject.FindWithTag ("red2Hair").gameObject.GetComponent<SpriteRenderer> ().sprite = hairs [PlayerPrefs.GetInt ("red1hair")];

		GameObject.FindWithTag ("red2HairOutline").gameObject.GetComponent<SpriteRenderer> ().sprite = hairs_outlines [PlayerPrefs.GetInt ("red1hair")];
		
		
		// Hair dummies use the DummyRedHair naming pattern, unlike the REDCustomizeDummy names
		// used for shirts and shoes.
		GameObject.Find("DummyRedHair").gameObject.GetComponent<SpriteRenderer>().sprite = hairs[PlayerPrefs.GetInt("red1hair")];

		GameObject.Find("DummyRedHairOutline").gameObject.GetComponent<SpriteRenderer>().sprite = hairs_outlines[PlayerPrefs.GetInt("red1hair")];
		
		
		
		GameObject.FindWithTag ("red1Shirt").gameObject.GetComponent<SpriteRenderer> ().sprite = shirts [PlayerPrefs.GetInt ("red1shirt")];
		
		GameObject.FindWithTag ("red1ShirtOutline").gameObject.GetComponent<SpriteRenderer> ().sprite = shirts_outlines [PlayerPrefs.GetInt ("red1shirt")];
		
		
		GameObject.FindWithTag ("red2Shirt").gameObject.GetComponent<SpriteRenderer> ().sprite = shirts [PlayerPrefs.GetInt ("red1shirt")];

		GameObject.FindWithTag ("red2ShirtOutline").gameObject.GetComponent<SpriteRenderer> ().sprite = shirts_outlines [PlayerPrefs.GetInt ("red1shirt")];
		
		
		GameObject.Find ("REDCustomizeDummy").gameObject.GetComponent<SpriteRenderer> ().sprite = shirts [PlayerPrefs.GetInt ("red1shirt")];

		GameObject.Find ("REDCustomizeDummyShirtOutline").gameObject.GetComponent<SpriteRenderer> ().sprite = shirts_outlines [PlayerPrefs.GetInt ("red1shirt")];
		

		
		GameObject.FindWithTag ("red1Shoes1").gameObject.GetComponent<SpriteRenderer> ().sprite = shoes [PlayerPrefs.GetInt ("red1shoes")];
		
		GameObject.FindWithTag ("red1Shoes2").gameObject.GetComponent<SpriteRenderer> ().sprite = shoes [PlayerPrefs.GetInt ("red1shoes")];
	
		GameObject.FindWithTag ("red2Shoes1").gameObject.GetComponent<SpriteRenderer> ().sprite = shoes [PlayerPrefs.GetInt ("red1shoes")];
		
		GameObject.FindWithTag ("red2Shoes2").gameObject.GetComponent<SpriteRenderer> ().sprite = shoes [PlayerPrefs.GetInt ("red1shoes")];
		
		GameObject.Find("REDCustomizeDummyShoes1").gameObject.GetComponent<SpriteRenderer>().sprite = shoes[PlayerPrefs.GetInt("red1shoes")];
	
		GameObject.Find("REDCustomizeDummyShoes2").gameObject.GetComponent<SpriteRenderer>().sprite = shoes[PlayerPrefs.GetInt("red1shoes")];
		
		
		
		// The blue block repeats the red sequence with blue1hair, blue1shirt and blue1shoes keys
		// and blue tags.
		GameObject.FindWithTag ("blue1Hair").gameObject.GetComponent<SpriteRenderer> ().sprite = hairs [PlayerPrefs.GetInt ("blue1hair")];
		
		GameObject.FindWithTag ("blue1HairOutline").gameObject.GetComponent<SpriteRenderer> ().sprite = hairs_outlines [PlayerPrefs.GetInt ("blue1hair")];
		
		
		GameObject.FindWithTag ("blue2Hair").gameObject.GetComponent<SpriteRenderer> ().sprite = hairs [PlayerPrefs.GetInt ("blue1hair")];

		GameObject.FindWithTag ("blue2HairOutline").gameObject.GetComponent<SpriteRenderer> ().sprite = hairs_outlines [PlayerPrefs.GetInt ("blue1hair")];
	
	
		GameObject.Find("DummyBlueHair").gameObject.GetComponent<SpriteRenderer>().sprite = hairs[PlayerPrefs.GetInt("blue1hair")];

		GameObject.Find("DummyBlueHairOutline").gameObject.GetComponent<SpriteRenderer>().sprite = hairs_outlines[PlayerPrefs.GetInt("blue1hair")];
		
		
		
		GameObject.FindWithTag ("blue1Shirt").gameObject.GetComponent<SpriteRenderer> ().sprite = shirts [PlayerPrefs.GetInt ("blue1shirt")];		

		GameObject.FindWithTag ("blue1ShirtOutline").gameObject.GetComponent<SpriteRenderer> ().sprite = shirts_outlines [PlayerPrefs.GetInt ("blue1shirt")];
		
		
		GameObject.FindWithTag ("blue2Shirt").gameObject.GetComponent<SpriteRenderer> ().sprite = shirts [PlayerPrefs.GetInt ("blue1shirt")];

		GameObject.FindWithTag ("blue2ShirtOutline").gameObject.GetComponent<SpriteRenderer> ().sprite = shirts_outlines [PlayerPrefs.GetInt ("blue1shirt")];
		
		GameObject.Find ("BLUECustomizeDummy").gameObject.GetComponent<SpriteRenderer> ().sprite = shirts [PlayerPrefs.GetInt ("blue1shirt")];

		GameObject.Find ("BLUECustomizeDummyShirtOutline").gameObject.GetComponent<SpriteRenderer> ().sprite = shirts_outlines [PlayerPrefs.GetInt ("blue1shirt")];
		

		
		GameObject.FindWithTag ("blue1Shoes1").gameObject.GetComponent<SpriteRenderer> ().sprite = shoes [PlayerPrefs.GetInt ("blue1shoes")];
		
		GameObject.FindWithTag ("blue1Shoes2").gameObject.GetComponent<SpriteRenderer> ().sprite = shoes [PlayerPrefs.GetInt ("blue1shoes")];
	
		GameObject.FindWithTag ("blue2Shoes1").gameObject.GetComponent<SpriteRenderer> ().sprite = shoes [PlayerPrefs.GetInt ("blue1shoes")];
		
		GameObject.FindWithTag ("blue2Shoes2").gameObject.GetComponent<SpriteRenderer> ().sprite = shoes [PlayerPrefs.GetInt ("blue1shoes")];
		
		GameObject.Find("BLUECustomizeDummyShoes1").gameObject.GetComponent<SpriteRenderer>().sprite = shoes[PlayerPrefs.GetInt("blue1shoes")];
	
		GameObject.Find("BLUECustomizeDummyShoes2").gameObject.GetComponent<SpriteRenderer>().sprite = shoes[PlayerPrefs.GetInt("blue1shoes")];
		

	}


}
