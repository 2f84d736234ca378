/*
 * The options panel. Its buttons toggle sound, switch language, sign in or out, back up or restore
 * user data, redeem coupons and grant a one-time share reward. UpdateUI redraws the panel from the
 * sign-in state, settings and user data, and runs on enable and after each toggle. Setting changes
 * go to SettingData and are saved when the panel is disabled. Sign-in restore, sign-out and data
 * reset rebuild user data and restart the top state machine with GLOBAL_INIT.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIOption : MonoBehaviour
{
    public TextMesh playerName;
    public GameObject signoutButton;
    [System.Serializable]
    public struct CheckSlot
    {
        public SpriteRenderer icon;
        public GameObject xMarkObj;
        public void UpdateUI(bool isActive)
        {
            // Off means white at 30% alpha.
            icon.color = isActive ? Color.white : new Color(1, 1, 1, 0.3f);
            xMarkObj.SetActive(!isActive);
        }
    }
    public CheckSlot bgmSlot;
    public CheckSlot effectSlot;
    public UnityEngine.UI.Slider sensitiveSlider;

    public TextMesh langaugeText;

    public GameObject freeBucksObj;

    void OnEnable()
    {
        UpdateUI();
    }

    void UpdateUI()
    {
        // A signed-in player sees their player id and a sign-out button. Otherwise the panel shows
        // "Guest" and hides the button.
        if (GameServiceManager.Instance.IsAuthenticated())
        {
            playerName.text = GameServiceManager.Instance.playerInfo.id;
            signoutButton.SetActive(true);
        }
        else
        {
            playerName.text = "Guest";
            signoutButton.SetActive(false);
        }
        // Each channel counts as on for any volume above 0.
        bgmSlot.UpdateUI(SettingData.Instance.musicVolume > 0);
        effectSlot.UpdateUI(SettingData.Instance.effectVolume > 0);
        sensitiveSlider.value = SettingData.Instance.sensitive;

        langaugeText.text = Localization.Get(Localization.language);

        // The free-bucks badge shows only while the "Visit" flag is negative. DealyReward sets it
        // to 1, which hides the badge from then on.
        freeBucksObj.SetActive(DataClass.Instance.userData.GetFlag("Visit") < 0);
    }

    public void ButtonAct_BGM()
    {
        // Toggles between fully off and full volume. A partial value such as 0.5 counts as on and
        // becomes 0.
        if (SettingData.Instance.musicVolume > 0)
        {
            SettingData.Instance.musicVolume = 0;
        }
        else
        {
            SettingData.Instance.musicVolume = 1;
        }
        // Only music is applied to a player at once. The effect toggle below only stores its
        // setting.
        MusicManager.setVolume(SettingData.Instance.musicVolume, 0);
        UpdateUI();
    }

    public void ButtonAct_Effect()
    {
        if (SettingData.Instance.effectVolume > 0)
        {
            SettingData.Instance.effectVolume = 0;
        }
        else
        {
            SettingData.Instance.effectVolume = 1;
        }
        UpdateUI();
    }

    public void ButtonAct_Language()
    {

        // Only two languages cycle here: "english" switches to "korean", and any other current
        // language switches to "english".
        switch (Localization.language)
        {
            case "english":
                SettingData.Instance.language = "korean";
            break;
            default:
                SettingData.Instance.language = "english";
            break;
        }

        // The language is set after the setting, so UpdateUI then shows the new language's own
        // name.
        Localization.language = SettingData.Instance.language;
        UpdateUI();
    }

    public void ButtonAct_logOut()
    {
        GameServiceManager.Instance.SignOut();
        // Sign-out restarts the game from the top state machine and hides the banner.
        GameControl.Instance.ReturnToTopFsmAndEvent("GLOBAL_INIT");
        AdmobHandler.Instance.HideBanner();
    }

    public void ButtonAct_serverSave()
    {
        if (GameServiceManager.Instance.IsAuthenticated())
        {
            // Backs up the user data under the player's UID. Only success shows a toast; a failure
            // shows nothing.
            RalvarenRestManager.Instance.RequestUserDataBackup(DataClass.Instance.userData.GetUID(), (success) =>
            {
                if (success)
                {
                    ToasterMessage.Instance.SetSimpleMessage(Localization.Get("saved"), string.Empty);
                }
            });
        }
        else
        {
            // A signed-out player is sent to sign in instead of getting a backup.
            ButtonAct_login();
        }
    }

    public void ButtonAct_login()
    {
        GameServiceManager.Instance.SignIn((success, isBann) =>
        {
            // The ban check comes before the success check, so a banned account is never restored.
            // Choosing option 0 in the dialog quits the application.
            if (isBann)
            {
                var mMenu = MenuProvider.Instance.InstanceMenu("MenuDialogueSimple");
                mMenu.GetComponent<UIDialogueOneBtn>().Init(Localization.Get("bannedUser"), Localization.Get("bannedUserDesc"), Localization.Get("ok"), (select) =>
                {
                    if (select == 0)
                    {
                        Application.Quit();
                    }
				});
			}
			else if (success)
            {
				//서버 데이터 불러오기
				RalvarenRestManager.Instance.RequestUserDataRestore(DataClass.Instance.userData.GetUID(), (detail, restored) =>
				{
					// If the restore fails or is empty, nothing happens and the local data stays as it was.
					if (restored && !string.IsNullOrEmpty(detail))
					{
						// Deserializes the restored text and routes it through the "userData" file
						// record, so the object saved afterwards is the restored one.
						UserData userData = DCFileManager.StringToObject<UserData>(detail);
						DCFileData dcFileData = DCFileManager.getFileData("userData", false);
						dcFileData.FileBody = userData;
						DataClass.Instance.userData = dcFileData.FileBody as UserData;
                        DataClass.Instance.userData.igaworksUserId = GameServiceManager.Instance.playerInfo.id;
                        // Marks the account as restored after sign-in. Data reset below uses 1 for
                        // a fresh guest.
                        DataClass.Instance.userData.isGuest = 2;
                        // Reinitializes and checks the day pass before saving, so the saved file
                        // reflects both. Restarting with GLOBAL_INIT then reloads the game on the
                        // new data.
                        DataClass.Instance.userData.DataInit();
						DataClass.Instance.CheckPDTDayPass();
						DataClass.Instance.SaveUserData();
						GameControl.Instance.ReturnToTopFsmAndEvent("GLOBAL_INIT");
                        AdmobHandler.Instance.HideBanner();
					}

				});
			}
			
		});
	}

	public void ButtonAct_cloudSave()
	{
		// Cloud save and load require sign-in. Otherwise the player only gets a please-login
		// toast.
		if (GameServiceManager.Instance.IsAuthenticated())
		{
			GameServiceManager.Instance.CloudSave();
		}
		else
		{
			MessagePleseLogin();
		}
	}

	public void ButtonAct_cloudLoad()
	{
		if (GameServiceManager.Instance.IsAuthenticated())
		{
			GameServiceManager.Instance.CloudLoad();
		}
		else
		{
			MessagePleseLogin();
		}
	}

    public void ButtonAct_visit()
	{
		var uiRestMsg = MenuProvider.Instance.InstanceMenu("MenuDialogueNoPause").GetComponent<UIDialogue>();

		uiRestMsg.Init(Localization.Get("share"), Localization.Get("shareDesc"), Localization.Get("yes"), Localization.Get("no"), (num) =>
        {
            // Only answer 0 (yes) opens a share link, which is chosen by the language setting.
            if (num == 0)
			{
				if (SettingData.Instance.language.Equals("japanese"))
				{
					StartCoroutine(OpenURL("https://twitter.com/intent/tweet?text=[シューティンググラウンド3D http://app.example/download  <<Android Free]&hashtags=シューティンググラウンド3D&url=https://social.example/statuses/1&original_referer="));
				}
				else if (SettingData.Instance.language.Equals("korean"))
				{
					StartCoroutine(OpenURL("https://www.facebook.com/sharer/sharer.php?u=https://video.example/videos/1"));
				}
				else
				{
					StartCoroutine(OpenURL("https://www.facebook.com/sharer/sharer.php?u=https://video.example/videos/2"));
				}

                // The reward starts only while the "Visit" flag is still negative. It does not
                // depend on whether the share was completed.
                if (DataClass.Instance.userData.GetFlag("Visit")<0){
                    StartCoroutine(DealyReward());
                }
            }
        });
    }

    IEnumerator DealyReward()
    {
        // A cover menu stays up for 3 seconds before the reward is granted.
        var cover = MenuProvider.Instance.InstanceMenu("coverAnim");
        yield return new WaitForSeconds(3);
        MenuProvider.Instance.DestroyMenu(cover);
        
        // Setting the flag to 1 makes the badge and this reward one-time, because both check for a
        // negative flag.
        DataClass.Instance.userData.SetFlag("Visit", 1);
        DataClass.Instance.userData.AddCost(DCCostType.Bucks, 100);
        DataClass.Instance.SaveUserData();
        freeBucksObj.SetActive(false);

        var mMenu = MenuProvider.Instance.OpenMenu("MsgGetRewardBucks");
        // The popup shows "+100" and has no follow-up action.
        mMenu.GetComponent<MsgGetRewardBucks>().Init(100, null);
    }

    IEnumerator OpenURL(string url)
    {
        //Wait for Canvas to render
        yield return new WaitForEndOfFrame();

        Application.OpenURL(url);
    }

    public void ButtonAct_InitData()
    {
        // Replaces the user data with the default copy from resources and gives it a random
        // 20-character id.
        var file = DCFileManager.getFileFromResource("userData");
        DataClass.Instance.userData = file.FileBody as UserData;
        DataClass.Instance.userData.igaworksUserId = IgaworksHandler.GenerateRandomString(20);
        // Marks the data as a fresh guest, unlike the restored value 2 used after sign-in.
        DataClass.Instance.userData.isGuest = 1;
        DataClass.Instance.userData.DataInit();
        DataClass.Instance.CheckPDTDayPass();
        DataClass.Instance.SaveUserData();
        GameControl.Instance.ReturnToTopFsmAndEvent("GLOBAL_INIT");
        AdmobHandler.Instance.HideBanner();
    }

    public void ButtonAct_coupon()
    {
        var enterCoupon = MenuProvider.Instance.InstanceMenu("MenuDialogueEnterCoupon").GetComponent<UIDialogueEnterCoupon>();
        enterCoupon.Init("Coupon", Localization.Get("enterCoupon"), Localization.Get("yes"), Localization.Get("no"), (num, coupon) =>
        {
            // Only answer 0 sends the entered coupon to the server.
            if (num == 0)
            {
                RalvarenRestManager.Instance.RequestConfirmCoupon(DataClass.Instance.userData.GetUID(), coupon, (resultCode, bucks, coin) =>
                {
                    switch (resultCode)
                    {
                        // Code 0 grants each positive amount and builds the toast text. For
                        // example, 50 bucks and 0 coin gives " Bucks : 50". If both are 0 the
                        // toast text is empty.
                        case 0:
                            var result = string.Empty;
                            if (bucks > 0)
                            {
                                result += string.Format(" Bucks : {0}", bucks);
                                DataClass.Instance.userData.AddCost(DCCostType.Bucks, bucks);
                            }
                            if (coin > 0)
                            {
                                result += string.Format(" Coin : {0}", coin);
                                DataClass.Instance.userData.AddCost(DCCostType.Coin, coin);
                            }
                            ToasterMessage.Instance.SetSimpleMessage(result, string.Empty);
                            DataClass.Instance.SaveUserData();
                        break;
                        // Codes 1 to 3 only show a localized toast. Any other code shows nothing
                        // and grants nothing.
                        case 1:
                            ToasterMessage.Instance.SetSimpleMessage(Localization.Get("couponAlreadyUsed"), string.Empty);
                        break;
                        case 2:
                            ToasterMessage.Instance.SetSimpleMessage(Localization.Get("couponUsedByUser"), string.Empty);
                        break;
                        case 3:
                            ToasterMessage.Instance.SetSimpleMessage(Localization.Get("couponUnresistered"), string.Empty);
                        break;
                    }
                });
            }
        });
    }

    public void Slider_SensitiveChange()
    {
        SettingData.Instance.sensitive = sensitiveSlider.value;
        // Writes the stored value back so the slider shows whatever the setting holds after the
        // assignment.
        sensitiveSlider.value = SettingData.Instance.sensitive;
    }

    void OnDisable()
    {
        // Toggle and slider changes are saved here, when the panel is disabled, not as each one is
        // made.
        SettingData.Instance.SaveSetting();
    }

    void MessagePleseLogin()
    {
        ToasterMessage.Instance.SetSimpleMessage(Localization.Get("pleaseLogin"), string.Empty);
    }
}
