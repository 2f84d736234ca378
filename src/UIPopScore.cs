/*
 * Writes the same score into every attached text mesh.
 */
using UnityEngine;

public class UIPopScore : MonoBehaviour {

	public TextMesh[] scoreText;

	public void Init(int score)
	{
		for (int i = 0; i < scoreText.Length; ++i)
			scoreText[i].text = score.ToString();
	}
}
