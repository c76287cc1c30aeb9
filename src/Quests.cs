using UnityEngine;

/// <summary>
/// The statement and the targets of each quest, by questId. A target counts down when the level's
/// own code reports an object of that name to QuestManager; the minigames report "Success".
/// </summary>
public class Quests : MonoBehaviour {

	private int quest;

	private string[] statements = new string[] {
		"Go to the School Door and walk in",
		"General Knowledge Class : Touch the White Board and answer the Quiz",
		"Chemistry Lab : Touch the Table and do the Experiments",
		"Math Class : Touch the White Board and answer the Quiz",
		"Dance Class : Press the Buttons in the shown order",
		"English Class : Touch the White Board and answer the Quiz",
		"Exercise Class : Press the Buttons in the shown order",
		"Sports Class : Match the Green Bar and put the Ball in the Basket",
		"Race : Tap Left and Right one after the other to win the Race",
		"Drive the Car to the Parking",
		"Hit all the Targets"
	};

	private string[][] targets = new string[][] {
		new string[] { "Door" },
		new string[] { "Success" },
		new string[] { "Success" },
		new string[] { "Success" },
		new string[] { "Success" },
		new string[] { "Success" },
		new string[] { "Success" },
		new string[] { "Success" },
		new string[] { "Success" },
		new string[] { "SuccessDestination", "Parking" },
		new string[] { "Target" }
	};

	private int[][] amounts = new int[][] {
		new int[] { 1 }, new int[] { 1 }, new int[] { 1 }, new int[] { 1 }, new int[] { 1 }, new int[] { 1 },
		new int[] { 1 }, new int[] { 1 }, new int[] { 1 }, new int[] { 1, 1 }, new int[] { 3 }
	};

	/// <summary>
	/// Returns false when there is no quest with this id, after the last one.
	/// </summary>
	public bool setQuest(int questId){
		if (questId < 0 || questId >= statements.Length) {
			return false;
		}
		quest = questId;
		return true;
	}

	public string getStatement(){
		return statements [quest];
	}

	public string[] getQuestTarget(){
		return (string[])targets [quest].Clone ();
	}

	public int[] getQuestTargetAmount(){
		return (int[])amounts [quest].Clone ();
	}
}
