using UnityEngine;

/// <summary>
/// The inspector part of Customization: the outfit sprites, the menu panels and their easing, and
/// the saved outfits applied when the scene starts.
/// </summary>
public partial class Customization : MonoBehaviour
{
	public Sprite[] shirts;
	public Sprite[] shirts_outlines;
	public Sprite[] shoes;
	public Sprite[] hairs;
	public Sprite[] hairs_outlines;

	public GameObject MatchSettingsPanel;
	public GameObject RedCustomizePanelObj;
	public GameObject BlueCustomizePanelObj;

	public AnimationCurve easeCurveIn;
	public AnimationCurve easeCurveOut;

	void Start ()
	{
		StartOutfitControl ();
	}
}
