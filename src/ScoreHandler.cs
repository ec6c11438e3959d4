/*
 * Keeps a fixed-length high-score table, sorted from lowest to highest score, and stores it in
 * PlayerPrefs with sums of scores and name characters. On load, the built-in defaults replace the
 * saved table if any saved array is empty or a stored sum does not match its recomputed value.
 * Adding a score inserts it, re-sorts, drops the lowest entry, saves, and refreshes hscores and
 * hnames.
 */
using System;
using System.Collections.Generic;

public class ScoreHandler {
	
	/// <summary>
	/// Public copies of the table, ordered lowest score first, rebuilt after every load or add.
	/// </summary>
	public int[] hscores;
	public string[] hnames;
	
	private int highscoreListLength;
	
	private List<scoreElement> scoreList;
	
	private int standardChecksum = 270; // 10 x 27 in the initial standard list.
	private int maxAllowedScore = 9999;
	
	private class scoreElement : IComparable {
		public string name;
		public int score;
		public string dateTime;
		
		public scoreElement (string newName, int newScore, string newDate) {
			name = newName;
			score = newScore;
			dateTime = newDate;			
		}
		
		/// <summary>
		/// Sorts by score ascending; on a tie, the later date sorts first, so among equal lowest
		/// scores the newest is removed first.
		/// </summary>
		public int CompareTo(object obj) {
			if (obj == null) {
				return 1;
			}		
			
			scoreElement that = obj as scoreElement;
			if (that != null) {
				int result = this.score.CompareTo(that.score);
				if(result == 0) {
						// Both dates must parse with DateTime.Parse, as written by dateToString.
						return -1*DateTime.Parse(this.dateTime).CompareTo(DateTime.Parse(that.dateTime));
				}
				return result;
			}
			else {
				throw new ArgumentException("Object is not a ScoreElement");
			}		
		}
	}
	
	public ScoreHandler(int length) {
		highscoreListLength = length;
		scoreList = new List<scoreElement>();
		initializeTopX();
		//hide keyboard
		UnityEngine.TouchScreenKeyboard.hideInput = true;
	}
	
	private void initializeTopX() {
		//* initialize list with standard lists
		scoreList = new List<scoreElement>();
		int[] tScores = new int[highscoreListLength];
		string[] tNames = new string[highscoreListLength];
		string[] tDates = new string[highscoreListLength];
		
		int[] csa = new int[2];
		
		//load Playerprefs
		tScores = PlayerPrefsX.GetIntArray("scores");
		tNames = PlayerPrefsX.GetStringArray("names");
		tDates = PlayerPrefsX.GetStringArray("dates");
		csa = PlayerPrefsX.GetIntArray("csa");
		
		// If csa is missing or empty, both expected sums are -1, which the checks below then
		// compare against.
		int loadScoreSum = getScoreChecksum(csa);
		int loadNameSum = getTextChecksum(csa);
		
		// Any missing saved array brings back all three default lists together.
		if(tScores.Length == 0 || tNames.Length == 0 || tDates.Length == 0)
		{
			tScores = loadStandardScores();
			tNames = loadStandardNames();
			tDates = loadStandardDates();
		}
		else // playerprefs were available
		{	
			int cS = calcScoreChecksum(tScores);
			int cN = calcNamesChecksum(tNames);
			//compare checksums
			if(loadScoreSum != cS || loadNameSum != cN) {
				tScores = loadStandardScores();
				tNames = loadStandardNames();
				tDates = loadStandardDates();
			}
		}
		
		// Reads highscoreListLength entries from each array, so each array needs at least that
		// many.
		for(int i = 0; i < highscoreListLength; i++){
			scoreElement element = new scoreElement (tNames[i], tScores[i], tDates[i]);
			scoreList.Add(element);
		}
		
		//sort Scorelist
		sortList();
		
		hnames = updateNameList();
		hscores = updateScoreList();
	}
	
	private void writeTopX() {
		
		int[] tScores = new int[highscoreListLength];
		string[] tNames = new string[highscoreListLength];
		string[] tDates = new string[highscoreListLength];
		int[] csa = new int[3];
		
		for(int i = 0; i < highscoreListLength; i++){
			tNames[i] = scoreList[i].name;
			tScores[i] = scoreList[i].score;
			tDates[i] = scoreList[i].dateTime;
		}
		//calculate checksums
		csa[0] = calcScoreChecksum(tScores);
		csa[1] = calcNamesChecksum(tNames);
		
		//write to PlayerPrefs
		PlayerPrefsX.SetIntArray("scores", tScores );
		PlayerPrefsX.SetStringArray("names", tNames );
		PlayerPrefsX.SetStringArray("dates", tDates );
		PlayerPrefsX.SetIntArray( "csa", csa);
		
	}
	
	public bool newHighScore(int candidateScore) {
		bool retBool = false;
		// scoreList[0] is the lowest entry, so this is true whenever the candidate would enter the
		// table.
		if(candidateScore > scoreList[0].score){retBool = true;}
		return retBool;
	}
	
	public void addHighScore(int newScore, string newName) {
		if(newScore > maxAllowedScore) {
			// Scores are capped at 9999 before storage.
			newScore = maxAllowedScore;
		}
		scoreElement newElement = new scoreElement (newName, newScore, dateToString(DateTime.Now));
		scoreList.Add(newElement);
		sortList();
		// The list briefly holds one extra entry; removing index 0 after sorting drops the lowest.
		// If the new score ties the lowest, the new entry is dropped.
		scoreList.RemoveAt(0);

		writeTopX();
		
		hnames = updateNameList();
		hscores = updateScoreList();
	}
	
	//returns the scores of the list
	private int[] updateScoreList() {
		int[] retArray = new int[highscoreListLength];
		for(int i = 0; i < highscoreListLength; i++) {
			retArray[i] = scoreList[i].score;
		}
		return retArray;	
	}
	
	//returns the names of the list
	private string[] updateNameList() {
		string[] retArray = new string[highscoreListLength];
		for(int i = 0; i < highscoreListLength; i++) {
			retArray[i] = scoreList[i].name;
		}
		return retArray;	
	}
	
	private int[] loadStandardScores() {
		int[] retArray = {50,45,40,35,30,25,20,15,10,0};
		return retArray;
	}
	
	private string[] loadStandardNames() {
		string[] retArray = {"ryu","ken","doh","gen","zon","aud","ion","don","sim","bon"};
		return retArray;
	}
	
	private int calcScoreChecksum(int[] scores) {
		int testSum = 0;
		for(int i = 0; i < scores.Length; i++) {
			testSum = testSum + scores[i];
		}
		return testSum;
	}
	
	private int getScoreChecksum(int[] checksumArray) {
		int retSum = -1;
		if(checksumArray != null && checksumArray.Length != 0) {
			retSum = checksumArray[0];
		}
		return retSum;
	}
	
	private int calcNamesChecksum(string[] names) {
			int testSum = 0;
			for(int i = 0; i < names.Length; i++) {
				for(int j = 0, len = names[i].Length; j < len; j++) {
					// Adds character codes: "ab" gives 97 + 98 = 195.
					testSum += names[i][j];
				}
			}
			return testSum;
		}
	
	private int getTextChecksum(int[] checksumArray) {
		int retSum = -1;
		if(checksumArray != null && checksumArray.Length != 0) {
			// Slot 1 of the stored array holds the name sum, as written in writeTopX.
			retSum = checksumArray[1];
		}
		return retSum;
	}
	
	private string[] loadStandardDates() {
		string[] retArray = new string[highscoreListLength];
		for(int i = 0; i < highscoreListLength; i++) {
			retArray[i] = dateToString(DateTime.Now);
		}
		return retArray;
	}
	
	private void sortList() {
		scoreList.Sort();
	}
	
	private string dateToString(DateTime date) {
		return date.ToString();
	}
	
	private DateTime stringToDate(string date) {
		return DateTime.Parse(date);	
	}
}
