using System;

/// <summary>
/// A background: the scene added for it.
/// </summary>
[Serializable]
public class BGEnvConst
{
	public string id;
	public string sceneName;

	/// <summary>
	/// There is no renderer here, so configuring the scene only reports it.
	/// </summary>
	public void SetupRenderSetting()
	{
		DCLog.Log("render setting : " + id);
	}
}
