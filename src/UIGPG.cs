/*
 * A game service account panel that shows the logged-in or logged-out tab and handles sign-in and
 * sign-out. Cloud save, cloud load, achievements and leaderboards are guarded behind
 * authentication; otherwise a login prompt is toasted. After sign-in or sign-out the game is sent
 * back to its top state with GLOBAL_INIT and the banner ad is hidden.
 */
using UnityEngine;

public class UIGPG : MonoBehaviour
{
	public DCTabSelect loginSelector;

	void OnEnable () {
		CheckLogin();
	}

	void CheckLogin () {
		if (GameServiceManager.Instance.IsAuthenticated()) {
			loginSelector.TabSelect(1);
		} else {
			loginSelector.TabSelect(0);
		}
	}

	public void ButtonAct_login ()
	{
		GameServiceManager.Instance.SignIn(delegate (bool success, bool isBann) 
		{
			// A banned account gets only a dialog whose first button quits the application; a
			// failed sign-in without a ban does nothing.
			if (isBann) {
				Transform box = MenuProvider.Instance.InstanceMenu("MenuDialogueSimple", "UIAnchor");
				box.GetComponent<UIDialogueOneBtn>().Init(Localization.Get("bannedUser"), Localization.Get("bannedUserDesc"), Localization.Get("ok"), delegate (int select) {
					if (select == 0) {
						Application.Quit();
					}
				});
			} else {
				if (success) {
					// isGuest is set to 2 after a restore below, so a user already at 2 skips the
					// server restore.
					if (DataClass.Instance.userData.isGuest != 2) {
						RalvarenRestManager.Instance.RequestUserDataRestore(DataClass.Instance.userData.GetUID(), delegate (string detail, bool restored) {
							if (restored && !string.IsNullOrEmpty(detail)) {
								// The returned detail is parsed into a UserData and swapped in
								// through the userData file entry. It is then tagged with the
								// player id, re-initialised and saved before the reset.
								UserData data = DCFileManager.StringToObject<UserData>(detail);

								DCFileData userFileData = DCFileManager.getFileData("userData");
								userFileData.FileBody = data;
								DataClass.Instance.userData = userFileData.FileBody as UserData;
								DataClass.Instance.userData.igaworksUserId = GameServiceManager.Instance.playerInfo.id;
								DataClass.Instance.userData.isGuest = 2;
								DataClass.Instance.userData.DataInit();
								DataClass.Instance.CheckPDTDayPass();
								DataClass.Instance.SaveUserData();
								GameControl.Instance.ReturnToTopFsmAndEvent("GLOBAL_INIT");
								AdmobHandler.Instance.HideBanner();
							} else {
								GameControl.Instance.ReturnToTopFsmAndEvent("GLOBAL_INIT");
								AdmobHandler.Instance.HideBanner();
							}
						});
					} else {
						GameControl.Instance.ReturnToTopFsmAndEvent("GLOBAL_INIT");
						AdmobHandler.Instance.HideBanner();
					}
				}
			}
		});
	}

	public void ButtonAct_logOut ()
	{
		GameServiceManager.Instance.SignOut();
		GameControl.Instance.ReturnToTopFsmAndEvent("GLOBAL_INIT");
		AdmobHandler.Instance.HideBanner();
	}

	public void ButtonAct_cloudSave ()
	{
		if (GameServiceManager.Instance.IsAuthenticated()) {
			GameServiceManager.Instance.CloudSave();
		} else {
			MessagePleseLogin();
		}
	}

	public void ButtonAct_cloudLoad ()
	{
		if (GameServiceManager.Instance.IsAuthenticated()) {
			GameServiceManager.Instance.CloudLoad();
		} else {
			MessagePleseLogin();
		}
	}

	public void ButtonAct_achievementsUI ()
	{
		if (GameServiceManager.Instance.IsAuthenticated()) {
			GameServiceManager.Instance.ShowAchievementsUI();
		} else {
			MessagePleseLogin();
		}
	}

	public void ButtonAct_leaderboardUI ()
	{
		if (GameServiceManager.Instance.IsAuthenticated()) {
			GameServiceManager.Instance.ShowLeaderboardUI(null);
		} else {
			MessagePleseLogin();
		}
	}

	void MessagePleseLogin ()
	{
		ToasterMessage.Instance.SetSimpleMessage(Localization.Get("pleaseLogin"), string.Empty);
	}
}
