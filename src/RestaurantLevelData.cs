/*
 * Builds the game's restaurant rounds as RestaurantData records and keeps them in static
 * dictionaries keyed by each round's NAME. Start fills restaurantDictionary with eighteen rounds,
 * six each at DIFFICULTY 1, 2 and 3. createRounds later splits that table into easy, hard and
 * explore dictionaries by DIFFICULTY, so it must run after Start or it reads a null dictionary.
 * Each round describes three seats with parallel three-element arrays (animals, plates, foods).
 * Table, plate and food objects read these arrays by seat position, and RestaurantTable.celebrate
 * reads index 1 as the center seat.
 */
using UnityEngine;
using System.Collections.Generic;


public class RestaurantLevelData : MonoBehaviour {
	/// <summary>
	/// Master table of every round. Each time Start runs it is replaced with a new instance, and
	/// createRounds reads its keys.
	/// </summary>
	public static Dictionary<string,RestaurantData> restaurantDictionary;
	/// <summary>
	/// Holds the DIFFICULTY 1 rounds. It is null until createRounds runs and is rebuilt on every
	/// call.
	/// </summary>
	public static Dictionary<string,RestaurantData> restaurantDictionaryEasy;
	/// <summary>
	/// Holds the DIFFICULTY 2 rounds, filled only by createRounds.
	/// </summary>
	public static Dictionary<string,RestaurantData> restaurantDictionaryHard;
	/// <summary>
	/// Holds the DIFFICULTY 3 rounds, filled only by createRounds.
	/// </summary>
	public static Dictionary<string,RestaurantData> restaurantDictionaryExplore;


	/// <summary>
	/// Every round is added under its NAME, and Dictionary.Add throws on a repeated key, so each
	/// new round needs a NAME no other round uses. Values that depend on game state, such as the
	/// language check for hard_6, are read only at this moment.
	/// </summary>
	private void Start () {
		restaurantDictionary = new Dictionary<string, RestaurantData>();

		// easy_1 shows a plate at all three seats but seats an animal only in the center; "none"
		// marks an empty seat in ROUND_ANIMALS.
		RestaurantData easyRound1 = new RestaurantData();
		easyRound1.NAME = "easy_1";
		easyRound1.DEBUG_BTN_NAME = "SNAKE: CAKE";
		easyRound1.DIFFICULTY = 1;
		easyRound1.CAN_SHUFFLE_FOOD = false; //All of the same food.
		easyRound1.ROUND_ANIMALS = new string[] { "none","Snake","none" };
		easyRound1.ROUND_PLATES = new bool[] { true,true,true };
		easyRound1.ROUND_FOODS = new string[] { "cake","cake","cake" };
		easyRound1.ANSWER_FOOD_EN = new string[] { "cake" };
		easyRound1.ANSWER_FOOD_ES = new string[] { "cake" };
		easyRound1.ROUND_START_VO = "restaurant_33_";
		easyRound1.ROUND_END_VO = "restaurant_34_";
		restaurantDictionary.Add(easyRound1.NAME,easyRound1);

		// easy_2 sets the layout most later rounds reuse. One animal and one plate sit at the
		// center, three different foods are set out, and the single answer is one of those foods.
		RestaurantData easyRound2 = new RestaurantData();
		easyRound2.NAME = "easy_2";
		easyRound2.DEBUG_BTN_NAME = "JUICE: GOOSE";
		easyRound2.DIFFICULTY = 1;
		easyRound2.CAN_SHUFFLE_FOOD = true;
		easyRound2.ROUND_ANIMALS = new string[] { "none","Goose","none" };
		easyRound2.ROUND_PLATES = new bool[] { false,true,false };
		easyRound2.ROUND_FOODS = new string[] { "pie_medium","juice","salad" };
		easyRound2.ANSWER_FOOD_EN = new string[] { "juice" };
		easyRound2.ANSWER_FOOD_ES = new string[] { "juice" };
		easyRound2.ROUND_START_VO = "restaurant_35_";
		easyRound2.ROUND_END_VO = "restaurant_36_";
		restaurantDictionary.Add(easyRound2.NAME,easyRound2);

		RestaurantData easyRound3 = new RestaurantData();
		easyRound3.NAME = "easy_3";
		
		easyRound3.DEBUG_BTN_NAME = "APE: GRAPE";
		easyRound3.DIFFICULTY = 1;
		easyRound3.CAN_SHUFFLE_FOOD = true;
		easyRound3.ROUND_ANIMALS = new string[] { "none","Ape","none" }; 
		easyRound3.ROUND_PLATES = new bool[] { false,true,false };
		easyRound3.ROUND_FOODS = new string[] { "grapes","cake","salad" };
		easyRound3.ANSWER_FOOD_EN = new string[] { "grapes" };
		easyRound3.ANSWER_FOOD_ES = new string[] { "grapes" };
		easyRound3.ROUND_START_VO = "restaurant_37_";
		easyRound3.ROUND_END_VO = "restaurant_38_";
		restaurantDictionary.Add(easyRound3.NAME,easyRound3);

		RestaurantData easyRound4 = new RestaurantData();
		easyRound4.NAME = "easy_4";
		
		
		easyRound4.DEBUG_BTN_NAME = "3 BEES: 3 PEAS";
		easyRound4.DIFFICULTY = 1;
		easyRound4.CAN_SHUFFLE_FOOD = false;
		// easy_4 seats an animal at every seat, each with its own per-seat name, and shows all
		// three plates. All three foods are the same, so shuffling is off.
		easyRound4.ROUND_ANIMALS = new string[] { "BeeLeft","BeeCenter","BeeRight" }; 
		easyRound4.ROUND_PLATES = new bool[] { true,true,true };
		easyRound4.ROUND_FOODS = new string[] { "peas","peas","peas" };
		easyRound4.ANSWER_FOOD_EN = new string[] { "peas" };
		easyRound4.ANSWER_FOOD_ES = new string[] { "peas" };
		easyRound4.ROUND_START_VO = "restaurant_39_";
		easyRound4.ROUND_END_VO = "restaurant_40_";
		restaurantDictionary.Add(easyRound4.NAME,easyRound4);

		RestaurantData easyRound5 = new RestaurantData();
		easyRound5.NAME = "easy_5";
		
		easyRound5.DEBUG_BTN_NAME = "FLY: LARGE PIE";
		easyRound5.DIFFICULTY = 1;
		easyRound5.CAN_SHUFFLE_FOOD = false;
		easyRound5.ROUND_ANIMALS = new string[] { "none","FlyCenter","none" }; 
		easyRound5.ROUND_PLATES = new bool[] { false,true,false };
		// In easy_5 the center food slot holds "none" even though the center plate is shown. The
		// answer, pie_large, sits at index 0 instead.
		easyRound5.ROUND_FOODS = new string[] { "pie_large","none","pie_small" };
		easyRound5.ANSWER_FOOD_EN = new string[] { "pie_large" };
		easyRound5.ANSWER_FOOD_ES = new string[] { "pie_large" };
		easyRound5.ROUND_START_VO = "restaurant_41_";
		easyRound5.ROUND_END_VO = "restaurant_42_";
		restaurantDictionary.Add(easyRound5.NAME,easyRound5);

		RestaurantData easyRound6 = new RestaurantData();
		easyRound6.NAME = "easy_6";
		
		
		
		easyRound6.DEBUG_BTN_NAME = "BEAR: PEAR";
		easyRound6.DIFFICULTY = 1;
		easyRound6.CAN_SHUFFLE_FOOD = true;
		
		easyRound6.ROUND_ANIMALS = new string[] { "none","Bear","none" }; 
		easyRound6.ROUND_PLATES = new bool[] { false,true,false };
		easyRound6.ROUND_FOODS = new string[] { "raspberries","pear","orange" };
		easyRound6.ANSWER_FOOD_EN = new string[] { "pear" };
		easyRound6.ANSWER_FOOD_ES = new string[] { "pear" };
		easyRound6.ROUND_START_VO = "restaurant_43_";
		easyRound6.ROUND_END_VO = "restaurant_44_";
		restaurantDictionary.Add(easyRound6.NAME,easyRound6);




		// The hard rounds use DIFFICULTY 2, which is the value createRounds sorts into
		// restaurantDictionaryHard.
		RestaurantData hardRound1 = new RestaurantData();
		hardRound1.NAME = "hard_1";
		
		hardRound1.DEBUG_BTN_NAME = "TIGER: TOMATOES";
		hardRound1.DIFFICULTY = 2;
		hardRound1.CAN_SHUFFLE_FOOD = true;
		hardRound1.ROUND_ANIMALS = new string[] { "none","Tiger","none" }; 
		hardRound1.ROUND_PLATES = new bool[] { false,true,false };
		hardRound1.ROUND_FOODS = new string[] { "hot_dog","tomatoes","popsicle" };
		hardRound1.ANSWER_FOOD_EN = new string[] { "tomatoes" };
		hardRound1.ANSWER_FOOD_ES = new string[] { "tomatoes" };
		hardRound1.ROUND_START_VO = "restaurant_46_";
		hardRound1.ROUND_END_VO = "restaurant_47_";
		restaurantDictionary.Add(hardRound1.NAME,hardRound1);

		RestaurantData hardRound2 = new RestaurantData();
		hardRound2.NAME = "hard_2";
		
		
		hardRound2.DEBUG_BTN_NAME = "CAT: COOKIES";
		hardRound2.DIFFICULTY = 2;
		hardRound2.CAN_SHUFFLE_FOOD = true;
		hardRound2.ROUND_ANIMALS = new string[] { "none","Cat","none" }; 
		hardRound2.ROUND_PLATES = new bool[] { false,true,false };
		hardRound2.ROUND_FOODS = new string[] { "pineapple","cookies","donut" };
		hardRound2.ANSWER_FOOD_EN = new string[] { "cookies" };
		hardRound2.ANSWER_FOOD_ES = new string[] { "cookies" };
		hardRound2.ROUND_START_VO = "restaurant_48_";
		hardRound2.ROUND_END_VO = "restaurant_49_";
		restaurantDictionary.Add(hardRound2.NAME,hardRound2);

		RestaurantData hardRound3 = new RestaurantData();
		hardRound3.NAME = "hard_3";
		
		hardRound3.DEBUG_BTN_NAME = "DOG: DONUT";
		hardRound3.DIFFICULTY = 2;
		hardRound3.CAN_SHUFFLE_FOOD = true;
		hardRound3.ROUND_ANIMALS = new string[] { "none","Dog","none" }; 
		hardRound3.ROUND_PLATES = new bool[] { false,true,false };
		hardRound3.ROUND_FOODS = new string[] { "tomatoes","donut","pear" };
		// In hard_3 the two answer arrays differ: donut for EN, pear for ES. Both are among
		// ROUND_FOODS, so which food counts as correct depends on which array the game reads.
		hardRound3.ANSWER_FOOD_EN = new string[] { "donut" };
		hardRound3.ANSWER_FOOD_ES = new string[] { "pear" };
		hardRound3.ROUND_START_VO = "restaurant_50_";
		hardRound3.ROUND_END_VO = "restaurant_51_";
		restaurantDictionary.Add(hardRound3.NAME,hardRound3);

		RestaurantData hardRound4 = new RestaurantData();
		hardRound4.NAME = "hard_4";
		
		hardRound4.DEBUG_BTN_NAME = "LION: LEMONADE";
		hardRound4.DIFFICULTY = 2;
		hardRound4.CAN_SHUFFLE_FOOD = true;
		hardRound4.ROUND_ANIMALS = new string[] { "none","Lion","none" }; 
		hardRound4.ROUND_PLATES = new bool[] { false,true,false };
		hardRound4.ROUND_FOODS = new string[] { "peas","lemonade","chili_peppers" };
		hardRound4.ANSWER_FOOD_EN = new string[] { "lemonade" };
		hardRound4.ANSWER_FOOD_ES = new string[] { "lemonade" };
		hardRound4.ROUND_START_VO = "restaurant_52_";
		hardRound4.ROUND_END_VO = "restaurant_53_";
		restaurantDictionary.Add(hardRound4.NAME,hardRound4);
		

		RestaurantData hardRound5 = new RestaurantData();
		hardRound5.NAME = "hard_5";
		
		hardRound5.DEBUG_BTN_NAME = "BUTTERFLY: BANANA";
		hardRound5.DIFFICULTY = 2;
		hardRound5.CAN_SHUFFLE_FOOD = true;
		hardRound5.ROUND_ANIMALS = new string[] { "none","Butterfly","none" }; 
		hardRound5.ROUND_PLATES = new bool[] { false,true,false };
		hardRound5.ROUND_FOODS = new string[] { "apple","banana","tea" };
		// As in hard_3, the EN and ES answers differ here (banana against apple), and both foods
		// are on the table.
		hardRound5.ANSWER_FOOD_EN = new string[] { "banana" };
		hardRound5.ANSWER_FOOD_ES = new string[] { "apple" };
		hardRound5.ROUND_START_VO = "restaurant_54_";
		hardRound5.ROUND_END_VO = "restaurant_55_";
		restaurantDictionary.Add(hardRound5.NAME,hardRound5);
		

		RestaurantData hardRound6 = new RestaurantData();
		hardRound6.NAME = "hard_6";
		hardRound6.DEBUG_BTN_NAME = "PARROT: PINEAPPLE";
		hardRound6.DIFFICULTY = 2;
		hardRound6.CAN_SHUFFLE_FOOD = true;
		hardRound6.ROUND_ANIMALS = new string[] { "none","Parrot","none" }; 
		hardRound6.ROUND_PLATES = new bool[] { false,true,false };
		// This branch uses PMGameData.CURRENT_LANGAUGE as it stands when Start runs. With "es" the
		// third food is lemonade, which is the ES answer; otherwise it is cookies. A later
		// language change does not rebuild this entry until Start runs again.
		if(PMGameData.CURRENT_LANGAUGE=="es"){
			hardRound6.ROUND_FOODS = new string[] { "apple","pineapple","lemonade" };
			hardRound6.ANSWER_FOOD_EN = new string[] { "pineapple" };
			hardRound6.ANSWER_FOOD_ES = new string[] { "lemonade" };
		}else{
			hardRound6.ROUND_FOODS = new string[] { "apple","pineapple","cookies" };
			hardRound6.ANSWER_FOOD_EN = new string[] { "pineapple" };
			hardRound6.ANSWER_FOOD_ES = new string[] { "lemonade" };
		}
		hardRound6.ROUND_START_VO = "restaurant_56_";
		hardRound6.ROUND_END_VO = "restaurant_57_";
		restaurantDictionary.Add(hardRound6.NAME,hardRound6);
		
		// The explore rounds use DIFFICULTY 3 and give two answers, both taken from ROUND_FOODS.
		// This leaves exactly one non-answer food; in explore_1, for example, lemon and pickle
		// count and watermelon does not.
		RestaurantData exploreRound1 = new RestaurantData();
		exploreRound1.NAME = "explore_1";
		
		exploreRound1.DEBUG_BTN_NAME = "MOUSE: SOUR";
		exploreRound1.DIFFICULTY = 3;
		exploreRound1.CAN_SHUFFLE_FOOD = true;
		exploreRound1.ROUND_ANIMALS = new string[] { "none","Mouse","none" }; 
		exploreRound1.ROUND_PLATES = new bool[] { false,true,false };
		exploreRound1.ROUND_FOODS = new string[] { "lemon","pickle","watermelon" };
		exploreRound1.ANSWER_FOOD_EN = new string[] { "lemon","pickle" };
		exploreRound1.ANSWER_FOOD_ES = new string[] { "lemon","pickle" };
		exploreRound1.ROUND_START_VO = "restaurant_61_";
		exploreRound1.ROUND_END_VO = "restaurant_62_";
		restaurantDictionary.Add(exploreRound1.NAME,exploreRound1);

		RestaurantData exploreRound2 = new RestaurantData();
		exploreRound2.NAME = "explore_2";
		
		
		exploreRound2.DEBUG_BTN_NAME = "BUNNY: SWEET";
		exploreRound2.DIFFICULTY = 3;
		exploreRound2.CAN_SHUFFLE_FOOD = true;
		exploreRound2.ROUND_ANIMALS = new string[] { "none","Bunny","none" }; 
		exploreRound2.ROUND_PLATES = new bool[] { false,true,false };
		exploreRound2.ROUND_FOODS = new string[] { "cake","donut","peas" };
		exploreRound2.ANSWER_FOOD_EN = new string[] { "cake","donut" };
		exploreRound2.ANSWER_FOOD_ES = new string[] { "cake","donut" };
		exploreRound2.ROUND_START_VO = "restaurant_63_";
		exploreRound2.ROUND_END_VO = "restaurant_64_";
		restaurantDictionary.Add(exploreRound2.NAME,exploreRound2);

		RestaurantData exploreRound3 = new RestaurantData();
		exploreRound3.NAME = "explore_3";
		
		exploreRound3.DEBUG_BTN_NAME = "OCTOPUS: SALTY";
		exploreRound3.DIFFICULTY = 3;
		exploreRound3.CAN_SHUFFLE_FOOD = true;
		exploreRound3.ROUND_ANIMALS = new string[] { "none","Octopus","none" }; 
		exploreRound3.ROUND_PLATES = new bool[] { false,true,false };
		exploreRound3.ROUND_FOODS = new string[] { "popcorn","orange","french_fries" };
		exploreRound3.ANSWER_FOOD_EN = new string[] { "popcorn","french_fries" };
		exploreRound3.ANSWER_FOOD_ES = new string[] { "popcorn","french_fries" };
		exploreRound3.ROUND_START_VO = "restaurant_65_";
		exploreRound3.ROUND_END_VO = "restaurant_66_";
		restaurantDictionary.Add(exploreRound3.NAME,exploreRound3);

		RestaurantData exploreRound4 = new RestaurantData();
		exploreRound4.NAME = "explore_4";
		
		exploreRound4.DEBUG_BTN_NAME = "RACCOON: HOT";
		exploreRound4.DIFFICULTY = 3;
		exploreRound4.CAN_SHUFFLE_FOOD = true;
		exploreRound4.ROUND_ANIMALS = new string[] { "none","Raccoon","none" }; 
		exploreRound4.ROUND_PLATES = new bool[] { false,true,false };
		exploreRound4.ROUND_FOODS = new string[] { "raspberries","tea","hot_dog" };
		exploreRound4.ANSWER_FOOD_EN = new string[] { "tea","hot_dog" };
		exploreRound4.ANSWER_FOOD_ES = new string[] { "tea","hot_dog" };
		exploreRound4.ROUND_START_VO = "restaurant_67_";
		exploreRound4.ROUND_END_VO = "restaurant_68_";
		restaurantDictionary.Add(exploreRound4.NAME,exploreRound4);

		RestaurantData exploreRound5 = new RestaurantData();
		exploreRound5.NAME = "explore_5";
		
		exploreRound5.DEBUG_BTN_NAME = "ALLIGATOR: COLD";
		exploreRound5.DIFFICULTY = 3;
		exploreRound5.CAN_SHUFFLE_FOOD = true;
		exploreRound5.ROUND_ANIMALS = new string[] { "none","Alligator","none" }; 
		exploreRound5.ROUND_PLATES = new bool[] { false,true,false };
		exploreRound5.ROUND_FOODS = new string[] { "soup","popsicle","ice_cream_cone" };
		exploreRound5.ANSWER_FOOD_EN = new string[] { "popsicle","ice_cream_cone" };
		exploreRound5.ANSWER_FOOD_ES = new string[] { "popsicle","ice_cream_cone" };
		exploreRound5.ROUND_START_VO = "restaurant_69_";
		exploreRound5.ROUND_END_VO = "restaurant_70_";
		restaurantDictionary.Add(exploreRound5.NAME,exploreRound5);

		RestaurantData exploreRound6 = new RestaurantData();
		exploreRound6.NAME = "explore_6";
		
		exploreRound6.DEBUG_BTN_NAME = "PIG: SPICY";
		exploreRound6.DIFFICULTY = 3;
		exploreRound6.CAN_SHUFFLE_FOOD = true;
		exploreRound6.ROUND_ANIMALS = new string[] { "none","Pig","none" }; 
		exploreRound6.ROUND_PLATES = new bool[] { false,true,false };
		exploreRound6.ROUND_FOODS = new string[] { "chili_peppers","pear","hot_sauce" };
		exploreRound6.ANSWER_FOOD_EN = new string[] { "chili_peppers","hot_sauce" };
		exploreRound6.ANSWER_FOOD_ES = new string[] { "chili_peppers","hot_sauce" };
		exploreRound6.ROUND_START_VO = "restaurant_71_";
		exploreRound6.ROUND_END_VO = "restaurant_72_";
		restaurantDictionary.Add(exploreRound6.NAME,exploreRound6);
	}



	/// <summary>
	/// Sorts each master entry into a new easy, hard or explore dictionary by DIFFICULTY 1, 2 or 3.
	/// An entry with any other DIFFICULTY lands in none of them. Each call throws away the previous
	/// subsets, and with Start's data each subset ends up with six rounds.
	/// </summary>
	public static void createRounds(){
		
		restaurantDictionaryEasy = new Dictionary<string, RestaurantData>();
		restaurantDictionaryHard = new Dictionary<string, RestaurantData>();
		restaurantDictionaryExplore = new Dictionary<string, RestaurantData>();
		// The keys are copied into a list so the loop can visit them by index.
		List<string> keyList = new List<string>(restaurantDictionary.Keys); 
		for(int i = 0; i<keyList.Count; i++){
			RestaurantData currentData =  restaurantDictionary[keyList[i]];
			// Each entry goes in under its NAME. The master keys were the NAMEs at Add time, so
			// the subsets cannot get duplicate keys unless a NAME is changed afterwards.
			if(currentData.DIFFICULTY==1){
				restaurantDictionaryEasy.Add(currentData.NAME,currentData);
			}
			if(currentData.DIFFICULTY==2){
				restaurantDictionaryHard.Add(currentData.NAME,currentData);
			}
			if(currentData.DIFFICULTY==3){
				restaurantDictionaryExplore.Add(currentData.NAME,currentData);
			}
		}
	}

	/// <summary>
	/// Logs a round's NAME and DIFFICULTY through MonoBehaviour.print. data must not be null.
	/// </summary>
	public static void printData(RestaurantData data){
		print ("NAME: "+data.NAME);
		print ("DIFFICULTY: "+data.DIFFICULTY);
	}

}
