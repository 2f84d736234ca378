/// <summary>
/// One data file's parsed body (a UserData or SettingData).
/// </summary>
public class DCFileData
{
	public object FileBody;

	public DCFileData(object fileBody)
	{
		FileBody = fileBody;
	}
}
