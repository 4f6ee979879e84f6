/*
 * Builds a fixed table of library game rounds keyed by round name, then splits it by difficulty
 * for lookup. Start fills the static libraryDictionary with eighteen rounds, six each at
 * DIFFICULTY 1, 2 and 3. Each round offers three book ids, and the first one, two or all three of
 * them are its answers. createRounds reads that table and files each round into the easy, hard or
 * explore dictionary by its DIFFICULTY, so it must run after Start has filled libraryDictionary.
 * printData logs the fields of one round, and because all four dictionaries are static, every
 * caller shares the same tables.
 */
using UnityEngine;
using System.Collections.Generic;

public class LibraryLevelData : MonoBehaviour
{
	/// <summary>
	/// Master table of every round, keyed by NAME; it is null until Start runs and is replaced with
	/// a new dictionary each time Start runs.
	/// </summary>
	public static Dictionary<string, LibraryData> libraryDictionary;
	/// <summary>
	/// Per-difficulty subsets filled by createRounds (1 here, 2 in libraryDictionaryHard, 3 in
	/// libraryDictionaryExplore); all three stay null until createRounds has been called.
	/// </summary>
	public static Dictionary<string, LibraryData> libraryDictionaryEasy;
	public static Dictionary<string, LibraryData> libraryDictionaryHard;
	public static Dictionary<string, LibraryData> libraryDictionaryExplore;
	
	/// <summary>
	/// Unity calls Start on an enabled component before its first Update, so the table is not ready
	/// during other scripts' Awake. Every round block follows the same steps: a fresh LibraryData,
	/// its fields set, then Add under NAME.
	/// </summary>
	private void Start ()
	{
		// A new dictionary rather than a cleared one, so a second run of Start starts empty
		// instead of failing on names added by the first run.
		libraryDictionary = new Dictionary<string, LibraryData>();
		
		// Reused by every block, but each block first reassigns it to a new LibraryData, so no
		// round keeps values set for the round before it.
		LibraryData data;
		
		//1
		data = new LibraryData();
		
		data.NAME = "easy_1";
		
		data.DEBUG_BTN_NAME = "MUSICAL INSTRUMENTS";
		
		// DIFFICULTY 1 is what createRounds routes to libraryDictionaryEasy.
		data.DIFFICULTY = 1;
		
		data.BOOK_ID_NAMES = new string[3];
		data.BOOK_ID_NAMES[0] =	"owls";
		data.BOOK_ID_NAMES[1] =	"drums";
		data.BOOK_ID_NAMES[2] = "piano";
		
		// Easy rounds have one answer, the first of the three books; here that is owls out of
		// owls, drums and piano.
		data.BOOK_ID_ANSWER_NAMES = new string[1];
		data.BOOK_ID_ANSWER_NAMES[0] = "owls";
		
		
		data.ROUND_START_VO = "library_75_";
		
		// Easy and hard rounds leave ROUND_END_VO empty; only the DIFFICULTY 3 rounds set it.
		data.ROUND_END_VO = string.Empty;
		
		// Dictionary.Add throws ArgumentException on a repeated key, so every new round needs a
		// NAME not used above.
		libraryDictionary.Add(data.NAME, data);
		

		//2
		data = new LibraryData();
		
		data.NAME = "easy_2";

		data.DEBUG_BTN_NAME = "BIRDS";
		
		data.DIFFICULTY = 1;
		
		data.BOOK_ID_NAMES = new string[3];
		data.BOOK_ID_NAMES[0] =	"abc";
		data.BOOK_ID_NAMES[1] =	"owls";
		data.BOOK_ID_NAMES[2] = "duck";
		
		data.BOOK_ID_ANSWER_NAMES = new string[1];
		data.BOOK_ID_ANSWER_NAMES[0] = "abc";
		
		data.ROUND_START_VO = "library_76_";
		
		data.ROUND_END_VO = string.Empty;
		
		libraryDictionary.Add(data.NAME, data);
				

		//3
		data = new LibraryData();
		
		data.NAME = "easy_3";
		
		data.DEBUG_BTN_NAME = "ALPHABET";
		
		data.DIFFICULTY = 1;
		
		data.BOOK_ID_NAMES = new string[3];
		data.BOOK_ID_NAMES[0] =	"drums";
		data.BOOK_ID_NAMES[1] =	"dog";
		data.BOOK_ID_NAMES[2] = "abc";
		
		data.BOOK_ID_ANSWER_NAMES = new string[1];
		data.BOOK_ID_ANSWER_NAMES[0] = "drums";
		
		data.ROUND_START_VO = "library_77_";
		
		data.ROUND_END_VO = string.Empty;
		
		libraryDictionary.Add(data.NAME, data);
		
		//4		
		data = new LibraryData();
		
		data.NAME = "easy_4";
		
		data.DEBUG_BTN_NAME = "OCEAN";
		
		data.DIFFICULTY = 1;
		
		data.BOOK_ID_NAMES = new string[3];
		data.BOOK_ID_NAMES[0] =	"banana";
		data.BOOK_ID_NAMES[1] =	"sharks";
		data.BOOK_ID_NAMES[2] = "octopus";
		
		data.BOOK_ID_ANSWER_NAMES = new string[1];
		data.BOOK_ID_ANSWER_NAMES[0] = "banana";
		
		data.ROUND_START_VO = "library_78_";
		
		data.ROUND_END_VO = string.Empty;
		
		libraryDictionary.Add(data.NAME, data);


		//5
		data = new LibraryData();
		
		data.NAME = "easy_5";
		
		data.DEBUG_BTN_NAME = "SPORTS";
		
		data.DIFFICULTY = 1;
		
		data.BOOK_ID_NAMES = new string[3];
		data.BOOK_ID_NAMES[0] =	"frog";
		data.BOOK_ID_NAMES[1] =	"baseball";
		data.BOOK_ID_NAMES[2] = "soccer";
		
		data.BOOK_ID_ANSWER_NAMES = new string[1];
		data.BOOK_ID_ANSWER_NAMES[0] = "frog";
		
		data.ROUND_START_VO = "library_79_";
		
		data.ROUND_END_VO = string.Empty;
		
		libraryDictionary.Add(data.NAME, data);
				
		//6		
		data = new LibraryData();
		
		data.NAME = "easy_6";
		
		data.DEBUG_BTN_NAME = "COOKING";
		
		data.DIFFICULTY = 1;
		
		data.BOOK_ID_NAMES = new string[3];
		data.BOOK_ID_NAMES[0] =	"binoculars";
		data.BOOK_ID_NAMES[1] =	"cake";
		data.BOOK_ID_NAMES[2] = "cook";
		
		data.BOOK_ID_ANSWER_NAMES = new string[1];
		data.BOOK_ID_ANSWER_NAMES[0] = "binoculars";
		
		data.ROUND_START_VO = "library_80_";
		
		data.ROUND_END_VO = string.Empty;
		
		libraryDictionary.Add(data.NAME, data);
		
		//1
		data = new LibraryData();
		
		data.NAME = "hard_1";
		
		data.DEBUG_BTN_NAME = "ANIMALS";
		
		// DIFFICULTY 2 is what createRounds routes to libraryDictionaryHard.
		data.DIFFICULTY = 2;
		
		data.BOOK_ID_NAMES = new string[3];
		data.BOOK_ID_NAMES[0] =	"monkeys";
		data.BOOK_ID_NAMES[1] =	"wild_cats";
		data.BOOK_ID_NAMES[2] = "fruit";
		
		// Hard rounds take two answers, the first two books, which leaves the third book (fruit
		// here) as the only one outside the answer set.
		data.BOOK_ID_ANSWER_NAMES = new string[2];
		data.BOOK_ID_ANSWER_NAMES[0] = "monkeys";
		data.BOOK_ID_ANSWER_NAMES[1] = "wild_cats";
		
		data.ROUND_START_VO = "library_81_";
		
		data.ROUND_END_VO = string.Empty;
		
		libraryDictionary.Add(data.NAME, data);
		

		//2
		data = new LibraryData();
		
		data.NAME = "hard_2";
		
		data.DEBUG_BTN_NAME = "EAT";
		
		data.DIFFICULTY = 2;
		
		data.BOOK_ID_NAMES = new string[3];
		data.BOOK_ID_NAMES[0] =	"salad";
		data.BOOK_ID_NAMES[1] =	"vegetables";
		data.BOOK_ID_NAMES[2] = "octopus";
		
		data.BOOK_ID_ANSWER_NAMES = new string[2];
		data.BOOK_ID_ANSWER_NAMES[0] = "salad";
		data.BOOK_ID_ANSWER_NAMES[1] = "vegetables";
		
		data.ROUND_START_VO = "library_82_";
		
		data.ROUND_END_VO = string.Empty;
		
		libraryDictionary.Add(data.NAME, data);
		
		
		//3
		data = new LibraryData();
		
		data.NAME = "hard_3";
		
		data.DEBUG_BTN_NAME = "FLY";
		
		data.DIFFICULTY = 2;
		
		data.BOOK_ID_NAMES = new string[3];
		data.BOOK_ID_NAMES[0] =	"butterflies";
		data.BOOK_ID_NAMES[1] =	"airplane";
		data.BOOK_ID_NAMES[2] = "drums";
		
		data.BOOK_ID_ANSWER_NAMES = new string[2];
		data.BOOK_ID_ANSWER_NAMES[0] = "butterflies";
		data.BOOK_ID_ANSWER_NAMES[1] = "airplane";
		
		data.ROUND_START_VO = "library_83_";
		
		data.ROUND_END_VO = string.Empty;
		
		libraryDictionary.Add(data.NAME, data);
		

		//4
		data = new LibraryData();
		
		data.NAME = "hard_4";
		
		data.DEBUG_BTN_NAME = "COLD";
		
		data.DIFFICULTY = 2;
		
		data.BOOK_ID_NAMES = new string[3];
		data.BOOK_ID_NAMES[0] =	"ice_cream";
		data.BOOK_ID_NAMES[1] =	"window";
		data.BOOK_ID_NAMES[2] = "banana";
		
		data.BOOK_ID_ANSWER_NAMES = new string[2];
		data.BOOK_ID_ANSWER_NAMES[0] = "ice_cream";
		data.BOOK_ID_ANSWER_NAMES[1] = "window";
		
		data.ROUND_START_VO = "library_84_";
		
		data.ROUND_END_VO = string.Empty;
		
		libraryDictionary.Add(data.NAME, data);

		//5
		data = new LibraryData();
		
		data.NAME = "hard_5";
		
		data.DEBUG_BTN_NAME = "WEAR";
		
		data.DIFFICULTY = 2;
		
		data.BOOK_ID_NAMES = new string[3];
		data.BOOK_ID_NAMES[0] =	"shoes";
		data.BOOK_ID_NAMES[1] =	"hats";
		data.BOOK_ID_NAMES[2] = "frog";
		
		data.BOOK_ID_ANSWER_NAMES = new string[2];
		data.BOOK_ID_ANSWER_NAMES[0] = "shoes";
		data.BOOK_ID_ANSWER_NAMES[1] = "hats";
		
		data.ROUND_START_VO = "library_85_";
		
		data.ROUND_END_VO = string.Empty;
		
		libraryDictionary.Add(data.NAME, data);
		

		//6
		data = new LibraryData();
		
		data.NAME = "hard_6";
		
		data.DEBUG_BTN_NAME = "EXPLORING";
		
		data.DIFFICULTY = 2;
		
		data.BOOK_ID_NAMES = new string[3];
		data.BOOK_ID_NAMES[0] =	"up_close";
		data.BOOK_ID_NAMES[1] =	"stars";
		data.BOOK_ID_NAMES[2] = "wild_cats";
		
		data.BOOK_ID_ANSWER_NAMES = new string[2];
		data.BOOK_ID_ANSWER_NAMES[0] = "up_close";
		data.BOOK_ID_ANSWER_NAMES[1] = "stars";
		
		data.ROUND_START_VO = "library_86_";
		
		data.ROUND_END_VO = string.Empty;
		
		libraryDictionary.Add(data.NAME, data);
			
		//1
		data = new LibraryData();
		
		data.NAME = "explore_1";
		
		data.DEBUG_BTN_NAME = "COOKING";
		
		// DIFFICULTY 3 is what createRounds routes to libraryDictionaryExplore.
		data.DIFFICULTY = 3;
		
		data.BOOK_ID_NAMES = new string[3];
		data.BOOK_ID_NAMES[0] =	"salad";
		data.BOOK_ID_NAMES[1] =	"vegetables";
		data.BOOK_ID_NAMES[2] = "cook";
		
		// Explore rounds list every book as an answer, so BOOK_ID_ANSWER_NAMES holds the same ids
		// in the same order as BOOK_ID_NAMES.
		data.BOOK_ID_ANSWER_NAMES = new string[3];
		data.BOOK_ID_ANSWER_NAMES[0] = "salad";
		data.BOOK_ID_ANSWER_NAMES[1] = "vegetables";
		data.BOOK_ID_ANSWER_NAMES[2] = "cook";
		
		
		data.ROUND_START_VO = "library_89_";
		
		// Unlike easy and hard rounds, explore rounds set both ROUND_START_VO and ROUND_END_VO.
		data.ROUND_END_VO = "library_90_";
		
		libraryDictionary.Add(data.NAME, data);
		

		//2
		data = new LibraryData();
		
		data.NAME = "explore_2";
		
		data.DEBUG_BTN_NAME = "GARDEN";
		
		data.DIFFICULTY = 3;
		
		data.BOOK_ID_NAMES = new string[3];
		data.BOOK_ID_NAMES[0] =	"flower";
		data.BOOK_ID_NAMES[1] =	"garden";
		data.BOOK_ID_NAMES[2] = "vegetables";
		
		data.BOOK_ID_ANSWER_NAMES = new string[3];
		data.BOOK_ID_ANSWER_NAMES[0] = "flower";
		data.BOOK_ID_ANSWER_NAMES[1] = "garden";
		data.BOOK_ID_ANSWER_NAMES[2] = "vegetables";
		
		data.ROUND_START_VO = "library_91_";
		
		data.ROUND_END_VO = "library_92_";
		
		libraryDictionary.Add(data.NAME, data);
		
		
		//3
		data = new LibraryData();
		
		data.NAME = "explore_3";
		
		data.DEBUG_BTN_NAME = "SAD";
		
		data.DIFFICULTY = 3;
		
		data.BOOK_ID_NAMES = new string[3];
		data.BOOK_ID_NAMES[0] =	"vegetables";
		data.BOOK_ID_NAMES[1] =	"rain";
		data.BOOK_ID_NAMES[2] = "soccer";
		
		data.BOOK_ID_ANSWER_NAMES = new string[3];
		data.BOOK_ID_ANSWER_NAMES[0] = "vegetables";
		data.BOOK_ID_ANSWER_NAMES[1] = "rain";
		data.BOOK_ID_ANSWER_NAMES[2] = "soccer";
		
		// Here the start and end values share one number and differ only in the last part,
		// library_93_1_ and library_93_2_.
		data.ROUND_START_VO = "library_93_1_";
		
		data.ROUND_END_VO = "library_93_2_";
		
		libraryDictionary.Add(data.NAME, data);
		

		//4
		data = new LibraryData();
		
		data.NAME = "explore_4";
		
		data.DEBUG_BTN_NAME = "FUNNY";
		
		data.DIFFICULTY = 3;
		
		data.BOOK_ID_NAMES = new string[3];
		data.BOOK_ID_NAMES[0] =	"monkeys";
		data.BOOK_ID_NAMES[1] =	"duck";
		data.BOOK_ID_NAMES[2] = "piano";
		
		data.BOOK_ID_ANSWER_NAMES = new string[3];
		data.BOOK_ID_ANSWER_NAMES[0] = "monkeys";
		data.BOOK_ID_ANSWER_NAMES[1] = "duck";
		data.BOOK_ID_ANSWER_NAMES[2] = "piano";

		data.ROUND_START_VO = "library_94_";
		
		data.ROUND_END_VO = "library_95_";
		
		libraryDictionary.Add(data.NAME, data);

		//5
		data = new LibraryData();
		
		data.NAME = "explore_5";
		
		data.DEBUG_BTN_NAME = "HAPPY";
		
		data.DIFFICULTY = 3;
		
		data.BOOK_ID_NAMES = new string[3];
		data.BOOK_ID_NAMES[0] =	"window";
		data.BOOK_ID_NAMES[1] =	"ice_cream";
		data.BOOK_ID_NAMES[2] = "piano";
		
		data.BOOK_ID_ANSWER_NAMES = new string[3];
		data.BOOK_ID_ANSWER_NAMES[0] = "window";
		data.BOOK_ID_ANSWER_NAMES[1] = "ice_cream";
		data.BOOK_ID_ANSWER_NAMES[2] = "piano";

		data.ROUND_START_VO = "library_96_1_";
		
		data.ROUND_END_VO = "library_96_2_";
		
		libraryDictionary.Add(data.NAME, data);

		//6
		data = new LibraryData();
		
		data.NAME = "explore_6";
		
		data.DEBUG_BTN_NAME = "AMAZING";
		
		data.DIFFICULTY = 3;
		
		data.BOOK_ID_NAMES = new string[3];
		data.BOOK_ID_NAMES[0] =	"octopus";
		data.BOOK_ID_NAMES[1] =	"airplane";
		data.BOOK_ID_NAMES[2] = "stars";
		
		data.BOOK_ID_ANSWER_NAMES = new string[3];
		data.BOOK_ID_ANSWER_NAMES[0] = "octopus";
		data.BOOK_ID_ANSWER_NAMES[1] = "airplane";
		data.BOOK_ID_ANSWER_NAMES[2] = "stars";

		data.ROUND_START_VO = "library_97_";
		
		data.ROUND_END_VO = "library_98_";
		
		libraryDictionary.Add(data.NAME, data);
	}

	/// <summary>
	/// Splits libraryDictionary into the three per-difficulty dictionaries. It reads
	/// libraryDictionary without a null check, so a call before any Start has run throws
	/// NullReferenceException. Each call builds fresh subsets, so repeated calls do not duplicate
	/// entries. A round whose DIFFICULTY is not 1, 2 or 3 goes into none of them; with the table
	/// from Start, each subset ends up with six rounds.
	/// </summary>
	public static void createRounds ()
	{
		libraryDictionaryEasy = new Dictionary<string, LibraryData>();
		libraryDictionaryHard = new Dictionary<string, LibraryData>();
		libraryDictionaryExplore = new Dictionary<string, LibraryData>();	
		
		// The keys are copied into a list so that the loop can walk them by index.
		List<string> rounds = new List<string>(libraryDictionary.Keys);
		
		for (int i = 0; i < rounds.Count; i++)
		{			
			// Each subset uses the same NAME key as the master table, so a name finds the same
			// round in both.
			LibraryData round = libraryDictionary[rounds[i]];
			
			// The three tests cannot overlap because DIFFICULTY holds one value; for example,
			// hard_3 with 2 fails the first and third tests and lands only in the hard subset.
			if (round.DIFFICULTY == 1)
			{
				libraryDictionaryEasy.Add(round.NAME, round);			
			}
			
			if (round.DIFFICULTY == 2)
			{
				libraryDictionaryHard.Add(round.NAME, round);			
			}

			if (round.DIFFICULTY == 3)
			{
				libraryDictionaryExplore.Add(round.NAME, round);			
			}			
		}
	}

	/// <summary>
	/// Logs each field of one round through MonoBehaviour.print, one line per book and one per
	/// answer, with answers marked by two dashes to tell them from books. Both arrays are read
	/// without null checks, so a round with either array unset throws; every round built in Start
	/// sets both arrays.
	/// </summary>
	public static void printData(LibraryData data)
	{
		print("NAME: " + data.NAME);
		print("DEBUG_BTN_NAME: " + data.DEBUG_BTN_NAME);
		print("DIFFICULTY: " + data.DIFFICULTY);
		
		for (int j = 0; j < data.BOOK_ID_NAMES.Length; j++)
		{
			print ("-BOOK_ID_NAMES: " + data.BOOK_ID_NAMES[j]);
		}
		
		for (int j = 0; j < data.BOOK_ID_ANSWER_NAMES.Length; j++)
		{
			print ("--BOOK_ID_ANSWER_NAMES: " + data.BOOK_ID_ANSWER_NAMES[j]);
		}
		
		print("ROUND_START_VO: " + data.ROUND_START_VO);
		// An empty ROUND_END_VO, as in easy and hard rounds, logs only the label.
		print("ROUND_END_VO: " + data.ROUND_END_VO);		
	}
}
