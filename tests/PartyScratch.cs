using System.Linq;
using UnityEngine;
using Xunit;

public class PartyScratch
{
	[Fact]
	public void Scratch()
	{
		Harness.NoServer();
		Harness.NewDevice();
		Harness.BootToHome();
		Application.LoadLevel("GameAtAParty");
		GameAtAParty game = null;
		Engine.RunUntil(() => (game = Object.FindObjectOfType<GameAtAParty>()) != null && game.currentPartyData != null, 10);
		PartyRound round = game.partyRoundsContainer.currentPartyRound;
		PartyToy toy = round.answerToy;
		Engine.RunUntil(() => toy.canGrab, 3);
		System.Console.WriteLine("toy " + toy.transform.position + " box " + round.answerBox.transform.position + " extra " + round.extraBox.transform.position + " cam " + Camera.main.transform.position);
		Vector3 to = Camera.main.WorldToScreenPoint(round.extraBox.transform.position);
		Input.SetMouse(Camera.main.WorldToScreenPoint(toy.transform.position), true);
		Engine.Step();
		toy.GetComponent<tk2dUIItem>().Press();
		System.Console.WriteLine("stuck " + toy.stuckToMouse);
		Input.SetMouse(to, true);
		Engine.Step();
		System.Console.WriteLine("toy " + toy.transform.position);
		Engine.Step();
		System.Console.WriteLine("toy " + toy.transform.position + " box " + toy.currentBox);
		Input.SetMouse(to, false);
		Engine.Step();
		System.Console.WriteLine("toy " + toy.transform.position + " box " + toy.currentBox + " wrong " + game.userAnsweredWrong + " " + toy.stuckToMouse + toy.canGrab);
	}
}
