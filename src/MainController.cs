/*
 * Places one to four person markers on a radar with made-up distances and switches screens, some
 * of which trigger interstitials. The person list lives in PlayerPrefs, seeded once from a
 * semicolon-separated text asset. A person's list index is its id: it names their PlayerPrefs keys
 * and is stored on each marker. Tapping a marker can offer an ad whose close callback reveals that
 * person.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class MainController : MonoBehaviour
{
	public GameObject[] goScreen;
	public static List<Person> persons;
	public List<Person> pers;

	public int screenN = 1;

	List<PersonElement> curPersons;

	public Transform radarParent;
	public GameObject prefPerson;
	public Text txtName;
	public Text txtDist;
	public GameObject pnlInputName;
	public GameObject pnlAD;
	PersonElement peClicked;
	public InputField iF;
	public TextAsset txtPersons;

	void Start ()
	{
		SensorHelper.ActivateRotation ();
		GenerateStarsOnRadar ();
		SetScreen (0);

		// SetScreen(0) above ran with the counter at 0, so it already requested an interstitial;
		// this puts the next one on the third later screen change.
		adCounter = 3;
	}

	public void Btn_Find_Click ()
	{
		iF.text = string.Empty;
		pnlInputName.SetActive (true);
		SetScreen (1);
	}

	public void Btn_Nearest_Click ()
	{
		txtName.text = "nearest at";
		// Distances in GenerateStarsOnRadar only grow, so the first marker holds the smallest of
		// those placed there.
		txtDist.text = curPersons [0].distance + " km";
		SetScreen (1);
	}

	public void Btn_EnterName_Click ()
	{
		if (iF.text == string.Empty)
			return;
		
		// Names match ignoring case; a new name is appended and saved under the next index, which
		// becomes its id.
		int id = DB_Contains_Name (iF.text);
		if (id == -1) {
			persons.Add (new Person (iF.text, true));
			id = persons.Count - 1;

			PlayerPrefs.SetString ("person_name_" + id, iF.text);
			PlayerPrefs.SetInt ("person_vis_" + id, 1);
			PlayerPrefs.SetInt ("person count", persons.Count);
			PlayerPrefs.Save ();
		}

		txtName.text = iF.text;
		// If a marker already shows this person, its distance is reused rather than adding a
		// second marker.
		foreach (PersonElement pe in curPersons) {
			if (pe.id == id) {
				pnlInputName.SetActive (false);
				txtDist.text = pe.distance + " km";
				return;
			}
		}
		{
			PersonElement pe = Instantiate (prefPerson.GetComponent<PersonElement> ());
			pe.transform.parent = radarParent;
			pe.transform.localScale = new Vector3 (1, 1, 1);
			pe.transform.localPosition = Random.insideUnitCircle * 250f;

			pe.distance = Random.Range (1, 10000 + 1);

			txtDist.text = pe.distance + " km";

			pe.SetPerson (id);
			curPersons.Add (pe);
		}
		pnlInputName.SetActive (false);
	}

	public int DB_Contains_Name (string name)
	{
		int result = -1;

		for (int i = 0; i < persons.Count; i++) {
			if (string.Compare (persons [i].name, name, true) == 0) {
				result = i;
				break;
			}
		}

		return result;
	}

	public void Person_Point_Click (PersonElement pe)
	{
		peClicked = pe;

		// The offer appears only on a local area network connection; otherwise any open offer is
		// hidden.
		pnlAD.SetActive (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork);
	}

	public void Btn_AD_YES_Click ()
	{
		pnlAD.SetActive (false);
		AdMobeController.ShowInterstitial (AD_Watched);
	}

	/// <summary>
	/// Runs when AdMobeController reports the interstitial closed or a waiting load failed;
	/// visibility is saved so it lasts across runs.
	/// </summary>
	void AD_Watched ()
	{
		persons [peClicked.id].visible = true;
		PlayerPrefs.SetInt ("person_vis_" + peClicked.id, 1);
		PlayerPrefs.Save ();
		peClicked.SetPerson (peClicked.id);
	}

	public void Btn_AD_NO_Click ()
	{
		pnlAD.SetActive (false);
	}

	void GenerateStarsOnRadar ()
	{
		DataBaseLoad ();

		curPersons = new List<PersonElement> ();
		// One to four markers; each distance adds 1 to 3000 km to the previous one, e.g. 1200,
		// then 1200 + 500 = 1700.
		int countGrayPersons = Random.Range (1, 5);

		for (int i = 0; i < countGrayPersons; i++) {
			PersonElement pe = Instantiate (prefPerson.GetComponent<PersonElement> ());
			pe.transform.parent = radarParent;
			pe.transform.localScale = new Vector3 (1, 1, 1);
			pe.transform.localPosition = Random.insideUnitCircle * 250f;

			pe.distance = Random.Range (1, 3000 + 1);
			if (i > 0) {
				pe.distance += curPersons [i - 1].distance;
			}

			int pers_id = 0;
			bool found = false;
			// Redraws until the index is unused by earlier markers; with an empty list the id
			// stays 0 and the loop ends.
			while (!found) {
				found = true;
				pers_id = Random.Range (0, persons.Count);
				foreach (PersonElement old in curPersons) {
					if (old.id == pers_id) {
						found = false;
						break;
					}
				}
				if (persons.Count == 0) {
					found = true;
				}
			}

			pe.SetPerson (pers_id);
			curPersons.Add (pe);
		}

		txtDist.text = curPersons [0].distance + " km";
	}

	void DataBaseLoad ()
	{
		persons = new List<Person> ();
		int count = PlayerPrefs.GetInt ("person count", 0);
		if (count == 0)
			count = CreateDataBase ();

		for (int i = 0; i < count; i++) {
			// A missing visibility key reads as 0, so that person starts hidden.
			persons.Add (new Person (PlayerPrefs.GetString ("person_name_" + i), PlayerPrefs.GetInt ("person_vis_" + i, 0) == 1));
		}

		pers = persons;
	}

	int CreateDataBase ()
	{
		string[] names = txtPersons.text.Split (';');
		for (int i = 0; i < names.Length; i++) {
			PlayerPrefs.SetString ("person_name_" + i, names [i]);
			PlayerPrefs.SetInt ("person_vis_" + i, Random.value < 0.3f ? 1 : 0);
		}
		PlayerPrefs.SetInt ("person count", names.Length);
		PlayerPrefs.Save ();

		return names.Length;
	}

	[System.Serializable]
	public class Person
	{
		public string name;
		public bool visible;

		public Person (string name, bool visible)
		{
			this.name = name;
			this.visible = visible;
		}
	}

	int adCounter;

	public void SetScreen (int number)
	{
		screenN = number;

		--adCounter;
		// After the counter reaches zero, every tenth call requests an interstitial.
		if (adCounter <= 0) {
			AdMobeController.ShowInterstitial ();
			adCounter = 10;
		}

		foreach (GameObject go in goScreen) {
			go.SetActive (false);
		}
		// An index outside goScreen, or an empty slot, leaves every screen hidden.
		if (goScreen.Length > number && goScreen [number] != null) {
			goScreen [number].SetActive (true);
		}

		if (number == 0) {
			pnlInputName.SetActive (false);
			pnlAD.SetActive (false);
		}
	}

	void Update ()
	{
		radarParent.transform.eulerAngles = new Vector3 (0, 0, SensorHelper.rotation.eulerAngles.y);

		if (Input.GetKeyDown (KeyCode.Escape)) {
			BtnExit_Click ();
		}
	}

	/// <summary>
	/// Back on the main screen quits; elsewhere it first closes an open ad offer, then returns to
	/// screen 0.
	/// </summary>
	public void BtnExit_Click ()
	{
		if (screenN == 0) {
			Application.Quit ();
		} else {
			if (pnlAD.activeSelf) {
				Btn_AD_NO_Click ();
				return;
			}
			SetScreen (0);
		}
	}
}
