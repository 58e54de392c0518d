/*
 * Awake hooks OnClicked to the sibling Button's clicks; SetText writes the first child Text.
 */
using UnityEngine;
using UnityEngine.UI;

public abstract class ButtonBase : MonoBehaviour
{
	protected void Awake() => GetComponent<Button>().onClick.AddListener(OnClicked);

	public void SetText(string text) => GetComponentInChildren<Text>().text = text;

	public abstract void OnClicked();
}
