using UnityEngine;

public static partial class Scenes
{
	/// <summary>The boxes and the gift are made in the tweak (a toy's box and gift are set by its trigger); the confetti is the code's own.</summary>
	static readonly System.Type[] partyMade = { typeof(PartyBox), typeof(PartyGift), typeof(ConfettiEmitter) };

	static void PrepareGameAtAParty()
	{
		Engine.NotFilled.UnionWith(partyMade);
	}

	/// <summary>
	/// At a Party: the eighteen rounds under the container, each placed as its round tweens it. Easy: one toy above
	/// two boxes, the answer box left or right. Hard: three toys above one box; the answer toy, dropped in, is turned
	/// from -270 to 0 degrees. Explore: three toys above the gift. The gift stands where the box does; the smoke
	/// puffs over them. Toys are triggers with a kinematic body, so the box or gift under a dragged toy is found.
	/// </summary>
	static void TweakGameAtAParty()
	{
		PartyRoundsContainer container = Find<GameAtAParty>().partyRoundsContainer;
		Object.DestroyImmediate(container.currentPartyRound.gameObject);
		container.currentPartyRound = null;
		string[] kinds = { "easy", "hard", "explore" };
		for (int k = 0; k < 3; k++)
		{
			for (int i = 1; i <= 6; i++)
			{
				PartyRound round = (PartyRound)typeof(PartyRoundsContainer).GetField(kinds[k] + "Round" + i).GetValue(container);
				float side = k == 0 ? (i % 2 == 0 ? 450 : -450) : 0;
				Engine.Build(() =>
				{
					round.answerBox = PartyPiece<PartyBox>(round, "PartyBoxAnswer");
					round.extraBox = k == 0 ? PartyPiece<PartyBox>(round, "PartyBoxExtra") : null;
					round.partyGift = PartyPiece<PartyGift>(round, "PartyGift");
					for (int p = 0; p < 4; p++)
					{
						GameObject puff = new GameObject("SmokeParticle", typeof(SmokeParticle));
						puff.transform.SetParent(round.smokeEmitter.transform, false);
						puff.transform.localPosition = new Vector3((p % 2) * 160 - 80, (p / 2) * 160 - 80, 0);
						puff.transform.localScale = new Vector3(1.5f, 1.5f, 1);
						round.smokeEmitter.particlesArray.Add(puff.GetComponent<SmokeParticle>());
					}
				});
				round.answerBox.posShow = round.partyGift.posShow = new Vector3(side, -350, 0);
				round.answerBox.posOffScreen = round.partyGift.posOffScreen = new Vector3(side, -1100, 0);
				if (round.extraBox != null)
				{
					round.extraBox.posShow = new Vector3(-side, -350, 0);
					round.extraBox.posOffScreen = new Vector3(-side, -1100, 0);
				}
				round.smokeEmitter.transform.localPosition = new Vector3(side, -350, -10);
				PartyToy[] toys = { round.answerToy, round.extraToy1, round.extraToy2 };
				for (int t = 0; t < 3; t++)
				{
					if (k == 0 && t > 0)
					{
						Object.DestroyImmediate(toys[t].gameObject);
						continue;
					}
					float x = k == 0 ? 0 : ((t + i) % 3 - 1) * 600;
					toys[t].posShow = new Vector3(x, 300, -1);
					toys[t].posOffScreen = new Vector3(x, 1100, -1);
					toys[t].posAboveBox = new Vector3(side, 100, -5);
					toys[t].posEnd = new Vector3(side, -350, 1);
					toys[t].gameObject.AddComponent<TapAudioBtn>();
					BoxCollider2D body = toys[t].gameObject.AddComponent<BoxCollider2D>();
					body.size = new Vector2(200, 200);
					body.isTrigger = true;
					toys[t].gameObject.AddComponent<Rigidbody2D>().isKinematic = true;
				}
				if (k == 0) round.extraToy1 = round.extraToy2 = null;
				round.answerToy.rotationStart = k == 1 ? -270 : 0;
			}
		}
		Engine.NotFilled.ExceptWith(partyMade);
	}

	/// <summary>A box or the gift of a round, named as the toy's trigger looks it up.</summary>
	static T PartyPiece<T>(PartyRound round, string name) where T : Component
	{
		GameObject piece = new GameObject(name, typeof(T), typeof(BoxCollider2D));
		piece.transform.SetParent(round.transform, false);
		piece.GetComponent<BoxCollider2D>().size = new Vector2(300, 300);
		return piece.GetComponent<T>();
	}

	/// <summary>The emitter a particle reports to is set by the emitter's own code.</summary>
	static void PrefabConfettiParticle(GameObject prefab)
	{
		ConfettiParticle particle = prefab.GetComponent<ConfettiParticle>();
		if (particle.emitter != null) Object.DestroyImmediate(particle.emitter.gameObject);
		particle.emitter = null;
	}
}
