using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A point on the radar: its Text shows the person's name once visible, and "?" while hidden.
/// </summary>
public class PersonElement : MonoBehaviour
{
	public int id;
	public int distance;

	public void SetPerson (int id) {
		this.id = id;
		MainController.Person person = MainController.persons [id];
		GetComponent<Text> ().text = person.visible ? person.name : "?";
	}

	public void Btn_Person_Click () {
		FindObjectOfType<MainController> ().Person_Point_Click (this);
	}
}
