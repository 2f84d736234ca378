/// <summary>
/// A menu MenuProvider opens and closes itself. Menu state 2 is open, 1 is closing and 0 is
/// neither.
/// </summary>
public interface IMenu
{
	void Open();
	void Close();
	void SwitchState(string stateName);
	int GetMenuState();
}
