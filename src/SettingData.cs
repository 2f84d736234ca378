using System;

/// <summary>
/// Device settings, loaded by DataClass.DataInit (Instance is null before) and saved as
/// "settingData".
/// </summary>
[Serializable]
public class SettingData
{
	public static SettingData Instance;

	public string language = "english";
	public string nationFlagCode = "undefined";
	public float musicVolume = 1f;
	public float effectVolume = 1f;
	public float sensitive = 0.5f;

	[NonSerialized]
	public DCAction<string> OnSettingChange = new DCAction<string>();

	public void SaveSetting()
	{
		DCFileManager.SaveFile("settingData", this);
	}
}
