/*
 * Checks that choosing a language or a flag redraws the affected screens at once and that
 * SettingData keeps the choice across Start()'s cold restart. It also checks that the options'
 * language button moves from another language to English.
 */
using BelvodorEnum;
using UnityEngine;
using Xunit;

public class LanguageFlagTests : GameTest
{
	[Fact]
	public void AChosenLanguageRedrawsTheScreensAndIsKept()
	{
		Do("press fsmMain SendEvent LANGUAGE");
		UILangSelect.LanEntity[] lans = Menu<UILangSelect>("MenuLangSelect").lanEntity;
		// The chosen entry has a white background, and the others are drawn translucent.
		Assert.True(lans[0].bgImage.color == Color.white);
		Assert.True(lans[1].bgImage.color.a < 1f);
		Do("press MenuLangSelect ButtonAct_Select korean");
		Assert.True(lans[1].bgImage.color == Color.white);
		Assert.True(lans[0].bgImage.color.a < 1f);
		Do("back");
		// After going back, the main screen's rank text is already redrawn in Korean.
		Assert.Contains("MenuMain/rank/rankText1: 순위 ?", Screen());
		Start();
		Assert.Equal("korean", SettingData.Instance.language);
		Assert.Contains("MenuMain/rank/rankText1: 순위 ?", Screen());
		// The options' language button leads from any language but english back to english.
		Do("press fsmMain SendEvent LANGUAGE", "press MenuLangSelect ButtonAct_Select japanese", "back",
			"press fsmMain SendEvent OPTION", "press MenuOption ButtonAct_Language");
		// Starting from Japanese, one press of the options' language button sets English.
		Assert.Equal("english", Localization.language);
	}

	[Fact]
	public void AChosenFlagShowsInTheTopBarAndIsKept()
	{
		// The expected code is the name of enum value 47, which matches the slot pressed below.
		string kr = ((FlagCodeEnum)47).ToString();
		Do("press fsmMain SendEvent FLAG");
		// With no flag chosen, the flag text shows "-" and slot 0 is marked as selected.
		Assert.Contains("MenuFlagSelect/flagSelect0/flagText: -", Screen());
		Assert.True(Menu<FlagSelectSlot>("flagSelect0").selectBg.activeSelf);
		Do("press flagSelect47 ButtonAct_select", "wait 0.1");
		Assert.Equal(kr, SettingData.Instance.nationFlagCode);
		Assert.True(Menu<FlagSelectSlot>("flagSelect47").selectBg.activeSelf);
		Assert.False(Menu<FlagSelectSlot>("flagSelect0").selectBg.activeSelf);
		// The top-bar sprite name is "flag/tex-flag-" followed by the saved code.
		Assert.Equal("flag/tex-flag-" + kr, Menu<UIFlagBtn>("flagBtn").flagSprite.sprite.name);
		Do("back");
		Start();
		Assert.Equal(kr, SettingData.Instance.nationFlagCode);
		// One frame must run after the restart before the top-bar sprite is set.
		Do("wait 0.1");
		Assert.Equal("flag/tex-flag-" + kr, Menu<UIFlagBtn>("flagBtn").flagSprite.sprite.name);
		Do("press fsmMain SendEvent FLAG");
		// On reopening, the list scrolls to a fixed expected offset for the saved slot.
		Assert.Equal(15 * 78f, Menu<UIFlagSelect>("MenuFlagSelect").scrollAnchor.localPosition.y);
		Assert.True(Menu<FlagSelectSlot>("flagSelect47").selectBg.activeSelf);
	}
}
