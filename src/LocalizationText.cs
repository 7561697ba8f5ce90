/*
 * At Start, replaces the attached UI Text's content once with the localized string for key.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

[RequireComponent(typeof(Text))]
public class LocalizationText : MonoBehaviour {
	private Text text;
	public string key;
	// Use this for initialization
	void Start () {
		text = this.GetComponent<Text>();
		if(null == text)
		{
			return;
		}
		text.text = Localization.Instance.GetString(key);
	}
}
