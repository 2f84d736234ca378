/// <summary>
/// One named data file and its parsed body (a UserData or SettingData).
/// </summary>
public class DCFileData
{
	public string FileName;
	public object FileBody;

	public DCFileData(string fileName, object fileBody)
	{
		FileName = fileName;
		FileBody = fileBody;
	}
}
