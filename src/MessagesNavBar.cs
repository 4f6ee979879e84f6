/*
 * Runs the messages screen's top bar: it sets an English and Spanish title, shrinking it to fit
 * 1500 units wide, and forwards back-button clicks to ScreenMessages. Its listeners are subscribed
 * and removed together with the sort bar's.
 */
using UnityEngine;

public class MessagesNavBar : MonoBehaviour {

	public ScreenMessages screenMessages;
	public SortBar sortBar;
	public tk2dUIItem backBtn;
	public LanguageLabel titleTextLabel;
	
	void Start(){
	}
	
	public void SetTitleText(string titleStringEN, string titleStringES){
		titleTextLabel.labelEN = titleStringEN;
		titleTextLabel.labelES = titleStringES;
		titleTextLabel.instantUpdate();
		float titleTWidth = titleTextLabel.txt_label.GetEstimatedMeshBoundsForString(titleTextLabel.txt_label.text).extents.x * 2;
		float titleTHeight = titleTextLabel.txt_label.GetEstimatedMeshBoundsForString(titleTextLabel.txt_label.text).extents.y * 2;
		// A title measuring 3000 wide gets a scale of 0.5; shorter titles stay at scale 1.
		float scaleRatio = 1500f / titleTWidth;
		
		if(scaleRatio >= 1){
			scaleRatio = 1;
		}
		titleTextLabel.transform.localScale = new Vector3(scaleRatio,scaleRatio, 1);
	}
	
	public void addListeners(){
		backBtn.OnClickUIItem += HandleOnClickUIItem;
		sortBar.addListeners();
	}
	
	public void removeListeners(){
		backBtn.OnClickUIItem -= HandleOnClickUIItem;
		sortBar.removeListeners();
	}
	
	private void HandleOnClickUIItem(tk2dUIItem obj){
		screenMessages.HandleOnClickUIItem(obj);
	}
	
	void Update(){
	}	
}
