/*
 * Holds one town building's sign, letter and letter mask, and sets them up each round from
 * GameInTown's difficulty. At start it records the sign sprite the building was placed with and
 * derives from it the letter sprite and the round-end VO prefix. reset hides all three and
 * restores that sprite. initBuilding then shows the sign; for the building flagged
 * isExploreBuilding, it instead hides the sign in easy, adds the letter mask in hard, or swaps in
 * another building's sign from GameInTown.exploreSignList in explore. randomSignName picks any of
 * the other eleven signs.
 */
using System.Collections.Generic;
using System;

public class InTownBuilding : UnityEngine.MonoBehaviour 
{
    /// <summary>
    /// Found once in Start with FindObjectOfType. initBuilding and randomSignName_Explore need a
    /// GameInTown in the scene before they are called.
    /// </summary>
    GameInTown gameInTown;

    public InTownData currentInTownData;

    public tk2dSprite letter;
    public tk2dSlicedSprite letterMasker;

    public tk2dSprite sign;
    public bool isExploreBuilding;
    /// <summary>
    /// True when the shown sign already belongs to this building. initBuilding sets it false only
    /// for the isExploreBuilding building, and reset sets it false for every building.
    /// </summary>
    public bool signFixed = false;

    /// <summary>
    /// The sign sprite name at scene start. reset uses it to undo the swap made in explore rounds.
    /// </summary>
    public string originalSignName = "";
    /// <summary>
    /// The letter sprite for that sign. It stays empty if the sign is not one of the twelve listed
    /// in Start.
    /// </summary>
    public string originalSignLetter = "";

    /// <summary>
    /// The VO prefix for this sign, set in Start. It stays empty for unlisted signs.
    /// </summary>
    public string roundEndVo = "";
	
	void Start()
	{
        gameInTown = FindObjectOfType(typeof(GameInTown)) as GameInTown;
		// The sign GameObject is renamed to its sprite name, so both switches below key off the
		// sprite the building was built with.
		originalSignName = sign.GetCurrentSpriteDef().name;
        sign.name = originalSignName;

        // Several signs share a letter: groceries and gas station both give g, bus stop and bank
        // both give b, and library and laundromat both give l.
        switch (sign.name)
        {
            case "in_town_sign_groceries": originalSignLetter = "in_town_letter_g"; break;
            case "in_town_sign_library": originalSignLetter = "in_town_letter_l"; break;
            case "in_town_sign_toy_store": originalSignLetter = "in_town_letter_t"; break;
            case "in_town_sign_hospital": originalSignLetter = "in_town_letter_h"; break;
            
            case "in_town_sign_bus_stop": originalSignLetter = "in_town_letter_b"; break;
            case "in_town_sign_ice_cream": originalSignLetter = "in_town_letter_i"; break;
            case "in_town_sign_post_office": originalSignLetter = "in_town_letter_p"; break;
            case "in_town_sign_bank": originalSignLetter = "in_town_letter_b"; break;
            case "in_town_sign_laundromat": originalSignLetter = "in_town_letter_l"; break;
            case "in_town_sign_fire_station": originalSignLetter = "in_town_letter_f"; break;
            case "in_town_sign_school": originalSignLetter = "in_town_letter_s"; break;
            case "in_town_sign_gas_station": originalSignLetter = "in_town_letter_g"; break;  
        }

        switch (sign.name)
        {
            case "in_town_sign_groceries": roundEndVo = "in_town_386_"; break;
            case "in_town_sign_post_office": roundEndVo = "in_town_387_"; break;
            case "in_town_sign_hospital": roundEndVo = "in_town_388_"; break;
            case "in_town_sign_bank": roundEndVo = "in_town_389_"; break;
            case "in_town_sign_library": roundEndVo = "in_town_390_"; break;
            case "in_town_sign_toy_store": roundEndVo = "in_town_391_"; break;

            case "in_town_sign_gas_station": roundEndVo = "in_town_394_"; break;
            case "in_town_sign_bus_stop": roundEndVo = "in_town_395_"; break;
            case "in_town_sign_fire_station": roundEndVo = "in_town_396_"; break;
            case "in_town_sign_laundromat": roundEndVo = "in_town_397_"; break;
            case "in_town_sign_ice_cream": roundEndVo = "in_town_398_"; break;
            case "in_town_sign_school": roundEndVo = "in_town_399_"; break;
        }
	}

    /// <summary>
    /// isExploreBuilding is cleared here as well, so it has to be set again after reset and before
    /// initBuilding reads it.
    /// </summary>
    public void reset()
    {
        signFixed = false;
        isExploreBuilding = false;

        letter.gameObject.SetActive(false);
        letterMasker.gameObject.SetActive(false);
        sign.gameObject.SetActive(false);

        sign.SetSprite(originalSignName);
    }

    public void initBuilding()
    {
        // Only difficulties 1 to 3 change anything here. The letter is never turned on here, so it
        // stays hidden as reset left it.
        switch (gameInTown.currentDifficulty)
        {
            case 1:
                if(isExploreBuilding)
                {
                    signFixed = false;

                    // Easy: the explore building has no sign.
                    sign.gameObject.SetActive(false);
                }
                else
                {
                    signFixed = true;

                    sign.gameObject.SetActive(true);
                }
                break;

            case 2:
                if(isExploreBuilding)
                {
                    signFixed = false;

                    sign.gameObject.SetActive(true);
                    // Hard: the explore building keeps its sign, with the letter mask shown over
                    // it.
                    letterMasker.gameObject.SetActive(true);
                }
                else
                {
                    signFixed = true;

                    sign.gameObject.SetActive(true);
                }
                break;

            case 3:
                if (isExploreBuilding)
                {
                    signFixed = false;

                    sign.gameObject.SetActive(true);

                    // Explore: takes a sign from the shared pool, so each call that finds a sign
                    // shrinks GameInTown.exploreSignList by one.
                    sign.SetSprite(randomSignName_Explore());
                    //Randomize Sign
                }
                else
                {
                    signFixed = true;

                    sign.gameObject.SetActive(true);
                }
                break;
        }
    }

    /// <summary>
    /// Maps the building's GameObject name to its own sign name. The fallback text matches no sign,
    /// so randomSignName_Explore finds no entry for it and uses index 0.
    /// </summary>
    public string getSignName()
    {
        switch (this.name)
        {
            case "GroceryStore": return "in_town_sign_groceries";
            case "Library": return "in_town_sign_library";
            case "ToyStore": return "in_town_sign_toy_store";
            case "Hospital": return "in_town_sign_hospital";

            case "BusStop": return "in_town_sign_bus_stop";
            case "IceCreamTruck": return "in_town_sign_ice_cream";
            case "PostOffice": return "in_town_sign_post_office";
            case "Bank": return "in_town_sign_bank";
            case "Laundromat": return "in_town_sign_laundromat";
            case "FireStation": return "in_town_sign_fire_station";
            case "School": return "in_town_sign_school";
            case "GasStation": return "in_town_sign_gas_station";
        }

        return "(unnamed building)";
    }

    /// <summary>
    /// Looks for this building's own sign in a copy of the shared list, takes the entry three
    /// places after it (wrapping past the end), and removes that choice from the shared list. With
    /// all six present, BusStop sits at 0 and gets in_town_sign_fire_station at 3. The list then
    /// holds five, and IceCreamTruck at 1 gets index 4, in_town_sign_gas_station. If its own sign
    /// is already gone, the first remaining entry is used.
    /// </summary>
    public string randomSignName_Explore()
    {
        List<string> tempList = new List<string>(gameInTown.exploreSignList);
        int index = 0;

        for (int i = 0; i < tempList.Count; i++)
        {
            if (tempList[i] == this.getSignName())
            {
                index = i + 3;
                // This loop wraps the index like a modulo. On an empty list the for loop never
                // runs, so the count check below handles that case.
                while(index >= tempList.Count)
                {
                    index = index - tempList.Count;
                }
            }
        }

        // With an empty pool it logs a message and returns an empty name, leaving the shared list
        // unchanged.
        if (tempList.Count == 0)
        {
            UnityEngine.MonoBehaviour.print("ERROR: No more signs to choose from! - randomSignName_Explore()");
            return "";
        }

        string result = tempList[index];
        gameInTown.exploreSignList.Remove(result);

        UnityEngine.MonoBehaviour.print(this.name + " assigned to " + result);
        return result;
    }

    public string randomSignName()
    {
        // Each building lists the other eleven signs, so the pick, the first entry after
        // ZUtils.ShuffleString, is never the building's own sign. An unlisted name leaves signs as
        // a one-slot array that holds null.
        string[] signs = new string[1];

        switch (this.name)
        {
            case "GroceryStore": signs = new string[] { "in_town_sign_bank", "in_town_sign_bus_stop", "in_town_sign_fire_station", "in_town_sign_gas_station", "in_town_sign_hospital", "in_town_sign_ice_cream", "in_town_sign_laundromat", "in_town_sign_library", "in_town_sign_post_office", "in_town_sign_school", "in_town_sign_toy_store" }; break;
            case "Library": signs = new string[] { "in_town_sign_bank", "in_town_sign_bus_stop", "in_town_sign_fire_station", "in_town_sign_gas_station", "in_town_sign_groceries", "in_town_sign_hospital", "in_town_sign_ice_cream", "in_town_sign_laundromat", "in_town_sign_post_office", "in_town_sign_school", "in_town_sign_toy_store" }; break;
            case "ToyStore": signs = new string[] { "in_town_sign_bank", "in_town_sign_bus_stop", "in_town_sign_fire_station", "in_town_sign_gas_station", "in_town_sign_groceries", "in_town_sign_hospital", "in_town_sign_ice_cream", "in_town_sign_laundromat", "in_town_sign_library", "in_town_sign_post_office", "in_town_sign_school" }; break;
            case "Hospital": signs = new string[] { "in_town_sign_bank", "in_town_sign_bus_stop", "in_town_sign_fire_station", "in_town_sign_gas_station", "in_town_sign_groceries", "in_town_sign_ice_cream", "in_town_sign_laundromat", "in_town_sign_library", "in_town_sign_post_office", "in_town_sign_school", "in_town_sign_toy_store" }; break;

            case "BusStop": signs = new string[] { "in_town_sign_bank", "in_town_sign_fire_station", "in_town_sign_gas_station", "in_town_sign_groceries", "in_town_sign_hospital", "in_town_sign_ice_cream", "in_town_sign_laundromat", "in_town_sign_library", "in_town_sign_post_office", "in_town_sign_school", "in_town_sign_toy_store" }; break;
            case "IceCreamTruck": signs = new string[] { "in_town_sign_bank", "in_town_sign_bus_stop", "in_town_sign_fire_station", "in_town_sign_gas_station", "in_town_sign_groceries", "in_town_sign_hospital", "in_town_sign_laundromat", "in_town_sign_library", "in_town_sign_post_office", "in_town_sign_school", "in_town_sign_toy_store" }; break;
            case "PostOffice": signs = new string[] { "in_town_sign_bank", "in_town_sign_bus_stop", "in_town_sign_fire_station", "in_town_sign_gas_station", "in_town_sign_groceries", "in_town_sign_hospital", "in_town_sign_ice_cream", "in_town_sign_laundromat", "in_town_sign_library", "in_town_sign_school", "in_town_sign_toy_store" }; break;
            case "Bank": signs = new string[] { "in_town_sign_bus_stop", "in_town_sign_fire_station", "in_town_sign_gas_station", "in_town_sign_groceries", "in_town_sign_hospital", "in_town_sign_ice_cream", "in_town_sign_laundromat", "in_town_sign_library", "in_town_sign_post_office", "in_town_sign_school", "in_town_sign_toy_store" }; break;
            case "Laundromat": signs = new string[] { "in_town_sign_bank", "in_town_sign_bus_stop", "in_town_sign_fire_station", "in_town_sign_gas_station", "in_town_sign_groceries", "in_town_sign_hospital", "in_town_sign_ice_cream", "in_town_sign_library", "in_town_sign_post_office", "in_town_sign_school", "in_town_sign_toy_store" }; break;
            case "FireStation": signs = new string[] { "in_town_sign_bank", "in_town_sign_bus_stop", "in_town_sign_gas_station", "in_town_sign_groceries", "in_town_sign_hospital", "in_town_sign_ice_cream", "in_town_sign_laundromat", "in_town_sign_library", "in_town_sign_post_office", "in_town_sign_school", "in_town_sign_toy_store" }; break;
            case "School": signs = new string[] { "in_town_sign_bank", "in_town_sign_bus_stop", "in_town_sign_fire_station", "in_town_sign_gas_station", "in_town_sign_groceries", "in_town_sign_hospital", "in_town_sign_ice_cream", "in_town_sign_laundromat", "in_town_sign_library", "in_town_sign_post_office", "in_town_sign_toy_store" }; break;
            case "GasStation": signs = new string[] { "in_town_sign_bank", "in_town_sign_bus_stop", "in_town_sign_fire_station", "in_town_sign_groceries", "in_town_sign_hospital", "in_town_sign_ice_cream", "in_town_sign_laundromat", "in_town_sign_library", "in_town_sign_post_office", "in_town_sign_school", "in_town_sign_toy_store" }; break;  
        }

        ZUtils.ShuffleString(signs);
        return signs[0];
    }

	void Update () 
	{	
	}
}
