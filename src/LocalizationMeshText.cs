using UnityEngine;
using DG.Tweening;

[RequireComponent(typeof(TextMesh))]
public class LocalizationMeshText : MonoBehaviour {
	private TextMesh textMesh;
	public string key;
	// Use this for initialization
	void Start () {
		// RequireComponent guarantees a TextMesh, so no null check is needed here.
		textMesh = this.GetComponent<TextMesh>();
		// The text is set once in Start; changing the language later does not refresh it.
		textMesh.text = Localization.Instance.GetString(key);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
