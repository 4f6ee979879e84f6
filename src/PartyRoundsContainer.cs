/*
 * Holds eighteen round objects, six each for easy, hard and explore, and switches the visible one
 * by the NAME of the given PartyData. Start hides every direct child. initNewRound then hides the
 * previous round, maps the name to its round object, initialises it with the data, and shows it
 * along with its boxes and toys. lockSmokeValues calls lockParticleValues on the smoke emitter of
 * each of the eighteen rounds.
 */
using UnityEngine;

public class PartyRoundsContainer : MonoBehaviour
{
    public PartyData currentPartyData;
    public PartyRound currentPartyRound;
    
    public PartyRound easyRound1;
    public PartyRound easyRound2;
    public PartyRound easyRound3;
    public PartyRound easyRound4;
    public PartyRound easyRound5;
    public PartyRound easyRound6;
    
    public PartyRound hardRound1;
    public PartyRound hardRound2;
    public PartyRound hardRound3;
    public PartyRound hardRound4;
    public PartyRound hardRound5;
    public PartyRound hardRound6;
    
    public PartyRound exploreRound1;
    public PartyRound exploreRound2;
    public PartyRound exploreRound3;
    public PartyRound exploreRound4;
    public PartyRound exploreRound5;
    public PartyRound exploreRound6;
    
    // Use this for initialization
    void Start()
    {
        // Every direct child starts hidden, so no round shows until initNewRound picks one.
        foreach (Transform child in gameObject.transform) 
        {
            child.gameObject.SetActive(false);
        }
    }
    
    public void lockSmokeValues()
    {
        // Needs all eighteen round fields and their smokeEmitter references assigned.
        easyRound1.smokeEmitter.lockParticleValues();
        easyRound2.smokeEmitter.lockParticleValues();
        easyRound3.smokeEmitter.lockParticleValues();
        easyRound4.smokeEmitter.lockParticleValues();
        easyRound5.smokeEmitter.lockParticleValues();
        easyRound6.smokeEmitter.lockParticleValues();
        
        hardRound1.smokeEmitter.lockParticleValues();
        hardRound2.smokeEmitter.lockParticleValues();
        hardRound3.smokeEmitter.lockParticleValues();
        hardRound4.smokeEmitter.lockParticleValues();
        hardRound5.smokeEmitter.lockParticleValues();
        hardRound6.smokeEmitter.lockParticleValues();
        
        exploreRound1.smokeEmitter.lockParticleValues();
        exploreRound2.smokeEmitter.lockParticleValues();
        exploreRound3.smokeEmitter.lockParticleValues();
        exploreRound4.smokeEmitter.lockParticleValues();
        exploreRound5.smokeEmitter.lockParticleValues();
        exploreRound6.smokeEmitter.lockParticleValues();
    }
    
    public void initNewRound(PartyData partyData)
    {
        // Hides the previous round first, so only one round object is active at a time.
        if (currentPartyRound != null)
        {
            currentPartyRound.gameObject.SetActive(false);
            currentPartyRound = null;
        }
        
        currentPartyData = partyData;
        
        // NAME must match one of these cases. An unmatched name leaves currentPartyRound null, and
        // the calls below then fail.
        switch(currentPartyData.NAME)
        {
            case "easy_airplane":
                currentPartyRound = easyRound1;
                break;
            case "easy_train":
                currentPartyRound = easyRound2;
                break;
            case "easy_guitar":
                currentPartyRound = easyRound3;
                break;
            case "easy_duck":
                currentPartyRound = easyRound4;
                break;
            case "easy_binoculars":
                currentPartyRound = easyRound5;
                break;
            case "easy_submarine":
                currentPartyRound = easyRound6;
                break;
            
            case "hard_sailboat":
                currentPartyRound = hardRound1;
                break;
            case "hard_xylophone":
                currentPartyRound = hardRound2;
                break;
            case "hard_chicken":
                currentPartyRound = hardRound3;
                break;
            case "hard_guitar":
                currentPartyRound = hardRound4;
                break;
            case "hard_party_hat":
                currentPartyRound = hardRound5;
                break;
            case "hard_screwdriver":
                currentPartyRound = hardRound6;
                break;
            
            case "explore_rocket":
                currentPartyRound = exploreRound1;
                break;
            case "explore_pig":
                currentPartyRound = exploreRound2;
                break;
            case "explore_baseball":
                currentPartyRound = exploreRound3;
                break;
            case "explore_bucket":
                currentPartyRound = exploreRound4;
                break;
            case "explore_hammer":
                currentPartyRound = exploreRound5;
                break;
            case "explore_horse":
                currentPartyRound = exploreRound6;
                break;
        }
        
        // The round receives its data before it is activated and before its boxes and toys are
        // shown.
        currentPartyRound.initRound(currentPartyData);
        currentPartyRound.gameObject.SetActive(true);
        currentPartyRound.showBoxes();
        currentPartyRound.showToys();
    }
    
    // Update is called once per frame
    void Update()
    {
    }
}
