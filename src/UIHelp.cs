/*
 * A paged help viewer. Next and Prev move through pageTab's pages, wrapping at both ends, and
 * update the page counter; only button-driven changes replay the pop animation.
 */
using UnityEngine;

public class UIHelp : MonoBehaviour
{
	public Animator pageAnim;
	public DCTab pageTab;
	public TextMesh pageText;
	private int currentPage;

	void OnEnable () {
		currentPage = 0;

		UpdatePage();
		pageTab.TabSelect(0);
	}

	public void ButtonAct_Next () {
		currentPage++;
		if (currentPage >= pageTab.tabLength) {
			currentPage = 0;
		}

		pageTab.TabSelect(currentPage);
		UpdatePage(true);
	}

	public void ButtonAct_Prev () {
		currentPage--;
		if (currentPage < 0) {
			// With five tabs, Prev from the first page jumps to the last one, shown as 5 / 5.
			currentPage = pageTab.tabLength - 1;
		}

		pageTab.TabSelect(currentPage);
		UpdatePage(true);
	}

	void UpdatePage (bool isAnim = false) {
		pageText.text = string.Format("<color=yellow>{0}</color><size=32> / {1}</size>", currentPage + 1, pageTab.tabLength);
		if (isAnim) {
			pageAnim.Play("pop", -1, 0f);
		}
	}
}
