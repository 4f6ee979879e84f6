/*
 * Builds static lookup tables in Start: car rounds keyed by NAME and road signs keyed by SIGN_ID.
 * createRounds then splits the round table by DIFFICULTY into an easy table (1) and a hard table
 * (2). It reads carDictionary, so it must run after this component's Start. Each round's
 * SIGN_ANSWER_OPTIONS lists sign IDs from carSignDictionary, so sign and round entries have to be
 * edited together. Because the fields are static, every class can read them without a reference to
 * this component.
 */
using UnityEngine;
using System.Collections.Generic;

public class CarLevelData : MonoBehaviour 
{
	/// <summary>
	/// This table stays null until Start runs. Dictionary.Add throws on a duplicate key, so every
	/// NAME added below must be unique.
	/// </summary>
	public static Dictionary<string, CarRoundData> carDictionary;
	/// <summary>
	/// The easy and hard tables stay null until createRounds runs, and each call replaces them.
	/// </summary>
	public static Dictionary<string, CarRoundData> carDictionaryEasy;
	public static Dictionary<string, CarRoundData> carDictionaryHard;
	
	/// <summary>
	/// Every SIGN_ANSWER_OPTIONS entry must be a key here.
	/// </summary>
	public static Dictionary<int, CarSignData> carSignDictionary;
	
	private void Start()
	{
		carDictionary = new Dictionary<string, CarRoundData>();
		
		//easy
		
		var data = new CarRoundData();
		data.NAME = "color_blue";
		data.DEBUG_BTN_NAME = "COLOR: BLUE";
		// DIFFICULTY 1 puts this round into carDictionaryEasy through createRounds.
		data.DIFFICULTY = 1;
		data.ROUND_TYPE = "color";
		// This lists every sign whose SIGN_COLOR equals this round's color: sign 4 is the only
		// blue sign. Color rounds match on SIGN_COLOR, shape rounds on SIGN_SHAPE, and number
		// rounds use sign 11.
		data.SIGN_ANSWER_OPTIONS = new int[]{4};
		data.ROUND_COLOR = "blue";
		// "none" is the value CarGPS.setGPS checks before it sets a shape sprite.
		data.ROUND_SHAPE = "none";
		// Non-number rounds keep 0 here, and CarGPS still writes it into its hidden number text.
		data.ROUND_NUMBER = 0;
		data.ROUND_START_VO = "in_the_car_469_";
		data.ROUND_END_VO = "in_the_car_470_";
		carDictionary.Add(data.NAME, data);
		
		data = new CarRoundData();
		data.NAME = "color_yellow";
		data.DEBUG_BTN_NAME = "COLOR: YELLOW";
		data.DIFFICULTY = 1;
		data.ROUND_TYPE = "color";
		// Signs 1, 7 and 9 are the three yellow signs, so adding a yellow sign means adding its ID
		// here.
		data.SIGN_ANSWER_OPTIONS = new int[]{1, 7, 9};
		data.ROUND_COLOR = "yellow";
		data.ROUND_SHAPE = "none";
		data.ROUND_NUMBER = 0;
		data.ROUND_START_VO = "in_the_car_471_";
		data.ROUND_END_VO = "in_the_car_472_";
		carDictionary.Add(data.NAME, data);
		
		data = new CarRoundData();
		data.NAME = "shape_circle";
		data.DEBUG_BTN_NAME = "SHAPE: CIRCLE";
		data.DIFFICULTY = 1;
		data.ROUND_TYPE = "shape";
		// Sign 7 is the only sign with SIGN_SHAPE "circle".
		data.SIGN_ANSWER_OPTIONS = new int[]{7};
		data.ROUND_COLOR = "none";
		data.ROUND_SHAPE = "circle";
		data.ROUND_NUMBER = 0;
		data.ROUND_START_VO = "in_the_car_473_";
		data.ROUND_END_VO = "in_the_car_474_";
		carDictionary.Add(data.NAME, data);
		
		data = new CarRoundData();
		data.NAME = "shape_rectangle";
		data.DEBUG_BTN_NAME = "SHAPE: RECTANGLE";
		data.DIFFICULTY = 1;
		data.ROUND_TYPE = "shape";
		// Signs 2, 3 and 8 are all the rectangle signs. Sign 8 is the one with a default
		// SIGN_NUMBER.
		data.SIGN_ANSWER_OPTIONS = new int[]{2, 3, 8};
		data.ROUND_COLOR = "none";
		data.ROUND_SHAPE = "rectangle";
		data.ROUND_NUMBER = 0;
		data.ROUND_START_VO = "in_the_car_475_";
		data.ROUND_END_VO = "in_the_car_478_";
		carDictionary.Add(data.NAME, data);
		
		data = new CarRoundData();
		data.NAME = "shape_triangle";
		data.DEBUG_BTN_NAME = "SHAPE: TRIANGLE";
		data.DIFFICULTY = 1;
		data.ROUND_TYPE = "shape";
		data.SIGN_ANSWER_OPTIONS = new int[]{10};
		data.ROUND_COLOR = "none";
		data.ROUND_SHAPE = "triangle";
		data.ROUND_NUMBER = 0;
		data.ROUND_START_VO = "in_the_car_479_";
		data.ROUND_END_VO = "in_the_car_480_";
		carDictionary.Add(data.NAME, data);
		
		data = new CarRoundData();
		data.NAME = "color_green";
		data.DEBUG_BTN_NAME = "COLOR: GREEN";
		data.DIFFICULTY = 1;
		data.ROUND_TYPE = "color";
		// Signs 3 and 5 are the green signs, so sign 3 also answers the rectangle round.
		data.SIGN_ANSWER_OPTIONS = new int[]{3, 5};
		data.ROUND_COLOR = "green";
		data.ROUND_SHAPE = "none";
		data.ROUND_NUMBER = 0;
		data.ROUND_START_VO = "in_the_car_481_";
		data.ROUND_END_VO = "in_the_car_482_";
		carDictionary.Add(data.NAME, data);
		
		//hard
		
		data = new CarRoundData();
		data.NAME = "shape_rhombus";
		data.DEBUG_BTN_NAME = "SHAPE: RHOMBUS";
		// DIFFICULTY 2 puts this round into carDictionaryHard. A value other than 1 or 2 would put
		// it in neither table.
		data.DIFFICULTY = 2;
		data.ROUND_TYPE = "shape";
		data.SIGN_ANSWER_OPTIONS = new int[]{9};
		data.ROUND_COLOR = "none";
		data.ROUND_SHAPE = "rhombus";
		data.ROUND_NUMBER = 0;
		data.ROUND_START_VO = "in_the_car_489_";
		data.ROUND_END_VO = "in_the_car_490_";
		carDictionary.Add(data.NAME, data);
		
		data = new CarRoundData();
		data.NAME = "shape_pentagon";
		data.DEBUG_BTN_NAME = "SHAPE: PENTAGON";
		data.DIFFICULTY = 2;
		data.ROUND_TYPE = "shape";
		data.SIGN_ANSWER_OPTIONS = new int[]{1};
		data.ROUND_COLOR = "none";
		data.ROUND_SHAPE = "pentagon";
		data.ROUND_NUMBER = 0;
		data.ROUND_START_VO = "in_the_car_491_";
		data.ROUND_END_VO = "in_the_car_492_";
		carDictionary.Add(data.NAME, data);
		
		data = new CarRoundData();
		data.NAME = "number_3";
		data.DEBUG_BTN_NAME = "NUMBER: 3";
		data.DIFFICULTY = 2;
		data.ROUND_TYPE = "number";
		// All four number rounds share sign 11. It is the one sign ID for which initRoadSign keeps
		// the number it is given.
		data.SIGN_ANSWER_OPTIONS = new int[]{11};
		data.ROUND_COLOR = "none";
		// For number rounds CarGPS still loads the "car_gps_highway" sprite, but keeps the shape
		// display hidden.
		data.ROUND_SHAPE = "highway";
		// CarGPS shows this value as text. The four number rounds differ only in this value, their
		// names and their voice-over keys.
		data.ROUND_NUMBER = 3;
		data.ROUND_START_VO = "in_the_car_493_";
		data.ROUND_END_VO = "in_the_car_494_";
		carDictionary.Add(data.NAME, data);
		
		data = new CarRoundData();
		data.NAME = "number_5";
		data.DEBUG_BTN_NAME = "NUMBER: 5";
		data.DIFFICULTY = 2;
		data.ROUND_TYPE = "number";
		data.SIGN_ANSWER_OPTIONS = new int[]{11};
		data.ROUND_COLOR = "none";
		data.ROUND_SHAPE = "highway";
		data.ROUND_NUMBER = 5;
		data.ROUND_START_VO = "in_the_car_495_";
		data.ROUND_END_VO = "in_the_car_496_";
		carDictionary.Add(data.NAME, data);
		
		data = new CarRoundData();
		data.NAME = "number_9";
		data.DEBUG_BTN_NAME = "NUMBER: 9";
		data.DIFFICULTY = 2;
		data.ROUND_TYPE = "number";
		data.SIGN_ANSWER_OPTIONS = new int[]{11};
		data.ROUND_COLOR = "none";
		data.ROUND_SHAPE = "highway";
		data.ROUND_NUMBER = 9;
		data.ROUND_START_VO = "in_the_car_497_";
		data.ROUND_END_VO = "in_the_car_498_";
		carDictionary.Add(data.NAME, data);
		
		data = new CarRoundData();
		data.NAME = "number_6";
		data.DEBUG_BTN_NAME = "NUMBER: 6";
		data.DIFFICULTY = 2;
		data.ROUND_TYPE = "number";
		data.SIGN_ANSWER_OPTIONS = new int[]{11};
		data.ROUND_COLOR = "none";
		data.ROUND_SHAPE = "highway";
		data.ROUND_NUMBER = 6;
		data.ROUND_START_VO = "in_the_car_499_";
		data.ROUND_END_VO = "in_the_car_500_";
		carDictionary.Add(data.NAME, data);
		
		// SIGN_NUMBER here is only a default: initRoadSign sets each placed sign's own copy.
		carSignDictionary = new Dictionary<int, CarSignData>();
		
		var dataSign = new CarSignData();
		dataSign.SIGN_ID = 1;
		dataSign.SIGN_SPRITE_NAME = "car_sign_crossing";
		dataSign.SIGN_COLOR = "yellow";
		// Pentagon links this sign to the shape_pentagon round, and yellow links it to
		// color_yellow.
		dataSign.SIGN_SHAPE = "pentagon";
		dataSign.SIGN_NUMBER = 0;
		dataSign.SIGN_VO_NAME = "in_the_car_505_";
		carSignDictionary.Add(dataSign.SIGN_ID, dataSign);
		
		dataSign = new CarSignData();
		dataSign.SIGN_ID = 2;
		dataSign.SIGN_SPRITE_NAME = "car_sign_do_not_pass";
		dataSign.SIGN_COLOR = "white";
		dataSign.SIGN_SHAPE = "rectangle";
		dataSign.SIGN_NUMBER = 0;
		dataSign.SIGN_VO_NAME = "in_the_car_509_";
		carSignDictionary.Add(dataSign.SIGN_ID, dataSign);
		
		dataSign = new CarSignData();
		dataSign.SIGN_ID = 3;
		dataSign.SIGN_SPRITE_NAME = "car_sign_exit";
		dataSign.SIGN_COLOR = "green";
		dataSign.SIGN_SHAPE = "rectangle";
		dataSign.SIGN_NUMBER = 0;
		dataSign.SIGN_VO_NAME = "in_the_car_508_";
		carSignDictionary.Add(dataSign.SIGN_ID, dataSign);
		
		dataSign = new CarSignData();
		dataSign.SIGN_ID = 4;
		dataSign.SIGN_SPRITE_NAME = "car_sign_gas";
		dataSign.SIGN_COLOR = "blue";
		// No round uses the shape "square", so signs 4, 5 and 6 can only be answers through their
		// color.
		dataSign.SIGN_SHAPE = "square";
		dataSign.SIGN_NUMBER = 0;
		dataSign.SIGN_VO_NAME = "in_the_car_507_";
		carSignDictionary.Add(dataSign.SIGN_ID, dataSign);
		
		dataSign = new CarSignData();
		dataSign.SIGN_ID = 5;
		dataSign.SIGN_SPRITE_NAME = "car_sign_library";
		dataSign.SIGN_COLOR = "green";
		dataSign.SIGN_SHAPE = "square";
		dataSign.SIGN_NUMBER = 0;
		dataSign.SIGN_VO_NAME = "in_the_car_511_";
		carSignDictionary.Add(dataSign.SIGN_ID, dataSign);
		
		dataSign = new CarSignData();
		dataSign.SIGN_ID = 6;
		dataSign.SIGN_SPRITE_NAME = "car_sign_no_u_turn";
		// No round uses red, and sign 6 is square, so sign 6 is in no round's SIGN_ANSWER_OPTIONS.
		dataSign.SIGN_COLOR = "red";
		dataSign.SIGN_SHAPE = "square";
		dataSign.SIGN_NUMBER = 0;
		dataSign.SIGN_VO_NAME = "in_the_car_516_";
		carSignDictionary.Add(dataSign.SIGN_ID, dataSign);
		
		dataSign = new CarSignData();
		dataSign.SIGN_ID = 7;
		dataSign.SIGN_SPRITE_NAME = "car_sign_railroad_crossing";
		dataSign.SIGN_COLOR = "yellow";
		dataSign.SIGN_SHAPE = "circle";
		dataSign.SIGN_NUMBER = 0;
		dataSign.SIGN_VO_NAME = "in_the_car_503_";
		carSignDictionary.Add(dataSign.SIGN_ID, dataSign);
		
		dataSign = new CarSignData();
		dataSign.SIGN_ID = 8;
		dataSign.SIGN_SPRITE_NAME = "car_sign_speed_limit";
		dataSign.SIGN_COLOR = "white";
		dataSign.SIGN_SHAPE = "rectangle";
		// Because sign 8 is not 11, initRoadSign sets a placed sign's copy of this 45 to 0.
		dataSign.SIGN_NUMBER = 45;
		dataSign.SIGN_VO_NAME = "in_the_car_519_";
		carSignDictionary.Add(dataSign.SIGN_ID, dataSign);
		
		dataSign = new CarSignData();
		dataSign.SIGN_ID = 9;
		dataSign.SIGN_SPRITE_NAME = "car_sign_turn_ahead";
		dataSign.SIGN_COLOR = "yellow";
		dataSign.SIGN_SHAPE = "rhombus";
		dataSign.SIGN_NUMBER = 0;
		dataSign.SIGN_VO_NAME = "in_the_car_510_";
		carSignDictionary.Add(dataSign.SIGN_ID, dataSign);
		
		dataSign = new CarSignData();
		dataSign.SIGN_ID = 10;
		dataSign.SIGN_SPRITE_NAME = "car_sign_yield";
		dataSign.SIGN_COLOR = "red";
		// Sign 10 is red like sign 6, but it is reachable because it is the only triangle.
		dataSign.SIGN_SHAPE = "triangle";
		dataSign.SIGN_NUMBER = 0;
		dataSign.SIGN_VO_NAME = "in_the_car_504_";
		carSignDictionary.Add(dataSign.SIGN_ID, dataSign);
		
		dataSign = new CarSignData();
		dataSign.SIGN_ID = 11;
		dataSign.SIGN_SPRITE_NAME = "car_sign_highway";
		dataSign.SIGN_COLOR = "white";
		// "highway_sign" does not equal the number rounds' ROUND_SHAPE of "highway", so number
		// rounds reach this sign only by its ID, 11.
		dataSign.SIGN_SHAPE = "highway_sign";
		dataSign.SIGN_NUMBER = 0;
		dataSign.SIGN_VO_NAME = "in_the_car_0_";
		carSignDictionary.Add(dataSign.SIGN_ID, dataSign);
	}
	
	public static void createRounds()
	{
		// New tables on every call mean repeated calls never hit a duplicate key in Add.
		carDictionaryEasy = new Dictionary<string, CarRoundData>();
		carDictionaryHard = new Dictionary<string, CarRoundData>();
		
		// The keys are copied to a list and each round is looked up by key. A round lands in the
		// easy or hard table under its NAME, which matches its key here.
		List<string> roundDictKeys = new List<string>(carDictionary.Keys);
		
		for(int n = 0; n < roundDictKeys.Count; n++)
		{
			CarRoundData data = carDictionary[roundDictKeys[n]];
			
			// Rounds with DIFFICULTY 3 fall through both checks and go into neither table.
			if(data.DIFFICULTY == 1)
			{
				carDictionaryEasy.Add(data.NAME, data);
			}
			
			if(data.DIFFICULTY == 2)
			{
				carDictionaryHard.Add(data.NAME, data);
			}
		}
	}
	
	/// <summary>
	/// This prints through MonoBehaviour.print. It leaves out DEBUG_BTN_NAME and the voice-over
	/// keys, and it needs SIGN_ANSWER_OPTIONS to be non-null.
	/// </summary>
	public static void printRoundData(CarRoundData data)
	{
		print("NAME: "+ data.NAME);
		print("DIFFICULTY: "+ data.DIFFICULTY);
		print("ROUND_TYPE: "+ data.ROUND_TYPE); 
		print("SIGN_ANSWER_OPTIONS.Length: "+data.SIGN_ANSWER_OPTIONS.Length); 
		print("ROUND_COLOR: "+ data.ROUND_COLOR);
		print("ROUND_SHAPE:"+ data.ROUND_SHAPE); 
		print("ROUND_NUMBER: "+ data.ROUND_NUMBER);
	}
	
	/// <summary>
	/// SIGN_VO_NAME is not printed.
	/// </summary>
	public static void printSignData(CarSignData data)
	{
		print("SIGN_ID: "+data.SIGN_ID);
		print("SIGN_SPRITE_NAME: "+data.SIGN_SPRITE_NAME);
		print("SIGN_COLOR: "+data.SIGN_COLOR);
		print("SIGN_SHAPE: "+data.SIGN_SHAPE);
		print("SIGN_NUMBER: "+data.SIGN_NUMBER);
	}
}
