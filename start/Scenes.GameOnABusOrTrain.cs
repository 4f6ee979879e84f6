using System.Linq;
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>The grabbed shape is the code's own (set on a press); the shapes and their answer slots are made in the tweak.</summary>
	static void PrepareGameOnABusOrTrain()
	{
		Engine.NotFilled.Add(typeof(OnABusOrTrainShape));
		Engine.NotFilled.Add(typeof(OnABusOrTrainMachineShapeAnswer));
	}

	/// <summary>
	/// On a bus or train: the shapes' tray on the left, the machine on the right with its trigger box (named
	/// "Machine" as the shapes look it up), its button, gears and closed door. Each vehicle has a tray of four shapes
	/// (two that fit, the first wider than the machine takes; one of the wrong shape and one of the wrong size) and a
	/// machine layout with a slot for each fitting shape, for the easy and hard rounds and for explore.
	/// </summary>
	static void TweakGameOnABusOrTrain()
	{
		GameOnABusOrTrain game = Find<GameOnABusOrTrain>();
		OnABusOrTrainMachine machine = game.machine;
		machine.transform.localPosition = new Vector3(450, 0, 0);
		BoxCollider2D box = machine.gameObject.AddComponent<BoxCollider2D>();
		box.size = new Vector2(700, 1200);
		box.isTrigger = true;
		machine.machineBtn.gameObject.AddComponent<tk2dUIItem>();
		machine.machineBtn.greenColor1 = machine.machineBtn.greenColor2 = Color.green;
		machine.machineBtn.greyColor1 = machine.machineBtn.greyColor2 = Color.grey;
		machine.gearBig.rotationDirection = machine.gearSmall.rotationDirection = "right";
		machine.gearMedium.rotationDirection = "left";
		machine.door.transform.localScale = new Vector3(0.75f, 1, 1);
		machine.door.transform.localRotation = Quaternion.Euler(0, 0, -80);

		OnABusOrTrainShapeRoundLayouts trays = game.shapeRoundLayouts;
		trays.transform.localPosition = new Vector3(-550, 0, 0);
		foreach (FieldInfo f in typeof(OnABusOrTrainShapeRoundLayouts).GetFields().Where(f => f.Name.StartsWith("layout")))
		{
			OnABusOrTrainShapesLayout tray = (OnABusOrTrainShapesLayout)f.GetValue(trays);
			OnABusOrTrainMachineShapesLayout slots = (OnABusOrTrainMachineShapesLayout)typeof(OnABusOrTrainMachineRoundLayouts).GetField(f.Name).GetValue(machine.roundLayouts);
			tray.posHide = new Vector3(-1000, 0, 0);
			Vehicle(tray, slots);
		}
		Engine.NotFilled.Remove(typeof(OnABusOrTrainShape));
		Engine.NotFilled.Remove(typeof(OnABusOrTrainMachineShapeAnswer));
	}

	static void Vehicle(OnABusOrTrainShapesLayout tray, OnABusOrTrainMachineShapesLayout slots)
	{
		OnABusOrTrainMachineShapeAnswer[] answers = new OnABusOrTrainMachineShapeAnswer[4];
		Engine.Build(() =>
		{
			tray.shapesArray = new OnABusOrTrainShape[4];
			for (int i = 0; i < 4; i++)
			{
				GameObject shape = new GameObject("Shape" + (i + 1), typeof(OnABusOrTrainShape), typeof(BoxCollider2D), typeof(Rigidbody2D));
				shape.transform.SetParent(tray.transform, false);
				shape.transform.localPosition = new Vector3(i % 2 == 0 ? -200 : 200, i < 2 ? 250 : -250, 0);
				shape.GetComponent<BoxCollider2D>().size = new Vector2(200, 200);
				shape.GetComponent<Rigidbody2D>().isKinematic = true;
				tray.shapesArray[i] = shape.GetComponent<OnABusOrTrainShape>();
				tray.shapesArray[i].parentShapeLayout = tray;
				GameObject answer = new GameObject((i < 2 ? "Answer" : "AnswerExplore") + (i % 2 + 1), typeof(OnABusOrTrainMachineShapeAnswer));
				answer.transform.SetParent(slots.transform, false);
				answers[i] = answer.GetComponent<OnABusOrTrainMachineShapeAnswer>();
			}
		});
		foreach (OnABusOrTrainMachineShapeAnswer answer in answers)
		{
			answer.colorStart = Color.grey;
			answer.colorAnswer = Color.yellow;
		}
		OnABusOrTrainShape[] shapes = tray.shapesArray;
		for (int i = 0; i < 2; i++)
		{
			shapes[i].answerShape = answers[i];
			shapes[i].answerShapeExplore = answers[i + 2];
		}
		shapes[0].spriteWidth = 500;
		shapes[0].spriteHeight = 300;
		shapes[1].spriteWidth = 300;
		shapes[1].spriteHeight = 450;
		shapes[0].shapeName = OnABusOrTrainShape.shapeVOName.rectangle;
		shapes[1].shapeName = OnABusOrTrainShape.shapeVOName.circle;
		shapes[2].shapeName = OnABusOrTrainShape.shapeVOName.triangle;
		shapes[2].VOType = OnABusOrTrainShape.helpVOType.shape;
		shapes[3].shapeName = OnABusOrTrainShape.shapeVOName.circle;
		shapes[3].VOType = OnABusOrTrainShape.helpVOType.size;
		slots.shapeAnswersArray = answers.Take(2).ToArray();
		slots.shapeAnswersExploreArray = answers.Skip(2).ToArray();
	}

	/// <summary>A vehicle's animation: its way in sounds the vehicle, then it idles and drives out.</summary>
	static void Ride(GameObject prefab)
	{
		FateSequenceData enter = new FateSequenceData { name = "Enter", length = 1 };
		enter.triggers.Add(new FateTriggerData { name = "SFX", time = 0.5f });
		prefab.GetComponent<OnABusOrTrainAnimationItem>().fateAnimator.sequences.Add(enter);
	}

	static void PrefabBusTrainAnimBicycle(GameObject p) { Ride(p); }
	static void PrefabBusTrainAnimSailboat(GameObject p) { Ride(p); }
	static void PrefabBusTrainAnimRaceCar(GameObject p) { Ride(p); }
	static void PrefabBusTrainAnimTrain(GameObject p) { Ride(p); }
	static void PrefabBusTrainAnimSchoolBus(GameObject p) { Ride(p); }
	static void PrefabBusTrainAnimHelicopter(GameObject p) { Ride(p); }
	static void PrefabBusTrainAnimRocket(GameObject p) { Ride(p); }
	static void PrefabBusTrainAnimDumpTruck(GameObject p) { Ride(p); }
	static void PrefabBusTrainAnimSubmarine(GameObject p) { Ride(p); }
	static void PrefabBusTrainAnimPoliceCar(GameObject p) { Ride(p); }
	static void PrefabBusTrainAnimFireEngine(GameObject p) { Ride(p); }
	static void PrefabBusTrainAnimBulldozer(GameObject p) { Ride(p); }
}
