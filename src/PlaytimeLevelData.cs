/*
 * Start builds a static master table of eighteen sorting rounds, six per difficulty, from
 * hard-coded PlaytimeData literals, and createRounds splits that table into four static tables.
 * Start must have run on some instance before anyone calls the static createRounds, because the
 * split reads playtimeDictionary and would throw while it is null. All five dictionaries are
 * static, so every instance shares them and they outlive the component. Each Start or createRounds
 * call replaces its tables with new objects rather than clearing them. The round NAME is the key
 * everywhere, and it is also the child name that PlaytimeRoundsContainer looks up.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Every Playtime round, keyed by NAME, filled in Start; createRounds splits it by DIFFICULTY into
/// the tables GamePlaytime picks from. Voice-over numbers follow GamePlaytime's: easy 277-288,
/// hard 289-298, explore 299-307.
/// </summary>
public class PlaytimeLevelData : MonoBehaviour
{
    /// <summary>
    /// Null until the first Start runs. It is keyed by NAME, so a duplicate NAME makes Start throw
    /// at Add rather than overwrite the earlier round.
    /// </summary>
    public static Dictionary<string, PlaytimeData> playtimeDictionary;

    /// <summary>
    /// Filled only by createRounds, which swaps in new dictionaries on each call; a reference taken
    /// earlier keeps the old contents.
    /// </summary>
    public static Dictionary<string, PlaytimeData> playtimeDictionaryEasy;
    public static Dictionary<string, PlaytimeData> playtimeDictionaryHard;
    public static Dictionary<string, PlaytimeData> playtimeDictionaryExplore1;
    public static Dictionary<string, PlaytimeData> playtimeDictionaryExplore2;

    /// <summary>
    /// A new dictionary is made first, so a second Start on another instance rebuilds the table
    /// instead of throwing on duplicate keys. The split tables stay stale until createRounds runs
    /// again.
    /// </summary>
    void Start()
    {
        playtimeDictionary = new Dictionary<string, PlaytimeData>();

        // EASY: two toys a bin, the bin icons shown. The wrong line names the sort: 286 colour,
        // 287 size, 288 kind.
        PlaytimeData data = new PlaytimeData();
        // NAME is the key here and in each split table, and PlaytimeRoundsContainer shows the
        // child object with this exact name; a mismatch logs an error and starts no round.
        data.NAME = "easy_round_1";
        data.DEBUG_BTN_NAME = "RED / BLUE";
        // DIFFICULTY alone picks the table in createRounds: 1 goes to the easy table whatever the
        // NAME says.
        data.DIFFICULTY = 1;
        // Each easy round has its own start line, 278 to 283 in order.
        data.ROUND_START_VO = "playtime_278_";
        data.ROUND_WRONG_VO = "playtime_286_";
        // Round completion in PlaytimeRound counts every PlaytimeBinItem child of the round
        // object, not these lists. Here that means four toys only if the round object holds
        // exactly these four.
        data.BIN_ITEMS_LEFT = new string[] {"red_ball", "red_car"};
        data.BIN_ITEMS_RIGHT = new string[] {"blue_ball", "blue_car"};
        // True for every easy round here and false for every hard and explore round.
        data.BIN_HAS_ICON = true;
        playtimeDictionary.Add(data.NAME, data);

        data = new PlaytimeData();
        data.NAME = "easy_round_2";
        data.DEBUG_BTN_NAME = "YELLOW / GREEN";
        data.DIFFICULTY = 1;
        data.ROUND_START_VO = "playtime_279_";
        data.ROUND_WRONG_VO = "playtime_286_";
        data.BIN_ITEMS_LEFT = new string[] {"yellow_duck", "yellow_block"};
        data.BIN_ITEMS_RIGHT = new string[] {"green_frog", "green_block"};
        data.BIN_HAS_ICON = true;
        playtimeDictionary.Add(data.NAME, data);

        data = new PlaytimeData();
        data.NAME = "easy_round_3";
        data.DEBUG_BTN_NAME = "BIG / SMALL BALLS + BEARS";
        data.DIFFICULTY = 1;
        data.ROUND_START_VO = "playtime_280_";
        data.ROUND_WRONG_VO = "playtime_287_";
        data.BIN_ITEMS_LEFT = new string[] {"big_ball", "big_bear"};
        data.BIN_ITEMS_RIGHT = new string[] {"small_ball", "small_bear"};
        data.BIN_HAS_ICON = true;
        playtimeDictionary.Add(data.NAME, data);

        data = new PlaytimeData();
        data.NAME = "easy_round_4";
        data.DEBUG_BTN_NAME = "BIG / SMALL CARS + BLOCKS";
        data.DIFFICULTY = 1;
        data.ROUND_START_VO = "playtime_281_";
        data.ROUND_WRONG_VO = "playtime_287_";
        data.BIN_ITEMS_LEFT = new string[] {"big_car", "big_block"};
        data.BIN_ITEMS_RIGHT = new string[] {"small_car", "small_block"};
        data.BIN_HAS_ICON = true;
        playtimeDictionary.Add(data.NAME, data);

        data = new PlaytimeData();
        data.NAME = "easy_round_5";
        data.DEBUG_BTN_NAME = "BALLS / BLOCKS";
        data.DIFFICULTY = 1;
        data.ROUND_START_VO = "playtime_282_";
        data.ROUND_WRONG_VO = "playtime_288_";
        // A toy name may appear in several rounds, as red_ball does in rounds 1 and 5; the keys
        // are round names, so such repeats never collide.
        data.BIN_ITEMS_LEFT = new string[] {"red_ball", "blue_ball"};
        data.BIN_ITEMS_RIGHT = new string[] {"yellow_block", "green_block"};
        data.BIN_HAS_ICON = true;
        playtimeDictionary.Add(data.NAME, data);

        data = new PlaytimeData();
        data.NAME = "easy_round_6";
        data.DEBUG_BTN_NAME = "CARS / TRAINS";
        data.DIFFICULTY = 1;
        data.ROUND_START_VO = "playtime_283_";
        data.ROUND_WRONG_VO = "playtime_288_";
        data.BIN_ITEMS_LEFT = new string[] {"red_car", "blue_car"};
        data.BIN_ITEMS_RIGHT = new string[] {"red_train", "blue_train"};
        data.BIN_HAS_ICON = true;
        playtimeDictionary.Add(data.NAME, data);

        // HARD: three toys a bin, no icons, one wrong line.
        data = new PlaytimeData();
        // The hard_ prefix is only a label; DIFFICULTY 2 is what puts this round in the hard
        // table.
        data.NAME = "hard_round_1";
        data.DEBUG_BTN_NAME = "RED / BLUE";
        data.DIFFICULTY = 2;
        data.ROUND_START_VO = "playtime_290_";
        // Every hard round uses this same wrong line, whatever it sorts by.
        data.ROUND_WRONG_VO = "playtime_298_";
        data.BIN_ITEMS_LEFT = new string[] {"red_ball", "red_car", "red_block"};
        data.BIN_ITEMS_RIGHT = new string[] {"blue_ball", "blue_car", "blue_block"};
        data.BIN_HAS_ICON = false;
        playtimeDictionary.Add(data.NAME, data);

        data = new PlaytimeData();
        data.NAME = "hard_round_2";
        data.DEBUG_BTN_NAME = "YELLOW / GREEN";
        data.DIFFICULTY = 2;
        data.ROUND_START_VO = "playtime_291_";
        data.ROUND_WRONG_VO = "playtime_298_";
        data.BIN_ITEMS_LEFT = new string[] {"yellow_duck", "yellow_block", "yellow_ball"};
        data.BIN_ITEMS_RIGHT = new string[] {"green_frog", "green_block", "green_ball"};
        data.BIN_HAS_ICON = false;
        playtimeDictionary.Add(data.NAME, data);

        data = new PlaytimeData();
        data.NAME = "hard_round_3";
        data.DEBUG_BTN_NAME = "BIG / SMALL BALLS + BEARS + CARS";
        data.DIFFICULTY = 2;
        data.ROUND_START_VO = "playtime_292_";
        data.ROUND_WRONG_VO = "playtime_298_";
        data.BIN_ITEMS_LEFT = new string[] {"big_ball", "big_bear", "big_car"};
        data.BIN_ITEMS_RIGHT = new string[] {"small_ball", "small_bear", "small_car"};
        data.BIN_HAS_ICON = false;
        playtimeDictionary.Add(data.NAME, data);

        data = new PlaytimeData();
        data.NAME = "hard_round_4";
        data.DEBUG_BTN_NAME = "BIG / SMALL BLOCKS + TRAINS + DRUMS";
        data.DIFFICULTY = 2;
        data.ROUND_START_VO = "playtime_293_";
        data.ROUND_WRONG_VO = "playtime_298_";
        data.BIN_ITEMS_LEFT = new string[] {"big_block", "big_train", "big_drum"};
        data.BIN_ITEMS_RIGHT = new string[] {"small_block", "small_train", "small_drum"};
        data.BIN_HAS_ICON = false;
        playtimeDictionary.Add(data.NAME, data);

        data = new PlaytimeData();
        data.NAME = "hard_round_5";
        data.DEBUG_BTN_NAME = "THINGS THAT GO / ANIMALS";
        data.DIFFICULTY = 2;
        data.ROUND_START_VO = "playtime_294_";
        data.ROUND_WRONG_VO = "playtime_298_";
        data.BIN_ITEMS_LEFT = new string[] {"car", "train", "boat"};
        data.BIN_ITEMS_RIGHT = new string[] {"bear", "duck", "frog"};
        data.BIN_HAS_ICON = false;
        playtimeDictionary.Add(data.NAME, data);

        data = new PlaytimeData();
        data.NAME = "hard_round_6";
        data.DEBUG_BTN_NAME = "MUSIC / ART";
        data.DIFFICULTY = 2;
        data.ROUND_START_VO = "playtime_295_";
        data.ROUND_WRONG_VO = "playtime_298_";
        // Same lists as explore_2_round_1; the two stay separate entries because their NAME keys
        // and DIFFICULTY differ.
        data.BIN_ITEMS_LEFT = new string[] {"drum", "horn", "xylophone"};
        data.BIN_ITEMS_RIGHT = new string[] {"crayons", "paintbrush", "paper"};
        data.BIN_HAS_ICON = false;
        playtimeDictionary.Add(data.NAME, data);

        // EXPLORE: any bin takes any toy, so the lists only name the toys shown and there is no
        // wrong line.
        // Set 1 is named explore_1_, set 2 explore_2_; set 2 needs at least as many rounds as set 1.
        data = new PlaytimeData();
        // DIFFICULTY 3 with any NAME that does not start with explore_2_ lands in Explore1, so a
        // misspelt set-2 name silently joins set 1.
        data.NAME = "explore_1_round_1";
        data.DEBUG_BTN_NAME = "CLEAN UP BALLS + BLOCKS";
        data.DIFFICULTY = 3;
        data.ROUND_START_VO = "playtime_300_";
        data.ROUND_WRONG_VO = string.Empty;
        data.BIN_ITEMS_LEFT = new string[] {"red_ball", "blue_ball", "yellow_ball"};
        data.BIN_ITEMS_RIGHT = new string[] {"red_block", "blue_block", "green_block"};
        data.BIN_HAS_ICON = false;
        playtimeDictionary.Add(data.NAME, data);

        data = new PlaytimeData();
        data.NAME = "explore_1_round_2";
        data.DEBUG_BTN_NAME = "CLEAN UP CARS + TRAINS";
        data.DIFFICULTY = 3;
        data.ROUND_START_VO = "playtime_301_";
        data.ROUND_WRONG_VO = string.Empty;
        data.BIN_ITEMS_LEFT = new string[] {"red_car", "blue_car", "boat"};
        data.BIN_ITEMS_RIGHT = new string[] {"red_train", "blue_train", "airplane"};
        data.BIN_HAS_ICON = false;
        playtimeDictionary.Add(data.NAME, data);

        data = new PlaytimeData();
        data.NAME = "explore_1_round_3";
        data.DEBUG_BTN_NAME = "CLEAN UP ANIMALS";
        data.DIFFICULTY = 3;
        data.ROUND_START_VO = "playtime_302_";
        data.ROUND_WRONG_VO = string.Empty;
        data.BIN_ITEMS_LEFT = new string[] {"bear", "duck", "frog"};
        data.BIN_ITEMS_RIGHT = new string[] {"horse", "dog", "cat"};
        data.BIN_HAS_ICON = false;
        playtimeDictionary.Add(data.NAME, data);

        data = new PlaytimeData();
        // Starts with explore_2_, so createRounds puts it in Explore2; the round number after the
        // prefix plays no part in the split.
        data.NAME = "explore_2_round_1";
        data.DEBUG_BTN_NAME = "CLEAN UP MUSIC + ART";
        data.DIFFICULTY = 3;
        data.ROUND_START_VO = "playtime_303_";
        data.ROUND_WRONG_VO = string.Empty;
        data.BIN_ITEMS_LEFT = new string[] {"drum", "horn", "xylophone"};
        data.BIN_ITEMS_RIGHT = new string[] {"crayons", "paintbrush", "paper"};
        data.BIN_HAS_ICON = false;
        playtimeDictionary.Add(data.NAME, data);

        data = new PlaytimeData();
        data.NAME = "explore_2_round_2";
        data.DEBUG_BTN_NAME = "CLEAN UP DOLLS + BEARS";
        data.DIFFICULTY = 3;
        data.ROUND_START_VO = "playtime_304_";
        data.ROUND_WRONG_VO = string.Empty;
        data.BIN_ITEMS_LEFT = new string[] {"doll", "big_bear", "small_bear"};
        data.BIN_ITEMS_RIGHT = new string[] {"puppet", "robot", "teddy_bear"};
        data.BIN_HAS_ICON = false;
        playtimeDictionary.Add(data.NAME, data);

        data = new PlaytimeData();
        data.NAME = "explore_2_round_3";
        data.DEBUG_BTN_NAME = "CLEAN UP BATH + BEACH TOYS";
        data.DIFFICULTY = 3;
        data.ROUND_START_VO = "playtime_305_";
        data.ROUND_WRONG_VO = string.Empty;
        data.BIN_ITEMS_LEFT = new string[] {"duck", "boat", "bucket"};
        data.BIN_ITEMS_RIGHT = new string[] {"shovel", "beach_ball", "sailboat"};
        data.BIN_HAS_ICON = false;
        playtimeDictionary.Add(data.NAME, data);
    }

    /// <summary>
    /// Splits playtimeDictionary by DIFFICULTY into four fresh tables. Call it after Start has
    /// filled the master table, and again after any later Start so the splits match it.
    /// </summary>
    public static void createRounds()
    {
        playtimeDictionaryEasy = new Dictionary<string, PlaytimeData>();
        playtimeDictionaryHard = new Dictionary<string, PlaytimeData>();
        playtimeDictionaryExplore1 = new Dictionary<string, PlaytimeData>();
        playtimeDictionaryExplore2 = new Dictionary<string, PlaytimeData>();

        // Throws NullReferenceException if no Start has run yet, since playtimeDictionary is still
        // null.
        foreach (PlaytimeData data in playtimeDictionary.Values)
        {
            // A DIFFICULTY outside 1 to 3, such as 0 or 4, matches no case: the round stays in the
            // master table but joins no split table.
            switch (data.DIFFICULTY)
            {
                case 1:
                    // Add cannot clash here, because the tables are new and the master keys are
                    // already unique.
                    playtimeDictionaryEasy.Add(data.NAME, data);
                    break;
                case 2:
                    playtimeDictionaryHard.Add(data.NAME, data);
                    break;
                case 3:
                    // Both explore sets are DIFFICULTY 3; the name says which set a round is in.
                    if (data.NAME.StartsWith("explore_2_"))
                    {
                        // With this data, three rounds land here and three in Explore1.
                        playtimeDictionaryExplore2.Add(data.NAME, data);
                    }
                    else
                    {
                        playtimeDictionaryExplore1.Add(data.NAME, data);
                    }
                    break;
            }
        }
    }
}
