/*
 * Reveals the label's text one character at a time into a UITextList, clearing and re-adding the
 * growing prefix each step, then removes this component once every character is shown.
 */
using UnityEngine;

///<summary>
///Caracter a caracter
///</summary>
public class MyTypewriterEffect : MonoBehaviour {
	private UITextList textList;
	private int mOffset;
	private float mNextChar;

	private string typedText;
	private string mText;

	public int charsPerSecond = 40;

	void Start () {
		textList = GetComponent<UITextList>();
		mText = GetComponent<UILabel>().text;
	}

	void Update () {
			if (mOffset < mText.Length) {
			if (mNextChar <= RealTime.time) {
				charsPerSecond = Mathf.Max(1, charsPerSecond);
				
				// Automatic period delay
				float delay = 1f / charsPerSecond;
				char c = mText[mOffset];
				// At 40 characters per second the gap is 0.025 s, and 0.1 s after a period,
				// newline, ! or ?.
				if (c == '.' || c == '\n' || c == '!' || c == '?') delay *= 4f;
				
				mNextChar = RealTime.time + delay;
				typedText = mText.Substring(0, ++mOffset);
				
				textList.Clear ();
				textList.Add (typedText);
			}
		}
		else Destroy(this);
	}
}
