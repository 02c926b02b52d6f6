/*
 * Opens a Play Store developer page for the account, with spaces first turned into plus signs.
 */
using UnityEngine;

public class MoreGames : MonoBehaviour
{
	[Header ("ACCOUNT NAME")]
	public	string	account;

	void Awake ()
	{
		account = account.Replace (" ", "+");
	}

	public void MoreGames_Show ()
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=" + account);
	}
}
