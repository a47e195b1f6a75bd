/*
 * Builds a nine-row leaderboard when the object wakes: the top three players, a spacer row, and a
 * five-row window centred on the local player. Each row is a copy of the LineLeaderBoard prefab
 * from Resources whose child Text components are filled by their names (Nick, Levels, Score) and
 * then parented under textTable. Ranks come from indexes counted back from the end of the first
 * 100 entries of Users.Instance.currentUsers, so the daily top is selected before that list is
 * read. Ranks 1 and 2 and the player row are wrapped in rich-text colour tags; the other rows are
 * plain.
 */
using Multiplayer;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;


public class MultiplayerLeaderboard : MonoBehaviour {

	//UI name
	public GameObject textTable;


	/// <summary>
	/// Builds the table once, when the component is first initialised.
	/// </summary>
	private void Awake ()
	{

		LoadKey ();

	}

	private void Update()
	{

	}





	public void LoadKey()
	{
		// Selects the daily period before currentUsers and the player position are read on the
		// next lines.
		Users.Instance.ChangeTop (Users.Period.DAY);
		//get top
		int start = 100;

		// Every rank below is measured against start = 100: index start - 1 (99) holds rank 1, so
		// this list needs at least 100 entries.
		List<User> topUsers = Users.Instance.currentUsers;
		// Index of the local player in currentUsers; the rank shown is 100 minus this index, so
		// index 95 shows as rank 5.
		int PositionRealPlayer = Users.Instance.GetCurrentPositionRealPlayer ();
		string RealUserName = Users.NickNameRealUser;
		int RealUserScore = Users.ScoreRealUser;
		int RealUserLevel = Users.LevelRealUser;


		// The one prefab copied for every row; Resources.Load gives null when nothing by that name
		// exists, and the as-cast gives null for an asset that is not a GameObject.
		GameObject linePrefab = Resources.Load("LineLeaderBoard") as GameObject;
		GameObject firstRow = GameObject.Instantiate(linePrefab);

		if (linePrefab != null)
		{
			linePrefab.transform.localScale  = Vector3.one;


			firstRow.transform.localScale  = Vector3.one;
			// Each Text under the row is matched by its GameObject name; a Text with any other
			// name keeps the prefab's text.
			Text[] texts = firstRow.GetComponentsInChildren<Text>();
			foreach (Text t in texts)
			{
				Debug.Log("item" + t);

				Debug.Log("name:" + t.name);
				if(t.name == "Nick")
				{
					// Rank 1 is the last of the first 100 entries: index start - 1 = 99, with "1."
					// written before the name.
					t.text = "<color=\"lime\">" + "1." + topUsers [start - 1].name + "</color>";
				}
				if(t.name == "Levels")
				{
					t.text = "<color=\"lime\">"+topUsers [start - 1].level +"</color>";
				}

				if(t.name == "Score")
					t.text ="<color=\"lime\">"+ topUsers[start-1].score +"</color>";
						                             

				t.transform.localScale = firstRow.transform.localScale = Vector3.one;
				

			}
			// Appends the row as the last child of textTable, so rows appear in the order this
			// method builds them; SetParent keeps the world transform by default, which can change
			// the local scale set above.
			firstRow.transform.SetParent (textTable.transform);
		}
		else {
			Debug.LogError ("[MultiplayerPanel] Missing prefab");
		}







		GameObject secondRow = GameObject.Instantiate(linePrefab);
		if (linePrefab != null)
		{
			linePrefab.transform.localScale  = Vector3.one;
			secondRow.transform.localScale  = Vector3.one;
			Text[] texts = secondRow.GetComponentsInChildren<Text>();
			foreach (Text t in texts)
			{
				Debug.Log("item" + t);

				Debug.Log("name:" + t.name);
				if(t.name == "Nick")
				{
					// Rank 2 uses index start - 2 = 98, in yellow.
					t.text = "<color=\"yellow\">" + "2." + topUsers [start - 2].name + "</color>";
				}
				if(t.name == "Levels")
				{
					t.text = "<color=\"yellow\">" +topUsers [start - 2].level + "</color>";
				}

				if(t.name == "Score")
					t.text = "<color=\"yellow\">" +topUsers[start-2].score+ "</color>";


				t.transform.localScale = secondRow.transform.localScale = Vector3.one;
			                             
				

			}
			secondRow.transform.SetParent (textTable.transform);
		}
		else {
			Debug.LogError ("[MultiplayerPanel] Missing prefab");
		}






		GameObject thirdRow = GameObject.Instantiate(linePrefab);
		if (linePrefab != null)
		{
			linePrefab.transform.localScale  = Vector3.one;
			thirdRow.transform.localScale  = Vector3.one;
			Text[] texts = thirdRow.GetComponentsInChildren<Text>();
			foreach (Text t in texts)
			{
				Debug.Log("item" + t);

				Debug.Log("name:" + t.name);
				if(t.name == "Nick")
				{
					// Rank 3 uses index start - 3 = 97 and, unlike ranks 1 and 2, carries no
					// colour tag.
					t.text = "3."+topUsers [start - 3].name;
				}
				if(t.name == "Levels")
				{
					t.text = topUsers [start - 3].level.ToString();
				}

				if(t.name == "Score")
					t.text = topUsers[start-3].score.ToString();

				t.transform.localScale = thirdRow.transform.localScale = Vector3.one;
			                             
				

			}
			thirdRow.transform.SetParent (textTable.transform);
		}
		else {
			Debug.LogError ("[MultiplayerPanel] Missing prefab");
		}


		//spacer
		GameObject spacerRow = GameObject.Instantiate(linePrefab);
		if (linePrefab != null)
		{
			linePrefab.transform.localScale  = Vector3.one;
			spacerRow.transform.localScale  = Vector3.one;
			Text[] texts = spacerRow.GetComponentsInChildren<Text>();
			foreach (Text t in texts)
			{
				Debug.Log("item" + t);

				Debug.Log("name:" + t.name);
				if(t.name == "Nick")
				{
					// The spacer row shows "..." in the name column and blanks the other two,
					// separating the top three from the player's window.
					t.text = "...";
				}
				if(t.name == "Levels")
				{
					t.text = string.Empty;
					// Also hides the first Image on the Levels text or its children, so the spacer
					// row shows no level icon.
					t.GetComponentInChildren<Image> ().enabled = false;
				}

				if(t.name == "Score")
					t.text = string.Empty;

				t.transform.localScale = spacerRow.transform.localScale = Vector3.one;
			                             
				

			}
			spacerRow.transform.SetParent (textTable.transform);
		}
		else {
			Debug.LogError ("[MultiplayerPanel] Missing prefab");
		}





		GameObject twoAboveRow = GameObject.Instantiate(linePrefab);
		if (linePrefab != null)
		{
			linePrefab.transform.localScale  = Vector3.one;
			twoAboveRow.transform.localScale  = Vector3.one;
			Text[] texts = twoAboveRow.GetComponentsInChildren<Text>();
			foreach (Text t in texts)
			{
				Debug.Log("item" + t);

				Debug.Log("name:" + t.name);
				if(t.name == "Nick")
				{
					// Higher indexes hold better ranks: with P = 95 this row reads index 97 and
					// shows rank 3, so the row needs P + 2 to be at most 99.
					t.text = ((100 - PositionRealPlayer) - 2).ToString() + "." + topUsers [PositionRealPlayer + 2].name;
				}
				if(t.name == "Levels")
				{
					t.text = topUsers [PositionRealPlayer + 2].level.ToString();
				}

				if(t.name == "Score")
					t.text = topUsers[PositionRealPlayer + 2].score.ToString();

				t.transform.localScale = twoAboveRow.transform.localScale = Vector3.one;
			                             
				

			}
			twoAboveRow.transform.SetParent (textTable.transform);
		}
		else {
			Debug.LogError ("[MultiplayerPanel] Missing prefab");
		}




		GameObject oneAboveRow = GameObject.Instantiate(linePrefab);
		if (linePrefab != null)
		{
			linePrefab.transform.localScale  = Vector3.one;
			oneAboveRow.transform.localScale  = Vector3.one;
			Text[] texts = oneAboveRow.GetComponentsInChildren<Text>();
			foreach (Text t in texts)
			{
				Debug.Log("item" + t);

				Debug.Log("name:" + t.name);
				if(t.name == "Nick")
				{
					// One row above: with P = 95 this reads index 96 and shows rank 4.
					t.text = ((100 - PositionRealPlayer) - 1).ToString() + "." + topUsers [PositionRealPlayer + 1].name;
				}
				if(t.name == "Levels")
				{
					t.text =  topUsers [PositionRealPlayer + 1].level.ToString();
				}

				if(t.name == "Score")
					t.text = topUsers[PositionRealPlayer + 1].score.ToString();

				t.transform.localScale = oneAboveRow.transform.localScale = Vector3.one;
			                             
				

			}
			oneAboveRow.transform.SetParent (textTable.transform);
		}
		else {
			Debug.LogError ("[MultiplayerPanel] Missing prefab");
		}





		GameObject playerRow = GameObject.Instantiate(linePrefab);
		if (linePrefab != null)
		{
			linePrefab.transform.localScale  = Vector3.one;
			playerRow.transform.localScale  = Vector3.one;
			Text[] texts = playerRow.GetComponentsInChildren<Text>();
			foreach (Text t in texts)
			{
				Debug.Log("item" + t);

				Debug.Log("name:" + t.name);
				if(t.name == "Nick")
				{
					// The player row takes name, level and score from the static Users fields
					// rather than from currentUsers, and is drawn in red.
					t.text = "<color=\"red\">" + (100 - PositionRealPlayer).ToString() + "." + RealUserName + "</color>";
				}
				if(t.name == "Levels")
				{
					t.text = "<color=\"red\">" +RealUserLevel +"</color>";
				}

				if(t.name == "Score")
					t.text = "<color=\"red\">" + RealUserScore + "</color>";

				t.transform.localScale = playerRow.transform.localScale = Vector3.one;
			                             
				

			}
			playerRow.transform.SetParent (textTable.transform);
		}
		else {
			Debug.LogError ("[MultiplayerPanel] Missing prefab");
		}





		GameObject oneBelowRow = GameObject.Instantiate(linePrefab);
		if (linePrefab != null)
		{
			linePrefab.transform.localScale  = Vector3.one;
			oneBelowRow.transform.localScale  = Vector3.one;
			Text[] texts = oneBelowRow.GetComponentsInChildren<Text>();
			foreach (Text t in texts)
			{
				Debug.Log("item" + t);

				Debug.Log("name:" + t.name);
				if(t.name == "Nick")
				{
					// Rows below use lower indexes and higher rank numbers: with P = 95 this reads
					// index 94 and shows rank 6.
					t.text = ((100 - PositionRealPlayer) + 1).ToString() + "." + topUsers [PositionRealPlayer - 1].name;
				}
				if(t.name == "Levels")
				{
					t.text =  topUsers [PositionRealPlayer - 1].level.ToString();
				}

				if(t.name == "Score")
					t.text = topUsers[PositionRealPlayer - 1].score.ToString();

				t.transform.localScale = oneBelowRow.transform.localScale = Vector3.one;
			                             
				

			}
			oneBelowRow.transform.SetParent (textTable.transform);
		}
		else {
			Debug.LogError ("[MultiplayerPanel] Missing prefab");
		}








		GameObject twoBelowRow = GameObject.Instantiate(linePrefab);
		if (linePrefab != null)
		{
			linePrefab.transform.localScale  = Vector3.one;
			twoBelowRow.transform.localScale  = Vector3.one;
			Text[] texts = twoBelowRow.GetComponentsInChildren<Text>();
			foreach (Text t in texts)
			{
				Debug.Log("item" + t);

				Debug.Log("name:" + t.name);
				if(t.name == "Nick")
				{
					// With P = 95 this reads index 93 and shows rank 7; the two rows below need P
					// to be at least 2.
					t.text = ((100 - PositionRealPlayer) + 2).ToString() + "." + topUsers [PositionRealPlayer - 2].name;
				}
				if(t.name == "Levels")
				{
					t.text =  topUsers [PositionRealPlayer - 2].level.ToString();
				}

				if(t.name == "Score")
					t.text = topUsers[PositionRealPlayer - 2].score.ToString();

				t.transform.localScale = twoBelowRow.transform.localScale = Vector3.one;
			                             
				

			}
			twoBelowRow.transform.SetParent (textTable.transform);
		}
		else {
			Debug.LogError ("[MultiplayerPanel] Missing prefab");
		}




		// Resets only the direct children of this GameObject to unit scale; rows under textTable
		// are reached only when textTable is this GameObject itself.
		for(int i =0; i< gameObject.transform.childCount; i++)
		{
			gameObject.transform.GetChild (i).localScale = Vector3.one;
		}


	}
	/// <summary>
	/// Returns count × 2.379 spaces, truncated toward zero: count 10 gives 23 spaces, and zero or a
	/// negative count gives an empty string.
	/// </summary>
	string GenSeparator(int count)
	{
		count = (int)(count * 2.379);
		string outs  = string.Empty;
		for (int i =0; i< count; i++) {
			outs = outs + " ";
		}
		return outs;
		
	}

}
