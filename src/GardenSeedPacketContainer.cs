/*
 * Creates, shows, hides and destroys the row of seed packets for a round, and turns presses on a
 * packet into seeds. initNewRound instantiates one packet per flower type and shows them.
 * showSeedPackets subscribes to each packet's press event. hideSeedPackets unsubscribes before
 * sliding the packets away and reports to GameInTheGarden after 0.75 s. reset destroys the packets
 * before the next round, and getSeedPacketFromSeed maps a seed back to its packet.
 */
using UnityEngine;
using System.Collections.Generic;

public class GardenSeedPacketContainer : MonoBehaviour 
{
	private GameInTheGarden gameInTheGarden;
	
	public GardenData currentGardenData;
	
	public GardenSeedPacket gardenSeedPacket;
	
	public List<GardenSeedPacket> seedPacketsArray = new List<GardenSeedPacket>();
	
	/// <summary>
	/// Checked on each packet press; while false, presses create no seed.
	/// </summary>
	public bool canGrabSeed = true;
	
	string[] seedDropSoundNamesArray = new string[] { "seed_drop_1", "seed_drop_2", "seed_drop_3",
									"seed_drop_4", "seed_drop_5", "seed_drop_6" };

	// Use this for initialization
	void Start () 
	{
		
	}
	
	public void reset()
	{
		canGrabSeed = true;
		
		// Destroys every packet, so that initNewRound, which only appends, starts from an empty
		// list.
		for ( int i = 0; i < seedPacketsArray.Count; i++ )
		{
			GardenSeedPacket seedPacket = seedPacketsArray[i];
			Destroy( seedPacket.gameObject );
		}
		
		seedPacketsArray.Clear();
	}
	
	public void initNewRound( GardenData data )
	{
		gameInTheGarden = GameObject.FindObjectOfType( typeof(GameInTheGarden) ) as GameInTheGarden;
		
		currentGardenData = data;
		// SEED_FLOWER_COLORS needs at least as many entries as SEED_FLOWER_TYPES; the packet at
		// index i gets slot i and the 1-based sound ID i+1.
		for ( int i = 0; i < currentGardenData.SEED_FLOWER_TYPES.Length; i++ )
		{
			GardenSeedPacket currentSeedPacket = Instantiate( gardenSeedPacket );
			currentSeedPacket.freeplaySoundID = i+1;
			seedPacketsArray.Add( currentSeedPacket );
			
			currentSeedPacket.name = "SeedPacket" + ( i+1 ).ToString();
			
			currentSeedPacket.transform.parent = this.transform;
			currentSeedPacket.initSeedPacket( i, currentGardenData.SEED_FLOWER_TYPES[i], currentGardenData.SEED_FLOWER_COLORS[i] );
			
		}
		
		showSeedPackets();
	}
	
	public void showSeedPackets()
	{
		// Relies on the gameInTheGarden reference found in initNewRound, so that call must come
		// first.
		gameInTheGarden.dirtContainer.findNextAvailableAnswer();
		
		gameInTheGarden.canCreateSeed = true;
		
		for ( int i = 0; i < seedPacketsArray.Count; i++ )
		{
			GardenSeedPacket packet = seedPacketsArray[i];
			packet.showPacket( 0 );
		}
		
		// Each call adds another handler, so shows and hides must alternate, or one press would
		// call createSeed more than once.
		addListeners();
	}
	
	public void hideSeedPackets()
	{
		removeListeners();
		
		for ( int i = 0; i < seedPacketsArray.Count; i++ )
		{
			GardenSeedPacket packet = seedPacketsArray[i];
			packet.hidePacket( 0 );
		}
		
		// The 0.75 s wait outlasts the 0.5 s hide tween, so the game is told only after the
		// packets have finished moving.
		Invoke ( "seedPacketsHidden", 0.75f );
	}
	
	private void seedPacketsHidden() {
		gameInTheGarden.handleSeedPacketsHidden();
	}
	
	public void addListeners()
	{
		for ( int i = 0; i < seedPacketsArray.Count; i++ )
		{
			GardenSeedPacket packet = seedPacketsArray[i];
			tk2dUIItem packetItem = packet.GetComponent<tk2dUIItem>();
			packetItem.OnDownUIItem += handleSeedPacketMouseDown;
		}
	}
	
	public void removeListeners()
	{
		for ( int i = 0; i < seedPacketsArray.Count; i++ )
		{
			GardenSeedPacket packet = seedPacketsArray[i];
			tk2dUIItem packetItem = packet.GetComponent<tk2dUIItem>();
			packetItem.OnDownUIItem -= handleSeedPacketMouseDown;
		}
		
	}
	
	private void handleSeedPacketMouseDown( tk2dUIItem obj )
	{
		GardenSeedPacket packet = obj.GetComponent<GardenSeedPacket>();
		
		if ( canGrabSeed )
		{
			gameInTheGarden.createSeed( packet );
		}
	}
	
	public GardenSeedPacket getSeedPacketFromSeed( GardenSeed seed )
	{
		for ( int i = 0; i < seedPacketsArray.Count; i++ )
		{
			GardenSeedPacket packet = seedPacketsArray[i];
			
			// The first packet with the same flower ID and color is returned; the method returns
			// null if none matches.
			if ( packet.flowerIDNum == seed.seedID && packet.flowerColor == seed.seedColor )
			{
				return packet;
			}
		}
		
		return null;
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
